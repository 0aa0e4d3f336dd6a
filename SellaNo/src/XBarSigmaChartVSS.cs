using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
	/// <summary>
	/// Time-based X-bar and sigma chart whose records have different sizes. The subgroups are made
	/// ragged on purpose by SimulateData.
	/// </summary>
	public class XBarSigmaChartVSS : SPCTimeVariableControlChart
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		ChartCalendar startTime = new ChartCalendar();
	
		int charttype = 6;
		/// <summary>
		/// Subgroup size. If each simulated record holds these 15 values, deleting 0 to 11 of them
		/// leaves 4 to 15 per record.
		/// </summary>
		int numsamplespersubgroup = 15;
		// How many individual samples will go into a subgroup for mean and
		// standard deviation calculations. Number of subgroups for charting.
		int numdatapointsinview = 17;
		// Number of subgroups displayed in the chart view. 
		int timeincrementminutes = 15;
		// Number of minutes between sample subgroup collections.

		public XBarSigmaChartVSS()
		{
			// This call is required by the Windows(TM) Form Designer.
			InitializeComponent();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
			InitializeChart();
		}
		
		public void InitializeChart()
		{
			// Unlike the batch chart, the time step goes to the chart at init.
			InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

			ChartData.Title = "Variable Control Chart (X-Bar & Sigma)";
			ChartData.PartNumber = "283501";
			ChartData.ChartNumber = "17";
			ChartData.PartName = "Transmission Casing Bolt";
			ChartData.Operation = "Threading";
			// Deliberately leave the specification limits off for this example to
			// ensure that when it is applied automatically by autoscaling the
			// chart range that it works.
			ChartData.SpecificationLimits = "";
			ChartData.TheOperator = "T. Walden";
			ChartData.Machine = "#11";
			ChartData.Gage = "#8645";
			ChartData.UnitOfMeasure = "0.0001 inch";
			ChartData.ZeroEquals = "zero";
			ChartData.DateString = DateTime.Now.ToString();
			ChartData.NotesMessage = "Control limits prepared May 10";
			ChartData.NotesHeader = "NOTES";

            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_NO_COLOR_BACKGROUND;
			EnableScrollBar = true;

			// This controls whether the x axis is a time axis with a time step, or a
			// numeric or string category axis. True means category.
			// False enables a time based interval on the x axis
			EnableCategoryValues = false;
			// These turn on the table rows for calculated values, sample counts, notes and times.
			EnableCalculatedValues=true;
			EnableTotalSamplesValues=true;
			EnableNotes = true;
			EnableTimeValues = true;

			// Frequency histograms are shown for both charts in this example.
			PrimaryChart.DisplayFrequencyHistogram = true; 
			SecondaryChart.DisplayFrequencyHistogram = true;
			// Just display the group average and calculated control limits
			PrimaryChart.PlotMeasurementValues = false;

			// This call generates a random sample data record.
			SimulateData();

			// Automatically calculate the control limits given the current data. Since the example has no
			// specification limits entered, the calculated control limits will be applied to the current
			// specification limits.
			AutoCalculateControlLimits();

			// Adjust the vertical range of the charts for both the primary and 
			// secondary charts to the current data record.
			AutoScalePrimaryChartYRange();
			AutoScaleSecondaryChartYRange();

			// Redraw the chart.
			RebuildChartUsingCurrentData();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is created in InitializeComponent, so it is non-null here unless that
				// call was skipped.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// This always runs, including on the finalizer path where disposing is false.
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.Name = "XBarSigmaChartVSS";
            this.PreferredSize = new System.Drawing.Size(928, 664);
            this.Size = new System.Drawing.Size(928, 664);
		}

		#endregion 
		
		/// <summary>
		/// Records are spaced exactly 15 minutes apart with no offset. Record 199 lies 2985 minutes
		/// past the first.
		/// </summary>
		void SimulateData()
        {
            // In the designer no records are added, so the limit and range steps after this call
            // run on an empty record.
            if (IsDesignMode)
                return;

            // Create 200 test data records.
			for(int i=0;i<200;i++)
			{
				// Note that just like the mechanical chart, there are no
				// timestamps on the data record array, just a single time
				// value for the whole mini-batch.
				ChartCalendar currenttime = (ChartCalendar)startTime.Clone();

				// quick and dirty random number variations around 64 with a standard deviation of about 14.
				DoubleArray data = ChartData.SimulateMeasurementRecord(64.0,14.0);

				// Create an artificially ragged data size for each record.
				int numtodelete = (int)(12*ChartSupport.GetRandomDouble());
				// A fraction of 0.95 gives (int)(12 * 0.95) = 11 deletions.
				for(int j=0;j<numtodelete;j++)
				{
					// Removing index 0 each pass always hits a value that is still there, so only
					// the loop count decides how many go.
					data.Delete(0);
				}
				// Add the new group sample to the data record of the control chart.
				ChartData.AddNewSampleRecord(currenttime,data);

				// Increment the starting time.
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
			}// end of for(int i=0;...
		}

    }
}
