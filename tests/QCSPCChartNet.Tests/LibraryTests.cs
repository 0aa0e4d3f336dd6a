/*
 * Checks the calculations of charts that are built but never shown, so no form is needed. The
 * checks cover X-bar R and fraction defective control limits, alarms raised by new records,
 * process capability, limits from a batch, Pareto sorting and histogram bins. XBarRChart and
 * SUBGROUPS give several tests, including some in MiscTests, the same four records, so the worked
 * limits in the comments apply to each of them.
 */
using System.Collections.Generic;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class LibraryTests
	{
		// four subgroups of three: means 2, 3, 4, 5 (grand mean 3.5), ranges all 2; n = 3: A2 = 1.023, D4 = 2.574
		internal static readonly double[][] SUBGROUPS = { new double[] { 1, 2, 3 }, new double[] { 2, 3, 4 }, new double[] { 3, 4, 5 }, new double[] { 4, 5, 6 } };

		/// <summary>
		/// Adds each subgroup as one record, 15 minutes after the one before, to a mean-range chart
		/// of subgroups of three; no limits are calculated, so callers call
		/// AutoCalculateControlLimits when they need them.
		/// </summary>
		internal static SPCTimeVariableControlChart XBarRChart(double[][] subgroups)
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			ChartCalendar time = new ChartCalendar();
			foreach (double[] s in subgroups)
			{
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(s));
				time.Add(ChartCalendar.MINUTE, 15);
			}
			return chart;
		}

		/// <summary>
		/// Only the first expected.Length values are compared, to six decimals, so a caller can
		/// check just the mean chart's three limits.
		/// </summary>
		static void AssertLimits(double[] expected, DoubleArray actual)
		{
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], actual[i], 6);
		}

		[Fact]
		public void XBarRLimitsFromGrandMeanAndMeanRange()
		{
			SPCTimeVariableControlChart chart = XBarRChart(SUBGROUPS);
			// Grand mean 3.5 and mean range 2 give mean-chart limits 3.5 ± 2.046, that is 1.454
			// and 5.546; the range chart's are 0 and 5.148, D3 being 0 for subgroups of three.
			chart.AutoCalculateControlLimits();
			// target, LCL, UCL of the mean chart, then of the range chart
			AssertLimits(new double[] { 3.5, 3.5 - 2 * 1.023, 3.5 + 2 * 1.023, 2.0, 0.0, 2 * 2.574 }, chart.ChartData.GetControlLimitValues());
			Assert.Equal(4, chart.ChartData.CurrentNumberRecords);
			// Calculated value 0 is the subgroup mean and 1 its range: record 2 is {3, 4, 5}, mean
			// 4, range 2.
			Assert.Equal(4.0, chart.ChartData.GetCalculatedValue(0, 2), 9);
			Assert.Equal(2.0, chart.ChartData.GetCalculatedValue(1, 2), 9);
		}

		[Fact]
		public void FractionDefectiveLimitsFromMeanFraction()
		{
			SPCTimeAttributeControlChart chart = new SPCTimeAttributeControlChart();
			// Each record holds one value, its defective count, out of the 50 parts used as n
			// below; all four share one time stamp.
			chart.InitSPCTimeAttributeControlChart(SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART, 1, 50, 10, 15);
			ChartCalendar time = new ChartCalendar();
			foreach (double defective in new double[] { 5, 10, 5, 0 })
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(new double[] { defective }));
			chart.AutoCalculateControlLimits();
			// p-bar = 20 / 200 = 0.1, sigma = sqrt(0.1 * 0.9 / 50); the LCL would be negative and stays at 0
			double sigma = System.Math.Sqrt(0.1 * 0.9 / 50);
			// Worked: sigma ≈ 0.0424, so the UCL ≈ 0.1 + 0.127 = 0.227.
			AssertLimits(new double[] { 0.1, 0.0, 0.1 + 3 * sigma }, chart.ChartData.GetControlLimitValues());
			// Record 1 holds 10 defective of 50, a fraction of 0.2.
			Assert.Equal(0.2, chart.ChartData.GetCalculatedValue(0, 1), 9);
		}

		[Fact]
		public void SampleBeyondUpperLimitRaisesAlarmAndEvent()
		{
			SPCTimeVariableControlChart chart = XBarRChart(SUBGROUPS);
			chart.AutoCalculateControlLimits();
			List<SPCControlLimitAlarmArgs> alarms = new List<SPCControlLimitAlarmArgs>();
			chart.ChartData.AlarmStateEventEnable = true;
			// Only events whose alarm state is true are kept, so alarms counts alarms raised.
			chart.ChartData.AlarmStateEventHandler += (sender, e) => { if (e.EventAlarm.AlarmState) alarms.Add(e); };
			// Mean 3.5 and range 0 are both inside the limits; this is record 4, after the four
			// SUBGROUPS records.
			chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 3.5, 3.5, 3.5 }));
			Assert.Empty(alarms);
			Assert.False(chart.ChartData.IsPrimaryChartAlarm(chart.ChartData.primaryControlLimitAlarms[4]));
			// mean 9 is above the UCL of 5.546, the range 0 is inside its limits
			chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 9, 9, 9 }));
			// Exactly one event, from the mean's upper limit; index 5 is the sixth record.
			SPCControlLimitAlarmArgs alarm = Assert.Single(alarms);
			Assert.Equal(SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, alarm.EventAlarm.ControlLimitType);
			Assert.Equal(5, alarm.AlarmTimeIndex);
			Assert.True(chart.ChartData.IsPrimaryChartAlarm(chart.ChartData.primaryControlLimitAlarms[5]));
		}

		[Fact]
		public void ProcessCapabilityOfKnownSample()
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			// The specification limits and both capability values are set before any record is
			// added, and no further call is made before the values are read.
			chart.ChartData.ProcessCapabilityLSLValue = 0.0;
			chart.ChartData.ProcessCapabilityUSLValue = 9.0;
			chart.ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CP_CALC);
			chart.ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CPK_CALC);
			foreach (double[] s in SUBGROUPS)
				chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(s));
			// sigma = R-bar / d2 = 2 / 1.693; Cp = 9 / (6 sigma); Cpk = min(9 - 3.5, 3.5 - 0) / (3 sigma)
			double sigma = 2 / 1.693;
			// Worked: sigma ≈ 1.181, so Cp ≈ 9 / 7.088 ≈ 1.270 and Cpk ≈ 3.5 / 3.544 ≈ 0.988; the
			// first argument, 0 or 1, picks Cp or Cpk in the order added.
			Assert.Equal(9 / (6 * sigma), chart.ChartData.GetProcessCapabilityValue(0, 3), 3);
			Assert.Equal(3.5 / (3 * sigma), chart.ChartData.GetProcessCapabilityValue(1, 3), 3);
		}

		[Fact]
		public void BatchLimitsFromDataThatIsNotAdded()
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			TimeArray times = new TimeArray();
			DoubleArray2D data = new DoubleArray2D(4, 3);
			for (int i = 0; i < 4; i++)
			{
				times.Add(new ChartCalendar());
				for (int j = 0; j < 3; j++) data[i, j] = SUBGROUPS[i][j];
			}
			DoubleArray limits = new DoubleArray();
			// The limits come from the 4 × 3 batch alone: they are written into limits and also
			// stored in the chart, while no record is added.
			chart.CalculateControlLimitsFromBatch(times, data, limits);
			AssertLimits(new double[] { 3.5, 3.5 - 2 * 1.023, 3.5 + 2 * 1.023 }, limits);
			AssertLimits(new double[] { 3.5, 3.5 - 2 * 1.023, 3.5 + 2 * 1.023 }, chart.ChartData.GetControlLimitValues());
			Assert.Equal(0, chart.ChartData.CurrentNumberRecords);
		}

		[Fact]
		public void ParetoSortsDescendingWithCumulativePercentages()
		{
			ParetoChart pareto = new ParetoChart();
			pareto.AddCategoryItem(1.0, "c");
			pareto.AddCategoryItem(6.0, "a");
			pareto.AddCategoryItem(3.0, "b");
			// Added out of order, 1, 6 and 3 of 10 sort to 6, 3, 1; running totals 6, 9, 10 over
			// 10 give 0.6, 0.9, 1.0, and the names follow their values.
			pareto.BuildChart();
			SimpleDataset cumulative = pareto.CumulativeFreqDataset;
			Assert.Equal(new double[] { 0.6, 0.9, 1.0 }, new double[] { cumulative.GetYDataValue(0), cumulative.GetYDataValue(1), cumulative.GetYDataValue(2) });
			Assert.Equal(new string[] { "a", "b", "c" }, pareto.sortedCategoryStrings.GetElements());
		}

		[Fact]
		public void FrequencyHistogramCountsValuesPerBin()
		{
			FrequencyHistogramChart histogram = new FrequencyHistogramChart();
			// Four boundaries make three bins: 1 and 5 fall in the first, 12, 15 and 19 in the
			// second, 25 in the third.
			histogram.InitFrequencyHistogram(new double[] { 0, 10, 20, 30 }, new double[] { 1, 5, 12, 15, 19, 25, 31 });
			histogram.BuildChart();
			// bins [0,10) [10,20) [20,30); 31 is outside
			GroupDataset bins = histogram.HistogramDataset;
			Assert.Equal(new double[] { 2, 3, 1 }, new double[] { bins.GetYDataValue(0, 0), bins.GetYDataValue(0, 1), bins.GetYDataValue(0, 2) });
			// The x of bin 1 is its centre, (10 + 20) / 2 = 15.
			Assert.Equal(15.0, bins.GetXDataValue(1), 9);
		}

		[Fact]
		public void HorizontalFrequencyHistogramLabelsALimitAtTheEndOfItsLine()
		{
			FrequencyHistogramChart histogram = new FrequencyHistogramChart();
			histogram.InitFrequencyHistogram(new double[] { 0, 10, 20, 30 }, new double[] { 1, 5, 12, 15, 19, 25 });
			// Horizontal, the value 22 is a y position, so the line runs across in x and its
			// label, built from LimitValueLabelTemplate, sits at the right end, x = ScaleMaxX.
			histogram.ChartOrientation = ChartObj.HORIZONTAL;
			histogram.LimitValueLabelTemplate = new NumericLabel();
			histogram.AddFrequencyHistogramControlLine(22.0, new ChartAttribute(System.Drawing.Color.Red, 1, System.Drawing.Drawing2D.DashStyle.Solid));
			histogram.BuildChart();
			NumericLabel label = null;
			// The label is found by its value; the last NumericLabel showing 22 wins.
			foreach (object o in histogram.GetChartObjectsArrayList())
				if (o is NumericLabel && ((NumericLabel)o).NumericValue == 22.0)
					label = (NumericLabel)o;
			Point2D at = label.GetLocation(ChartObj.PHYS_POS);
			Assert.Equal(histogram.CoordinateSystem.ScaleMaxX, at.X, 9);
			Assert.Equal(22.0, at.Y, 9);
		}
	}
}
