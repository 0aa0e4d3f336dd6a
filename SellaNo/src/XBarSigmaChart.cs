using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
	/// <summary>
	/// Batch X-bar and sigma chart. Its 200 simulated batches are numbered 0 to 199, and each is
	/// labelled with its own time stamp.
	/// </summary>
	public class XBarSigmaChart : SPCBatchVariableControlChart
	{		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// SimulateData advances this by 15 minutes per record. After 200 records it lies 3000
		/// minutes (50 hours) past its first value, and another call would continue from there.
		/// </summary>
		ChartCalendar startTime = new ChartCalendar();
		int charttype = 3;
		/// <summary>
		/// This is the subgroup size passed to InitSPCBatchVariableControlChart.
		/// </summary>
		int numsamplespersubgroup = 3;
		int numdatapointsinview = 17;
		int timeincrementminutes = 15;

		public XBarSigmaChart()
		{
			// This call is required by the Windows(TM) Form Designer.
			InitializeComponent();
            // Fill docking overrides the 624 x 480 size from InitializeComponent once the control
            // has a parent.
            this.Dock = DockStyle.Fill;
			InitializeChart();
        }
		
		public void InitializeChart()
		{
            InitSPCBatchVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

			// graphstartposx adjusts how far over to the right the graph begins.  The long table columns
			// on the left are the cause of the need for this setting.
			GraphStartPosX =.125;

			ChartData.Title = "Batch X-Bar & Sigma with time stamp labeling";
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

			EnableScrollBar = true;

			// This controls whether the x axis is a time axis with a time step, or a
			// numeric or string category axis. True means category.
			// False enables a time based interval on the x axis
			EnableCategoryValues = false;
			// In this example, each batch or sample number is labeled with a time stamp
			// string, using the string category label mode.
			XAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_TIME;
			// No frequency histograms are shown for this example.
			PrimaryChart.DisplayFrequencyHistogram = false;
			SecondaryChart.DisplayFrequencyHistogram = false;

			// This call generates a random sample data record.
			SimulateData();

			// Automatically calculate the control limits given the current data. Since the example has no
			// specification limits entered, the calculated control limits will be applied to the current
			// specification limits.
			AutoCalculateControlLimits();

			// Adjust the vertical range of the charts for both the primary and 
			// secondary charts to the current data record.
			AutoScalePrimaryChartYRange();
			// Both ranges come from the data record filled by SimulateData and the limits
			// calculated above. That is why SimulateData and AutoCalculateControlLimits run first.
			AutoScaleSecondaryChartYRange();

			// Redraw the chart.
			RebuildChartUsingCurrentData();
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BatchXBarRChart
			// 
			this.Name = "BatchXBarRChart";
			this.PreferredSize = new System.Drawing.Size(624, 480);
            this.Size = new System.Drawing.Size(624, 480);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Adds 200 records with no design-mode check, so the designer also gets simulated data.
		/// </summary>
		void SimulateData()
		{
			int idval = 0;

			// Create 200 test data records.
			for(int i=0;i<200;i++)
			{
				// Create an a series of time stamps that are each incremented by 15 minutes and randomly
				// moved later than the time point by up to 14 minutes.
				ChartCalendar currenttime = (ChartCalendar)startTime.Clone();
				// The random fraction times (15 - 1) is truncated. A fraction of 0.5 gives 7
				// minutes past the slot time.
				int randaddtime = (int)((timeincrementminutes-1)*ChartSupport.GetRandomDouble());
				// Only the clone gets the offset. startTime keeps stepping by exactly 15 minutes,
				// so the offsets never add up.
				currenttime.Add(ChartCalendar.MINUTE, randaddtime);

				// quick and dirty random number variations around 30 with a standard deviation of about 10.
				DoubleArray data = ChartData.SimulateMeasurementRecord(30.0,10.0);

				// Batch numbers follow the loop index, 0 to 199, in record order.
				idval = i;
				// Add the new sample to the data record of the control chart.
				ChartData.AddNewSampleRecord(idval, currenttime, data);

				// Increment the starting time.
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
			}// end of for(int i=0;...
		}
	
	}
}
