/*
 * Builds a docked EWMA control chart filled from a fixed 30-value array instead of live input.
 * InitializeChart sets up the chart, loads the first 20 values, computes control limits and Y
 * scaling, then appends the last 10 values and rebuilds the display. SimulateData turns array
 * entries into timestamped single-value samples and advances the shared startTime by
 * sampleincrement minutes, so the two batches form one continuous series.
 */
using System;
using System.Drawing;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
    public class EWMAChart : SPCTimeVariableControlChart
    {
        /// <summary>
        ///	Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared clock for simulated samples. It is never reset, so each SimulateData call
        /// continues where the previous one stopped.
        /// </summary>
        ChartCalendar startTime = new ChartCalendar();

        int charttype = SPCControlChartData.EWMA_CHART;
        int numsamplespersubgroup = 1;

        int numdatapointsinview = 17;
        /// <summary>
        /// Passed to the chart setup, and also used by SimulateData as the minutes between
        /// consecutive samples.
        /// </summary>
        int sampleincrement = 30;

        public EWMAChart()
        {

            InitializeComponent();
            Dock = System.Windows.Forms.DockStyle.Fill;

            InitializeChart();
        }

        public void InitializeChart()
        {
            InitializeComponent();

            InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);

            // With the usual EWMA recursion z = λx + (1 − λ)z_prev, the first point is 0.1 × 9.45
            // + 0.9 × 10.0 = 9.945, and each later value keeps 90% of the previous one.
            ChartData.EWMA_StartingValue = 10.0;
            ChartData.EWMA_Lambda = 0.1;
            DefaultControlLimitSigma = 2.7;

            ChartData.EWMA_UseSSLimits = false;

            GraphStartPosX = 0.125;

            ChartData.Title = "Variable Control Chart (EWMA)";
            ChartData.PartNumber = "283501";
            ChartData.ChartNumber = "17";
            ChartData.PartName = "Transmission Casing Bolt";
            ChartData.Operation = "Threading";
            ChartData.SpecificationLimits = "";
            ChartData.TheOperator = "J. Fenamore";
            ChartData.Machine = "#11";
            ChartData.Gage = "#8645";
            ChartData.UnitOfMeasure = "0.0001 inch";
            ChartData.ZeroEquals = "zero";
            ChartData.DateString = DateTime.Now.ToString();
            ChartData.NotesMessage = "Control limits prepared May 10";
            ChartData.NotesHeader = "NOTES";
            HeaderStringsLevel = 3;

            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
            ChartTable.BackgroundColor1 = System.Drawing.Color.Bisque;
            ChartTable.BackgroundColor2 = System.Drawing.Color.LightGoldenrodYellow;

            ChartTable.SampleItemTemplate.DecimalPos = 2;
            ChartTable.CalculatedItemTemplate.DecimalPos = 2;

            PrimaryChart.PlotMeasurementValues = true;

            EnableScrollBar = true;


            // Loads indices 0–19, timed 0 to 570 minutes (19 × 30) after startTime's initial
            // value.
            SimulateData(0, 20);

            EnableCategoryValues = true;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = false;
            EnableNotes = false;

            AutoCalculateControlLimits();

            // Runs while only the first 20 samples are loaded.
            AutoScalePrimaryChartYRange();

            // add new data after setting the control limits; the new data will not be used in the
            // control limit calculation, but will immediately modify the EWMA chart

            SimulateData(20, 10);


            // Called last so the display reflects all 30 samples.
            RebuildChartUsingCurrentData();
        }




        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // EWMAChart
            // 
            this.Name = "EWMAChart";
            this.PreferredSize = new System.Drawing.Size(616, 496);
            this.Size = new System.Drawing.Size(952, 608);
            this.ResumeLayout(false);

        }
        #endregion

        // Define Ewma test data
        double[] Ewma8_2Data = { 
			9.45, 7.99, 9.29,11.66,12.16,10.18, 8.04,11.46, 9.20,10.34, 						
			9.03,11.47, 10.51, 9.40,10.08, 9.37,10.62,10.31, 8.52,10.84, 						
			10.90, 9.33,12.29,11.50,10.60,11.08,10.38,11.62,11.31,10.52};   // Test data from Montgomery, Ewma, p307

        /// <summary>
        /// Adds n samples from Ewma8_2Data starting at index start. start + n must not exceed the
        /// array's 30 entries, or the indexer throws IndexOutOfRangeException. In design mode
        /// nothing is added.
        /// </summary>
        void SimulateData(int start, int n)
        {
            if (IsDesignMode)
                return;

            for (int i = start; i < start + n; i++)
            {
                // Each sample gets its own clone of startTime before the shared clock moves
                // forward.
                ChartCalendar clock = (ChartCalendar)(startTime.Clone());
                DoubleArray xdata = new DoubleArray(1);
                xdata[0] = Ewma8_2Data[i];

                ChartData.AddNewSampleRecord(clock, xdata);

                // After the call with (0, 20), startTime has advanced 600 minutes, which is where
                // the second batch begins.
                startTime.Add(ChartCalendar.MINUTE, sampleincrement);
            }
        }

    }
}
