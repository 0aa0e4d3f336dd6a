using System;
using System.Globalization;
using System.IO;
using System.Text;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Record keeping of SPCControlChartData: initialization of the variable control chart records,
	/// the addition of new sample records (calculated values, process capability values, control limit
	/// alarms, alarm events and data logging), and the calculation of the control limits of the charts.
	/// </summary>
	public partial class SPCControlChartData
	{
		#region Initialization

		/// <summary>
		/// Sets the default values of the object that do not depend on the chart type. It is called
		/// before or after the chart type specific initialization, so it leaves the records alone.
		/// </summary>
		void InitDefaults()
		{
			int i;
			dataLogCSV.SetTimeDateFormatString(defaultTimeStampTimeFormatString);
			// one (possibly empty) row header string per sample category
			while (sampleRowHeaderStrings.Length < numSampleCategories)
				sampleRowHeaderStrings.Add("");
			// Null entries become empty strings, so later header code can use Length without a
			// null check.
			for (i = 0; i < sampleRowHeaderStrings.Length; i++)
			{
				if (sampleRowHeaderStrings[i] == null)
					sampleRowHeaderStrings[i] = "";
			}
		}

		/// <summary>
		/// Initializes the sampled value, calculated value, control limit and process capability records
		/// of the variable control charts that have a primary chart and a variation (secondary) chart:
		/// <ul type="bullet">
		/// <li> MEAN_RANGE_CHART (1): X-Bar (mean) chart and Range chart. Types 0 and 4 use the same layout.</li>
		/// <li> 2: Median chart and Range chart.</li>
		/// <li> 3: X-Bar (mean) chart and Sigma (standard deviation) chart.</li>
		/// <li> 5: Individuals chart and Moving Range chart.</li>
		/// <li> 6: X-Bar (mean) chart and Sigma chart, variable subgroup sample size.</li>
		/// <li> 13: Moving Average chart and Moving Range chart.</li>
		/// <li> 14: Moving Average chart and Moving Sigma chart.</li>
		/// <li> 16: X-Bar (mean) chart, Range chart and Sigma chart (three charts).</li>
		/// </ul>
		/// The control limit records are ordered target, lower control limit, upper control limit for the
		/// primary chart (0..2), then for the secondary chart (3..5), and then for the third chart (6..8).
		/// </summary>
		/// <param name="charttype">The SPC chart type.</param>
		void InitializeRangeChart(int charttype)
		{
			int i;
			string headerstring = "";
			string varstring = "";
			SPCCalculatedValueRecord v1;
			SPCSampledValueRecord s1;
			SPCProcessCapabilityRecord p1;
			SPCControlLimitRecord cl;

			// Pads to one header per category. An empty or null header becomes
			// defaultSampleRowHeaderPrefix followed by the category number, so category 2 gets the
			// prefix plus "2".
			while (sampleRowHeaderStrings.Length < numSampleCategories)
				sampleRowHeaderStrings.Add("");
			for (i = 0; i < numSampleCategories; i++)
			{
				if (sampleRowHeaderStrings[i] == null || sampleRowHeaderStrings[i].Length == 0)
					headerstring = defaultSampleRowHeaderPrefix + i.ToString();
				else
					headerstring = sampleRowHeaderStrings[i];

				s1 = new SPCSampledValueRecord(headerstring);
				sampledValues.Add(s1);
			}

			// Every switch case adds its calculated value records in this order, so the primary is
			// always the first one added and the secondary the second. Index 2 is used only when
			// numControlCharts is above 2. Only case 16 sets that, and it adds three records.
			primaryCalculatedVariableIndex = 0;
			secondaryCalculatedVariableIndex = 1;
			thirdCalculatedVariableIndex = 2;
			numControlCharts = 2;

			switch (charttype)
			{
				case 2: // Median and Range charts
					numCalculatedValues = 3;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEDIAN_CALC, defaultMedianString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, defaultRangeString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_SUM_CALC, defaultSumString);
					calculatedValues.Add(v1);
					varstring = defaultMedianString;
					break;
				case 3: // X-Bar and Sigma charts
					numCalculatedValues = 3;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, defaultMeanString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC, defaultSigmaString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_SUM_CALC, defaultSumString);
					calculatedValues.Add(v1);
					varstring = defaultXBarString;
					break;
				case 5: // Individuals and Moving Range charts
					numCalculatedValues = 2;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_COPY_VALUE, defaultSampleValueString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_ABS_RANGE_CALC, defaultAbsRangeString);
					calculatedValues.Add(v1);
					varstring = defaultXString;
					break;
				case 6: // X-Bar and Sigma charts, variable subgroup sample size
					numCalculatedValues = 2;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC, defaultMeanString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC, defaultSigmaString);
					calculatedValues.Add(v1);
					varstring = defaultXBarString;
					break;
				case 13: // Moving Average and Moving Range charts
					numCalculatedValues = 2;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, defaultMovingAverageString);
					// Both records of the moving average chart types get the same window width.
					v1.ma_w = ma_w;
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MR_CALC, defaultAbsMovingRangeString);
					v1.ma_w = ma_w;
					calculatedValues.Add(v1);
					varstring = defaultXString;
					break;
				case 14: // Moving Average and Moving Sigma charts
					numCalculatedValues = 2;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, defaultMovingAverageString);
					v1.ma_w = ma_w;
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MS_CALC, defaultAbsMovingSigmaString);
					v1.ma_w = ma_w;
					calculatedValues.Add(v1);
					varstring = defaultXString;
					break;
				case 16: // X-Bar, Range and Sigma charts
					numCalculatedValues = 3;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, defaultMeanString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, defaultRangeString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC, defaultSigmaString);
					calculatedValues.Add(v1);
					varstring = defaultXBarString;
					numControlCharts = 3;
					break;
				default: // X-Bar and Range charts (MEAN_RANGE_CHART)
					numCalculatedValues = 3;
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, defaultMeanString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, defaultRangeString);
					calculatedValues.Add(v1);
					v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_SUM_CALC, defaultSumString);
					calculatedValues.Add(v1);
					varstring = defaultXBarString;
					break;
			}

			// primary chart limits: target, LCL, UCL
			SPCCalculatedValueRecord calval = (SPCCalculatedValueRecord)calculatedValues[primaryCalculatedVariableIndex];
			cl = new SPCControlLimitRecord(this, calval, SPCControlLimitRecord.SPC_NOTA_LIMIT, 0.0, varstring, varstring + " " + defaultTargetString);
			controlLimitValues.Add(cl);
			cl = new SPCControlLimitRecord(this, calval, SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, 0.0, defaultLowControlLimitString, varstring + " " + defaultLowAlarmMessageString);
			// The last argument is the chart order, 0, 1 and 2 for primary, secondary and third
			// limits. The second argument is 1 for an LCL and 2 for a UCL throughout.
			cl.SetControlRule(0, 1, true, 0);
			controlLimitValues.Add(cl);
			cl = new SPCControlLimitRecord(this, calval, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, defaultUpperControlLimitString, varstring + " " + defaultHighAlarmMessageString);
			cl.SetControlRule(0, 2, true, 0);
			controlLimitValues.Add(cl);

			// secondary chart limits: target, LCL, UCL
			SPCCalculatedValueRecord calval1 = (SPCCalculatedValueRecord)calculatedValues[secondaryCalculatedVariableIndex];
			// Secondary and third chart labels come from the calculated value description. The
			// primary labels use varstring, which can differ: type 3 labels its mean as
			// defaultXBarString.
			string limitstring = calval1.ValueDescription;
			cl = new SPCControlLimitRecord(this, calval1, SPCControlLimitRecord.SPC_NOTA_LIMIT, 0.0, limitstring, limitstring + " " + defaultTargetString);
			controlLimitValues.Add(cl);
			cl = new SPCControlLimitRecord(this, calval1, SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, 0.0, defaultLowControlLimitString, limitstring + " " + defaultLowAlarmMessageString);
			cl.SetControlRule(0, 1, true, 1);
			cl.ComparisonOperator = false; // a variation LCL is often 0, only values below it are alarms
			controlLimitValues.Add(cl);
			cl = new SPCControlLimitRecord(this, calval1, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, defaultUpperControlLimitString, limitstring + " " + defaultHighAlarmMessageString);
			cl.SetControlRule(0, 2, true, 1);
			controlLimitValues.Add(cl);
			// Set to match the records just added. It grows to 9 only when the third chart's
			// limits are added.
			numControlLimitValues = 6;

			if (numControlCharts > 2)
			{
				// third chart limits: target, LCL, UCL
				SPCCalculatedValueRecord calval2 = (SPCCalculatedValueRecord)calculatedValues[thirdCalculatedVariableIndex];
				limitstring = calval2.ValueDescription;
				cl = new SPCControlLimitRecord(this, calval2, SPCControlLimitRecord.SPC_NOTA_LIMIT, 0.0, limitstring, limitstring + " " + defaultTargetString);
				controlLimitValues.Add(cl);
				cl = new SPCControlLimitRecord(this, calval2, SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, 0.0, defaultLowControlLimitString, limitstring + " " + defaultLowAlarmMessageString);
				cl.SetControlRule(0, 1, true, 2);
				cl.ComparisonOperator = false;
				controlLimitValues.Add(cl);
				cl = new SPCControlLimitRecord(this, calval2, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, defaultUpperControlLimitString, limitstring + " " + defaultHighAlarmMessageString);
				cl.SetControlRule(0, 2, true, 2);
				controlLimitValues.Add(cl);
				numControlLimitValues = 9;
			}

			// Alarm arrays and IsChartAlarm refer to limits by these positions. The positions
			// match numControlLimitValues only when controlLimitValues starts empty. Position 0 is
			// always the primary target. Its type is SPC_NOTA_LIMIT, so CheckControlLimitAlarm
			// never records it as an alarm. That lets the alarm arrays use SPC_NOTA_LIMIT as their
			// no-alarm value.
			for (i = 0; i < controlLimitValues.Count; i++)
			{
				cl = (SPCControlLimitRecord)controlLimitValues[i];
				cl.SPCControlLimitIndex = i;
			}

			// i is the flag position, the capability kind passed to the record and the index into
			// DefaultProcessCapabilityStrings. enableProcessCapabilityValue must therefore be no
			// longer than that string array. Each enabled flag adds one record, in flag order.
			for (i = 0; i < enableProcessCapabilityValue.Length; i++)
			{
				if (enableProcessCapabilityValue[i])
				{
					numProcessCapabilityValues++;
					p1 = new SPCProcessCapabilityRecord(this, processCapabilityLSLValue, processCapabilityUSLValue, i, sampleSubgroupSize, SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings[i]);
					processCapabilityValues.Add(p1);
				}
			}
		}

		#endregion

		#region Chart type tests

		/// <summary>
		/// Returns true if the chart type is an attribute control chart (p, np, c, u, DPMO and their
		/// variable sample size versions), false for variable control charts.
		/// </summary>
		/// <param name="charttype">The SPC chart type.</param>
		/// <returns>True if the chart type is an attribute control chart.</returns>
		public bool IsAttributeControlChart(int charttype)
		{
			// Depends on the numbering: every type from 20 up is an attribute chart, every type
			// below 20 a variable chart.
			return charttype >= 20;
		}

		/// <summary>
		/// Returns true if the chart type is an attribute control chart with a variable subgroup sample size.
		/// </summary>
		/// <param name="charttype">The SPC chart type.</param>
		/// <returns>True if the chart type is a variable sample size attribute control chart.</returns>
		bool IsVariableSampleSizeAttributeChart(int charttype)
		{
			return charttype == FRACTION_DEFECTIVE_PARTS_CHART_VSS ||
				charttype == NUMBER_DEFECTS_PERUNIT_CHART_VSS ||
				charttype == PERCENT_DEFECTIVE_PARTS_CHART_VSS;
		}

		/// <summary>
		/// Returns the chart position (SPCChartObjects.PRIMARY_CHART, SECONDARY_CHART, THIRD_CHART) of a control limit record.
		/// The position is that of the chart object the limit is attached to; a limit that is not attached to a chart
		/// gets the position of the calculated value it tests.
		/// </summary>
		/// <param name="clr">The control limit record.</param>
		/// <returns>The chart position of the control limit.</returns>
		int GetControlLimitChartPosition(SPCControlLimitRecord clr)
		{
			// A limit that matches none of the plotted calculated values falls back to the primary
			// chart.
			int chartpos = SPCChartObjects.PRIMARY_CHART;
			if (clr.spcChartObject != null)
				chartpos = clr.spcChartObject.chartPosition;
			else if (clr.calculatedValueSrc != null)
			{
				if (clr.calculatedValueSrc == GetCalculatedValueRecord(primaryCalculatedVariableIndex))
					chartpos = SPCChartObjects.PRIMARY_CHART;
				else if (numControlCharts > 1 && clr.calculatedValueSrc == GetCalculatedValueRecord(secondaryCalculatedVariableIndex))
					chartpos = SPCChartObjects.SECONDARY_CHART;
				else if (numControlCharts > 2 && clr.calculatedValueSrc == GetCalculatedValueRecord(thirdCalculatedVariableIndex))
					chartpos = SPCChartObjects.THIRD_CHART;
			}
			return chartpos;
		}

		/// <summary>
		/// Returns true if the control limit index, as stored in primaryControlLimitAlarms, is an alarm of a primary chart control limit.
		/// </summary>
		/// <param name="index">Index of the control limit record in controlLimitValues; SPCControlLimitRecord.SPC_NOTA_LIMIT (0) means no alarm.</param>
		/// <returns>True if the index designates a primary chart control limit alarm.</returns>
		public bool IsPrimaryChartAlarm(int index)
		{
			return IsChartAlarm(index, SPCChartObjects.PRIMARY_CHART);
		}

		/// <summary>
		/// Returns true if the control limit index, as stored in secondaryControlLimitAlarms, is an alarm of a secondary chart control limit.
		/// </summary>
		/// <param name="index">Index of the control limit record in controlLimitValues; SPCControlLimitRecord.SPC_NOTA_LIMIT (0) means no alarm.</param>
		/// <returns>True if the index designates a secondary chart control limit alarm.</returns>
		public bool IsSecondaryChartAlarm(int index)
		{
			return IsChartAlarm(index, SPCChartObjects.SECONDARY_CHART);
		}

		/// <summary>
		/// Returns true if the control limit index designates an alarm of a control limit of the chart at chartpos.
		/// </summary>
		private bool IsChartAlarm(int index, int chartpos)
		{
			bool result = false;
			// Index 0 is the no-alarm value. Indexes outside controlLimitValues also give false
			// rather than throwing.
			if (index > SPCControlLimitRecord.SPC_NOTA_LIMIT && index < controlLimitValues.Count)
			{
				SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[index];
				result = GetControlLimitChartPosition(clr) == chartpos;
			}
			return result;
		}

		#endregion

		#region Sample records

		/// <summary>
		/// Adds a new sample record to the chart data. The batch number is the record index.
		/// </summary>
		/// <param name="timestamp">The time stamp of the sample record.</param>
		/// <param name="samples">The sampled values of the subgroup (variable charts) or the defect counts of the categories (attribute charts).</param>
		public void AddNewSampleRecord(ChartCalendar timestamp, DoubleArray samples)
		{
			// The batch number defaults to the record position, so the first record is batch 0.
			AddNewSampleRecord((double)currentNumberRecords, timestamp, samples, "");
		}

		/// <summary>
		/// Adds a new sample record, with a notes string, to the chart data. The batch number is the record index.
		/// </summary>
		/// <param name="timestamp">The time stamp of the sample record.</param>
		/// <param name="samples">The sampled values of the subgroup (variable charts) or the defect counts of the categories (attribute charts).</param>
		/// <param name="notes">The notes string of the sample record.</param>
		public void AddNewSampleRecord(ChartCalendar timestamp, DoubleArray samples, string notes)
		{
			AddNewSampleRecord((double)currentNumberRecords, timestamp, samples, notes);
		}

		/// <summary>
		/// Adds a new sample record, with a batch number, to the chart data.
		/// </summary>
		/// <param name="batchnumber">The batch number (sample id) of the sample record.</param>
		/// <param name="timestamp">The time stamp of the sample record.</param>
		/// <param name="samples">The sampled values of the subgroup (variable charts) or the defect counts of the categories (attribute charts).</param>
		public void AddNewSampleRecord(double batchnumber, ChartCalendar timestamp, DoubleArray samples)
		{
			AddNewSampleRecord(batchnumber, timestamp, samples, "");
		}

		/// <summary>
		/// Adds a new sample record, with a batch number and a notes string, to the chart data. The sampled values are stored,
		/// the calculated values and the process capability values of the record are calculated, every control limit is
		/// checked for an alarm (alarm states are recorded in primaryControlLimitAlarms, secondaryControlLimitAlarms and
		/// thirdControlLimitAlarms, and the alarm events are fired), and the record is written to the data log if enabled.
		/// </summary>
		/// <param name="batchnumber">The batch number (sample id) of the sample record.</param>
		/// <param name="timestamp">The time stamp of the sample record.</param>
		/// <param name="samples">The sampled values of the subgroup (variable charts) or the defect counts of the categories (attribute charts).</param>
		/// <param name="notes">The notes string of the sample record.</param>
		public void AddNewSampleRecord(double batchnumber, ChartCalendar timestamp, DoubleArray samples, string notes)
		{
			int i;
			// Captured before currentNumberRecords is incremented, so it is the position of the
			// new entry in every per-record list.
			int index = currentNumberRecords;
			// timeStamp and timeStampValues hold the object returned by Clone, not the caller's
			// instance.
			ChartCalendar recordtime = (ChartCalendar)timestamp.Clone();
			if (notes == null)
				notes = "";

			// record information
			timeStamp = recordtime;
			timeStampValues.Add(recordtime);
			groupNumberValues.Add(batchnumber);
			notesString.Add(notes);
			// double.ToString() without a culture uses the current culture, so a batch number of
			// 3.5 may show as "3,5" on the axis. The data log writes the same number with
			// InvariantCulture.
			axisUserDefinedStrings.Add(batchnumber.ToString());
			primaryControlLimitAlarms.Add(SPCControlLimitRecord.SPC_NOTA_LIMIT);
			secondaryControlLimitAlarms.Add(SPCControlLimitRecord.SPC_NOTA_LIMIT);
			thirdControlLimitAlarms.Add(SPCControlLimitRecord.SPC_NOTA_LIMIT);
			// A forcing entry already present at this index is replaced by a fresh
			// SPCChartForceAlarm. The list grows only when no entry exists there yet.
			if (index < controlLimitForcingValues.Count)
				controlLimitForcingValues[index] = new SPCChartForceAlarm();
			else
				controlLimitForcingValues.Add(new SPCChartForceAlarm());

			// sampled values
			int numvalues = Math.Min(samples.Length, sampledValues.Count);
			// Extra samples beyond the number of sampled value records are ignored. Missing ones
			// are stored as 0.0. For example, 5 records and 3 samples give a subgroup of length 3,
			// and records 3 and 4 get 0.0.
			DoubleArray subgroup = new DoubleArray(numvalues);
			for (i = 0; i < sampledValues.Count; i++)
			{
				SPCSampledValueRecord psv = (SPCSampledValueRecord)sampledValues[i];
				if (i < numvalues)
				{
					subgroup[i] = samples[i];
					psv.SetSampledValue(samples[i]);
				}
				else
					psv.SetSampledValue(0.0); // missing sample of a variable sample size subgroup
			}

			// number of samples the record represents
			int totalsamples = numvalues;
			if (IsAttributeControlChart(spcChartType))
			{
				if (IsVariableSampleSizeAttributeChart(spcChartType))
					totalsamples = sampleSubgroupSize_VSS;
				else
					totalsamples = sampleSubgroupSize;
			}
			numberSamplesPerSubgroup.Add(totalsamples);

			// calculated values
			for (i = 0; i < calculatedValues.Count; i++)
			{
				// Must run before the alarm loop, because CheckControlLimitAlarm reads
				// CalculatedValues[index] for this record. Every calculated value record gets
				// exactly one new value per sample record.
				SPCCalculatedValueRecord cv = (SPCCalculatedValueRecord)calculatedValues[i];
				cv.SetCalculatedValue(subgroup, totalsamples);
			}

			// process capability values
			for (i = 0; i < processCapabilityValues.Count; i++)
			{
				SPCProcessCapabilityRecord pc = (SPCProcessCapabilityRecord)processCapabilityValues[i];
				pc.SetProcessCapabilityValue(subgroup);
			}

			// control limit history, the limit value that applies to this record
			for (i = 0; i < controlLimitValues.Count; i++)
			{
				// The history must be appended before the alarm checks. Each record then keeps the
				// limit value that was in force when it was added, and later limit changes do not
				// rewrite old records.
				SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[i];
				clr.AddControlLimitHistoryValue(clr.ControlLimitValue);
			}

			// alarms
			for (i = 0; i < controlLimitValues.Count; i++)
			{
				// i is the position in controlLimitValues, the same value stored in
				// SPCControlLimitIndex.
				SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[i];
				CheckControlLimitAlarm(i, clr, index, recordtime);
			}

			// Incremented only after the alarm checks and events. While handlers run,
			// currentNumberRecords still excludes the new record, but notesString, the alarm
			// arrays and the calculated values already hold it.
			currentNumberRecords++;

			// Runs after the increment, but index still designates the new record.
			if (dataLogEnable)
				WriteDataLogRecord(index);
		}

		/// <summary>
		/// Checks a control limit for an alarm at the given record, records the alarm in the alarm array of the
		/// chart the limit belongs to, logs it as a note if autoLogAlarmsAsNotes is set, and fires the alarm events.
		/// </summary>
		/// <param name="limitindex">Index of the control limit record in controlLimitValues.</param>
		/// <param name="clr">The control limit record.</param>
		/// <param name="index">Index of the sample record.</param>
		/// <param name="recordtime">The time stamp of the sample record.</param>
		void CheckControlLimitAlarm(int limitindex, SPCControlLimitRecord clr, int index, ChartCalendar recordtime)
		{
			// Targets and lower-numbered types never alarm, and nor does a limit without a source
			// value. A source with fewer values than the record index is skipped instead of being
			// indexed out of range.
			if (clr.controlLimitType <= SPCControlLimitRecord.SPC_NOTA_LIMIT || clr.calculatedValueSrc == null)
				return;
			double[] values = clr.calculatedValueSrc.CalculatedValues;
			if (index >= values.Length)
				return;
			// The moving range at record 0 has no previous value. For chart type 5, any
			// non-primary limit is skipped on the first record so that no false alarm is raised.
			int chartpos = GetControlLimitChartPosition(clr);
			// the moving range of the first individuals record is not a valid value
			if (spcChartType == 5 && chartpos != SPCChartObjects.PRIMARY_CHART && index == 0)
				return;

			// A forced alarm for this chart position and limit type counts even when the value is
			// inside the limit.
			bool alarmselected = clr.CheckAlarm(values[index], index);
			bool alarmforce = ((SPCChartForceAlarm)controlLimitForcingValues[index]).CheckAlarmForcing(chartpos, clr.ControlLimitType);
			alarmselected = alarmselected | alarmforce;
			if (alarmselected)
			{
				IntArray alarms = primaryControlLimitAlarms;
				if (chartpos == SPCChartObjects.SECONDARY_CHART)
					alarms = secondaryControlLimitAlarms;
				else if (chartpos == SPCChartObjects.THIRD_CHART)
					alarms = thirdControlLimitAlarms;
				// When several limits of one chart alarm on the same record, the most extreme one
				// is kept. For example, with a 2-sigma LCL of 8.0 and a 3-sigma LCL of 7.0, a
				// value of 6.5 breaks both, but the 7.0 limit's index is stored. An UCL works the
				// other way round, and any other limit type simply overwrites the entry.
				if (clr.ControlLimitType == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT)
				{
					// the lower the lcl, the greater the significance
					if (alarms[index] == SPCControlLimitRecord.SPC_NOTA_LIMIT ||
						GetControlLimitValue(limitindex) < GetControlLimitValue(alarms[index]))
						alarms[index] = limitindex;
				}
				else if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
				{
					// the higher the ucl, the greater the significance
					if (alarms[index] == SPCControlLimitRecord.SPC_NOTA_LIMIT ||
						GetControlLimitValue(limitindex) > GetControlLimitValue(alarms[index]))
						alarms[index] = limitindex;
				}
				else
					alarms[index] = limitindex;
				if (autoLogAlarmsAsNotes)
					AddAlarmToNotes(index, recordtime, clr);
			}

			// Fires for every enabled limit on every record, whether or not it is in alarm. The
			// state event reports each check. The transition event fires only when alarmState and
			// prevAlarmState differ.
			if (clr.alarmEnable)
			{
				SPCControlLimitAlarmArgs alarmargs = new SPCControlLimitAlarmArgs(clr.calculatedValueSrc, clr, index);
				if (alarmStateEventEnable && AlarmStateEventHandler != null)
					AlarmStateEventHandler(this, alarmargs);
				if (alarmTransitionEventEnable && clr.alarmState != clr.prevAlarmState && AlarmTransitionEventHandler != null)
					AlarmTransitionEventHandler(this, alarmargs);
			}
		}

		/// <summary>
		/// Fires the ColumnAlarmToolTipEventHandler event, if enabled, for the control limit alarm of a data table column.
		/// </summary>
		/// <param name="alarm">The control limit record in alarm.</param>
		/// <param name="index">Index of the sample record (data table column).</param>
		public void OnColumnAlarmToolTipEvent(SPCControlLimitRecord alarm, int index)
		{
			if (columnAlarmToolTipEventEnable && ColumnAlarmToolTipEventHandler != null)
			{
				SPCControlLimitAlarmArgs alarmargs = new SPCControlLimitAlarmArgs(alarm.calculatedValueSrc, alarm, index);
				ColumnAlarmToolTipEventHandler(this, alarmargs);
			}
		}

		/// <summary>
		/// Appends a string to, or replaces, the notes string of a sample record.
		/// </summary>
		/// <param name="index">Index of the sample record.</param>
		/// <param name="s">The string to add.</param>
		/// <param name="append">True appends the string to the existing notes, false replaces them.</param>
		public void AppendNotesString(int index, string s, bool append)
		{
			if (index >= 0 && index < notesString.Length)
			{
				if (append)
					notesString[index] = notesString[index] + s;
				else
					notesString[index] = s;
			}
		}

		/// <summary>
		/// Appends a string to, or replaces, the notes string of the most recent sample record
		/// (the one being added, when called from an alarm event handler).
		/// </summary>
		/// <param name="s">The string to add.</param>
		/// <param name="append">True appends the string to the existing notes, false replaces them.</param>
		public void AppendNotesString(string s, bool append)
		{
			// With no records the index is -1, which the range check ignores.
			AppendNotesString(notesString.Length - 1, s, append);
		}

		#endregion

		#region Data log

		/// <summary>
		/// Creates (overwrites) the data log file DataLogFilename and writes its header: the user string and
		/// file revision, the chart title, and the column headings (time stamp, batch number, sampled values,
		/// calculated values, process capability values, notes). Nothing is done if data logging is not enabled.
		/// </summary>
		/// <returns>True if the data log file was opened and the header written.</returns>
		public bool DataLogFileOpenForWrite()
		{
			int i;
			if (!dataLogEnable)
				return false;
			StringBuilder header = new StringBuilder();
			header.Append(CSVField(dataLogUserString) + "," + fileRevisionLevel.ToString() + Environment.NewLine);
			header.Append(CSVField(title) + Environment.NewLine);
			header.Append(CSVField(timeStampColumnString) + "," + CSVField(batchColumnHeadString));
			for (i = 0; i < sampledValues.Count; i++)
				header.Append("," + CSVField(((SPCSampledValueRecord)sampledValues[i]).ValueDescription));
			for (i = 0; i < calculatedValues.Count; i++)
				header.Append("," + CSVField(((SPCCalculatedValueRecord)calculatedValues[i]).ValueDescription));
			for (i = 0; i < processCapabilityValues.Count; i++)
				header.Append("," + CSVField(((SPCProcessCapabilityRecord)processCapabilityValues[i]).ValueDescription));
			header.Append("," + CSVField(notesColumnString) + Environment.NewLine);
			try
			{
				// WriteAllText replaces any existing file. On failure dataLogInitialized stays
				// false, so WriteDataLogRecord retries the open on every record. Only these two
				// exception types are caught. Others, such as an invalid path, reach the caller.
				File.WriteAllText(dataLogFilename, header.ToString());
				dataLogInitialized = true;
			}
			catch (IOException)
			{
				dataLogInitialized = false;
			}
			catch (UnauthorizedAccessException)
			{
				dataLogInitialized = false;
			}
			return dataLogInitialized;
		}

		/// <summary>
		/// Appends a sample record to the data log file, opening the file first if needed.
		/// </summary>
		/// <param name="index">Index of the sample record.</param>
		void WriteDataLogRecord(int index)
		{
			int i;
			// Opens lazily, so logging works without an explicit DataLogFileOpenForWrite call.
			if (!dataLogInitialized)
				DataLogFileOpenForWrite();
			if (!dataLogInitialized)
				return;
			StringBuilder line = new StringBuilder();
			ChartCalendar time = timeStampValues[index];
			line.Append(CSVField(time.ToString(dataLogCSV.GetTimeDateFormatString(), dataLogCSV.GetTimeDateFormat())));
			// InvariantCulture always writes '.' as the decimal separator. A comma decimal would
			// otherwise split numbers into two fields.
			line.Append("," + groupNumberValues[index].ToString(CultureInfo.InvariantCulture));
			for (i = 0; i < sampledValues.Count; i++)
			{
				line.Append(",");
				// An invalid sample still writes its delimiter, leaving an empty field. Every line
				// keeps the same column count as the header.
				if (IsSampledValueValid(i, index))
					line.Append(GetSampledValue(i, index).ToString(CultureInfo.InvariantCulture));
			}
			for (i = 0; i < calculatedValues.Count; i++)
				line.Append("," + ((SPCCalculatedValueRecord)calculatedValues[i]).calculatedValues[index].ToString(CultureInfo.InvariantCulture));
			for (i = 0; i < processCapabilityValues.Count; i++)
				line.Append("," + ((SPCProcessCapabilityRecord)processCapabilityValues[i]).currentValues[index].ToString(CultureInfo.InvariantCulture));
			line.Append("," + CSVField(notesString[index]) + Environment.NewLine);
			try
			{
				// A failed append drops this line only. dataLogInitialized stays true, so no
				// reopen is tried.
				File.AppendAllText(dataLogFilename, line.ToString());
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>
		/// Quotes a text field of the data log if it contains a delimiter, a quote or a line break.
		/// </summary>
		/// <param name="s">The text field.</param>
		/// <returns>The field as written to the data log.</returns>
		static string CSVField(string s)
		{
			if (s == null)
				return "";
			// Fields with a comma, quote or line break are wrapped in quotes, and inner quotes are
			// doubled. For example, a"b,c becomes "a""b,c". A null field becomes empty.
			if (s.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) >= 0)
				return "\"" + s.Replace("\"", "\"\"") + "\"";
			return s;
		}

		#endregion

		#region Control limit calculations

		/// <summary>
		/// Returns the history statistic of the valid values of a calculated value record, 0 if there is no such record.
		/// </summary>
		/// <param name="index">Index of the calculated value record.</param>
		/// <param name="stattype">The statistic, one of the SPCCalculatedValueRecord calculation types.</param>
		/// <returns>The statistic of the calculated values.</returns>
		double GetCalculatedValueRecordStatistic(int index, int stattype)
		{
			// A negative index or missing record gives 0 rather than an exception.
			double value = 0.0;
			SPCCalculatedValueRecord record = null;
			if (index >= 0)
				record = GetCalculatedValueRecord(index);
			if (record != null)
				value = record.GetCalculatedValueStatistic(stattype);
			return value;
		}

		/// <summary>
		/// Returns the grand mean of the sampled values of the records that are not excluded from the
		/// control limit calculations.
		/// </summary>
		/// <param name="primaryindex">Index of the calculated value record whose valid value flags select the records.</param>
		/// <returns>The grand mean of the sampled values.</returns>
		double GetSampledValuesGrandMean(int primaryindex)
		{
			double sum = 0.0;
			int count = 0;
			SPCCalculatedValueRecord record = null;
			if (primaryindex >= 0)
				record = GetCalculatedValueRecord(primaryindex);
			// Weighs every valid sample equally, not every subgroup. Subgroups of 2 and 4 valid
			// samples give a mean over 6 values. Records excluded through the primary record's
			// valid flags are skipped entirely. With no valid sample the result is 0.
			for (int j = 0; j < currentNumberRecords; j++)
			{
				if (record != null && !record.IsValueValid(j))
					continue;
				for (int i = 0; i < sampledValues.Count; i++)
				{
					if (IsSampledValueValid(i, j))
					{
						sum += GetSampledValue(i, j);
						count++;
					}
				}
			}
			if (count > 0)
				sum /= count;
			return sum;
		}

		/// <summary>
		/// Calculates the target (center line) and the lower and upper control limits of the primary chart
		/// from the current data, for the chart types with a constant subgroup sample size.
		/// The limits are at the sigma levels sigmalevel, 2/3*sigmalevel and 1/3*sigmalevel
		/// (array elements 0, 1, 2), e.g. 3, 2 and 1 sigma for a sigmalevel of 3.
		/// </summary>
		/// <param name="primaryindex">Index of the calculated value record plotted in the primary chart.</param>
		/// <param name="secondaryindex">Index of the calculated value record plotted in the secondary chart.</param>
		/// <param name="sigmalevel">The sigma level of the control limits, usually 3.</param>
		/// <param name="target">Returns the center line value.</param>
		/// <param name="lcl">Returns the lower control limits, 3 elements.</param>
		/// <param name="ucl">Returns the upper control limits, 3 elements.</param>
		public void GetPrimaryControlLimits(int primaryindex, int secondaryindex, double sigmalevel, ref double target, double[] lcl, double[] ucl)
		{
			double xbar = 0.0, rbar = 0.0, sigma = 0.0;
			double thesigmalevel = 1.0, sigmavalue = 1.0;
			int n;

			switch (spcChartType)
			{
				case 6:
				case EWMA_CHART:
				case MA_CHART:
				case 13:
				case 14:
				case FRACTION_DEFECTIVE_PARTS_CHART_VSS:
				case NUMBER_DEFECTS_PERUNIT_CHART_VSS:
				case PERCENT_DEFECTIVE_PARTS_CHART_VSS:
					GetPrimaryControlLimits_VSS(primaryindex, secondaryindex, sigmalevel, ref target, ref xbar, ref rbar, lcl, ucl, sampleSubgroupSize_VSS, true);
					return;
			}

			// An overridden process mean replaces the statistic of the plotted values.
			if (processMeanOverride)
				xbar = processMean;
			else
				xbar = GetCalculatedValueRecordStatistic(primaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);

			switch (spcChartType)
			{
				case 2: // median - range
					rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
					break;
				case 3: // mean - sigma
					rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
					break;
				case 5: // individuals - moving range, the first moving range is not a valid value
					rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC);
					break;
				case 8: // individual values, Levey-Jennings
					sigma = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(primaryindex, SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC);
					break;
				case TABCUSUM_CHART:
					// The CUSUM center line is processMean whether or not processMeanOverride is
					// set.
					xbar = processMean;
					break;
				default:
					if (!IsAttributeControlChart(spcChartType))
						rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
					break;
			}

			// The chart types handled by the VSS method returned above. From here on,
			// sampleSubgroupSize is the same for every record.
			target = xbar;
			// n 0, 1, 2 give sigmalevel, 2/3 and 1/3 of it. For sigmalevel 2.4 that is 2.4, 1.6
			// and 0.8.
			for (n = 0; n < 3; n++)
			{
				thesigmalevel = (3 - n);
				sigmavalue = thesigmalevel * sigmalevel / 3.0;
				switch (spcChartType)
				{
					case 2:
						ucl[n] = SPCControlParameters.MedianRangeCalculateMedianUCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.MedianRangeCalculateMedianLCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
						break;
					case 3:
						ucl[n] = SPCControlParameters.XBarSigmaCalculateXBarUCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.XBarSigmaCalculateXBarLCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
						break;
					case 5:
						ucl[n] = SPCControlParameters.IndividualRangeCalculateXBarUCL(1, xbar, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.IndividualRangeCalculateXBarLCL(1, xbar, rbar, sigmavalue);
						break;
					case 8:
						ucl[n] = SPCControlParameters.LevyJenningsCalculateXBarUCL(xbar, sigma, sigmavalue);
						lcl[n] = SPCControlParameters.LevyJenningsCalculateXBarLCL(xbar, sigma, sigmavalue);
						break;
					// For n 0 with sigmalevel equal to defaultControlLimitSigmaLevel, the decision
					// interval is exactly cusumHValue. Other levels scale it linearly.
					case TABCUSUM_CHART:
						// decision interval H at the default sigma level, C+ above and C- below zero
						ucl[n] = cusumHValue * sigmavalue / SPCControlParameters.defaultControlLimitSigmaLevel;
						lcl[n] = -ucl[n];
						break;
					case PERCENT_DEFECTIVE_PARTS_CHART:
						ucl[n] = SPCControlParameters.PercentDefectivePartsCalculateUCL(sampleSubgroupSize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.PercentDefectivePartsCalculateLCL(sampleSubgroupSize, xbar, sigmavalue);
						break;
					case FRACTION_DEFECTIVE_PARTS_CHART:
						ucl[n] = SPCControlParameters.FractionDefectivePartsCalculateUCL(sampleSubgroupSize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.FractionDefectivePartsCalculateLCL(sampleSubgroupSize, xbar, sigmavalue);
						break;
					case NUMBER_DEFECTIVE_PARTS_CHART:
						ucl[n] = SPCControlParameters.NumberDefectivePartsCalculateUCL(sampleSubgroupSize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.NumberDefectivePartsCalculateLCL(sampleSubgroupSize, xbar, sigmavalue);
						break;
					case NUMBER_DEFECTS_CHART:
						ucl[n] = SPCControlParameters.NumberDefectsCalculateUCL(xbar, sigmavalue);
						lcl[n] = SPCControlParameters.NumberDefectsCalculateLCL(xbar, sigmavalue);
						break;
					case NUMBER_DEFECTS_PERUNIT_CHART:
						ucl[n] = SPCControlParameters.NumberDefectsPerUnitCalculateUCL(sampleSubgroupSize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.NumberDefectsPerUnitCalculateLCL(sampleSubgroupSize, xbar, sigmavalue);
						break;
					case NUMBER_DEFECTS_PER_MILLION_CHART:
						ucl[n] = SPCControlParameters.NumberDefectsPerMillionCalculateUCL(sampleSubgroupSize * defectOpportunitiesPerUnit, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.NumberDefectsPerMillionCalculateLCL(sampleSubgroupSize * defectOpportunitiesPerUnit, xbar, sigmavalue);
						break;
					default:
						if (IsAttributeControlChart(spcChartType))
						{
							// Attribute types not listed here get limits equal to the center line.
							ucl[n] = xbar;
							lcl[n] = xbar;
						}
						else
						{
							// mean - range (MEAN_RANGE_CHART, 0, 4, 16)
							ucl[n] = SPCControlParameters.XBarRangeCalculateXBarUCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
							lcl[n] = SPCControlParameters.XBarRangeCalculateXBarLCL(sampleSubgroupSize, xbar, rbar, sigmavalue);
						}
						break;
				}
			}
			// Stores the mean used. A later call with processMeanOverride set, and the CUSUM
			// chart, read it back.
			processMean = xbar;
		}

		/// <summary>
		/// Calculates the target (center line) and the lower and upper control limits of the primary chart
		/// for the chart types whose limits change from record to record: the variable sample size charts
		/// (6, FRACTION_DEFECTIVE_PARTS_CHART_VSS, NUMBER_DEFECTS_PERUNIT_CHART_VSS, PERCENT_DEFECTIVE_PARTS_CHART_VSS),
		/// and the EWMA, MA, MAMR (13) and MAMS (14) charts, whose limits depend on the record index UpdateIndex.
		/// The limits are at the sigma levels sigmalevel, 2/3*sigmalevel and 1/3*sigmalevel (array elements 0, 1, 2).
		/// </summary>
		/// <param name="primaryindex">Index of the calculated value record plotted in the primary chart.</param>
		/// <param name="secondaryindex">Index of the calculated value record plotted in the secondary chart.</param>
		/// <param name="sigmalevel">The sigma level of the control limits, usually 3.</param>
		/// <param name="target">Returns the center line value.</param>
		/// <param name="xbar">The process mean; calculated and returned if reinit is true, otherwise used as is.</param>
		/// <param name="rbar">The process variation (mean sigma or process sigma); calculated and returned if reinit is true, otherwise used as is.</param>
		/// <param name="lcl">Returns the lower control limits, 3 elements.</param>
		/// <param name="ucl">Returns the upper control limits, 3 elements.</param>
		/// <param name="samplesubgroupsize">The sample size of the subgroup the limits are calculated for.</param>
		/// <param name="reinit">True calculates xbar and rbar from the current data.</param>
		public void GetPrimaryControlLimits_VSS(int primaryindex, int secondaryindex, double sigmalevel, ref double target, ref double xbar, ref double rbar, double[] lcl, double[] ucl, int samplesubgroupsize, bool reinit)
		{
			double thesigmalevel = 1.0, sigmavalue = 1.0;
			int m = 1;
			int n;
			// A zero or negative subgroup size is treated as a subgroup of one.
			samplesubgroupsize = Math.Max(1, samplesubgroupsize);

			if (reinit)
			{
				switch (spcChartType)
				{
					case 6:
						xbar = processMeanOverride ? processMean : GetCalculatedValueRecordStatistic(primaryindex, SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC);
						rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC);
						break;
					case EWMA_CHART:
						// the second calculated value of the EWMA chart is the subgroup mean
						xbar = processMeanOverride ? processMean : GetCalculatedValueRecordStatistic(1, SPCCalculatedValueRecord.SPC_MEAN_CALC);
						rbar = GetTotalSampleSigma();
						break;
					case MA_CHART:
					case 13:
					case 14:
						xbar = processMeanOverride ? processMean : GetSampledValuesGrandMean(primaryindex);
						rbar = GetTotalSampleSigma();
						break;
					case FRACTION_DEFECTIVE_PARTS_CHART_VSS:
					case NUMBER_DEFECTS_PERUNIT_CHART_VSS:
					case PERCENT_DEFECTIVE_PARTS_CHART_VSS:
						{
							SPCCalculatedValueRecord record = null;
							if (primaryindex >= 0)
								record = GetCalculatedValueRecord(primaryindex);
							// If there is no record and no override, xbar keeps the value passed
							// in. rbar is set to 0 because the attribute limit functions below
							// take no variation value.
							if (processMeanOverride)
								xbar = processMean;
							else if (record != null)
								xbar = record.GetCalculatedValueStatistic(record.CalculationType);
							rbar = 0.0;
						}
						break;
					default:
						xbar = processMeanOverride ? processMean : GetCalculatedValueRecordStatistic(primaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
						rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
						break;
				}
			}

			target = xbar;
			// m is the number of values in the moving window so far. With ma_w 5, updateIndex 0
			// gives m 1, updateIndex 2 gives m 3, and from updateIndex 4 on m stays 5. Early
			// records get wider limits.
			m = Math.Min(ma_w, updateIndex + 1);
			for (n = 0; n < 3; n++)
			{
				thesigmalevel = (3 - n);
				sigmavalue = thesigmalevel * sigmalevel / 3.0;
				switch (spcChartType)
				{
					case 6:
						ucl[n] = SPCControlParameters.XBarSigmaCalculateXBarUCL(samplesubgroupsize, xbar, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.XBarSigmaCalculateXBarLCL(samplesubgroupsize, xbar, rbar, sigmavalue);
						break;
					case EWMA_CHART:
						if (ewma_UseSSLimits)
						{
							ucl[n] = SPCControlParameters.EWMASSCalculateUCL(samplesubgroupsize, xbar, rbar, sigmavalue, ewma_Lambda);
							lcl[n] = SPCControlParameters.EWMASSCalculateLCL(samplesubgroupsize, xbar, rbar, sigmavalue, ewma_Lambda);
						}
						else
						{
							ucl[n] = SPCControlParameters.EWMACalculateUCL(samplesubgroupsize, xbar, rbar, sigmavalue, ewma_Lambda, updateIndex);
							lcl[n] = SPCControlParameters.EWMACalculateLCL(samplesubgroupsize, xbar, rbar, sigmavalue, ewma_Lambda, updateIndex);
						}
						break;
					case MA_CHART:
					case 13:
					case 14:
						ucl[n] = SPCControlParameters.MACalculateUCL(samplesubgroupsize, xbar, rbar, sigmavalue, updateIndex, m);
						lcl[n] = SPCControlParameters.MACalculateLCL(samplesubgroupsize, xbar, rbar, sigmavalue, updateIndex, m);
						break;
					case FRACTION_DEFECTIVE_PARTS_CHART_VSS:
						ucl[n] = SPCControlParameters.FractionDefectivePartsCalculateUCL(samplesubgroupsize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.FractionDefectivePartsCalculateLCL(samplesubgroupsize, xbar, sigmavalue);
						break;
					case PERCENT_DEFECTIVE_PARTS_CHART_VSS:
						ucl[n] = SPCControlParameters.PercentDefectivePartsCalculateUCL(samplesubgroupsize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.PercentDefectivePartsCalculateLCL(samplesubgroupsize, xbar, sigmavalue);
						break;
					case NUMBER_DEFECTS_PERUNIT_CHART_VSS:
						ucl[n] = SPCControlParameters.NumberDefectsPerUnitCalculateUCL(samplesubgroupsize, xbar, sigmavalue);
						lcl[n] = SPCControlParameters.NumberDefectsPerUnitCalculateLCL(samplesubgroupsize, xbar, sigmavalue);
						break;
					default:
						ucl[n] = SPCControlParameters.XBarRangeCalculateXBarUCL(samplesubgroupsize, xbar, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.XBarRangeCalculateXBarLCL(samplesubgroupsize, xbar, rbar, sigmavalue);
						break;
				}
			}
			// Written even when reinit is false, so processMean always holds the last center line
			// used.
			processMean = xbar;
		}

		/// <summary>
		/// Calculates the target (center line) and the lower and upper control limits of the secondary
		/// (variation) chart from the current data, for the chart types with a constant subgroup sample size.
		/// The limits are at the sigma levels sigmalevel, 2/3*sigmalevel and 1/3*sigmalevel (array elements 0, 1, 2).
		/// Chart types without a variation chart return a target and limits of 0.
		/// </summary>
		/// <param name="primaryindex">Index of the calculated value record plotted in the primary chart.</param>
		/// <param name="secondaryindex">Index of the calculated value record plotted in the secondary chart.</param>
		/// <param name="sigmalevel">The sigma level of the control limits, usually 3.</param>
		/// <param name="target">Returns the center line value.</param>
		/// <param name="lcl">Returns the lower control limits, 3 elements.</param>
		/// <param name="ucl">Returns the upper control limits, 3 elements.</param>
		public void GetSecondaryControlLimits(int primaryindex, int secondaryindex, double sigmalevel, ref double target, double[] lcl, double[] ucl)
		{
			double rbar = 0.0, xbar = 0.0;
			double thesigmalevel = 1.0, sigmavalue = 1.0;
			int n;

			// Types not listed, such as 8, EWMA, MA, CUSUM and the attribute charts, have no
			// variation chart and get zeros.
			switch (spcChartType)
			{
				case 6:
				case 13:
				case 14:
					GetSecondaryControlLimits_VSS(primaryindex, secondaryindex, sigmalevel, ref target, ref xbar, ref rbar, lcl, ucl, sampleSubgroupSize_VSS, true);
					return;
				case 0:
				case MEAN_RANGE_CHART:
				case 2:
				case 3:
				case 4:
				case 16:
					rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
					break;
				case 5: // the first moving range is not a valid value
					rbar = processSigmaOverride ? processSigma : GetCalculatedValueRecordStatistic(secondaryindex, SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC);
					break;
				default:
					target = 0.0;
					for (n = 0; n < 3; n++)
					{
						ucl[n] = 0.0;
						lcl[n] = 0.0;
					}
					return;
			}

			target = rbar;
			for (n = 0; n < 3; n++)
			{
				thesigmalevel = (3 - n);
				sigmavalue = thesigmalevel * sigmalevel / 3.0;
				switch (spcChartType)
				{
					case 2:
						ucl[n] = SPCControlParameters.MedianRangeCalculateRangeUCL(sampleSubgroupSize, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.MedianRangeCalculateRangeLCL(sampleSubgroupSize, rbar, sigmavalue);
						break;
					case 3:
						ucl[n] = SPCControlParameters.XBarSigmaCalculateSigmaUCL(sampleSubgroupSize, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.XBarSigmaCalculateSigmaLCL(sampleSubgroupSize, rbar, sigmavalue);
						break;
					case 5:
						ucl[n] = SPCControlParameters.IndividualRangeCalculateRangeUCL(1, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.IndividualRangeCalculateRangeLCL(1, rbar, sigmavalue);
						break;
					default:
						ucl[n] = SPCControlParameters.XBarRangeCalculateRangeUCL(sampleSubgroupSize, rbar, sigmavalue);
						lcl[n] = SPCControlParameters.XBarRangeCalculateRangeLCL(sampleSubgroupSize, rbar, sigmavalue);
						break;
				}
			}
			// Stores the variation used. With processSigmaOverride set, later primary and
			// secondary calculations read this value.
			processSigma = rbar;
		}

		/// <summary>
		/// Calculates the target (center line) and the lower and upper control limits of the third chart,
		/// the Sigma chart of the X-Bar, Range and Sigma chart type (16).
		/// The limits are at the sigma levels sigmalevel, 2/3*sigmalevel and 1/3*sigmalevel (array elements 0, 1, 2).
		/// Chart types without a third chart return a target and limits of 0.
		/// </summary>
		/// <param name="primaryindex">Index of the calculated value record plotted in the primary chart.</param>
		/// <param name="secondaryindex">Index of the calculated value record plotted in the secondary chart.</param>
		/// <param name="thirdindex">Index of the calculated value record plotted in the third chart.</param>
		/// <param name="sigmalevel">The sigma level of the control limits, usually 3.</param>
		/// <param name="target">Returns the center line value.</param>
		/// <param name="lcl">Returns the lower control limits, 3 elements.</param>
		/// <param name="ucl">Returns the upper control limits, 3 elements.</param>
		public void GetThirdControlLimits(int primaryindex, int secondaryindex, int thirdindex, double sigmalevel, ref double target, double[] lcl, double[] ucl)
		{
			double sbar = 0.0;
			double thesigmalevel = 1.0, sigmavalue = 1.0;
			int n;

			// Only type 16 has a third chart. All others get zeros and leave processSigmaSigma
			// unchanged.
			if (spcChartType != 16)
			{
				target = 0.0;
				for (n = 0; n < 3; n++)
				{
					ucl[n] = 0.0;
					lcl[n] = 0.0;
				}
				return;
			}
			// The Sigma chart center is the mean subgroup sigma. processSigmaOverride is not
			// consulted here.
			sbar = GetCalculatedValueRecordStatistic(thirdindex, SPCCalculatedValueRecord.SPC_MEAN_CALC);
			target = sbar;
			for (n = 0; n < 3; n++)
			{
				thesigmalevel = (3 - n);
				sigmavalue = thesigmalevel * sigmalevel / 3.0;
				ucl[n] = SPCControlParameters.XBarSigmaCalculateSigmaUCL(sampleSubgroupSize, sbar, sigmavalue);
				lcl[n] = SPCControlParameters.XBarSigmaCalculateSigmaLCL(sampleSubgroupSize, sbar, sigmavalue);
			}
			processSigmaSigma = sbar;
		}

		#endregion
	}
}
