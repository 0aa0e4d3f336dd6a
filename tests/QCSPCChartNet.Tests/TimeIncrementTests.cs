/*
 * Checks that every time-based chart initializer and constructor keeps its time-increment
 * argument, given in minutes. A shared helper simulates data and measures the gap between the
 * first two time stamps.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class TimeIncrementTests
	{
		// simulated samples are time stamped the chart's time increment apart
		static void AssertSimulatedMinutesApart(double minutes, SPCChartBase chart)
		{
			chart.ChartData.SimulateSPCData(2, 10, 2);
			TimeArray times = chart.ChartData.timeStampValues;
			// Minutes are converted to milliseconds, so 15 minutes is expected as 900000 ms.
			Assert.Equal(minutes * 60000, times[1].GetCalendarMsecs() - times[0].GetCalendarMsecs(), 6);
		}

		[Fact]
		public void InitTimeChartsUseTheTimeIncrement()
		{
			SPCTimeVariableControlChart xbar = new SPCTimeVariableControlChart();
			// The last argument is the increment that the helper checks.
			xbar.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			AssertSimulatedMinutesApart(15, xbar);

			SPCTimeVariableControlChart cusum = new SPCTimeVariableControlChart();
			cusum.InitSPCTimeVariableControlChart(SPCControlChartData.TABCUSUM_CHART, 1, 10, 20);
			AssertSimulatedMinutesApart(20, cusum);

			SPCTimeVariableControlChart timecusum = new SPCTimeVariableControlChart();
			// This cusum initializer takes three more arguments after the increment, which is the
			// fourth argument (25).
			timecusum.InitSPCTimeCusumControlChart(SPCControlChartData.TABCUSUM_CHART, 1, 10, 25, 10, 0.5, 5);
			AssertSimulatedMinutesApart(25, timecusum);

			SPCTimeAttributeControlChart defects = new SPCTimeAttributeControlChart();
			// Attribute charts take one more leading argument, so their increment is the fifth
			// argument.
			defects.InitSPCTimeAttributeControlChart(SPCControlChartData.NUMBER_DEFECTS_CHART, 1, 50, 10, 30);
			AssertSimulatedMinutesApart(30, defects);

			SPCTimeVariableControlChart seconds = new SPCTimeVariableControlChart();
			// A half-minute increment must give 30000 ms, so fractions of a minute must not be
			// lost.
			seconds.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 0.5);
			AssertSimulatedMinutesApart(0.5, seconds);
		}

		[Fact]
		public void TimeChartConstructorsUseTheTimeIncrement()
		{
			AssertSimulatedMinutesApart(15, new SPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15));
			AssertSimulatedMinutesApart(30, new SPCTimeAttributeControlChart(SPCControlChartData.NUMBER_DEFECTS_CHART, 1, 50, 10, 30));
			// The overloads that take a rectangle need a Form, and the using block disposes of it
			// after the checks.
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
			{
				System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, 600, 400);
				AssertSimulatedMinutesApart(5, new SPCTimeVariableControlChart(rect, form, SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 5));
				AssertSimulatedMinutesApart(45, new SPCTimeAttributeControlChart(rect, form, SPCControlChartData.NUMBER_DEFECTS_CHART, 1, 50, 10, 45));
			}
		}
	}
}
