/*
 * Tests chart-level behaviour: a trend rule on the primary or secondary chart of a variable sample
 * size chart, a forced alarm, the grand-mean line, and the zero lower-limit check of an attribute
 * chart. Each test builds a chart, either adding samples itself or using the shared four-subgroup
 * chart of LibraryTests. It then calls AutoCalculateControlLimits so limits and alarms are worked
 * out from the data, and reads alarm indices or plot points back from ChartData and the chart
 * objects.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class ChartBaseTests
	{
		// x-bar sigma chart with variable sample size (type 6), an "increasing 3 in a row" rule on the given chart
		static SPCTimeVariableControlChart VariableSampleSizeChartWithTrendRule(bool secondary, out int rule)
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(6, 5, 10, 15);
			SPCChartObjects chartobjects = secondary ? chart.SecondaryChart : chart.PrimaryChart;
			// The value AddControlRule returns, less one, is what the alarm arrays hold for this
			// rule, so the tests can compare alarm entries with rule directly.
			rule = chartobjects.AddControlRule(SPCControlLimitRecord.SPC_RULE_TEMPLATE6, 3, 3, 3.0, false) - 1;
			ChartCalendar time = new ChartCalendar();
			// means 2, 3, 4, 5 and sigmas 1, 1.63, 3, 3.54 of 3, 4, 3, 5 values: both rise 3 times in a row at sample 3
			foreach (double[] s in new double[][] { new double[] { 1, 2, 3 }, new double[] { 1, 3, 5, 3 }, new double[] { 1, 4, 7 }, new double[] { 0, 5, 10, 5, 5 } })
			{
				// Each sample is stamped 15 minutes after the one before; the subgroup sizes 3, 4,
				// 3 and 5 differ, which is what makes the chart a variable sample size case.
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(s));
				time.Add(ChartCalendar.MINUTE, 15);
			}
			return chart;
		}

		[Fact]
		public void VariableSampleSizeRuleAlarmsOnlyAtViolatingSampleOfItsChart()
		{
			int rule;
			SPCTimeVariableControlChart chart = VariableSampleSizeChartWithTrendRule(false, out rule);
			// Limits and rule checks are computed here, after all four samples are in.
			chart.AutoCalculateControlLimits();
			// Samples 0 to 2 come before three rises have happened, so the rule can't be their
			// alarm; at sample 3 the means have risen 2 to 3 to 4 to 5.
			for (int i = 0; i < 3; i++)
				Assert.NotEqual(rule, chart.ChartData.primaryControlLimitAlarms[i]);
			Assert.Equal(rule, chart.ChartData.primaryControlLimitAlarms[3]);

			// The same data with the rule on the secondary sigma chart, whose sigmas also rise
			// three times by sample 3; the primary alarm at sample 3 must then not be this rule.
			chart = VariableSampleSizeChartWithTrendRule(true, out rule);
			chart.AutoCalculateControlLimits();
			for (int i = 0; i < 3; i++)
				Assert.NotEqual(rule, chart.ChartData.secondaryControlLimitAlarms[i]);
			Assert.Equal(rule, chart.ChartData.secondaryControlLimitAlarms[3]);
			Assert.NotEqual(rule, chart.ChartData.primaryControlLimitAlarms[3]);
		}

		[Fact]
		public void ForcedHighAlarmOnSecondaryFixedLimitSetsAlarm()
		{
			SPCTimeVariableControlChart chart = LibraryTests.XBarRChart(LibraryTests.SUBGROUPS);
			((SPCChartForceAlarm)chart.ChartData.controlLimitForcingValues[1]).SetForceAlarm(SPCChartObjects.SECONDARY_CHART, SPCChartForceAlarm.FORCE_HIGH);
			// The forcing at index 1 is set for the secondary chart only, so the alarm has to
			// appear at sample 1 and not at sample 2.
			chart.AutoCalculateControlLimits();
			// the range 2 of sample 1 is inside its limits, the forcing alone raises the high alarm
			int alarm = chart.ChartData.secondaryControlLimitAlarms[1];
			// The record that the alarm names has to be of type SPC_GREATERTHAN_LIMIT, that is an
			// upper-limit alarm.
			Assert.NotEqual(SPCControlLimitRecord.SPC_NOTA_LIMIT, alarm);
			Assert.Equal(SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, chart.ChartData.GetControlLimitRecord(alarm).ControlLimitType);
			Assert.Equal(SPCControlLimitRecord.SPC_NOTA_LIMIT, chart.ChartData.secondaryControlLimitAlarms[2]);
		}

		[Fact]
		public void GrandMeanLineHasOnePointPerRecord()
		{
			SPCTimeVariableControlChart chart = LibraryTests.XBarRChart(LibraryTests.SUBGROUPS);
			chart.PrimaryChart.EnableGrandMeanPlot("Grand mean", new ChartAttribute(), false);
			chart.AutoCalculateControlLimits();
			chart.AutoScalePrimaryChartYRange();
			// The points are read only after the limits are computed and the y range is scaled.
			SimpleDataset grandmean = chart.PrimaryChart.grandMeanData.plotEventSimpleDataset;
			// one point per record at x = record index, all at the grand mean 3.5
			Assert.Equal(4, grandmean.NumberDatapoints);
			for (int i = 0; i < 4; i++)
			{
				// x runs over the record indices 0 to 3; y is (2 + 3 + 4 + 5) / 4 for each point.
				Assert.Equal(i, grandmean.GetXDataValue(i), 9);
				Assert.Equal(3.5, grandmean.GetYDataValue(i), 9);
			}
		}

		[Fact]
		public void AttributeChartZeroLowerLimitDisablesAlarm()
		{
			SPCTimeAttributeControlChart chart = new SPCTimeAttributeControlChart();
			// A fraction defective parts chart whose lower control limit record starts out with
			// alarms enabled.
			chart.InitSPCTimeAttributeControlChart(SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART, 1, 50, 10, 15);
			SPCControlLimitRecord lcl = chart.PrimaryChart.GetControlLimitData(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT).ControlLimitRecord;
			Assert.True(lcl.AlarmEnable);
			// An LCL value of 0.0 turns off both alarm checking and alarm display for that record,
			// as a fraction can't fall below zero.
			chart.CheckAttributeLCLValueForZero(lcl, 0.0);
			Assert.False(lcl.AlarmEnable);
			Assert.False(lcl.AlarmDisplay);
		}
	}
}
