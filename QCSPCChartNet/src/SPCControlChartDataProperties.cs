/*
 * Holds the accessors and helpers of the SPC chart data store. It derives VSS secondary-chart
 * control limits, formats alarm notes, and reads and writes the sampled, calculated,
 * process-capability and control-limit records. Those records live in untyped ArrayLists and are
 * cast out by index. Some getters check the index against Count and fall back to null, 0 or an
 * empty string; others index directly and throw when the index is out of range. Several setters
 * (EWMA, moving-average width, CUSUM, process mean and sigma, capability limits) push their value
 * into existing records or control limits, so their effect depends on those records already being
 * there. processSigma is shared state: the VSS limit routine, UpdateControlLimitsUsingMeanAndSigma
 * and the ProcessSigma setter write it, and the override flag makes later calculations read it
 * back.
 */
namespace com.ixnerel.spcchartnet
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using com.ixnerel.chart2dnet;
    using System.ComponentModel;

    public partial class SPCControlChartData
    {
        // VSS/VMSR
        internal void GetSecondaryControlLimits_VSS(int primaryindex, int secondaryindex, double sigmalevel, ref double target, ref double xbar, ref double rbar, double[] lcl, double[] ucl, int samplesubgroupsize, bool reinit)
        {
            // Fills the first three slots of lcl and ucl and sets target (and often rbar) for the
            // secondary chart, so both arrays need at least three elements. record is null when
            // secondaryindex is past the end of the calculated-value list, and it is only
            // dereferenced where rbar is read from it.
            SPCCalculatedValueRecord record = this.GetCalculatedValueRecord(secondaryindex);  // secondary record
            int calvaltype = SPCCalculatedValueRecord.SPC_MEAN_CALC;
            double thesigmalevel = 1.0, sigmavalue = 1.0;
            int m = 1;

            // Only chart types 6, 13 and 14 are handled; any other type returns with target, rbar
            // and both limit arrays unchanged.
            switch (this.spcChartType)
            {
                case 6:
                    // for VSS, the secondary p-chart is simply the matching p value
                    // so we can use the value of the secondary chart value record
                    // to derive the secondary chart control limit values
                    if (reinit)
                    {
                        calvaltype = SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC;
                        // overloaded to mean average defect fraction
                        if (this.processSigmaOverride)
                            rbar = this.processSigma;
                        else rbar = record.GetCalculatedValueStatistic(calvaltype);
                    }
                    // The centreline of this secondary chart is the statistic itself, not a
                    // separate target value.
                    target = rbar;
                    // Slot n holds the (3 - n) band scaled by sigmalevel/3, so slot 0 is the
                    // widest. For sigmalevel 3 the multiples are 3, 2, 1; for sigmalevel 2 they
                    // are 2, 1.333, 0.667.
                    for (int n = 0; n < 3; n++)
                    {
                        thesigmalevel = (3 - n);
                        sigmavalue = thesigmalevel * sigmalevel / 3.0;
                        // The subgroup size comes from the sampleSubgroupSize_VSS field, not from
                        // the samplesubgroupsize argument.
                        ucl[n] = SPCControlParameters.XBarSigmaCalculateSigmaUCL(this.sampleSubgroupSize_VSS, rbar, sigmavalue);
                        lcl[n] = SPCControlParameters.XBarSigmaCalculateSigmaLCL(this.sampleSubgroupSize_VSS, rbar, sigmavalue);
                    }
                    // Stores the centre into processSigma even when no override is active, so a
                    // later override-based read (for example GetTotalSampleSigma) returns this
                    // value.
                    this.processSigma = rbar;
                    break;
                // Unlike case 6, rbar is recomputed here on every call regardless of reinit,
                // unless the process sigma override is set.
                case 13:
                    // for VSS, the secondary R-chart is simply the matching sigma value
                    // so we can use the value of the secondary chart value record
                    // to derive the secondary chart control limit values
                    calvaltype = SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC;
                    // overloaded to mean sample sigma
                    if (this.processSigmaOverride)
                        rbar = this.processSigma;
                    else rbar = record.GetCalculatedValueStatistic(calvaltype);
                    target = rbar;
                    // The window is capped by the number of updates so far. With ma_w = 5 and
                    // updateIndex = 2, m = 3, so early points get limits for a three-point window.
                    m = Math.Min(this.ma_w, this.updateIndex + 1);
                    for (int n = 0; n < 3; n++)
                    {
                        thesigmalevel = (3 - n);
                        sigmavalue = thesigmalevel * sigmalevel / 3.0;
                        ucl[n] = SPCControlParameters.MovingRangeCalculateRangeUCL(m, rbar, sigmavalue);
                        lcl[n] = SPCControlParameters.MovingRangeCalculateRangeLCL(m, rbar, sigmavalue);
                    }
                    break;
                // Same flow as case 13, but the limits come from the moving-sigma formulas instead
                // of the moving-range ones.
                case 14:
                    // for VSS, the secondary S-chart is simply the matching sigma value
                    // so we can use the value of the secondary chart value record
                    // to derive the secondary chart control limit values
                    calvaltype = SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC;
                    // overloaded to mean sample sigma
                    if (this.processSigmaOverride)
                        rbar = this.processSigma;
                    else rbar = record.GetCalculatedValueStatistic(calvaltype);
                    target = rbar;
                    m = Math.Min(this.ma_w, this.updateIndex + 1);
                    for (int n = 0; n < 3; n++)
                    {
                        thesigmalevel = (3 - n);
                        sigmavalue = thesigmalevel * sigmalevel / 3.0;
                        ucl[n] = SPCControlParameters.MovingSigmaCalculateSigmaUCL(m, rbar, sigmavalue);
                        lcl[n] = SPCControlParameters.MovingSigmaCalculateSigmaLCL(m, rbar, sigmavalue);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a three-line note: the formatted timestamp, then "message=limit", then "Current
        /// Value=current". index selects the column in both the limit record's values and its
        /// source calculated-value array, so it must be valid in both.
        /// </summary>
        internal string GetAlarmNotesString(int index, ChartCalendar timestamp, SPCControlLimitRecord alarmevent)
        {
            string notesstring = "";
            double limitvalue = alarmevent.ControlLimitValues[index];
            double currentvalue = 0.0;
            currentvalue = alarmevent.CalculatedValueSrc.CalculatedValues[index];

            // Decimal places: -1 means a fixed 3; any other precision p gives p + 2, so a
            // precision of 2 prints 4 decimals.
            int ndecimals = 3;
            if (this.defectiveDecimalPrecision == -1)
            {
                ndecimals = 3;
            }
            else ndecimals = this.defectiveDecimalPrecision + 2;
            string strcurrval = ChartSupport.NumToString(currentvalue, 1, ndecimals, "");

            string strlimitval = ChartSupport.NumToString(limitvalue, 1, ndecimals, "");

            // Formats the timestamp with the data-log CSV object's format settings, so dataLogCSV
            // must be assigned before any alarm note is built.
            string strtimestamp = timestamp.ToString(this.dataLogCSV.GetTimeDateFormatString(), this.dataLogCSV.GetTimeDateFormat());
            string limitmessage = alarmevent.AlarmMessage;
            notesstring = strtimestamp + " \n" + limitmessage + "=" + strlimitval + "\nCurrent Value=" + strcurrval;
            return notesstring;
        }

        /// <summary>
        /// Has no backing field of its own; it reads and writes the format held by the data-log CSV
        /// object.
        /// </summary>
        public string DataLogTimeDateFormatString
        {
            get { return this.dataLogCSV.GetTimeDateFormatString(); }
            set { this.dataLogCSV.SetTimeDateFormatString(value); }
        }

        internal void AddAlarmToNotes(int index, ChartCalendar timestamp, SPCControlLimitRecord alarmevent)
        {
            // The note text is built even when no alarm is active, but it is appended only while
            // AlarmState is true. The leading newline keeps it apart from any text already in that
            // column's notes.
            string outstr = "\n" + this.GetAlarmNotesString(index, timestamp, alarmevent); 
            if (alarmevent.AlarmState)
                this.AppendNotesString(index, outstr, true);
        }       

        /// <summary>
        /// Both branches overwrite the "Mean" default, so the result is the chosen record's
        /// ValueDescription. Any source other than CALCULATED_VALUE_SOURCE reads the sampled-value
        /// list.
        /// </summary>
        public string GetYAxisTitle(int source, int index)
        {
            string mytitle = "Mean";
            if (source == SPCChartObjects.CALCULATED_VALUE_SOURCE)
            {
                SPCCalculatedValueRecord tempcalvals = (SPCCalculatedValueRecord)this.calculatedValues[index];
                mytitle = tempcalvals.ValueDescription;
            }
            else
            {
                SPCSampledValueRecord tempsampleval = (SPCSampledValueRecord)this.sampledValues[index];
                mytitle = tempsampleval.ValueDescription;
            }
            return mytitle;
        }

        public SPCSampledValueRecord GetSampledValueRecord(int item)
        {
            // Indexes the list without a bounds check; an out-of-range item makes the ArrayList
            // indexer throw.
            return (SPCSampledValueRecord)this.sampledValues[item];
        }

        public bool IsSampledValueValid(int row, int col)
        {
            // row selects a sampled-value record and col a time column. row must be inside the
            // sampled-value list, because the cast happens before any check.
            bool validflag = true;
            SPCSampledValueRecord tempsampleval = (SPCSampledValueRecord)this.sampledValues[row];

            // A column past this row's stored history is invalid.
            if (col >= tempsampleval.sampledValues.Length)
                validflag = false;

            if (validflag == true)
            {
                // For chart types below PERCENT_DEFECTIVE_PARTS_CHART, the subgroup size can vary
                // per column. If numberSamplesPerSubgroup[col] is 3, only rows 0 to 2 are valid
                // there. Other types limit rows by the number of sample categories instead.
                if (this.spcChartType < PERCENT_DEFECTIVE_PARTS_CHART)
                {
                    if (row >= this.numberSamplesPerSubgroup[col])
                        validflag = false;
                }
                else
                {
                    if (row >= this.numSampleCategories)
                        validflag = false;
                }
            }
            return validflag;
        }

        public double GetSampledValue(int row, int col)
        {
            // Does no validity check; call IsSampledValueValid first when the subgroup size varies
            // per column.
            SPCSampledValueRecord tempsampleval = (SPCSampledValueRecord)this.sampledValues[row];
            return tempsampleval.SampledValues[col];
        }

        public static int CalcRangeBasedDecimalPos(double range)
        {
            // Picks the number of decimals needed to show one hundredth of the range as a nonzero
            // digit. Range 5 gives 0.05, log10 of -1.30, floor -2, so 2 decimals.
            int decimalpos = 0;
            // make sure that a value is shown in the displayed subgroup range

            double minrangevalue = range / 100;
            decimalpos = -(int)Math.Floor(ChartSupport.Log10Ex(minrangevalue));

            // Large ranges would give a negative count. Range 1000 gives 10, log10 of 1, so -1,
            // which is clamped here to 0 decimals.
            decimalpos = Math.Max(decimalpos, 0);

            return decimalpos;
        }

        public string GetNotesString(int col)
        {
            // This and the following per-column getters index their arrays directly, with no
            // bounds guard.
            return this.notesString[col];
        }

        public ChartCalendar GetTimeValue(int col)
        {
            return timeStampValues[col];
        }

        public double GetBatchNumberValue(int col)
        {
            return groupNumberValues[col];
        }

        public double GetNumberOfSamplesPerSubgroup(int col)
        {
            return this.numberSamplesPerSubgroup[col];
        }

        public SPCCalculatedValueRecord GetCalculatedValueRecord(int item)
        {
            // Returns null when item is at or past Count; a negative item still reaches the
            // indexer and throws.
            SPCCalculatedValueRecord tempcalcvals=null;
            
            if (this.calculatedValues.Count > item)
                tempcalcvals = (SPCCalculatedValueRecord)this.calculatedValues[item];
            return tempcalcvals;
        }

        public double GetCalculatedValue(int row, int column)
        {
            // Returns 0 when the row does not exist; column is not checked against the record's
            // array length.
            double value = 0;
            SPCCalculatedValueRecord tempcalcvals =null;
            if (this.calculatedValues.Count > row)
            {
                tempcalcvals = (SPCCalculatedValueRecord)this.calculatedValues[row];
                value = tempcalcvals.CalculatedValues[column];
            }
            return value;
        }

        public SPCProcessCapabilityRecord GetProcessCapabilityRecord(int item)
        {
            SPCProcessCapabilityRecord pcrec = null;

            if (this.processCapabilityValues.Count > item)
                pcrec = (SPCProcessCapabilityRecord)this.processCapabilityValues[item];
            return pcrec;
        }

        public double GetProcessCapabilityValue(int row, int column)
        {
            // Returns 0 for a missing row, and double.MaxValue for an entry whose valid flag is
            // cleared (for example one excluded through
            // ExcludeRecordFromControlLimitCalculations).
            double value = 0;
            SPCProcessCapabilityRecord pcrec = null;
            if (this.processCapabilityValues.Count > row)
            {
                pcrec = (SPCProcessCapabilityRecord)this.processCapabilityValues[row];
                if (pcrec.ValidValueFlags[column])
                    value = pcrec.currentValues[column];
                else value=double.MaxValue;
            }
            return value;
        }

        public SPCControlLimitRecord GetControlLimitRecord(int item)
        {
            // Returns null when item is at or past Count.
            SPCControlLimitRecord mycontrollimits = null;

            if (this.controlLimitValues.Count > item)
                mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[item];
            return mycontrollimits;
        }

        public void SetControlLimitValues(double[] limitvalues)
        {
            // Array position n maps to control-limit record n; entries past the list's Count are
            // dropped by SetControlLimitValue.
            for (int n = 0; n < limitvalues.Length; n++)
            {
                this.SetControlLimitValue(n, limitvalues[n]);
            }
        }
        public DoubleArray GetControlLimitValues()
        {
            // Collects one value per control-limit record through GetControlLimitValue, which
            // casts without a null check, so every list entry must be non-null.
            DoubleArray d = new DoubleArray();
            for (int n = 0; n < this.controlLimitValues.Count; n++)
            {
                d.Add(this.GetControlLimitValue(n));
            }
            return d;
        }

        public void SetControlLimitStrings(string[] limittext)
        {
            for (int n = 0; n < limittext.Length; n++)
            {
                this.SetControlLimitString(n, limittext[n]);
            }
        }

        public void SetControlLimitValue(int limittype, double limitvalue)
        {
            // Indexes at or past Count are ignored, with no exception.
            if (limittype < this.controlLimitValues.Count)
            {
                SPCControlLimitRecord controlrec = (SPCControlLimitRecord)this.controlLimitValues[limittype];
                controlrec.ControlLimitValue = limitvalue;
            }
        }

        public void SetControlLimitString(int limittype, string limittext)
        {
            if (limittype < this.controlLimitValues.Count)
            {
                SPCControlLimitRecord controlrec = (SPCControlLimitRecord)this.controlLimitValues[limittype];
                controlrec.ControlLimitText = limittext;
            }
        }

        // this finds the ucl and the lcl values
        public double GetControlLimit(int limittype)
        {
            // Returns 0 when limittype is at or past Count, which cannot be told apart from a
            // stored limit of 0.
            double limitvalue = 0;

            if (limittype < this.controlLimitValues.Count)
            {
                SPCControlLimitRecord controlrec = (SPCControlLimitRecord)this.controlLimitValues[limittype];
                limitvalue = controlrec.ControlLimitValue;
            }
            return limitvalue;
        }

        public void UpdateControlLimitsUsingMeanAndSigma(int chartpos,
            double mean, double sigma)
        {
            // Only records whose chart object sits at chartpos are touched; records with no chart
            // object are skipped.
            for (int n = 0; n < this.controlLimitValues.Count; n++)
            {
                SPCControlLimitRecord controlrec =
                    (SPCControlLimitRecord)this.controlLimitValues[n];
                if (controlrec.spcChartObject != null)
                {
                    if (controlrec.spcChartObject.chartPosition == chartpos)
                    {
                        if (controlrec.IsSigmaBasedLimit)
                        {
                            // this assumes a two sigma distribution in which the
                            // ucl and lcl are symmetric about the centerline
                            // only special tests use asymmetric upper and lower
                            // control limits... ie. trend
                            controlrec.controlLimitValue = mean + sigma * controlrec.limitSigmaNum;
                            // Also keeps the sigma used, alongside the computed limit value.
                            controlrec.limitSigma2 = sigma;
                            // The shared process values change only when at least one sigma-based
                            // record exists at this chart position. Each such record writes the
                            // same values again.
                            if (chartpos == SPCChartObjects.PRIMARY_CHART)
                            {
                                this.processMean = mean;
                                this.processSigma = sigma;
                            }
                            // On the secondary chart, the centre is the process-spread statistic,
                            // so mean goes into processSigma and sigma into processSigmaSigma.
                            if (chartpos == SPCChartObjects.SECONDARY_CHART)
                            {
                                this.processSigma = mean;
                                this.processSigmaSigma = sigma;
                            }
                        }
                        // The centreline is set for every record at this position, whether or not
                        // the record is sigma-based.
                        controlrec.centerlineValue = mean;
                    }
                }
            }
        }

        public int GetNamedControlRuleArrayIndex(int ruleset, int rulenum)
        {
            // Linear search that stops at the first record matching both rule set and rule number.
            // It returns 0 both when record 0 matches and when nothing matches.
            int myrule = 0;
            for (int n = 0; n < this.controlLimitValues.Count; n++)
            {
                SPCControlLimitRecord controlrec = (SPCControlLimitRecord)this.controlLimitValues[n];
                if ((controlrec.controlRuleSet == ruleset) && (controlrec.ControlRuleNum == rulenum))
                {
                    myrule = n;
                    break;
                }
            }
            return myrule;
        }

        public SPCControlLimitRecord GetNamedControlRuleRecord(int ruleset, int rulenum)
        {
            SPCControlLimitRecord myrecord = null;
            // A failed lookup yields index 0, so this returns the first record rather than null.
            // With an empty list the indexer throws.
            int index = GetNamedControlRuleArrayIndex(ruleset, rulenum);
            myrecord = (SPCControlLimitRecord)this.controlLimitValues[index];
            return myrecord;
        }

        // this finds the ucl and the lcl text
        public string GetControlLimitString(int limittype)
        {
            // Returns an empty string when limittype is at or past Count.
            string limittext = "";

            if (limittype < this.controlLimitValues.Count)
            {
                SPCControlLimitRecord controlrec = (SPCControlLimitRecord)this.controlLimitValues[limittype];
                limittext = controlrec.ControlLimitText;
            }
            return limittext;
        }

        public bool ControlLimitInitialized(int item)
        {
            // True only when the index exists and that slot holds a non-null record.
            bool value = false;

            if (item < this.controlLimitValues.Count)
            {
                SPCControlLimitRecord mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[item];
                if (mycontrollimits != null)
                    value = true;
            }

            return value;
        }

        public bool IsControlLimit(SPCControlLimitRecord controllimitrecord)
        {
            bool value = false;
            SPCControlLimitRecord mycontrollimits;

            // Compares each non-null entry with == against the argument and stops at the first
            // match.
            for (int n = 0; n < this.controlLimitValues.Count; n++)
            {
                mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[n];
                if (mycontrollimits != null)
                {
                    if (mycontrollimits == controllimitrecord)
                    {
                        value = true;
                        break;
                    }
                }
            }

            return value;
        }


        public double GetTotalSampleSigma()
        {
            double sigma = this.processSigma;

            // this gives the total sample sigma which takes into account if the actual
            // process sigma was overridden by the user
            if (this.processSigmaOverride)
                sigma = this.processSigma;
            else
            {
                // Pools every value of every sampled-value row into one array and takes its
                // standard deviation. This includes columns that IsSampledValueValid would reject.
                DoubleArray temparray = new DoubleArray();
                SPCSampledValueRecord tempvalrecord;
                for (int n = 0; n < this.sampledValues.Count; n++)
                {
                    tempvalrecord = (SPCSampledValueRecord)this.sampledValues[n];
                    temparray.AddRange(tempvalrecord.SampledValues);
                }
                sigma = SPCArrayStatistics.GetStandardDeviation(temparray);
            }
            return sigma;
        }

        // this is used for validation
        public double GetTotalSampleSigma(int n)
        {
            double sigma = this.processSigma;

            // this gives the total sample sigma which takes into account if the actual
            // process sigma was overridden by the user
            if (this.processSigmaOverride)
                sigma = this.processSigma;
            else
            {
                DoubleArray temparray = new DoubleArray();
                SPCSampledValueRecord tempvalrecord;
                // do only the first n history points
                int nmax;
                // For each row, takes up to n values from the end of its array, which holds the
                // most recent history. A row of length 10 with n = 4 contributes indices 9, 8, 7
                // and 6; a shorter row contributes all of its values.
                for (int i = 0; i < this.sampledValues.Count; i++)
                {
                    tempvalrecord = (SPCSampledValueRecord)this.sampledValues[i];

                    nmax = Math.Min(n, tempvalrecord.sampledValues.Length);
                    for (int j = 0; j < nmax; j++)
                    {
                        int k = tempvalrecord.sampledValues.Length - j - 1;
                        temparray.Add(tempvalrecord.sampledValues[k]);
                    }
                }
                sigma = SPCArrayStatistics.GetStandardDeviation(temparray);
            }
            return sigma;
        }

        public double GetControlLimitValue(int row)
        {
            // These three getters index directly; an out-of-range index or a null entry throws.
            SPCControlLimitRecord mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[row];
            return mycontrollimits.ControlLimitValue;
        }

        public double GetControlLimitValue(int row, int column)
        {
            SPCControlLimitRecord mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[row];
            return mycontrollimits.ControlLimitValues[column];
        }

        public string GetControlLimitText(int item)
        {
            SPCControlLimitRecord mycontrollimits = (SPCControlLimitRecord)this.controlLimitValues[item];
            return mycontrollimits.ControlLimitText;
        }

        public void ExcludeRecordFromControlLimitCalculations(int item, bool exclude)
        {
            // Sets or clears the valid flag at column item in every calculated-value and
            // process-capability record, so item must be inside each record's flag array.
            for (int n = 0; n < this.calculatedValues.Count; n++)
            {
                SPCCalculatedValueRecord calcrec =
                    (SPCCalculatedValueRecord)this.calculatedValues[n];
                calcrec.ValidValueFlags[item] = !exclude;
            }
            for (int n = 0; n < this.processCapabilityValues.Count; n++)
            {
                SPCProcessCapabilityRecord pcrec =
                    (SPCProcessCapabilityRecord)this.processCapabilityValues[n];
                pcrec.ValidValueFlags[item] = !exclude;
            }
            // Both alarm flags are cleared whether the column is being excluded or re-included.
            this.primaryControlLimitAlarms[item] = 0; // turn off the alarm flag
            this.secondaryControlLimitAlarms[item] = 0; // turn off the alarm flag
        }

        internal void UpdateCusumParams(double mean, double kvalue, double hvalue)
        {
            // Does nothing unless the chart type is TABCUSUM_CHART; otherwise even the instance's
            // mean, k and h fields are left as they were by this method.
            if (this.spcChartType == TABCUSUM_CHART)
            {
                // Every calculated-value record gets the same mean and k value, not just the
                // primary one.
                for (int n = 0; n < this.NumCalculatedValues; ++n)
                {
                    SPCCalculatedValueRecord r = this.GetCalculatedValueRecord(n);
                    r.processMean = mean;
                    r.cusumKValue = kvalue;
                }
                // Slots 2 and 5 get +h and slots 1 and 4 get -h, so h = 5 sets them to 5, -5, 5,
                // -5. Slots past the list's Count are ignored by SetControlLimitValue.
                this.SetControlLimitValue(2, hvalue);
                this.SetControlLimitValue(1, -hvalue);
                this.SetControlLimitValue(5, hvalue);
                this.SetControlLimitValue(4, -hvalue);
                this.processMean = mean;
                this.cusumKValue = kvalue;
                this.cusumHValue = hvalue;

            }
        }


        public bool AssumeTrainingMode()
        {
            // An explicit training mode wins. Otherwise the result is true only while every
            // control-limit value is exactly 0.0, which includes an empty list.
            bool value = true;
            if (this.trainingMode)
                return value;
            else
            {
                for (int n = 0; n < this.controlLimitValues.Count; ++n)
                {
                    SPCControlLimitRecord r = (SPCControlLimitRecord)this.controlLimitValues[n];
                    if (r.ControlLimitValue != 0.0)
                    {
                        value = false;
                        break;
                    }

                }
            }
            return value;
        }

        public void ReCenterControlLimits()
        {
            for (int n = 0; n < this.controlLimitValues.Count; ++n)
            {
                SPCControlLimitRecord r = (SPCControlLimitRecord)this.controlLimitValues[n];
                // Marks the last record (currentNumberRecords - 1) as a recentre point on every
                // control limit. With no records yet, the marker is -1.
                r.RecenterList.Add(this.currentNumberRecords - 1);
            }
        }

        public void ReCenterControlLimits(int index)
        {
            for (int n = 0; n < this.controlLimitValues.Count; ++n)
            {
                SPCControlLimitRecord r = (SPCControlLimitRecord)this.controlLimitValues[n];
                // Adds the given index to every limit's recentre list; duplicates are not
                // filtered.
                r.RecenterList.Add(index);
            }
        }

        public void ResetControlLimitNofMCounts()
        {
            // Clears every limit's recentre list, undoing all points added by both
            // ReCenterControlLimits overloads.
            for (int n = 0; n < this.controlLimitValues.Count; ++n)
            {
                SPCControlLimitRecord r = (SPCControlLimitRecord)this.controlLimitValues[n];
                r.RecenterList.Clear();
            }
        }

        // Properties

        public bool TrainingMode
        {
            get { return this.trainingMode; }
            set { this.trainingMode = value; }
        }

        public int NumRecordsPerChart
        {
            get { return this.numRecordsPerChart; }
            set { this.numRecordsPerChart = value; }
        }

        public int CurrentNumberRecords
        {
            // Read-only here; the count is changed only by code that adds records.
            get { return this.currentNumberRecords; }
        }

        public int NumCalculatedValues
        {
            // Read-only here; it reflects the calculated-value records set up when the chart was
            // built.
            get { return this.numCalculatedValues; }
        }

        public int NumProcessCapabilityValues
        {
            // Grows by one each time AddProcessCapabilityValue creates a new record.
            get { return this.numProcessCapabilityValues; }
        }




        public string NotesHeader
        {
            get { return this.notesHeader; }
            set { this.notesHeader = value; }
        }

        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        public string PartNumber
        {
            get { return this.partNumber; }
            set { this.partNumber = value; }
        }

        public string ChartNumber
        {
            get { return this.chartNumber; }
            set { this.chartNumber = value; }
        }

        public string PartName
        {
            get { return this.partName; }
            set { this.partName = value; }
        }

        public string Operation
        {
            get { return this.operation; }
            set { this.operation = value; }
        }

        public string TheOperator
        {
            get { return this.theOperator; }
            set { this.theOperator = value; }
        }

        public string Machine
        {
            get { return this.machine; }
            set { this.machine = value; }
        }

        public string SpecificationLimits
        {
            get { return this.specificationLimits; }
            set { this.specificationLimits = value; }
        }

        public string Gage
        {
            get { return this.gage; }
            set { this.gage = value; }
        }

        public string UnitOfMeasure
        {
            get { return this.unitOfMeasure; }
            set { this.unitOfMeasure = value; }
        }

        public string ZeroEquals
        {
            get { return this.zeroEquals; }
            set { this.zeroEquals = value; }
        }

        public string DateString
        {
            get { return this.dateString; }
            set { this.dateString = value; }
        }

        public string NotesMessage
        {
            get { return this.notesMessage; }
            set { this.notesMessage = value; }
        }


        public string GetSampleRowHeaderString(int item)
        {
            // Direct index; no bounds check against the header array.
            return this.sampleRowHeaderStrings[item];
        }

        public void SetSampleRowHeaderString(int item, string s)
        {
            // The guard checks the sampled-value count, not the header array length. A null s is
            // stored as the header but leaves the record's description unchanged.
            if (item < this.sampledValues.Count)
            {
                this.sampleRowHeaderStrings[item] = s;
                SPCSampledValueRecord tempsampleval = (SPCSampledValueRecord)this.sampledValues[item];
                if(s!=null)
                   tempsampleval.ValueDescription = s;
            }
        }

        public static string DefaultSampleRowHeaderPrefix
        {
            // Static, so a change affects every SPCControlChartData instance that reads the prefix
            // afterwards.
            get { return SPCControlChartData.defaultSampleRowHeaderPrefix; }
            set { SPCControlChartData.defaultSampleRowHeaderPrefix = value; }
        }

        public static string DefaultDefectRowHeaderPrefix
        {
            get { return SPCControlChartData.defaultDefectRowHeaderPrefix; }
            set { SPCControlChartData.defaultDefectRowHeaderPrefix = value; }
        }

        public string TimeValueRowHeader
        {
            get { return this.timeValueRowHeader; }
            set { this.timeValueRowHeader = value; }
        }

        public string AlarmStatusValueRowHeader
        {
            get { return this.alarmStatusValueRowHeader; }
            set { this.alarmStatusValueRowHeader = value; }
        }

        public string NumberSamplesValueRowHeader
        {
            get { return this.numberSamplesValueRowHeader; }
            set { this.numberSamplesValueRowHeader = value; }
        }

        public int DefectiveDecimalPrecision
        {
            // -1 selects the fixed 3-decimal format in GetAlarmNotesString; any other value p
            // prints p + 2 decimals there.
            get { return this.defectiveDecimalPrecision; }
            set { this.defectiveDecimalPrecision = value; }
        }

        public int ProcessCapabilityDecimalPrecision
        {
            get { return this.processCapabilityDecimalPrecision; }
            set { this.processCapabilityDecimalPrecision = value; }
        }

        public int CalculatedValueDecimalPrecision
        {
            get { return this.calculatedValueDecimalPrecision; }
            set { this.calculatedValueDecimalPrecision = value; }
        }

        public bool AlarmStateEventEnable
        {
            get { return this.alarmStateEventEnable; }
            set { this.alarmStateEventEnable = value; }
        }

        public bool AlarmTransitionEventEnable
        {
            get { return this.alarmTransitionEventEnable; }
            set { this.alarmTransitionEventEnable = value; }
        }

        public bool ColumnAlarmToolTipEventEnable
        {
            get { return this.columnAlarmToolTipEventEnable; }
            set { this.columnAlarmToolTipEventEnable = value; }
        }


        // Data Store Section

        public int SPCChartType
        {
            get { return this.spcChartType; }
            set { this.spcChartType = value; }
        }

        public int SampleSubgroupSize
        {
            get { return this.sampleSubgroupSize; }
            set { this.sampleSubgroupSize = value; }
        }

        public int SampleSubgroupSize_VSS
        {
            // Read by the VSS secondary-limit routine as the subgroup size for chart type 6.
            get { return this.sampleSubgroupSize_VSS; }
            set { this.sampleSubgroupSize_VSS = value; }
        }

        public int NumSampleCategories
        {
            get { return this.numSampleCategories; }
            set { this.numSampleCategories = value; }
        }

        public System.Collections.ArrayList ControlLimitValues
        {
            // Returns and replaces the list object itself, so callers that change it change the
            // limits this class reads.
            get { return this.controlLimitValues; }
            set { this.controlLimitValues = value; }
        }

        public string TitleHeader
        {
            get { return this.titleHeader; }
            set { this.titleHeader = value; }
        }


        public string PartNumberHeader
        {
            get { return this.partNumberHeader; }
            set { this.partNumberHeader = value; }
        }


        public string ChartNumberHeader
        {
            get { return this.chartNumberHeader; }
            set { this.chartNumberHeader = value; }
        }

        public string PartNameHeader
        {
            get { return this.partNameHeader; }
            set { this.partNameHeader = value; }
        }

        public string OperationHeader
        {
            get { return this.operationHeader; }
            set { this.operationHeader = value; }
        }

        public string OperatorHeader
        {
            get { return this.operatorHeader; }
            set { this.operatorHeader = value; }
        }

        public string MachineHeader
        {
            get { return this.machineHeader; }
            set { this.machineHeader = value; }
        }

        public string DateHeader
        {
            get { return this.dateHeader; }
            set { this.dateHeader = value; }
        }

        public string SpecificationLimitsHeader
        {
            get { return this.specificationLimitsHeader; }
            set { this.specificationLimitsHeader = value; }
        }

        public string GageHeader
        {
            get { return this.gageHeader; }
            set { this.gageHeader = value; }
        }

        public string UnitOfMeasureHeader
        {
            get { return this.unitOfMeasureHeader; }
            set { this.unitOfMeasureHeader = value; }
        }

        public string ZeroEqualsHeader
        {
            get { return this.zeroEqualsHeader; }
            set { this.zeroEqualsHeader = value; }
        }

        public ChartCalendar TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        // these are used to select the calculated values that get displayed on extra overview charts
        public int PrimaryCalculatedVariableIndex
        {
            get { return this.primaryCalculatedVariableIndex; }
            set { this.primaryCalculatedVariableIndex = value; }
        }

        // these are used to select the calculated values that get displayed on extra overview charts
        public int SecondaryCalculatedVariableIndex
        {
            get { return this.secondaryCalculatedVariableIndex; }
            set { this.secondaryCalculatedVariableIndex = value; }
        }

        // these are used to select the calculated values that get displayed on extra overview charts
        public int ThirdCalculatedVariableIndex
        {
            get { return this.thirdCalculatedVariableIndex; }
            set { this.thirdCalculatedVariableIndex = value; }
        }

        public NotesToolTip NotesToolTips
        {
            get { return this.notesToolTips; }
            set { this.notesToolTips = value; }
        }

        public ColumnAlarmToolTip ColumnAlarmToolTips
        {
            get { return this.columnAlarmToolTips; }
            set { this.columnAlarmToolTips = value; }
        }

        public AlarmStatusToolTip AlarmStatusToolTips
        {
            get { return this.alarmStatusToolTips; }
            set { this.alarmStatusToolTips = value; }
        }

        public static string DefaultMeanString
        {
            // Static text defaults shared by all instances; setting one changes it for every chart
            // that reads it afterwards.
            get { return SPCControlChartData.defaultMeanString; }
            set { SPCControlChartData.defaultMeanString = value; }
        }

        public static string DefaultMedianString
        {
            get { return SPCControlChartData.defaultMedianString; }
            set { SPCControlChartData.defaultMedianString = value; }
        }

        public static string DefaultRangeString
        {
            get { return SPCControlChartData.defaultRangeString; }
            set { SPCControlChartData.defaultRangeString = value; }
        }

        public static string DefaultVarianceString
        {
            get { return SPCControlChartData.defaultVarianceString; }
            set { SPCControlChartData.defaultVarianceString = value; }
        }

        public static string DefaultSigmaString
        {
            get { return SPCControlChartData.defaultSigmaString; }
            set { SPCControlChartData.defaultSigmaString = value; }
        }

        public static string DefaultSumString
        {
            get { return SPCControlChartData.defaultSumString; }
            set { SPCControlChartData.defaultSumString = value; }
        }

        public static string DefaultXBarString
        {
            get { return SPCControlChartData.defaultXBarString; }
            set { SPCControlChartData.defaultXBarString = value; }
        }

        static string DefaultRBarString
        {
            get { return SPCControlChartData.defaultRBarString; }
            set { SPCControlChartData.defaultRBarString = value; }
        }

        public static string DefaultSampleValueString
        {
            get { return SPCControlChartData.defaultSampleValueString; }
            set { SPCControlChartData.defaultSampleValueString = value; }
        }

        public static string DefaultAbsRangeString
        {
            get { return SPCControlChartData.defaultAbsRangeString; }
            set { SPCControlChartData.defaultAbsRangeString = value; }
        }

        public static string DefaultXString
        {
            get { return SPCControlChartData.defaultXString; }
            set { SPCControlChartData.defaultXString = value; }
        }

        public static string DefaultTargetString
        {
            get { return SPCControlChartData.defaultTargetString; }
            set { SPCControlChartData.defaultTargetString = value; }
        }

        public static string DefaultLowControlLimitString
        {
            get { return SPCControlChartData.defaultLowControlLimitString; }
            set { SPCControlChartData.defaultLowControlLimitString = value; }
        }

        public static string DefaultLowAlarmMessageString
        {
            get { return SPCControlChartData.defaultLowAlarmMessageString; }
            set { SPCControlChartData.defaultLowAlarmMessageString = value; }
        }

        public static string DefaultUpperControlLimitString
        {
            get { return SPCControlChartData.defaultUpperControlLimitString; }
            set { SPCControlChartData.defaultUpperControlLimitString = value; }
        }

        public static string DefaultHighAlarmMessageString
        {
            get { return SPCControlChartData.defaultHighAlarmMessageString; }
            set { SPCControlChartData.defaultHighAlarmMessageString = value; }
        }

        public static string BatchColumnHeadString
        {
            get { return SPCControlChartData.batchColumnHeadString; }
            set { SPCControlChartData.batchColumnHeadString = value; }
        }

        public static string TimeStampColumnString
        {
            get { return SPCControlChartData.timeStampColumnString; }
            set { SPCControlChartData.timeStampColumnString = value; }
        }

        public static string SampleValueColumnString
        {
            get { return SPCControlChartData.sampleValueColumnString; }
            set { SPCControlChartData.sampleValueColumnString = value; }
        }

        public static string NotesColumnString
        {
            get { return SPCControlChartData.notesColumnString; }
            set { SPCControlChartData.notesColumnString = value; }
        }

        public int DataLogFlags
        {
            // Plain storage here; no logging is triggered by setting the flags.
            get { return this.dataLogFlags; }
            set { this.dataLogFlags = value; }
        }

        public bool DatalLogEnable
        {
            get { return this.dataLogEnable; }
            set 
            { 
                // Setting the flag, true or false, opens the log file for writing if the log has
                // not been initialized yet.
                this.dataLogEnable = value;
                if (!this.dataLogInitialized)
                {
                    this.DataLogFileOpenForWrite();
                }
            }
        }

        public static string DefaultDataLogFilenameRoot
        {
            get { return SPCControlChartData.defaultDataLogFilenameRoot; }
            set { SPCControlChartData.defaultDataLogFilenameRoot = value; }
        }

        public string DataLogFilename
        {
            get { return this.dataLogFilename; }
            set { this.dataLogFilename = value; }
        }

        public CSV DataLogCSV
        {
            // Also supplies the date format used for alarm-note timestamps and for
            // DataLogTimeDateFormatString.
            get { return dataLogCSV; }
            set { this.dataLogCSV = value; }
        }

        public string DataLogUserString
        {
            get { return this.dataLogUserString; }
            set { this.dataLogUserString = value; }
        }

        public int AlarmReportMode
        {
            get { return this.alarmReportMode; }
            set { this.alarmReportMode = value; }
        }

        public double ProcessCapabilityLSLValue
        {
            get { return this.processCapabilityLSLValue; }
            set
            {
                // Pushes the limit into every existing capability record. Records added later
                // receive the stored value through the constructor in AddProcessCapabilityValue.
                this.processCapabilityLSLValue = value;
                for (int n = 0; n < this.processCapabilityValues.Count; n++)
                    ((SPCProcessCapabilityRecord)(this.processCapabilityValues[n])).LSLValue = value;
            }
        }

        public double ProcessCapabilityUSLValue
        {
            get { return this.processCapabilityUSLValue; }
            set
            {
                // Same propagation as the lower limit, applied to the upper specification limit.
                this.processCapabilityUSLValue = value;
                for (int n = 0; n < this.processCapabilityValues.Count; n++)
                    ((SPCProcessCapabilityRecord)(this.processCapabilityValues[n])).USLValue = value;
            }
        }

        public bool GetEnableProcessCapabilityValue(int pcindex)
        {
            // Indexes past the flag array report false instead of throwing.
            bool flag = false;
            if (pcindex<this.enableProcessCapabilityValue.Length)
                    flag=this.enableProcessCapabilityValue[pcindex];
            return flag;
        }   

        public void AddProcessCapabilityValue(int pcindex)
        {
            // Out-of-range indexes are ignored. A record is created only the first time an index
            // is enabled, so repeat calls add nothing and do not change the count.
            if (pcindex < this.enableProcessCapabilityValue.Length)
            {
                if (!this.enableProcessCapabilityValue[pcindex])
                {
                    this.numProcessCapabilityValues++;
                    // The new record takes the current limits, the sample subgroup size and the
                    // default description stored for this capability index.
                    SPCProcessCapabilityRecord tempprocesscapability = new SPCProcessCapabilityRecord(this, this.processCapabilityLSLValue,
                        this.processCapabilityUSLValue, pcindex, this.sampleSubgroupSize, SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings[pcindex]);
                    this.processCapabilityValues.Add(tempprocesscapability);
                }
                this.enableProcessCapabilityValue[pcindex] = true;
            }
        }



        // variables-->setting these propagates the value to calcrecord[0] so that charts get the right
        // EWMA parameters.. This needs to be set before the first record is entered
        public double EWMA_Lambda
        {
            // The setter updates the record at primaryCalculatedVariableIndex, while
            // EWMA_StartingValue below always updates record 0. The two differ whenever the
            // primary index is not 0.
            get { return this.ewma_Lambda; }
            set
            {
                this.ewma_Lambda = value;
                SPCCalculatedValueRecord tempcalcrecord = this.GetCalculatedValueRecord(this.primaryCalculatedVariableIndex);
                if(tempcalcrecord!=null)
                    tempcalcrecord.ewma_Lambda = value;
            }
        }

        public double EWMA_StartingValue
        {
            get { return this.ewma_StartingValue; }
            set
            {
                // If no calculated-value record exists yet, only the instance field changes.
                this.ewma_StartingValue = value;
                SPCCalculatedValueRecord tempcalcrecord = this.GetCalculatedValueRecord(0);
                if (tempcalcrecord != null)
                    tempcalcrecord.ewma_StartingValue = value;
            }
        }

        public bool EWMA_UseSSLimits
        {
            // Stored only; no record is updated when it changes.
            get { return this.ewma_UseSSLimits; }
            set { this.ewma_UseSSLimits = value; }
        }



        public int UpdateIndex
        {
            // Read by the VSS secondary-limit routine to cap its moving window at updateIndex + 1.
            get { return this.updateIndex; }
            set { this.updateIndex = value; }
        }

        public int MA_w
        {
            get { return this.ma_w; }
            set
            {
                // Pushed into both the primary and secondary calculated-value records, and read
                // directly by the VSS moving-range and moving-sigma limits.
                this.ma_w = value;
                SPCCalculatedValueRecord tempcalcrecord = this.GetCalculatedValueRecord(this.primaryCalculatedVariableIndex);
                if (tempcalcrecord != null)
                    tempcalcrecord.ma_w = value;
                tempcalcrecord = this.GetCalculatedValueRecord(this.secondaryCalculatedVariableIndex);
                if (tempcalcrecord != null)
                    tempcalcrecord.ma_w = value;
            }
        }

        public double ProcessMean
        {
            get { return this.processMean; }
            set
            {
                // Setting the mean also turns on the override flag and, for TABCUSUM charts, moves
                // every CUSUM limit and record to the new mean.
                this.processMean = value;
                this.processMeanOverride = true;
                this.UpdateCusumParams(value, this.cusumKValue, this.cusumHValue);
            }
        }

        public bool ProcessMeanOverride
        {
            // Setting this flag alone leaves the stored mean unchanged.
            get { return this.processMeanOverride; }
            set { this.processMeanOverride = value; }
        }


        public double ProcessSigma
        {
            get { return this.processSigma; }
            set 
            { 
                // Turning on the override makes the VSS limit routine and GetTotalSampleSigma use
                // this stored value instead of a computed statistic. Clearing ProcessSigmaOverride
                // later brings the computed values back.
                this.processSigma = value;
                this.processSigmaOverride = true;
            }
        }

        public bool ProcessSigmaOverride
        {
            get { return this.processSigmaOverride; }
            set { this.processSigmaOverride = value; }
        }

        public double CusumKValue
        {
            get { return this.cusumKValue; }
            set 
            { 
                // The field is set here and again inside UpdateCusumParams. The limits and records
                // follow only on TABCUSUM charts.
                this.cusumKValue = value;
                this.UpdateCusumParams(this.processMean, value, this.cusumHValue);
            }
        }
        public double CusumHValue
        {
            get { return this.cusumHValue; }
            set 
            { 
                // The new h value becomes the symmetric ±h control limits through
                // UpdateCusumParams.
                this.cusumHValue = value;
                this.UpdateCusumParams(this.processMean, this.cusumKValue, value);
            }
        }

        public bool AutoLogAlarmsAsNotes
        {
            get { return this.autoLogAlarmsAsNotes; }
            set { this.autoLogAlarmsAsNotes = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DefectOpportunitiesPerUnit
        {
            get { return this.defectOpportunitiesPerUnit; }
                  
            set
            {
                // Clamped to at least 1, so 0 or a negative value becomes 1.
                defectOpportunitiesPerUnit = Math.Max(1, value);
                // The primary record is updated only when more than one calculated-value record
                // exists; with a single record only the field changes.
                if (this.calculatedValues.Count > 1)
                {
                    SPCCalculatedValueRecord calcrec = this.GetCalculatedValueRecord(primaryCalculatedVariableIndex);
                    calcrec.DefectOpportunitiesPerUnit = defectOpportunitiesPerUnit;
                }
            }
        }



        private double[] GetNMostRecentHistoryValues(double[] source, int n)
        {
            // The result always has the requested length. The last min(n, source.Length) source
            // values are copied to its front in their original order. {1,2,3,4,5} with n = 3 gives
            // {3,4,5}; {1,2} with n = 4 gives {1,2,0,0}.
            double[] temparray = new double[n];
            int nsourceitems = source.Length;
            n = Math.Min(nsourceitems, n);
            for (int m = 0; m < n; m++)
                temparray[n - m - 1] = source[nsourceitems - m - 1];
            return temparray;
        }
    }
}
