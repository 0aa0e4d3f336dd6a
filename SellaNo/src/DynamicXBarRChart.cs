/*
 * Runs a time-based X-bar and range chart with a dark plot theme that grows by one simulated
 * subgroup per second and writes alarm messages to the console. InitializeComponent creates the
 * 1000 ms timer. InitializeChart returns at once in design mode; otherwise it sets titles, colors
 * and layout, hooks SPCControlLimitAlarm, computes limits, rebuilds and starts the timer. No
 * records are loaded before the timer starts. Each tick then adds a record stamped with the shared
 * startTime, recalculates limits, rebuilds and moves startTime 15 minutes ahead. Every 200th tick
 * clears the data first.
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
    public class DynamicXBarRChart : SPCTimeVariableControlChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Number of ticks handled; drives the reset every 200 ticks.
        /// </summary>
        int count;
        // The sample start time.
        ChartCalendar startTime = new ChartCalendar();

		int charttype = SPCControlChartData.MEAN_RANGE_CHART;
		int numsamplespersubgroup = 5;
		int numdatapointsinview = 17;
		/// <summary>
		/// Passed to the chart init and used to advance startTime after each record.
		/// </summary>
		int timeincrementminutes = 15;
        
		public DynamicXBarRChart()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // In the designer nothing below runs, so the chart is not configured and the timer
            // stays off.
            if (IsDesignMode)
                return;
            InitSPCTimeVariableControlChart(charttype,
                                      numsamplespersubgroup,
                                      numdatapointsinview,
                                      timeincrementminutes);
            ChartData.Title = "Variable Control Chart (X-Bar & R)";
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

            SecondaryChart.MinY = 0;
            SecondaryChart.MaxY = 40;

            PrimaryChart.GraphBackground.FillColor = Color.FromArgb(155, 204, 204);
            PrimaryChart.PlotBackground.FillColor = Color.Black;
            SecondaryChart.PlotBackground.FillColor = Color.Black;

            ChartTable.BackgroundColor1 = Color.FromArgb(155, 204, 204);
            ChartTable.BackgroundColor2 = Color.White;

            PrimaryChart.XGrid.LineColor = Color.White;
            PrimaryChart.YGrid.LineColor = Color.White;
            SecondaryChart.XGrid.LineColor = Color.White;
            SecondaryChart.YGrid.LineColor = Color.White;
            ((SimpleLineMarkerPlot)(PrimaryChart.ProcessVariableData.LineMarkerPlot)).LineColor = Color.LightGreen;
            ((SimpleLineMarkerPlot)(PrimaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.PrimaryColor = Color.LightGreen;
            ((SimpleLineMarkerPlot)(PrimaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.FillColor = Color.White;
            ((SimpleLineMarkerPlot)(SecondaryChart.ProcessVariableData.LineMarkerPlot)).LineColor = Color.LightGreen;
            ((SimpleLineMarkerPlot)(SecondaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.PrimaryColor = Color.LightGreen;
            ((SimpleLineMarkerPlot)(SecondaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.FillColor = Color.White;

            PrimaryChart.ControlLineMode = SPCChartObjects.CONTROL_LINE_VARIABLE;
            SecondaryChart.ControlLineMode = SPCChartObjects.CONTROL_LINE_VARIABLE;

            GraphStartPosX = 0.15;       // Starting position of the graph on the control.
            GraphStopPosX = 0.85;       // Position of the right edge of the graph on the control.

            EnableCategoryValues = false;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = true;
            EnableNotes = false;
            EnableTimeValues = true;
            EnableScrollBar = false;

            PrimaryChart.DisplayFrequencyHistogram = false;
            SecondaryChart.DisplayFrequencyHistogram = false;
            // The handler is attached, but events are turned off through the first limit
            // calculation and rebuild and turned back on afterward. This way only the later timer
            // updates can reach SPCControlLimitAlarm.
            ChartData.AlarmStateEventHandler += new SPCControlLimitAlarmEventDelegate(SPCControlLimitAlarm);
            ChartData.AlarmStateEventEnable = false;
            AutoCalculateControlLimits();
            AutoScalePrimaryChartYRange();
            AutoScaleSecondaryChartYRange();
            RebuildChartUsingCurrentData();
            ChartData.AlarmStateEventEnable = true;
			if(!IsDesignMode)
				timer1.Enabled=true;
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
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DynamicXBarRChart
            // 
            this.Name = "DynamicXBarRChart";
            this.PreferredSize = new System.Drawing.Size(928, 664);
            this.Size = new System.Drawing.Size(928, 664);

		}

		///<summary>
		///Simulate data records by generating random data using a normal
		///distribution.
		///</summary>
		void SimulateData()
		{
			if(IsDesignMode)
				return;
			// Adds 50 records with mean 30 and std 13, each 15 minutes after the last.
			for(int numr=0; numr < 50; numr++)
			{
				ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
				DoubleArray dataPts = ChartData.SimulateMeasurementRecord(30.0, 13.0);
				ChartData.AddNewSampleRecord(eventTime, dataPts);
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
			}
		}
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Checked before the increment, so the data is cleared on the 200th, 400th and later
            // ticks. startTime keeps advancing across resets.
            if (((count + 1) % 200) == 0)
                ResetSPCChartData();
            count++;
            ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
            DoubleArray dataPts = ChartData.SimulateMeasurementRecord(30.0);
            ChartData.AddNewSampleRecord(eventTime, dataPts);
            // Limits are recalculated from all records each tick, so they shift as data
            // accumulates.
            AutoCalculateControlLimits();
            AutoScalePrimaryChartYRange();
            AutoScaleSecondaryChartYRange();
            RebuildChartUsingCurrentData();
            // Advanced after the record was stamped with its clone, so the next tick's record is
            // 15 minutes later.
            startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
        } // timer1_Tick

        /// <summary>
        /// Builds a console line of the form "&lt;timestamp&gt; &lt;message&gt;=&lt;limit&gt;
        /// Current Value=&lt;value&gt;" from the limit record, the source's calculated value and
        /// the chart data's time stamp. It prints only when the record's AlarmState is true.
        /// </summary>
        private void SPCControlLimitAlarm(Object sender, SPCControlLimitAlarmArgs e)
        {
            SPCControlLimitRecord clr = e.EventAlarm;
            double limitvalue = clr.ControlLimitValue;
            string limitstring = limitvalue.ToString();
            SPCControlChartData chartdata = clr.SPCProcessVar;
            string currentvalue = e.SPCSource.CalculatedValue.ToString();
            string message = clr.AlarmMessage;
            string timestamp = chartdata.TimeStamp.ToString();
            if (clr.AlarmState)
                System.Console.Out.WriteLine(timestamp + " " + message + "=" + limitstring + " Current Value=" + currentvalue);
        } // SPCControlLimitAlarm
    }
}
