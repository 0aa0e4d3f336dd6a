/*
 * Builds a tabular CUSUM chart from a fixed array of 30 readings, one reading per subgroup,
 * against a process mean of 10 with k 0.5 and h 5. The constructor runs the designer setup, docks
 * the control and calls InitializeChart. InitializeChart configures the chart, colors the two
 * process-variable plots blue and red, loads all 30 readings through SimulateData(0, 30),
 * autoscales and rebuilds. SimulateData stamps each reading with startTime and advances it 30
 * minutes.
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
    public class CusumChart : SPCTimeVariableControlChart
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		// The sample start time.

		ChartCalendar startTime = new ChartCalendar();
        /// <summary>
        /// Chart type, subgroup size, view width, time increment, process mean, k and h all feed
        /// InitSPCTimeCusumControlChart.
        /// </summary>
        int charttype = SPCControlChartData.TABCUSUM_CHART;
        int numsamplespersubgroup = 1;
        int numdatapointsinview = 17;
        int sampleincrement = 30;
        double processMean = 10.00;
        /// <summary>
        /// k is the reference value and h the decision interval of the tabular CUSUM, taken with
        /// processMean as the target.
        /// </summary>
        double kValue = .50;
        double hValue = 5.00;

        /// <summary>
        /// SimulateData indexes this array directly, so start + n must not exceed its 30 entries or
        /// the read goes out of range.
        /// </summary>
        double[] Ewma8_2Data = new double[] {9.45,7.99,9.29,11.66,12.16,10.18,8.04,11.46,9.20,10.34,9.03,11.47,10.51,9.40,10.08,9.37,10.62,10.31,8.52,10.84,10.90,9.33,12.29,11.50,10.60,11.08,10.38,11.62,11.31,10.52};

		public CusumChart()
		{
			// Required by designer.
			InitializeComponent();
			// There is no design-mode check here, so chart setup runs in the designer as well;
			// only the data load in SimulateData is skipped there.
			Dock = DockStyle.Fill;
			InitializeChart();
		}
		public void InitializeChart()
		{
			InitializeComponent();

			InitSPCTimeCusumControlChart(charttype,
                   numsamplespersubgroup,
                   numdatapointsinview,
                   sampleincrement,
                   processMean,
                   kValue,
                   hValue);
            GraphStartPosX = 0.125;       // Starting position of the graph on the control.
            ChartData.Title = "Variable Control Chart (CUSUM)";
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
            HeaderStringsLevel = 1;
            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
            ChartTable.BackgroundColor1 = Color.Bisque;
            ChartTable.BackgroundColor2 = Color.LightGoldenrodYellow;
            ChartTable.SampleItemTemplate.DecimalPos = 2;
            ChartTable.CalculatedItemTemplate.DecimalPos = 2;

            PrimaryChart.PlotMeasurementValues = false;
			((SimpleLineMarkerPlot)PrimaryChart.ProcessVariableData.BarPlot).ChartObjAttributes = new ChartAttribute(Color.Blue,1.0,DashStyle.Solid, Color.Blue);
			((SimpleLineMarkerPlot)PrimaryChart.ProcessVariableData2.BarPlot).ChartObjAttributes = new ChartAttribute(Color.Red,1.0,DashStyle.Solid, Color.Red);

            EnableScrollBar = true;
			// Loads the whole array: indices 0 through 29.
			SimulateData(0,30);

            EnableCategoryValues = true;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = false;
            EnableNotes = false;

			AutoScalePrimaryChartYRange();
			RebuildChartUsingCurrentData();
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
            this.Name = "CusumChart";
            this.PreferredSize = new System.Drawing.Size(616, 496);
            this.Size = new System.Drawing.Size(1024, 648);
            this.ResumeLayout(false);
		}


		///<summary>
		///Add sample records taken from the fixed data set.
		///</summary>
		void SimulateData(int start, int n)
		{
			DoubleArray dataPts;
			ChartCalendar eventTime;
			if(IsDesignMode)
				return;
			// numr runs from start to start + n − 1, so (0, 30) covers indices 0 to 29.
			for(int numr=start; numr < (start+n); numr++)
			{
				eventTime = (ChartCalendar)startTime.Clone();
                // A new one-element array for each record, since each subgroup holds a single
                // reading.
                dataPts = new DoubleArray(1);
				dataPts[0] = Ewma8_2Data[numr];
				ChartData.AddNewSampleRecord(eventTime, dataPts);
				// Uses sampleincrement, the same 30 minutes passed to the chart init.
				startTime.Add(ChartCalendar.MINUTE, sampleincrement);
			}
		}
	}
}
