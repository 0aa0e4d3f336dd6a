using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;

using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace SellaNo
{
/// <summary>
/// This example demonstrates how to plot individual samples of data with an
///  individual range chart. An individuals chart is used when only
///  one sample is calculated from each collection of data, and there is no calculation 
///  of range data from either several samples or from the same sample.
/// </summary>
public class IndividualRangeChart:SPCTimeVariableControlChart
{
private System.ComponentModel.IContainer components;

// store the time and date of the first sample in the chart
private ChartCalendar startTime = new ChartCalendar();
int charttype = 5; 
int numsamplespersubgroup=1;       // single sample per subgroup	
int numdatapointsinview = 17;      // number of datapoints displayed on each screen
int sampleincrement = 30;          // elapsed time between parts being measured   

    public IndividualRangeChart()
    {
    InitializeComponent();
    Dock = DockStyle.Fill; 
    // There is no design-mode check here. SimulateData returns in design mode, so only the data is
    // skipped there.
    InitializeChart();
    }

public void InitializeChart()
{
// build the chart graphics that have been prepared The chart must be completely specified
// before calling this function.
if (components == null) InitializeComponent();
// sampleincrement is passed here and also spaces the simulated timestamps: 100 samples x 30
// minutes = 50 hours.
InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);
// overide some settings to give more more room table while we change to a centered layout
GraphStartPosX= 0.125; // move chart to left a little. There is a lot of room on the right side.
ChartData.Title="Variable Control Chart (Individual Range)";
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
// color chart table
ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
ChartTable.BackgroundColor1 =Color.Bisque;
ChartTable.BackgroundColor2 = Color.LightGoldenrodYellow;
PrimaryChart.GraphBackground.FillColor = Color.LightGoldenrodYellow;
EnableScrollBar=true;
// Baseline of 50 single samples with standard deviation 5. The limits computed below come from
// these alone.
SimulateData(50, 30.0, 5.0); 	
EnableCategoryValues = false;
EnableCalculatedValues = false;
EnableTotalSamplesValues = false;
EnableNotes=false;
// Limits are computed before the second batch, so that batch, with twice the spread, is judged
// against them rather than folded in.
AutoCalculateControlLimits();
// simulate data with wider distribution. This tests the control limit alarms
SimulateData(50, 30.0, 10.0); 	
// Scaling runs after all 100 samples so the range covers both batches.
AutoScalePrimaryChartYRange();
AutoScaleSecondaryChartYRange();
RebuildChartUsingCurrentData();
}

/// <summary>
///    Clean up any resources being used.
/// </summary>
protected override void Dispose( bool disposing )
{
	if( disposing )
		{
		if (components != null) 
			{
			components.Dispose();
			}
		}
	base.Dispose( disposing );
}
void InitializeComponent()
{
    this.components = new System.ComponentModel.Container();
    this.SuspendLayout();
    // 
    // IndividualRangeChart
    // 
    this.Name = "IndividualRangeChart";
    this.PreferredSize = new System.Drawing.Size(616, 496);
    this.Size = new System.Drawing.Size(616, 496);
    this.ResumeLayout(false);

}
void SimulateData(int count, double mean, double std)
	{
	if(IsDesignMode) return;
	for(int i=0;i<count;i++) // number is set by user
		{
	    // The clone keeps the stored timestamp from moving when startTime is advanced.
	    ChartCalendar startDate= (ChartCalendar) startTime.Clone();
	    DoubleArray simlot = ChartData.SimulateMeasurementRecord(mean, std);
		ChartData.AddNewSampleRecord(startDate, simlot);
	    // step current time up for next simulated data point
	    startTime.Add(ChartCalendar.MINUTE, sampleincrement);    
		}
	}
 }
}
