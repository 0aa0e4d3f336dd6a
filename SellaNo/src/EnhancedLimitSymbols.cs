/*
 * Builds a docked X-bar and R chart with five samples per subgroup, driven by randomly simulated
 * measurements. InitializeChart configures headers, the table, alarm highlighting, out-of-limit
 * symbols and two spec limits. It then adds 20 subgroups (mean 30, sd 10), computes control limits
 * from them, and adds 100 more (mean 32, sd 16) that are charted against those limits.
 * SimulateData randomly attaches notes and drops leading values from each subgroup. It shares
 * startTime across both calls, so all 120 samples run 15 minutes apart.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using System;
using System.Drawing;

namespace SellaNo
{
    public class EnhancedLimitSymbols : SPCEventVariableControlChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        ChartCalendar startTime = new ChartCalendar();

        int charttype = SPCControlChartData.MEAN_RANGE_CHART;
        int numsamplespersubgroup = 5;


        int numdatapointsinview = 17;
        /// <summary>
        /// Used only by SimulateData, because the event chart setup takes no time increment.
        /// </summary>
        int timeincrementminutes = 15;

        public EnhancedLimitSymbols()
        {
            InitializeComponent();

            // In design mode the control stays undocked and unconfigured.
            if (IsDesignMode)
                return;

            Dock = System.Windows.Forms.DockStyle.Fill;

            InitializeChart();
        }

        public void InitializeChart()
        {
            InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

            GraphStartPosX = 0.2;
            GraphStopPosX = 0.875;

            startTime.Set(ChartCalendar.MINUTE, 0);
            startTime.Set(ChartCalendar.SECOND, 0);

            ChartData.Title = "Variable Control Chart (X-Bar & R)";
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
            HeaderStringsLevel = 2;

            EnableInputStringsDisplay = true;
            EnableCategoryValues = false;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = false;
            EnableNotes = true;
            EnableTimeValues = true;

            EnableDataToolTip = true;
            EnableNotesToolTip = true;
            // Note tooltips respond only to the right mouse button.
            ChartData.NotesToolTips.ButtonMask = System.Windows.Forms.MouseButtons.Right;
            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
            ChartTable.BackgroundColor1 = System.Drawing.Color.White;
            ChartTable.BackgroundColor2 = System.Drawing.Color.Gray;



            EnableAlarmStatusValues = true;   // show the alarm status lookup table
            // Alarms are marked with a highlight bar in the table and a highlighted symbol on the
            // charts.
            TableAlarmEmphasisMode = SPCChartBase.ALARM_HIGHLIGHT_BAR;
            ChartAlarmEmphasisMode = SPCChartBase.ALARM_HIGHLIGHT_SYMBOL;

            EnableDisplayOptionToggles = true;
            EnableScrollBar = true;

            // Out-of-limit points use a size-22 tick marker on the primary chart and a size-18
            // diamond on the secondary chart.
            PrimaryChart.OutOfLimitSymbolNumber = ChartDataMarker.ALARM_TICK;
            PrimaryChart.OutOfLimitSymbolSize = 22;
            SecondaryChart.OutOfLimitSymbolNumber = ChartDataMarker.ALARM_DIAMOND;
            SecondaryChart.OutOfLimitSymbolSize = 18;

            // This is set through the type rather than this chart instance, so it is a static
            // setting shared by every chart in the process.
            SPCControlLimitRecord.DefaultAltNofMRule = true;

            // These spec limits are fixed at 18.3 and 39.1, independent of the control limits
            // computed from data.
            PrimaryChart.AddSpecLimit(SPCChartObjects.SPC_LOWER_SPEC_LIMIT, 18.3, "L SPEC", new ChartAttribute(System.Drawing.Color.Green, 3.0));
            PrimaryChart.AddSpecLimit(SPCChartObjects.SPC_UPPER_SPEC_LIMIT, 39.1, "H SPEC", new ChartAttribute(System.Drawing.Color.Yellow, 3.0));

            GraphBottomPos = 0.89;

            // Together with the earlier second reset, this clears minute, second and hour before
            // the first sample is timestamped.
            startTime.Set(ChartCalendar.MINUTE, 0);
            startTime.Set(ChartCalendar.HOUR, 0);

            // Initial data that is used to compute control limits

            SimulateData(20, 30.0, 10.0);

            // Uses the 20 subgroups just added, with mean 30 and sd 10.
            AutoCalculateControlLimits();

            // Add new data. This data is not used to compute control limits, but is charted
            // using the same control limits

            ChartData.SetAutoDeleteControlLimits(1, 0.0);

            // The second batch has a higher mean and a wider spread than the limit data, so points
            // beyond those limits can occur and show the alarm symbols and table highlighting.
            SimulateData(100, 32.0, 16.0);

            // Both axes are scaled after all 120 subgroups are in.
            AutoScalePrimaryChartYRange();
            AutoScaleSecondaryChartYRange();

            RebuildChartUsingCurrentData();
        }

        /// <summary>
        /// Adds count simulated subgroups, attaching a note whenever the first random draw is below
        /// 0.10. The index in the note restarts at 0 on each call, so the second batch reuses #0
        /// onward.
        /// </summary>
        private void SimulateData(int count, double mean, double std)
        {
            String theNote = "";

            if (IsDesignMode)
                return;

            for (int i = 0; i < count; i++)
            {
                ChartCalendar clock = (ChartCalendar)startTime.Clone();

                DoubleArray xdata = ChartData.SimulateMeasurementRecord(mean, std);

                double ran1 = ChartSupport.GetRandomDouble();

                if (ran1 < 0.10)
                    theNote = "Note for sample subgroup #" + i.ToString() + ". \nLathe cutting tool broke. \nReplaced with new, Aeon cutting tool.";
                else
                    theNote = "";

                ran1 = ChartSupport.GetRandomDouble();

                // Truncation sets how many values to drop: a draw of 0.7 gives (int)2.1 = 2, which
                // removes two values, and Math.Min caps the count at 3.
                int numDeleted = Math.Min(3, (int)(ran1 * 3));

                // demonstrate excluding (deleting) data points that will cause above/below rules to be invalid
                for (int j = 0; j < numDeleted; j++)
                    xdata.Delete(0);

                // Subgroups without a note are passed an empty string.
                ChartData.AddNewSampleRecord(clock, xdata, theNote);

                // With 120 samples at 15 minutes each, the last sample lands 1785 minutes after
                // the first.
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }

        }

        /// <summary>
        /// When disposing is true, disposes the container created in InitializeComponent, then
        /// always disposes the base chart.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
