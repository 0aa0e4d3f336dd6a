using System;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Delegate for the SPCControlChartData alarm events (AlarmStateEventHandler, AlarmTransitionEventHandler, ColumnAlarmToolTipEventHandler).
	/// </summary>
	public delegate void SPCControlLimitAlarmEventDelegate(object sender, SPCControlLimitAlarmArgs e);

	/// <summary>
	/// Delegate for the SPCDataToolTip mouse click event (SPCDataToolTipEventHandler).
	/// </summary>
	public delegate void SPCDataToolTipEventDelegate(object sender, SPCDataToolTipEventArgs e);

	/// <summary>
	/// Error codes returned by the ErrorCheck methods of the SPC classes.
	/// </summary>
	public enum SPCChartErrorEnum
	{
		/// <summary>
		/// A required SPC value or object is missing or invalid.
		/// </summary>
		InvalidSPCCalculatedValue = 2000
	}

	public partial class SPCControlChartData
	{
		/// <summary>
		/// SPC chart type: Mean and Range chart (X-Bar R).
		/// </summary>
		public const int MEAN_RANGE_CHART = 1;
		/// <summary>
		/// SPC chart type: Exponentially Weighted Moving Average chart.
		/// </summary>
		public const int EWMA_CHART = 10;
		/// <summary>
		/// SPC chart type: Moving Average chart.
		/// </summary>
		public const int MA_CHART = 11;
		/// <summary>
		/// SPC chart type: Tabular CUSUM chart.
		/// </summary>
		public const int TABCUSUM_CHART = 12;
		/// <summary>
		/// SPC chart type: Percent defective parts chart (p-chart, percent).
		/// </summary>
		public const int PERCENT_DEFECTIVE_PARTS_CHART = 21;
		/// <summary>
		/// SPC chart type: Fraction defective parts chart (p-chart).
		/// </summary>
		public const int FRACTION_DEFECTIVE_PARTS_CHART = 22;
		/// <summary>
		/// SPC chart type: Number defective parts chart (np-chart).
		/// </summary>
		public const int NUMBER_DEFECTIVE_PARTS_CHART = 23;
		/// <summary>
		/// SPC chart type: Number of defects chart (c-chart).
		/// </summary>
		public const int NUMBER_DEFECTS_CHART = 24;
		/// <summary>
		/// SPC chart type: Number of defects per unit chart (u-chart).
		/// </summary>
		public const int NUMBER_DEFECTS_PERUNIT_CHART = 25;
		/// <summary>
		/// SPC chart type: Fraction defective parts chart, variable sample size.
		/// </summary>
		public const int FRACTION_DEFECTIVE_PARTS_CHART_VSS = 26;
		/// <summary>
		/// SPC chart type: Number of defects per unit chart, variable sample size.
		/// </summary>
		public const int NUMBER_DEFECTS_PERUNIT_CHART_VSS = 27;
		/// <summary>
		/// SPC chart type: Percent defective parts chart, variable sample size.
		/// </summary>
		public const int PERCENT_DEFECTIVE_PARTS_CHART_VSS = 28;
		/// <summary>
		/// SPC chart type: Number of defects per million chart.
		/// </summary>
		public const int NUMBER_DEFECTS_PER_MILLION_CHART = 30;

		/// <summary>
		/// Adds a string to the user defined x-axis labels, one for each sample, in order.
		/// </summary>
		/// <param name="s">The label of the next sample.</param>
		public void AddAxisUserDefinedString(string s)
		{
			// Labels are appended in call order and nothing here removes them, so the n-th call
			// supplies the label for the n-th sample.
			axisUserDefinedStrings.Add(s);
		}
	}
}
