using System;
using System.Diagnostics;
using System.Text;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// Contains methods and members for holding a set of SPC (Statistical Process Control) Control Chart Objects.
    /// SPCControlChartData manages the operation and interaction of the different individual SPC chart objects within the chart.
    /// It inherits ChartObj to give it all the attributes of a ChartObj .
    /// </summary>
    public partial class SPCControlChartData : ChartObj
    {
        #region default SPC label/string attributes
        // default strings used by SPC objects
        static internal string defaultMeanString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultMean);
        /// <summary>
        /// Like the mean string above, each of these strings is read once when the class is first
        /// initialised, and is not read again afterwards.
        /// </summary>
        static internal string defaultMedianString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultMedian);
        static internal string defaultRangeString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultRange);
        static internal string defaultVarianceString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultVariance);
        static internal string defaultSigmaString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultSigma);
        static internal string defaultSumString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultSum);
        static internal string defaultXBarString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultXBar);
        static internal string defaultRBarString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultRBar);
        static internal string defaultSampleValueString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultSampleValue);
        static internal string defaultAbsRangeString =
           SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultAbsRange);
        static internal string defaultMovingAverageString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultMovingAverage);
        static internal string defaultAbsMovingRangeString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultAbsMovingRange);
        static internal string defaultAbsMovingSigmaString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultAbsMovingSigma);
        static internal string defaultCusumCPlusString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCusumCPlus);
        static internal string defaultCusumCMinusString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCusumCMinus);
        static internal string defaultEWMAString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultEWMA);
        static internal string defaultPercentDefectiveString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPercentDefective);
        static internal string defaultFractionDefectiveString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultFractionDefective);
        static internal string defaultNumberDefectiveString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultNumberDefective);
        static internal string defaultNumberDefectsString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultNumberDefects);
        static internal string defaultNumberDefectsPerUnitString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultNumberDefectsPerUnit);
        static internal string defaultNumberDefectsPerMillionString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultNumberDefectsPerMillion);
        static internal string defaultPBarString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPBar);
        static internal string defaultAttributeLCLString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultAttributeLCL);
        static internal string defaultAttributeUCLString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultAttributeUCL);

        static internal string defaultXString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultX);
        static internal string defaultTargetString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultTarget);

        static internal string defaultLowControlLimitString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultLowControlLimit);
        static internal string defaultLowAlarmMessageString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultLowAlarmMessage);
        static internal string defaultUpperControlLimitString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultUpperControlLimit);
        static internal string defaultHighAlarmMessageString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultHighAlarmMessage);

        static internal string defaultSampleRowHeaderPrefix =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultSampleRowHeaderPrefix);
        static internal string defaultDefectRowHeaderPrefix =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultDefectRowHeaderPrefix);
        static internal string batchColumnHeadString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.batchColumnHead);
        static internal string timeStampColumnString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.timeStampColumn);
        static internal string sampleValueColumnString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sampleValueColumn);
        static internal string notesColumnString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.notesColumn);
        static internal string defaultTimeStampTimeFormatString =
            SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultTimeStampFormat);
        static internal string defaultDataLogFilenameRoot =
                        SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultDataLogFilenameRoot);
        #endregion
        #region Historical calculated value methods

        /// <summary>
        /// Retrieves statistics from historical sampled data values.
        /// </summary>
        /// <param name="item">
        /// The item parameter may be one of the following:
        /// <ul type="bullet">
        /// <li> descriptive statistic :
        /// SPCChart.MEAN, SPCChart.MEDIAN, SPCChart.RANGE, SPCChart.STD, SPCChart.VARIANCE,
        /// SPCChart.MIN, SPCChart.MAX </li>
        /// </ul></param>
        /// <param name="numintervals">The number of previous sampled values to calculate statistics on.</param>
        /// <returns>A double value equal to the statistic just retrieved.</returns>
        public double GetHistoryCalculatedValueStatistic(int item, int numintervals)
        {
            double value = 0.0;
                            // Only the primary calculated variable is examined.
                            SPCCalculatedValueRecord pv = GetCalculatedValueRecord(
                    primaryCalculatedVariableIndex);
                double[] calcData = pv.CalculatedValues;
                // numintervals bounds how many of the most recent calculated values take part.
                double[] plotdata = GetNMostRecentHistoryValues(calcData, numintervals);
                // An empty or single-value history yields 0.0, as does an item code that matches
                // no case below.
                if (plotdata.Length > 1)
                {
                    switch (item)
                    {
                        case SPCCalculatedValueRecord.SPC_MEAN_CALC:
                            value = SPCArrayStatistics.GetMean(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_MIN_CALC:
                            value = ChartSupport.GetMinimum(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_MAX_CALC:
                            value = ChartSupport.GetMaximum(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_RANGE_CALC:
                            value = SPCArrayStatistics.GetRange(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC:
                            value = SPCArrayStatistics.GetStandardDeviation(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_MEDIAN_CALC:
                            value = SPCArrayStatistics.GetMedian(plotdata);
                            break;
                        case SPCCalculatedValueRecord.SPC_VARIANCE_CALC:
                            value = SPCArrayStatistics.GetVariance(plotdata);
                            break;
                    }
                } 
            return value;
        }

        /// <summary>
        /// Returns a process capability index statistic.
        /// </summary>
        /// <param name="item">
        /// The item parameter may be one of the following:
        /// <ul type="bullet">
        /// <li> processcapability index statistic :
        /// SPCChart.CPL_LSL, SPCChart.CPL_USL, SPCChart.CP_LSL, SPCChart.CP_USL,
        /// SPCChart.CP_BOTH,SPCChart.CP_BOTH_MIN,SPCChart.CP_BOTH_AVG,SPCChart.ZBENCH,
        /// SPCChart.PP,SPCChart.PPM </li>
        /// </ul></param>
        /// <returns>A double value equal to the statistic just retrieved.</returns>
        public double GetHistoryPPIStatistic(int item, int numintervals)
        {
            double value = 0.0;
            // One record receives every history row, and a single calculation is made over all of
            // them at the end.
            SPCProcessCapabilityRecord pp = new SPCProcessCapabilityRecord(this, processCapabilityLSLValue, processCapabilityUSLValue, item, 
                sampleSubgroupSize, SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings[0]);
            // Clamped to the stored record count so ik never goes below zero. A numintervals of
            // zero or less adds no samples at all.
            int n = Math.Min(numintervals, currentNumberRecords);
            // Get the history of samples
            DoubleArray rd = new DoubleArray(sampleSubgroupSize);
            // rd and rd1 are refilled on every pass rather than allocated per row.
            double[] rd1 = new double[sampleSubgroupSize];
            for (int i = 0; i < n; i++)
            {
                // Walks the last n records oldest first. For example, with 10 records and
                // numintervals of 3, ik runs 7, 8, 9.
                int ik = currentNumberRecords - n + i;
                // One subgroup row is assembled from entry ik of every sampled value record, one
                // record per position in the subgroup.
                for (int ii = 0; ii < sampleSubgroupSize; ii++)
                {
                    SPCSampledValueRecord psv = (SPCSampledValueRecord)
                                                 sampledValues[ii];
                    rd1[ii] = psv.sampledValues[ik];
                }
                rd.SetElements(rd1);
                pp.SetProcessCapabilitySamples(rd);
            }
            // Uses the same limits, item and subgroup size the record was built with.
            value = pp.CalculateProcessCapabilityValue(processCapabilityLSLValue, processCapabilityUSLValue, item, sampleSubgroupSize);
            return value;
        }

        /// <summary>
        /// Retrieves statistics from historical sampled data values or stored data set statistics.
        /// </summary>
        /// <param name="item">
        /// The item parameter may be either a statistical parameter or a process capability index.
        /// </param>
        /// <param name="numintervals">The number of previous sampled values to calculate statistics and
        /// process capability indicies on.</param>
        /// <returns>A double value equal to the statistic just retrieved.</returns>
        public double GetHistoryStatistic(int item, int numintervals)
        {
            double value = 0.0;
            // Process capability codes must lie at or below SPC_PPK_CALC or at or above
            // SPC_PPM_LSL_OBS_CALC, with the descriptive statistic codes strictly between them.
            // Renumbering either set changes which method a code is routed to.
            if (item <= SPCProcessCapabilityRecord.SPC_PPK_CALC || item >= SPCProcessCapabilityRecord.SPC_PPM_LSL_OBS_CALC)
                value = GetHistoryPPIStatistic(item, numintervals);
            else if (item < SPCProcessCapabilityRecord.SPC_PPM_LSL_OBS_CALC)
                value = GetHistoryCalculatedValueStatistic(item, numintervals);
            return value;

        }
        #endregion


        #region Simulation Start Date and Time
        /// <summary>
        /// In addition to storing and plotting actual data, SPCChart is also able to calculate and plot data. This is especially useful
        /// for simulations. SimulationStartTime sets the starting time for the data.
        /// </summary>
        public ChartCalendar SimulationStartTime
        {
            set { simulationStartTime = value; }
            get { return simulationStartTime; }
        }

        /// <summary>
        /// In addition to storing and plotting actual data, SPCChart is also able to calculate and plot data. This is especially useful
        /// for simulations. SimulationStartBatchCount sets the starting batch count for the data.
        /// </summary>
        public int SimulationStartBatchCount
        {
            set { simulationStartBatchCount = value; }
            get { return simulationStartBatchCount; }
        }

        #endregion
        #region Control Limit SetState Members
        /// <summary>
        /// Enables or disables alarm checking on the given control limit.  The alarm is then only used on the given instance of the chart.
        /// </summary>
        /// <param name="alarm">The SPCControlLimitRecord object to enable or disable from alarm generation.</param>
        /// <param name="state">If set to true the alarm delegate will generate an alarm upon a user defined criteria. 
        /// Otherwise control limit alarms are not monitored.</param>
        public void EnableAlarm(SPCControlLimitRecord alarm, bool state)
        {
            // The plot object's Enable flag follows the alarm state. A null alarm, or one with no
            // plot object, throws.
            alarm.alarmEnable = state;
            // This is also reached from SetAutoDeleteControlLimits, so a later auto-delete call
            // overrides state set here.
            alarm.spcPlotObjectData.Enable = state;
        }

        /// <summary>
        /// Enable or disable an alarm depending on the value of the control limit parameter determined by the arguement passed to 
        /// AutoDeleteControlLimits. If the Control Limit parameter fails one of the requirements due to a test indicated by compop,
        /// the Control Limit is automatically disabled.
        /// </summary>
        /// <param name="compop"> 0 - alarm always enabled, 1 - Disable alarm if the control limit value is less than or equal to the value of value
        /// 2 - Disable alarm if the control limit value is less than the value of the value parameter, 
        /// 3 - Disable alarm if the control limit value is greater than or equal to the value of the value parameter,
        /// 4 - Disable alarm if the control limit value is greater than the value of the value parameter
        /// </param>
        /// <param name="value">
        /// The comparision value to test the alarm condition against.
        /// </param>
        public void SetAutoDeleteControlLimits(int compop, double value)
        {
            if (controlLimitValues == null) return;
            SPCControlLimitRecord rec;
            // The count is read once, so the list must not change while the loop runs.
            int n = controlLimitValues.Count;
            for (int i = 0; i < n; i++)
            {
                rec = (SPCControlLimitRecord)controlLimitValues[i];
                switch (compop)
                {
                    // Mode 0 sets the flag through the AlarmEnable property rather than
                    // EnableAlarm, unlike the other modes. A compop outside 0 to 4 leaves every
                    // record unchanged.
                    case 0:
                        rec.AlarmEnable = true;
                        break;
                    // Each test either disables or re-enables the limit, so a limit switched off
                    // by an earlier call comes back on once it passes.
                    case 2:
                        if (rec.ControlLimitValue < value)
                            EnableAlarm(rec, false);
                        else
                            EnableAlarm(rec, true);
                        break;
                    case 1:
                        if (rec.ControlLimitValue <= value)
                            EnableAlarm(rec, false);
                        else
                            EnableAlarm(rec, true);
                        break;
                    case 4:
                        if (rec.ControlLimitValue > value)
                            EnableAlarm(rec, false);
                        else
                            EnableAlarm(rec, true);
                        break;
                    case 3:
                        if (rec.ControlLimitValue >= value)
                            EnableAlarm(rec, false);
                        else
                            EnableAlarm(rec, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Same as the method above, but also a test index in the chartpos parameter. So only the 
        /// alarm at the chartpos is impacted.
        /// </summary>
        /// <param name="chartpos"></param>
        /// <param name="compop"> 0 - alarm always enabled, 1 - Disable alarm if the control limit value is less than or equal to the value of value
        /// 2 - Disable alarm if the control limit value is less than the value of the value parameter, 
        /// 3 - Disable alarm if the control limit value is greater than or equal to the value of the value parameter,
        /// 4 - Disable alarm if the control limit value is greater than the value of the value parameter
        /// </param>
        /// <param name="value"></param>
        public void SetAutoDeleteControlLimits(int chartpos, int compop, double value)
        {
            if (controlLimitValues == null) return;
            SPCControlLimitRecord rec;

            int n = controlLimitValues.Count;
            for (int i = 0; i < n; i++)
            {
                rec = (SPCControlLimitRecord)controlLimitValues[i];
                // Records with no chart object are never matched, whatever chartpos is.
                if (rec.spcChartObject != null)
                {
                    if (chartpos == rec.spcChartObject.chartPosition)
                    {

                        switch (compop)
                        {
                            // Mode 0 here also goes through the AlarmEnable property instead of
                            // EnableAlarm.
                            case 0:
                                rec.AlarmEnable = true;
                                break;
                            case 2:
                                if (rec.ControlLimitValue < value)
                                    EnableAlarm(rec, false);
                                else
                                    EnableAlarm(rec, true);
                                break;
                            case 1:
                                if (rec.ControlLimitValue <= value)
                                    EnableAlarm(rec, false);
                                else
                                    EnableAlarm(rec, true);
                                break;
                            case 4:
                                if (rec.ControlLimitValue > value)
                                    EnableAlarm(rec, false);
                                else
                                    EnableAlarm(rec, true);
                                break;
                            case 3:
                                if (rec.ControlLimitValue >= value)
                                    EnableAlarm(rec, false);
                                else
                                    EnableAlarm(rec, true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the comparison mode passed to SetAutoDeleteControlLimits, testing every control limit
        /// against a comparison value of zero.
        /// </summary>
        public int AutoDeleteControlLimitsZero
        {
            set
            {
                autoDeleteControlLimitsZero = value;
                // The stored mode is applied at once against zero. For example, a value of 1
                // disables every limit at or below zero and enables all the others.
                SetAutoDeleteControlLimits(value, 0.0);
            }
            get { return autoDeleteControlLimitsZero; }
        }

        #endregion
    }

    /// <summary>
    /// SPC specific event arguments for alarm events.
    /// </summary>
    public class SPCControlLimitAlarmArgs : EventArgs
    {
        internal SPCControlLimitRecord eventAlarm = null;
        internal SPCCalculatedValueRecord spcSource = null;
        /// <summary>
        /// -1 means no channel. ErrorCheck treats a negative channel as invalid, and the value
        /// properties below fall back to current values.
        /// </summary>
        internal int alarmChannel = -1;


        private void InitDefaults()
        {
        }

        /// <summary>
        /// Error checks the values in the event arguements.
        /// </summary>
        /// <param name="nerror">The error value to check.</param>
        /// <returns>Returns 0 if there are no errors in the SPCControlLimitAlarmArgs members.
        /// otherwise one of the standard chart errors for at least one of the members.</returns>
        public int ErrorCheck(int nerror)
        {
            int status = 0;
            // Members are checked only when nerror is zero, and any other input returns 0. Every
            // missing member gives the same error code, so the result does not show which member
            // failed.
            if (nerror == 0)
            {
                if (eventAlarm == null)
                    status = (int)SPCChartErrorEnum.InvalidSPCCalculatedValue;
                else if (spcSource == null)
                    status = (int)SPCChartErrorEnum.InvalidSPCCalculatedValue;
                else if (alarmChannel < 0)
                    status = (int)SPCChartErrorEnum.InvalidSPCCalculatedValue;
            }
            return status;
        }

        /// <summary>
        /// Copies the specified event arguements into the current object.
        /// </summary>
        /// <param name="source">The SPCControlLimitAlarmArgs instance to copy from.</param>
        public void Copy(SPCControlLimitAlarmArgs source)
        {
            // A null source leaves this object unchanged. The references are shared with the
            // source, not duplicated.
            if (source != null)
            {
                this.eventAlarm = source.eventAlarm;
                this.spcSource = source.spcSource;
                this.alarmChannel = source.alarmChannel;
            }
        }

        /// <summary>
        /// Constructor for SPCControlLimitAlarmArgs with all defualt parameters.
        /// </summary>
        public SPCControlLimitAlarmArgs()
        {
        }

        /// <summary>
        /// Constructor for SPCControlLimitAlarmArgs with specific parameters.
        /// </summary>
        /// <param name="pv">The SPCCalculatedValueRecord object that is generating the event.</param>
        /// <param name="alarm">The SPCControlLimitRecord object that has caused the event to fire.</param>
        /// <param name="channel">The alarm value that caused the event to fire.</param>
        public SPCControlLimitAlarmArgs(SPCCalculatedValueRecord pv,
            SPCControlLimitRecord alarm, int channel)
        {
            this.eventAlarm = alarm;
            this.spcSource = pv;
            this.alarmChannel = channel;

        }

        /// <summary>
        /// Gets or sets the SPCCalculatedValueRecord object that is generating the event.
        /// </summary>
        public SPCCalculatedValueRecord SPCSource
        {
            get { return spcSource; }
            set { spcSource = value; }
        }

        /// <summary>
        /// Gets or sets the SPCControlLimitRecord object that has caused the event to fire.
        /// </summary>
        public SPCControlLimitRecord EventAlarm
        {
            get { return eventAlarm; }
            set { eventAlarm = value; }
        }

        /// <summary>
        /// Gets or sets the alarm value that caused the event to fire.
        /// </summary>
        public int AlarmChannel
        {
            get { return alarmChannel; }
            set { alarmChannel = value; }
        }

        /// <summary>
        /// Gets or sets the alarm value that caused the event to fire.
        /// </summary>
        public int AlarmTimeIndex
        {
            // Another name for alarmChannel, so setting either one changes both.
            get { return alarmChannel; }
            set { alarmChannel = value; }
        }




        /// <summary>
        /// Gets the String Message of the SPCControlLimitRecord that is used to determine if an alarm is generated.
        /// </summary>
        public string AlarmMessage
        {
            // Throws if EventAlarm is null.
            get { return eventAlarm.AlarmMessage; }

        }

        /// <summary>
        /// Gets the timestampe of the SPC variable at which the alarm occured.
        /// </summary>
        public DateTime AlarmTimeStamp
        {
            get
            {
                ChartCalendar time;
                // An index outside the stored timestamps falls back to the variable's current
                // TimeStamp, so the default channel of -1 reports that time. Throws if EventAlarm
                // is null.
                if ((alarmChannel >= 0) && (alarmChannel < eventAlarm.spcDataVar.timeStampValues.Length))
                    time = eventAlarm.spcDataVar.timeStampValues[alarmChannel];
                else
                    time = eventAlarm.spcDataVar.TimeStamp;
                return time.GetDateTimeValue();
            }
        }

        /// <summary>
        /// Gets the actual sample value (value dependent on sampling time) used to trigger the SPCControlLimitAlarmEvent
        /// </summary>
        public double SampleValue
        {
            get
            {
                double value = 0.0;
                // An out-of-range index falls back to the current CalculatedValue. Throws if
                // SPCSource is null.
                if ((alarmChannel >= 0) && (alarmChannel < spcSource.CalculatedValues.Length))
                    value = spcSource.CalculatedValues[alarmChannel];
                else
                    value = spcSource.CalculatedValue;
                return value;
            }
        }

        /// <summary>
        /// Gets the Value of the SPC element of the SPCControlLimitRecord object that is used to determine if an alarm is generated.
        /// </summary>
        public double ControlLimitValue
        {
            get
            {
                double value = 0.0;
                // An out-of-range index falls back to the single ControlLimitValue.
                if ((alarmChannel >= 0) && (alarmChannel < eventAlarm.ControlLimitValues.Length))
                    value = eventAlarm.ControlLimitValues[alarmChannel];
                else
                    value = eventAlarm.ControlLimitValue;
                return value;
            }
        }

        /// <summary>
        /// Gets the type of control limit (Upper, Lower, Both bounds) the SPCControlLimitRecord object is monitoring for violations that lead to alarms.
        /// </summary>
        public int ControlLimitType
        {
            get { return eventAlarm.ControlLimitType; }
        }
    }


    #region Internal sort utility classes
    public partial class SPCControlChartData
    {
        /// <summary>
        /// Pairs an index with an alarm value, so a list can be ordered by value while each entry
        /// keeps its original index.
        /// </summary>
        private class AlarmSort : System.IComparable
        {
            private double alarmValue = 0.0;
            private int indexKey = 0;
            public AlarmSort(int indexkey, double alarmvalue)
            {
                indexKey = indexkey;
                // Both values can be changed later through the properties, so changing AlarmValue
                // after sorting leaves the order stale.
                alarmValue = alarmvalue;
            }
            public int CompareTo(Object o)
            {
                int status = 0;
                AlarmSort al = (AlarmSort)o;
                // Sorts ascending by alarmValue. Equal values, and any comparison involving NaN,
                // return 0, and the framework's sort is not stable, so such entries may come out
                // in any IndexKey order. A null or non-AlarmSort argument throws.
                if (al.alarmValue < alarmValue)
                    status = 1;
                if (al.alarmValue > alarmValue)
                    status = -1;
                return status;
            }
            public int IndexKey
            {
                get
                {return indexKey;}
                set
                {indexKey=value;} 
            }
            public double AlarmValue
            {
                get
                { return alarmValue; }
                set
                { alarmValue = value; }
            }
        }
    }
    #endregion
}
