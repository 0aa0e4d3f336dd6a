using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using com.ixnerel.spcchartnet;

using com.ixnerel.chart2dnet;


namespace SellaNo
{
	// MultiLimitXBarRChart.cs: Multi-Limit Variable Chart shows out of specification events     (default subgroup tables, two charts, primary and secondary)

	public class MultiLimitXBarRChart : SPCTimeVariableControlChart
	{
		/// <summary>
		/// Created by InitializeComponent and released in Dispose. The control owns this container,
		/// so nothing else should dispose it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Running timestamp for the simulated records. SimulateData moves it forward after every
		/// record, so 200 records at 15 minutes leave it 3000 minutes (50 hours) past its starting
		/// value.
		/// </summary>
		ChartCalendar startTime = new ChartCalendar();
		/// <summary>
		/// These values are read by InitSPCTimeVariableControlChart and SimulateData. With 17
		/// subgroups in view at 15-minute spacing, the visible window spans 16 × 15 = 240 minutes
		/// from the first point to the last.
		/// </summary>
		int charttype = SPCControlChartData.MEAN_RANGE_CHART; // X-bar R chart
		/// <summary>
		/// Three samples per subgroup keeps n within the limit of 5 that the later comment gives
		/// for range-based control limits.
		/// </summary>
		int numsamplespersubgroup = 3;
		int numdatapointsinview = 17;
		int timeincrementminutes = 15;


		// Do the Designer-generated stuff here
		public MultiLimitXBarRChart()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;

			InitializeChart();
		}
		/// <summary>
		/// This method is public, unlike the other charts' InitializeChart. startTime is not reset
		/// here, so a second call continues the timestamps from where the previous simulation
		/// stopped.
		/// </summary>
		public void InitializeChart()
		{

			// Initialize the chart with chart type, Subgroup size, number of samples displayed
			// The base class initialize the chart with the defaults for the chart type and these arguments
			// in these cases it knows the chart control limits being plotted are 
			// UCL, LCL and the UCL/LCL on the range chart.
			InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

			// This is just some labels to identify the product and the company and location that owns the 
			// measurement, etc. This kind of occasional documentation information can be quite handy if printing
			// the control chart and archiving it. Think of it as Company Name, part number and ID tags to plug in and simplify the labeling
			// of the chart for data exchange or printing.
			ChartData.Title = "Variable Control Chart (Multi-Limit)";
			ChartData.PartNumber = "123456";
			ChartData.ChartNumber = "18";
			ChartData.PartName = "Transmission Casing Bolt";
			ChartData.Operation = "Threading";
			ChartData.SpecificationLimits = "0.001";
			ChartData.TheOperator = "D. Okafor";
			ChartData.Machine = "#11";
			ChartData.Gage = "#8645";
			ChartData.UnitOfMeasure = "0.0001 inch";
			ChartData.ZeroEquals = "zero";
			// Captured once when the chart is built and not refreshed afterward.
			ChartData.DateString = DateTime.Now.ToString();
			ChartData.NotesMessage = "Control limits prepared May 10";
			ChartData.NotesHeader = "NOTES";

			// Display a thumb wheel scroll bar at the bottom of the chart.
			EnableScrollBar = true;

			// Options for removing components from the chart table display that we can select from to adjust display size.
			EnableCategoryValues = false;
			EnableCalculatedValues = false;
			EnableTotalSamplesValues = false;
			EnableTimeValues = false;
			EnableNotes = false;


			// Turn off frequency histograms.
			PrimaryChart.DisplayFrequencyHistogram = false;
			SecondaryChart.DisplayFrequencyHistogram = false;

			// Add other additional control limits 
			double ocl2offset = 2;
			double ocl1offset = 1;
			// use an extra function to set the data outside the normal LCL, UCL, AND LCLR, UCLR limits.
			SPCControlLimitRecord firstlimit = null;
			SPCControlLimitRecord secondlimit = null;

			// Each pair is a new record, so reassigning firstlimit and secondlimit later does not
			// change limits already passed to a chart. Every record in this chart is given a value
			// of 0.0.
			firstlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, 0.0,"LCLR2","LCLR2");
			secondlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, "UCLR2", "UCLR2");			
			PrimaryChart.AddAdditionalControlLimit(firstlimit, SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_2, ocl2offset);
			PrimaryChart.AddAdditionalControlLimit(secondlimit, SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_2, ocl2offset);

			firstlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT, 0.0, "LCLR1", "LCLR1");
			secondlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, "UCLR1", "UCLR1");
			PrimaryChart.AddAdditionalControlLimit(firstlimit, SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_1, ocl1offset);
			PrimaryChart.AddAdditionalControlLimit(secondlimit, SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_1, ocl1offset);

			// Example for just adding extra control limits, the value is for the lines that already appear in the data chart.
			firstlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, "UCLR2", "UCLR2");
			secondlimit = new SPCControlLimitRecord(ChartData, SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT, 0.0, "UCLR1", "UCLR1");
			SecondaryChart.AddAdditionalControlLimit(firstlimit, SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_2, ocl2offset);
			SecondaryChart.AddAdditionalControlLimit(secondlimit, SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_1, ocl1offset);


			// Set the margins, if they don't fit move the Start and Stop X Position, usually on the Left.
			GraphStartPosX = .1;
			GraphStopPosX = 0.85;

			// Simulated values are 74.001, 0.023. Minimum group size for xbar-r charts per ASTM/AIAG/SPC spec not to
			// exceed n = 5, above that the standard deviation should be used for the control limtis instead of the range.
			// Here the control limits are calculated from the simulated data.
			SimulateData();
			AutoCalculateControlLimits();


			// Autocale the primary and secondary charts.
			AutoScalePrimaryChartYRange();
			AutoScaleSecondaryChartYRange();

			// Redisplay the chart with the new options
			RebuildChartUsingCurrentData();
		}

		// DISPOSE - required method to clean up componentns if the form is closed, because this is a control and not
		// a full blown form, it MUST do this.
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer. The
			// base call always runs.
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
			// MultiLimitXBarRChartControl
			// 
			this.Name = "MultiLimitXBarRChart";
			this.PreferredSize = new System.Drawing.Size(928, 664);
			this.Size = new System.Drawing.Size(928, 664);
		}

		private void SimulateData()
		{

			// The designer also constructs this control. Returning here keeps 200 random records
			// off the design surface.
			if (IsDesignMode)
				return;


			for (int i = 0; i < 200; i++)
			{
				// To build up a simulated set of data, just use the replicat method of a chart calendar object to 
				// append a new time/date each time. Use a StdNormal to generate a random value.

				ChartCalendar t = (ChartCalendar)startTime.Clone();

				// Simulate a record that is mean = 74.001, stdev = 0.023 and consists of ChartData.SampleSubgroupSize samples
				DoubleArray ev = ChartData.SimulateMeasurementRecord(74.001, 0.023);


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
