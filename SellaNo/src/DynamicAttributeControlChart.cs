/*
 * Runs a fraction-defective (p) chart that starts with 200 simulated defect records and then adds
 * one record each second. InitializeComponent creates the 1000 ms timer and wires timer1_Tick to
 * it. DrawChart then configures the chart, loads the data, computes limits, rebuilds and starts
 * the timer. Every record, from the initial load and from each tick, is stamped with a clone of
 * the shared startTime, which then moves 30 minutes ahead. Every 200th tick clears the data before
 * adding its record.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
    public class DynamicAttributeControlChart : SPCTimeAttributeControlChart
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Number of ticks handled so far; drives the periodic reset in timer1_Tick.
        /// </summary>
        int count;
        // The sample start time.

		ChartCalendar startTime = new ChartCalendar();

		int charttype = SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART;
        /// <summary>
        /// Each sample covers 50 parts across 5 defect categories.
        /// </summary>
        int numsamplespersubgroup = 50;
        int numcategories = 5;
		int numdatapointsinview = 17;
		/// <summary>
		/// SimulateData and timer1_Tick advance startTime by a literal 30 minutes, which matches
		/// this value.
		/// </summary>
		int timeincrementminutes = 30;

		public DynamicAttributeControlChart()
		{
			// Required by designer.
			InitializeComponent();
			Dock = DockStyle.Fill;
			DrawChart();
		}

        private void DrawChart()
        {
            InitSPCTimeAttributeControlChart(charttype,
                      numcategories,
                      numsamplespersubgroup,
                      numdatapointsinview,
                      timeincrementminutes);
            GraphStartPosX = 0.2;       // Starting position of the graph on the control.
            GraphStopPosX = 0.875;       // Position of the right edge of the graph on the control.
            ChartData.Title = "Fraction Defective (p) Chart";
            ChartData.PartNumber = "321";
            ChartData.ChartNumber = "19";
            ChartData.PartName = "Pre-paint touchup";
            ChartData.TheOperator = "K. Tester";

            HeaderStringsLevel = 2;
            EnableInputStringsDisplay = true;

            EnableCategoryValues = true;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = true;
            EnableNotes = true;
            EnableTimeValues = true;

            PrimaryChart.DisplayFrequencyHistogram = true;
            SimulateData();
            AutoCalculatePrimaryControlLimits();
            AutoScalePrimaryChartYRange();
            RebuildChartUsingCurrentData();
            // Started only after the first limit calculation and rebuild, so each tick works on a
            // fully built chart.
            timer1.Enabled = true;
        }
        
		// Clean up resources.
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DynamicAttributeControlChart
            // 
            this.Name = "DynamicAttributeControlChart";
            this.PreferredSize = new System.Drawing.Size(912, 544);
            this.Size = new System.Drawing.Size(912, 544);
            this.ResumeLayout(false);
		}


		///<summary>
		///Simulate defect records by generating random defect data.
		///</summary>
		void SimulateData()
		{
			if(IsDesignMode)
				return;
			for(int numr=0; numr < 200; numr++)
			{
				ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
                DoubleArray dataPts = ChartData.SimulateDefectRecord(6.7, 21);
				ChartData.AddNewSampleRecord(eventTime, dataPts);
				startTime.Add(ChartCalendar.MINUTE, 30);
			}
		}
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The test runs before the increment. At count 199 the data is reset and count becomes
            // 200, so resets fall on the 200th, 400th and later ticks. startTime is not reset, so
            // time stamps keep running after a reset.
            if (((count + 1) % 200) == 0)
                ResetSPCChartData();
            count++;
            ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
            DoubleArray dataPts = ChartData.SimulateDefectRecord(6.7, 21);
            ChartData.AddNewSampleRecord(eventTime, dataPts);
            startTime.Add(ChartCalendar.MINUTE, 30);
            // Limits and Y range are recalculated from all current records on every tick, then the
            // rebuild and UpdateDraw show the new record.
            AutoCalculatePrimaryControlLimits();
            AutoScalePrimaryChartYRange();
            RebuildChartUsingCurrentData();
            UpdateDraw();
        } // timer1_Tick
	}
}
