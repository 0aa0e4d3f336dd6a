using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.ixnerel.spcchartnet;

using com.ixnerel.chart2dnet;


namespace SellaNo
{
	// MAChart.cs -- Moving Average chart. Example of usng SPCTimeVariableControlChart, Random number-based data.

	public class MAChart : SPCTimeVariableControlChart
	{
		private System.ComponentModel.IContainer components;

		ChartCalendar startTime = new ChartCalendar();
		int charttype = SPCControlChartData.MA_CHART; // moving average chart
		int numsamplespersubgroup = 1;
		int numdatapointsinview = 17;
		double [] Ewma8_2Data = { 9.45, 7.99, 9.29, 11.66, 12.16, 10.18, 8.04,			
				11.46, 9.2, 10.34, 9.03, 11.47, 10.51, 9.4, 
				10.08, 9.37, 10.62, 10.31, 8.52, 10.84, 10.9,  
				9.33, 12.29, 11.5, 10.6, 11.08, 10.38, 11.62,
				11.31, 10.52
	};

		int sampleincrement = 30;

		// Do the Designer-generated stuff here
		public MAChart()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;

			// This call is unconditional. SimulateData returns in design mode, so only the data is
			// skipped there.
			InitializeChart();
		}

 
		/// <summary>
		/// With MA_w = 9, each plotted point averages the current value and up to 8 before it. For
		/// example, the ninth point is the mean of samples 1 through 9.
		/// </summary>
		public void InitializeChart()
		{
			// Initialize the chart with chart type, Subgroup size, number of samples displayed
			InitializeComponent();
			// The base class initialize the chart with the defaults for the chart type and these arguments
			InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);
			// In addition, you need to specify the chart parameters.  For moving average charts, you specify the window
			// width i.e. how many previous sample values are used to calculate the MA value.
			ChartData.MA_w = 9;
			// You also need to specify the statistical process mean and sigma.  The subgroup size is specified when
			// the chart is initialized i.e. it is a control variable.
			ChartData.ProcessMean = 10.0;
			// Mean 10 and sigma 1 match SimulateMeasurementRecord(10.0, 1.0) below, so the
			// simulated data sits on the stated process center.
			ChartData.ProcessSigma = 1.0;

			// This is just some labels to identify the product and the company and location that owns the 
			// measurement, etc. This kind of occasional documentation information can be quite handy if printing
			// the control chart and archiving it. Think of it as Company Name, part number and ID tags to plug in and simplify the labeling
			// of the chart for data exchange or printing.

			GraphStartPosX = .125;
			ChartData.Title = "Variable Control Chart (MA)";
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

			HeaderStringsLevel = 3;

			// Set Chart Table Background properties
			ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
			ChartTable.BackgroundColor1 = Color.Bisque;
			ChartTable.BackgroundColor2 = Color.LightGoldenrodYellow;
			// Table values show two digits after the decimal point.
			ChartTable.SampleItemTemplate.DecimalPos = 2;

			// set the primary chart to plot measurement values as opposed to instead base.ChartData.SampleAverage[k]
			PrimaryChart.PlotMeasurementValues = true;

			// Set Control Limits
			ChartData.ProcessMean = 10.0;
			// These repeat the values set above. Whichever assignment runs last is what
			// AutoCalculateControlLimits uses, so change both pairs together.
			ChartData.ProcessSigma = 1.0;

			EnableScrollBar = true;

			// start 0 and n 30 add 30 records (i = 0 to 29), spanning 30 x 30 minutes = 15 hours.
			// With 17 in view, the scroll bar reaches the rest.
			SimulateData(0, 30);

			// The chart table contains three rows: category, calculated values and time.  TotalSamples value is initially disabled.
			// Options for removing components from the chart table display that we can select from to adjust display size.
			EnableCategoryValues = true;
			EnableCalculatedValues = true;
			EnableTotalSamplesValues = false;
			EnableNotes = false;


			// calculate values for UCL and LCL based on the control variables specified above
			AutoCalculateControlLimits();
			// Autocale the primary chart
			AutoScalePrimaryChartYRange();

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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// MAChart
			// 
			this.Name = "MAChart";
			this.PreferredSize = new System.Drawing.Size(616, 496);
			this.Size = new System.Drawing.Size(1024, 624);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// start only offsets the loop counter, which the body never reads. n alone sets how many
		/// records are added.
		/// </summary>
		private void SimulateData(int start, int n)
		{

			if (IsDesignMode)
				return;

			for (int i = start; i < start + n; i++)
			{
				// To build up a simulated set of data, just use the replicat method of a chart calendar object to 
				// append a new time/date each time. Use a StdNormal to generate a random value.

				ChartCalendar t = (ChartCalendar)startTime.Clone();

				// Simulate a record that is mean = 10.0, stdev = 1.0 and consists of ChartData.SampleSubgroupSize samples
				DoubleArray ev = ChartData.SimulateMeasurementRecord(10.0, 1.0);

				// Add this data to the ChartData object, which will then forward it on to the Primary and Secondary charts (if there is a
				// chart table, it will forward the data there too). Later set new values can be added with the AddNewSample method.
				ChartData.AddNewSampleRecord(t, ev);

				// increment the time and date and continue
				// i is the measurement number, you can always retrieve the time and date from the ChartData Object
				// Pass it a ChartCalendar object, it has several options for initializing, it is a sub-class of a standard Calendar object
				// but with a few added features.
				startTime.Add(ChartCalendar.MINUTE, sampleincrement); // use different fields to change it, hours, days, months, etc.  
			}
	}
	} // end class
} // end namespace
