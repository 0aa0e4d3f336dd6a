using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class ControlLimitTests
	{
		// the four subgroups of LibraryTests: means 2, 3, 4, 5 (grand mean 3.5), ranges all 2; n = 3: A2 = 1.023, D4 = 2.574
		static SPCTimeVariableControlChart Chart(int charttype)
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			// Subgroups of 3 values match the A2 and D4 constants above.
			chart.InitSPCTimeVariableControlChart(charttype, 3, 10, 15);
			foreach (double[] s in LibraryTests.SUBGROUPS)
				chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(s));
			return chart;
		}

		[Fact]
		public void LimitTypeBeyondTheBasicRowsTakesTheLastBasicRule()
		{
			// the basic rule set has rows 0 (target), 1 (lower) and 2 (upper); type 4 is past its end
			SPCControlLimitRecord r = new SPCControlLimitRecord(SPCControlLimitRecord.SPC_BEYOND_LIMIT, 5.0);
			// A type past the last basic row falls back to the upper-limit row. A value of 6 above
			// the limit of 5 alarms, and 4 does not.
			Assert.True(r.CheckAlarm(6.0));
			Assert.False(r.CheckAlarm(4.0));
		}

		[Fact]
		public void LimitConstructedWithASigmaKeepsIt()
		{
			SPCControlLimitRecord r = new SPCControlLimitRecord(SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 5.0, 2.0);
			// The sigma given to the constructor is kept in both sigma members.
			Assert.Equal(2.0, r.LimitSigmaNum, 9);
			Assert.Equal(2.0, r.LimitSigma2, 9);
		}

		[Fact]
		public void ControlRuleThatTheRuleTableDrawsNoLineForAddsAHiddenLine()
		{
			SPCTimeVariableControlChart chart = Chart(SPCControlChartData.MEAN_RANGE_CHART);
			// WECO rule 7: 8 in a row below the center line, a rule with no line of its own
			chart.PrimaryChart.AddControlRule(SPCControlLimitRecord.WECO_RULES, 7, true);
			// The rule's line is the last entry added to the control limit list.
			SPCControlPlotObjectData data = chart.PrimaryChart.GetControlLimitData(chart.PrimaryChart.ControlLimitData.Count - 1);
			Assert.Equal(SPCChartObjects.CONTROL_LINE_NOTVISIBLE, data.limitMode);
		}

		[Fact]
		public void CheckAlarmOfWholeListTestsTheLatestCalculatedValue()
		{
			SPCTimeVariableControlChart chart = Chart(SPCControlChartData.MEAN_RANGE_CHART);
			chart.AutoCalculateControlLimits();
			chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 9, 9, 9 }));
			// Record 2 is the primary UCL: 3.5 + 1.023 * 2 = 5.546.
			SPCControlLimitRecord ucl = chart.ChartData.GetControlLimitRecord(2);
			// the latest mean 9 is above the UCL of 5.546, the first mean 2 is not
			Assert.True(ucl.CheckAlarm(0.0, -1, true));
			Assert.False(ucl.CheckAlarm(0.0, 0, true));
		}

		[Fact]
		public void CloneOfMOfNRuleTestsLikeTheOriginal()
		{
			SPCTimeVariableControlChart chart = Chart(SPCControlChartData.MEAN_RANGE_CHART);
			SPCCalculatedValueRecord means = chart.ChartData.GetCalculatedValueRecord(0);
			SPCControlLimitRecord rule = new SPCControlLimitRecord(chart.ChartData, means, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, "UCL", "UCL");
			rule.SetControlRule(SPCControlLimitRecord.WECO_RULES, 4); // 2 of 3 above the limit
			// the limit was 1 for the four samples and is 9 from now on: means 3, 4, 5 were all above it
			for (int i = 0; i < 4; i++)
				rule.SetControlLimitValueAndHistory(1.0);
			// Assigning ControlLimitValue changes the current limit without adding to the history,
			// so the clone still holds 4 entries.
			rule.ControlLimitValue = 9.0;
			SPCControlLimitRecord clone = (SPCControlLimitRecord)rule.Clone();
			// The m-of-n rule compares each past mean with the limit of its own sample, 1, not
			// with the current 9.
			Assert.True(rule.CheckAlarm(5.0, 3));
			Assert.True(clone.CheckAlarm(5.0, 3));
			// the clone keeps its own limit history when the original goes on
			rule.SetControlLimitValueAndHistory(9.0);
			Assert.Equal(4, clone.ControlLimitValues.Length);
		}

		[Fact]
		public void ThirdChartLimitValuesGoToTheThirdChartSlots()
		{
			SPCTimeVariableControlChart chart = Chart(16);
			DoubleArray before = chart.ChartData.GetControlLimitValues();
			// The values are target, lower and upper, in that order, and land in slots 6 to 8.
			// Slots 3 to 5 of the secondary chart stay as they were.
			chart.ThirdChart.SetControlLimitValues(new double[] { 1.0, 0.5, 2.0 });
			DoubleArray after = chart.ChartData.GetControlLimitValues();
			Assert.Equal(new double[] { before[3], before[4], before[5], 1.0, 0.5, 2.0 },
				new double[] { after[3], after[4], after[5], after[6], after[7], after[8] });
		}

		[Fact]
		public void BasicRulesOnSecondaryAndThirdChartsKeepTheUpperLimitUpper()
		{
			SPCTimeVariableControlChart chart = Chart(16);
			chart.SecondaryChart.UseBasicRules();
			chart.ThirdChart.UseBasicRules();
			// Slots 5 and 8 are the UCLs of the secondary and third charts.
			foreach (int i in new int[] { 5, 8 })
			{
				SPCControlLimitRecord ucl = chart.ChartData.GetControlLimitRecord(i);
				ucl.ControlLimitValue = 4.0;
				Assert.Equal(SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, ucl.ControlLimitType);
				Assert.True(ucl.CheckAlarm(6.0));
				Assert.False(ucl.CheckAlarm(2.0));
			}
		}

		[Fact]
		public void TabularCusumAlarmsWhenCMinusFallsBelowMinusH()
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			// The trailing arguments are target 10, k 0.5 and H 5, which give the C- arithmetic
			// below.
			chart.InitSPCTimeCusumControlChart(SPCControlChartData.TABCUSUM_CHART, 1, 17, 30, 10.0, 0.5, 5.0);
			// C- = -(10 - 0.5 - 4) = -5.5, below -H = -5; C+ stays 0
			chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 4.0 }));
			chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 12.0 }));
			int alarm = chart.ChartData.primaryControlLimitAlarms[0];
			SPCControlLimitRecord clr = chart.ChartData.GetControlLimitRecord(alarm);
			Assert.Equal(SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, clr.ControlLimitType);
			// The alarm comes from the C- row, calculated value record 1, not from C+.
			Assert.Same(chart.ChartData.GetCalculatedValueRecord(1), clr.CalculatedValueSrc);
			// C- = -(10 - 0.5 - 12 + 5.5) = -3 at the second sample, above -H
			Assert.Equal(0, chart.ChartData.primaryControlLimitAlarms[1]);
			// with a decision interval of 6.5, a C- of -6 is inside it
			chart.ChartData.CusumHValue = 6.5;
			Assert.False(clr.CheckAlarm(-6.0));
			// a chart started with that decision interval has the same C- limit
			chart.InitSPCTimeCusumControlChart(SPCControlChartData.TABCUSUM_CHART, 1, 17, 30, 10.0, 0.5, 6.5);
			Assert.False(chart.ChartData.GetControlLimitRecord(4).CheckAlarm(-6.0));
		}

		[Fact]
		public void UpdatingPrimaryLimitsKeepsTheProcessSigma()
		{
			SPCTimeVariableControlChart chart = Chart(SPCControlChartData.MEAN_RANGE_CHART);
			// The mean and sigma given here are stored as the process values unchanged.
			chart.ChartData.UpdateControlLimitsUsingMeanAndSigma(0, 10.0, 2.0);
			Assert.Equal(10.0, chart.ChartData.ProcessMean, 9);
			Assert.Equal(2.0, chart.ChartData.ProcessSigma, 9);
		}
	}
}
