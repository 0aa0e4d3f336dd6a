/*
 * Builds a Windows Forms X-bar and range chart from simulated measurements and marks some
 * subgroups with annotations. The constructor runs the designer setup, stops there in design mode,
 * and otherwise docks the control and calls InitializeChart. InitializeChart sets layout, header
 * strings, table, tooltip and alarm options, then fills the chart in two SimulateData passes and
 * computes control limits between them. Both passes share the startTime field, which SimulateData
 * advances and never resets, so the second pass picks up the timeline where the first stopped.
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
    /// <summary>
    /// Event-based chart: each record gets its own time stamp from startTime when it is added, and
    /// no time increment is passed to the chart's init call.
    /// </summary>
    public class Annotations : SPCEventVariableControlChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // The sample start time.

        ChartCalendar startTime = new ChartCalendar();

		int charttype = SPCControlChartData.MEAN_RANGE_CHART;
		int numsamplespersubgroup = 5;
		int numdatapointsinview = 17;
		/// <summary>
		/// Minutes added to startTime after each simulated record; the 150 records of both passes
		/// span 150 × 15 = 2250 minutes.
		/// </summary>
		int timeincrementminutes = 15;
        
		public Annotations()
		{
			InitializeComponent();
			// In the designer the control stops here, so no chart setup or data is built at design
			// time.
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
            // Minute and second are zeroed, so adding 15 minutes per record puts every time stamp
            // on :00, :15, :30 or :45.
            startTime.Set(ChartCalendar.MINUTE, 0);
            startTime.Set(ChartCalendar.SECOND, 0);

            GraphStartPosX = 0.2;       // Starting position of the graph on the control.
            GraphStopPosX = 0.875;       // Position of the right edge of the graph on the control.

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
            HeaderStringsLevel = 1;

            // Starting Y ranges, set before AutoScalePrimaryChartYRange and
            // AutoScaleSecondaryChartYRange run after the data is loaded.
            PrimaryChart.MinY = 0;
            PrimaryChart.MaxY = 40;
            SecondaryChart.MinY = 0;
            SecondaryChart.MaxY = 10;

            EnableDisplayOptionToggles = true;
            EnableInputStringsDisplay = true;

            EnableCategoryValues = false;
            EnableCalculatedValues = true;
            EnableTotalSamplesValues = false;
            EnableNotes = true;
            EnableTimeValues = true;
            EnableDataToolTip = true; // Enable display of data plot points on double click.
            EnableNotesToolTip = true; // Enable Notes string tooltip.

            // Notes tooltips open on the right mouse button.
            ChartData.NotesToolTips.ButtonMask = MouseButtons.Right;
            PrimaryChart.Datatooltip.EnableCategoryValues = false;
            PrimaryChart.Datatooltip.EnableCalculatedValues = true;
            PrimaryChart.Datatooltip.EnableNotesString = true;

            EnableScrollBar = true;
            ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
            ChartTable.BackgroundColor1 = Color.White;
            ChartTable.BackgroundColor2 = Color.Gray;

            XAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
            EnableAlarmStatusValues = true;
            TableAlarmEmphasisMode = SPCEventVariableControlChart.ALARM_HIGHLIGHT_OUTLINE;
            ChartAlarmEmphasisMode = SPCEventVariableControlChart.ALARM_HIGHLIGHT_SYMBOL;
            RescaleOnUpdatePosition = 2;
            GraphBottomPos = .89;

            // First pass: 50 records with mean 30 and std 10. Control limits are calculated at
            // this point, before the 100-record pass with std 15 is added, so the later and wider
            // data is shown against limits taken from the first 50 records.
            SimulateData(50,30.0,10.0);
            AutoCalculateControlLimits();
            ChartData.AutoDeleteControlLimitsZero = 1;
            SimulateData(100,30.0,15.0);
            AutoScalePrimaryChartYRange();
            AutoScaleSecondaryChartYRange();
            RebuildChartUsingCurrentData();
            RestoreSPCChartDisplayOptionState(TIME_VALUES_OPTION, 1);
            RebuildChartUsingCurrentData(); // Have to rebuild here after restoring ChartDisplayState.
            HScrollBar1.Value = 50;
        }

        /// <summary>
        /// Adds count records and moves startTime on by timeincrementminutes after each one. A
        /// single random draw v per record decides both the note and the annotation. When v &lt;
        /// 0.1 the record gets a note, and because that also meets v &lt; 0.2 it always gets an
        /// annotation too. When 0.1 ≤ v &lt; 0.2 it gets an annotation with no note.
        /// </summary>
        private void SimulateData(int count,double mean, double std)
        {
            // The run-tracking state is local, so it starts at 0 on each call. On the second pass
            // lastannotation is 0 while subgroups begin at 50, so the first annotation of that
            // pass starts a new run.
            string notestring = "";
            int lastannotation = 0;
            int numannotationsinrun = 0;
            if (IsDesignMode)
                return;
            for (int numr = 0; numr < count; numr++)
            {
                // The record gets a cloned calendar, not the startTime instance that is advanced
                // at the end of this loop.
                ChartCalendar eventTime = (ChartCalendar)startTime.Clone();
                DoubleArray dataPts = ChartData.SimulateMeasurementRecord(mean, std);
                double v = ChartSupport.GetRandomDouble();
                if (v < 0.1)
                    notestring = "Note for sample subgroup #" + numr.ToString() + ". \nLathe cutting tool broke. \nReplaced with new, Aeon cutting tool.";
                else
                    notestring = "";
                ChartData.AddNewSampleRecord(eventTime, dataPts, notestring);
                if (v < 0.2)
                {
                	// Index of the record just added, taken as the record count minus one.
                	int subgrp = ChartData.CurrentNumberRecords-1;
                    string name = "Annotation #" + subgrp.ToString();
                    ChartAttribute cAtrb = new ChartAttribute(Color.Purple,2.0,DashStyle.Solid);
                    int anntype=SPCAnnotation.ANNOTATION_DATAPOINT_RIGHT;
                    // Annotations fewer than 3 subgroups after the previous one extend the run
                    // count. For annotations at 10, 11, 13 and 20 in the first pass, the counts
                    // are 0 (10−0), 1 (gap 1), 2 (gap 2) and 0 (gap 7).
                    if ((subgrp - lastannotation) < 3)
                        numannotationsinrun++;
                    else
                        numannotationsinrun = 0;
                    // A run count of 1 places the label at the upper right in yellow, 2 at the
                    // lower right in dark orange, and any other count beside the data point.
                    switch (numannotationsinrun)
                    {
                        case 1: anntype = SPCAnnotation.ANNOTATION_UPPER_RIGHT;
                            cAtrb = new ChartAttribute(Color.Yellow, 3.0, DashStyle.Solid);
                            break;
                        case 2:
                            anntype = SPCAnnotation.ANNOTATION_LOWER_RIGHT;
                            cAtrb = new ChartAttribute(Color.DarkOrange, 3.0, DashStyle.Solid);
                            break;
                        // Covers run counts 0 and 3 or more. cAtrb keeps the purple width-2
                        // attribute created above.
                        default:
                            anntype = SPCAnnotation.ANNOTATION_DATAPOINT_RIGHT;
                            break;
                    }
                    // Annotations go on the primary chart only, keyed by subgroup index.
                    AddAnnotation(SPCChartObjects.PRIMARY_CHART,subgrp,name,
                                  anntype,cAtrb);
                    lastannotation = subgrp;
                }
                // Advanced after the record has been stamped, so the first record carries the
                // zeroed start time.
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
			// The base class is disposed in both the disposing and the non-disposing path.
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
			// Annotations
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Annotations";
			this.Size = new System.Drawing.Size(1096, 583);
            this.ResumeLayout(false);
		}
	}
}
