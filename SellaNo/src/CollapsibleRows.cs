using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
    /// <summary>
    /// X-Bar chart demo with collapsible table rows, process capability values and frequency
    /// histograms on both charts.
    /// </summary>
    public class CollapsibleRows : SPCEventVariableControlChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // The sample start time.

        ChartCalendar startTime = new ChartCalendar();

		int charttype = 3;
		int numsamplespersubgroup = 6;
		int numdatapointsinview = 17;
		int timeincrementminutes = 15;
        
		public CollapsibleRows()
		{
           InitializeComponent();
			if(IsDesignMode)
				return;
			Dock = DockStyle.Fill;
            InitializeChart();

        }

        public void InitializeChart()
        {
            InitSPCEventVariableControlChart(charttype,
                                       numsamplespersubgroup,
                                       numdatapointsinview);
            startTime.Set(ChartCalendar.MINUTE, 0);
            startTime.Set(ChartCalendar.SECOND, 0);

            ChartData.Title = "Variable Control Chart (X-Bar & Sigma)";
            ChartData.PartNumber = "283501";
            ChartData.ChartNumber = "17";
            ChartData.PartName = "Transmission Casing Bolt";
            ChartData.Operation = "Threading";
            ChartData.SpecificationLimits = "";
            ChartData.TheOperator = "R. Sample";
            ChartData.Machine = "#11";
            ChartData.Gage = "#8645";
            ChartData.UnitOfMeasure = "0.0001 inch";
            ChartData.ZeroEquals = "zero";
            ChartData.DateString = DateTime.Now.ToString();
            ChartData.NotesMessage = "Control limits prepared May 10";
            ChartData.NotesHeader = "NOTES";

            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND;
            EnableScrollBar = true;
            EnableDisplayOptionToggles = true;

            // The LSL and USL must be set before the capability values below are added for
            // display.
            ChartData.ProcessCapabilityLSLValue = 27; // These are needed to calaculate Cpk.
            ChartData.ProcessCapabilityUSLValue = 35; // These are needed to calaculate Cpk.
            ChartData.ProcessCapabilityDecimalPrecision = 2; // This sets the decimal precison for the 
            // displaying value of Cp, Cpk etc in the status
            // panel to the left of the chart.
            // Note: The associated data for Cpk and Cpl
            // must be in the process capability data
            // signaled below by the use of ProcessCapabilityValues.
            ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CPK_CALC); // Add Cpk to process capability value list.
            ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CPL_CALC); // Add Cpl to process capability value list.
            ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CPM_CALC); // Add Mean to process capability value list.

            EnableDisplayOptionToggles = true;
            EnableTableRowToggles = true;
            EnableChartToggles = true;
            EnableZoomToggles = true;

            EnableCategoryValues = false;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = true;
            EnableNotes = true;
            EnableAlarmStatusValues = false;
            EnableTimeValues = true;

            ChartData.CalculatedValueDecimalPrecision = 1;

            PrimaryChart.DisplayFrequencyHistogram = true;
            SecondaryChart.DisplayFrequencyHistogram = true;
            // The first sample is at 10:00:00. The 200 records at 15-minute steps span 3000
            // minutes, which is 50 hours.
            startTime.Set(ChartCalendar.MINUTE, 0);
            startTime.Set(ChartCalendar.HOUR, 10);
            // The order matters: data first, then control limits computed from it, then scaling
            // and rebuild.
            SimulateData();
            AutoCalculateControlLimits();
            AutoScalePrimaryChartYRange();
            AutoScaleSecondaryChartYRange();
            RebuildChartUsingCurrentData();
            // Applied last, after the chart has been built from the data.
            ProcessToggleButton(SPCEventVariableControlChart.ENTIRE_TABLE_OPTION, false, false);
        }

		///<summary>
		///Simulate data records by generating random data using a normal
		///distribution.
		///</summary>
		void SimulateData()
		{
			// The constructor already skips setup in design mode. This also covers InitializeChart
			// being called directly, since it is public.
			if(IsDesignMode)
				return;
			// Adds 200 random subgroups drawn around a mean of 64 with a spread of 14.
			for(int numr=0; numr < 200; numr++)
			{
				ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
				DoubleArray dataPts = ChartData.SimulateMeasurementRecord(64.0, 14.0);
				ChartData.AddNewSampleRecord(eventTime, dataPts);
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
			}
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
            this.SuspendLayout();
			// 
			// CollapsibleRows
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CollapsibleRows";
            this.ResumeLayout(false);

		}

    }
}
