using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using com.ixnerel.spcchartnet;

using com.ixnerel.chart2dnet;


namespace SellaNo
{
	// MedianRangeChart.cs: Median Range variable chart  (subgroup tables, two charts, primary and secondary)
	// Median-range charts is handled by the Subgroup table, a variable chart (time based) with two charts,
	// notes and a calculated items in the chart table.
	
	public class MedianRangeChart : SPCTimeVariableControlChart
	{
		private System.ComponentModel.IContainer components;

		ChartCalendar startTime = new ChartCalendar();
		int charttype = 2; // median range chart
		int numsamplespersubgroup = 5;
		int numdatapointsinview = 17;
		int timeincrementminutes = 15;


		// Do the Designer-generated stuff here
		public MedianRangeChart()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;

			InitializeChart();
		}

		public void InitializeChart()
		{ 
			// The constructor calls this method unconditionally, so this guard keeps the whole
			// setup out of design time.
			if (IsDesignMode)
				return;

			// Initialize the chart with chart type, Subgroup size, number of samples displayed
			// The base class initialize the chart with the defaults for the chart type and these arguments
			InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

			// This is just some labels to identify the product and the company and location that owns the 
			// measurement, etc. This kind of occasional documentation information can be quite handy if printing
			// the control chart and archiving it. Think of it as Company Name, part number and ID tags to plug in and simplify the labeling
			// of the chart for data exchange or printing.
			GraphStartPosX = .125;
			ChartData.Title = "Variable Control Chart (Median Range)";
			ChartData.PartNumber = "283501";
			ChartData.ChartNumber = "17";
			ChartData.PartName = "Transmission Casing Bolt";
			ChartData.Operation = "Threading";
			ChartData.SpecificationLimits = "";
			ChartData.TheOperator = "R. Halvorsen";
			ChartData.Machine = "#11";
			ChartData.Gage = "#8645";
			ChartData.UnitOfMeasure = "0.0001 inch";
			ChartData.ZeroEquals = "zero";
			ChartData.DateString = DateTime.Now.ToString();
			ChartData.NotesMessage = "Control limits prepared May 10";
			ChartData.NotesHeader = "NOTES";

			// Set Chart Table Background properties
			ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL;
			ChartTable.BackgroundColor1 = Color.White;
			ChartTable.BackgroundColor2 = Color.LightGray;


			// Setup the Control Chart Table that shows samples with alarms with red text and cells filled with red.
			TableAlarmEmphasisMode = SPCChartBase.ALARM_HIGHLIGHT_BAR;

			// An example of modifying a chart after it's created (in this case, the secondary chart)
			// The defaults for these depend on the chart type, so you have to override them if you wish to change the ranges.
			SecondaryChart.MinY = 0.0;
			// This range is set before any data. AutoScaleSecondaryChartYRange runs after the data
			// below.
			SecondaryChart.MaxY = 40.0;

			// Options for removing components from the chart table display that we can select from to adjust display size.
			EnableCategoryValues = false;
			EnableCalculatedValues = true;
			EnableTotalSamplesValues = true;
			EnableNotes = true;
			EnableTimeValues = true;

			// Display a thumb wheel scroll bar at the bottom of the chart.
			EnableScrollBar = true;

			// set the primary chart to plot measurement values as opposed to instead base.ChartData.SampleAverage[k]
			PrimaryChart.PlotMeasurementValues = true;

			// Don't show frequency histograms.
			PrimaryChart.DisplayFrequencyHistogram = false;
			SecondaryChart.DisplayFrequencyHistogram = false;

			// Simulated values are 30, 10. Minimum group size for xbar-r charts per ASTM/AIAG/SPC spec not to
			// exceed n = 5, above that the standard deviation should be used for the control limtis instead of the range.
			// Remember we have to specify by hand these control limits because we aren't using the built in calculation
			// from ChartData based on the values obtained so far. If this was a real situation, you'd use the standard deviation
			// and mean values from a series of measurements that you know represents the process.
			// In this case, you can MAKE one up based on the simulated data, which won't be exactly the same as the 30.0 and 10.0
			// with a specified (or previous) sample, but will be close enough to illustrate the features of the chart.

			// set the control limit values DIRECTLY, e.g. not using the function values built in the ChartData.
			double[] cllimits = { 30.0, 24.00, 36.00,10.00, 0.0, 22.0 };
			// Order is X-bar center, its LCL and UCL, then range center, LCL and UCL. 30 +/- 6
			// gives 24 and 36; the range limits are 0 and 22. No automatic calculation follows, so
			// these stay fixed for all the data.
			ChartData.SetControlLimitValues(cllimits);
			// change the labels if you want, but make sure there are at least as many strings as you have control limits.
			String[] clstrs = {"XBAR", "LCL", "UCL","RBAR", "LCL", "UCL"};
			// Each label pairs with the value at the same index in cllimits, so the two arrays
			// must keep the same order.
			ChartData.SetControlLimitStrings(clstrs);

			// you can also use AutoCalculateControlLimits() to do it for you.
			SimulateData();

			// Autocale the primary and secondary charts.
			AutoScalePrimaryChartYRange();
			// Scaling runs after all 200 subgroups are in, so it covers the full data set.
			AutoScaleSecondaryChartYRange();

			// Redisplay the chart with the new options
			RebuildChartUsingCurrentData();
		}



		// DISPOSE - required method to clean up componentns if the form is closed, because this is a control and not
		// a full blown form, it MUST do this.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// DON'T MODIFY THIS CODE! : found in the Designer.cs file, but is here for review so you can see what is initialized.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// MedianRangeChartControl
			// 
			this.Name = "MedianRangeChart";
			this.PreferredSize = new System.Drawing.Size(928, 664);
			this.Size = new System.Drawing.Size(928, 664);
		}

		private void SimulateData()
		{

			if (IsDesignMode)
				return;

			// 200 subgroups of 5 at 15-minute steps span 3000 minutes, or 50 hours.
			for (int i = 0; i < 200; i++)
			{
				// To build up a simulated set of data, just use the replicat method of a chart calendar object to 
				// append a new time/date each time. Use a StdNormal to generate a random value.

				ChartCalendar t = (ChartCalendar)startTime.Clone();

				// Simulate a record that is mean = 30.0, stdev = 10.0 and consists of ChartData.SampleSubgroupSize samples
				DoubleArray ev = ChartData.SimulateMeasurementRecord(30.0, 10.0);

				// Add this data to the ChartData object, which will then forward it on to the Primary and Secondary charts (if there is a
				// chart table, it will forward the data there too). Later set new values can be added with the AddNewSample method.
				ChartData.AddNewSampleRecord(t, ev);

				// increment the time and date and continue
				// i is the measurement number, you can always retrieve the time and date from the ChartData Object
				// Pass it a ChartCalendar object, it has several options for initializing, it is a sub-class of a standard Calendar object
				// but with a few added features.
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes); // use different fields to change it, hours, days, months, etc.  
			}
		}
	} // end class   
} // end namespace
