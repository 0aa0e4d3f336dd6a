using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;

using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
namespace SellaNo
{
/// <summary>
///   Summary description for LeveyJenningsChart.

///  This example demonstrates how to plot individual samples of Levey-Jennings data. It is typically  used
///  in clinical lab applications. It's operation is nearly the same as the individuals chart, except that a number of alarm conditions
///  specific to the Levey-Jennings chart  are used.
/// 
/// </summary>
public class LeveyJenningsChart:SPCTimeVariableControlChart
{
private System.ComponentModel.IContainer components;
// store the time and date of the first sample in the chart
private ChartCalendar startTime = new ChartCalendar();
int charttype = 8;
int numsamplespersubgroup=1; 	// single sample per subgroup	
int numdatapointsinview = 20; 	// number of datapoints displayed on each screen
int sampleincrement = 15;  	// elapsed time between samples being measured   

    public LeveyJenningsChart()
    {
    InitializeComponent();
    Dock = DockStyle.Fill; // make this user control dock on the parent form
    // The designer constructs this control without running the chart, so setup and data are
    // skipped at design time.
    if(!IsDesignMode)  	// Init your charts and data structures here
    	InitializeChart();
    }

/// <summary>
/// The event-chart initializer takes no time increment. sampleincrement only spaces the simulated
/// timestamps, 200 x 15 minutes = 50 hours.
/// </summary>
public void InitializeChart()
{
// build the chart graphics that have been prepared The chart must be completely specified
// before calling this function.
InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
GraphStartPosX= 0.125; // move chart to left a little. There is a lot of room on the right side.
GraphBottomPos=0.50; // make room for second chart
HeaderStringsLevel=0;
ChartData.PartNumber = "Ethyl Glucuronide 1 QC 1";
ChartData.ChartNumber = "1";
// color chart table
ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_STRIPED_COLOR_BACKGROUND;
ChartTable.BackgroundColor1 =Color.Bisque;
ChartTable.BackgroundColor2 = Color.LightGoldenrodYellow;
EnableScrollBar=true;
UseNoTable(true, false, true, "Levey-Jennings Chart for Ethyl Glucuronide 1 QC 1");
ChartAlarmEmphasisMode = SPCChartBase.ALARM_HIGHLIGHT_SYMBOL; // refresh point symbol in alarm condition

// attach a tooltip to it so we can see notes markers; only for demonstration purposes
PrimaryChart.Datatooltip.EnableNotesString=true;
// Two Westgard rules are turned off by number before any data is added.
PrimaryChart.EnableNamedRule(SPCControlLimitRecord.WESTGARD_RULES, 11, false);
PrimaryChart.EnableNamedRule(SPCControlLimitRecord.WESTGARD_RULES, 12, false);
// 200 single samples with mean 30 and standard deviation 5. All of them feed the limits computed
// next.
SimulateData(200, 30.0, 5.0); 	
AutoCalculateControlLimits();
AutoScalePrimaryChartYRange();
RebuildChartUsingCurrentData();
}
void SimulateData(int count, double mean, double std)
{
if(IsDesignMode) return;
for(int i=0;i<count;i++) // number is set by user
  {
  // The clone keeps each record's timestamp fixed while startTime advances.
  ChartCalendar startDate= (ChartCalendar) startTime.Clone();
  DoubleArray simlot = ChartData.SimulateMeasurementRecord(mean, std);
  ChartData.AddNewSampleRecord(startDate, simlot);
  // step current time up for next simulated data point    
  startTime.Add(ChartCalendar.MINUTE, sampleincrement);
  }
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
