/*
 * Builds an X-Bar and Range variable control chart user control and fills it with 200 simulated
 * subgroups of five measurements each. The constructor runs the designer setup and docks the
 * control, then stops in design mode; otherwise InitializeChart sets layout, header strings, table
 * options, colors and titles. InitializeChart adds the data before calculating control limits,
 * autoscaling and rebuilding, because those steps work from the stored records. PreDraw adds a
 * footnote text object before each draw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;

using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
namespace SellaNo
{
public class IntroductionChart:SPCTimeVariableControlChart
{
// store the time and date of the first sample in the chart
private ChartCalendar startTime = new ChartCalendar();
/// <summary>
/// Selects the mean and range chart pair; the primary chart plots subgroup means and the secondary
/// chart plots ranges.
/// </summary>
int charttype = SPCControlChartData.MEAN_RANGE_CHART;
int numsamplespersubgroup=5;
/// <summary>
/// Number of subgroups visible at once; older samples are reached with the chart's scrolling.
/// </summary>
int numdatapointsinview=17;
/// <summary>
/// Used twice: passed to the chart setup and used by SimulateData to space each record's timestamp.
/// </summary>
int timeincrementminutes=15;

    public IntroductionChart()
    {
    InitializeComponent();
    Dock = DockStyle.Fill; // make this user control dock on the parent form
    // Skipping the setup here keeps the designer from running the simulation and chart build.
    if(IsDesignMode) return;
    InitializeChart();
    }

public void InitializeChart()
	{
	// Comes before every ChartData and chart property assignment below, which set values on the
	// chart it configures from the four fields.
	InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
	GraphStartPosX = 0.2;
	GraphStopPosX = 0.875;
    ChartData.Title="Variable Control Chart (X-Bar & R)";
    ChartData.PartNumber=    "283501"  ;
    ChartData.ChartNumber=  "17";
    ChartData.PartName=     "Transmission Casing Bolt";
    ChartData.Operation =     "Threading";
    ChartData.SpecificationLimits =  "";
    ChartData.TheOperator =            "R. Holloway";
    ChartData.Machine=            "#11";
    ChartData.Gage=            "#8645";
    ChartData.UnitOfMeasure=   "0.0001 inch";
    ChartData.ZeroEquals=     "zero";
    ChartData.DateString=      DateTime.Now.ToString();
    ChartData.NotesMessage= "Control limits prepared May 10"; 
    ChartData.NotesHeader="NOTES";
    HeaderStringsLevel=3;
	PrimaryChart.MinY=0.00;
	PrimaryChart.MaxY=40.00;
	SecondaryChart.MinY=0.00;
	SecondaryChart.MaxY=40.00;

	EnableInputStringsDisplay=false;
	EnableCategoryValues = false;
	EnableCalculatedValues = false;
	EnableTotalSamplesValues = false;
	EnableNotes=false;
	EnableTimeValues = false;
	EnableAlarmStatusValues = false;
	EnableDataToolTip=true;
	EnableNotesToolTip=true;
	ChartData.NotesToolTips.ButtonMask = MouseButtons.Right;
	PrimaryChart.DisplayFrequencyHistogram = true;
	SecondaryChart.DisplayFrequencyHistogram = true;
	PrimaryChart.XAxis.LineColor=Color.Blue;
	PrimaryChart.XAxis.LineWidth=1.0;
	SecondaryChart.YAxis1.LineColor=Color.Green;
	SecondaryChart.YAxis2.LineColor=Color.Red;
	SecondaryChart.YAxis1.LineWidth=1.0;
	SecondaryChart.YAxis2.LineWidth=1.0;

	// The two casts below throw InvalidCastException if the line marker plot is not a
	// SimpleLineMarkerPlot.
	PrimaryChart.ProcessVariableData.LineMarkerPlot.LineColor=Color.Black;
	((SimpleLineMarkerPlot) (PrimaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.PrimaryColor=Color.BlueViolet;
	 ((SimpleLineMarkerPlot) (PrimaryChart.ProcessVariableData.LineMarkerPlot)).SymbolAttributes.FillColor=Color.Beige;

	PrimaryChart.GraphBackground.FillColor = Color.FromArgb(230, 230,230);

    PrimaryChart.PlotBackground.FillColor = Color.LightGoldenrodYellow;
	SecondaryChart.PlotBackground.FillColor = Color.LightGoldenrodYellow;
	PrimaryChart.FrequencyHistogramChart.PlotBackground.FillColor =
		Color.LightGoldenrodYellow;
    SecondaryChart.FrequencyHistogramChart.PlotBackground.FillColor =
		Color.LightGoldenrodYellow;
	TableStartPosY = 0.1;
    // TableStartPosY and GraphBottomPos bound the table and graph area vertically as fractions of
    // the control.
    GraphBottomPos = 0.70;
    // Data must be stored before AutoCalculateControlLimits runs, since the limits are computed
    // from these records.
    SimulateData();
	// add chart title and subtitle
	Font titlefont = new Font(SPCChartBase.DefaultChartFontString, 24.0f, FontStyle.Bold);
	((ChartText)PrimaryChart.MainTitle).TextFont = titlefont;
	PrimaryChart.MainTitle.LineColor=Color.Red;
	ChartText maintitle = PrimaryChart.MainTitle;
	maintitle.TextString = "QCSPCChart 3.0 - SPC Charting Tools for .Net";
	// enable chart title object
	maintitle.SetChartObjEnable(ChartObj.ENABLED); // enable it and have it drawn
	PrimaryChart.SubHead.LineColor=Color.Red;
	ChartText subhead = PrimaryChart.SubHead;
	subhead.TextString = "Quality is the goal. Software is the tool.";
	// enable chart subtitle object
	subhead.SetChartObjEnable(ChartObj.ENABLED); // enable it and have it drawn
	// Limits come from all 200 simulated subgroups; the autoscale calls then fit both charts to
	// the data and limits before the rebuild.
	AutoCalculateControlLimits();
	AutoScalePrimaryChartYRange();
	AutoScaleSecondaryChartYRange();
	RebuildChartUsingCurrentData();
	}
  // This override adds a footnote text item to the chart before it is drawn.
  public override void PreDraw(System.Drawing.Graphics g2)
  {    
  // The string breaks lines with "\n", and leading spaces push each attribution line to the right.
  string footnotestring = "Inspection with the aim of finding the bad ones and throwing them out is too late, ineffective, \n"+
	"and costly. Quality comes not from inspection but from continuous improvement of the process. \n"+
	"                                                                              W. Edwards Deming \n\n"+
	" It's not hard to make decisions when you know what your values are. \n"+
	"                                                                              Roy Disney";
						       
  Font datafont =new Font( SPCChartBase.DefaultChartFontString, 12.0f, FontStyle.Italic);
  // Placed at 0.15, 0.95 in normalized plot coordinates of the primary chart, anchored at its left
  // and bottom edges.
  ChartText footnote = new ChartText(
	PrimaryChart.PPhysTransform1, datafont, footnotestring, 0.15, 0.95, ChartObj.NORM_PLOT_POS,
	ChartObj.LEFT,
	ChartObj.BOTTOM,
	0);
  // A new ChartText is created and added on each PreDraw call.
  AddChartObject(footnote);
  }


/// <summary>
/// Fill the chart with data
/// </summary>
void  SimulateData()
		{
		string captionstringinput = "";  
		for(int i=0;i<200;i++)
		  {
		    // Cloning gives each record its own timestamp while startTime keeps advancing; record
		    // i is stamped i*15 minutes after the first, so record 199 is 2985 minutes later.
		    ChartCalendar startDate= (ChartCalendar) startTime.Clone();
		    // Every call produces one subgroup of measurements centered on 30, with 10 as the
		    // spread argument.
		    DoubleArray simlot = ChartData.SimulateMeasurementRecord(30, 10);
		    // Roughly one subgroup in ten gets a note; the else branch clears the caption so a
		    // note is not repeated on the next record.
		    if(ChartSupport.GetRandomDouble() < 0.1)  // simulate a notes string addition 10% of the time
		  	  captionstringinput = "Note for sample subgroup #" + (i).ToString() +
			 ". Lathe cutting tool broke. Replaced with new, Aeon cutting tool.";
		    else captionstringinput ="";
		    ChartData.AddNewSampleRecord(startDate, simlot, captionstringinput);
		    // step current time up for next simulated data point    
		    startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
		  }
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
            // IntroductionChart
            // 
            this.Name = "IntroductionChart";
            this.PreferredSize = new System.Drawing.Size(584, 384);
            this.Size = new System.Drawing.Size(584, 384);
            this.ResumeLayout(false);

        }
        #endregion
	} // end class UserControl
} // end namespace
