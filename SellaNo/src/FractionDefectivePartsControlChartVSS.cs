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
///  Implements the interactive Fraction Defective Parts Control chart.
/// </summary>
public class FractionDefectivePartsControlChartVSS:SPCTimeAttributeControlChart
{
private System.ComponentModel.IContainer components;

// store the time and date of the first sample in the chart
private ChartCalendar startTime = new ChartCalendar();
// chart where number of samples per subgroup is variable
int charttype = SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART_VSS;
/// <summary>
/// Here the value is the upper bound. Each sample's actual size is derived from it in SimulateData.
/// </summary>
int numsamplespersubgroup = 50; // number of parts inspected per subgroup - constant
int numcategories = 6; // number of data comparison categories performed by the inspector on each part
int numdatapointsinview = 17; // number of datapoints displayed on each screen
int timeincrementminutes = 30; // elapsed time between parts being inspected   

    /// <summary>
    /// Same p chart as FractionDefectivePartsControlChart, but each sample carries its own subgroup
    /// size.
    /// </summary>
    public FractionDefectivePartsControlChartVSS()
    {
    InitializeComponent();
    Dock = DockStyle.Fill; // make this user control dock on the parent form
    InitializeChart();
    }
//  Initialize the Fraction-Defective Parts Control Chart
void InitializeChart()
{
// build the control chart layout, don't calculate the control limits     
InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
GraphStartPosX =   0.2;
// text used for each sample comparison category commonly used for an attribute control chart
ChartData.SetSampleRowHeaderString(0, "    Scratch");
ChartData.SetSampleRowHeaderString(1, "    Burr");
ChartData.SetSampleRowHeaderString(2, "    Dent");
ChartData.SetSampleRowHeaderString(3, "    Seam");
ChartData.SetSampleRowHeaderString(4, "    Other");
// There are six headers, indexes 0–5, matching numcategories = 6.
ChartData.SetSampleRowHeaderString(5, "NO. DEFECTIVE");
// set text for the top of the chart
ChartData.Title = "Fraction Defective (p) Chart";
ChartData.PartNumber = "321";										
ChartData.ChartNumber = "19";										
ChartData.PartName = "Pre-paint touchup";
ChartData.TheOperator= "M. Carter";

// set the appearance of control limits and sample lines
ChartTable.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_NO_COLOR_BACKGROUND;
ChartTable.SampleItemTemplate.LineColor = Color.Red;
ChartTable.CalculatedItemTemplate.LineColor = Color.Blue;
// don't need precision down to a nanosecond
PrimaryChart.YValueTemplate.DecimalPos=0;
// enable scrollbar
EnableScrollBar = true;
// simulate data collected over specific time period
SimulateData();
// The limits are calculated after every sample has its own subgroup size, from all 200 samples.
AutoCalculatePrimaryControlLimits();
AutoScalePrimaryChartYRange();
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

private void InitializeComponent()
{
    this.components = new System.ComponentModel.Container();
    this.SuspendLayout();
    // 
    // FractionDefectivePartsControlChartVSS
    // 
    this.Name = "FractionDefectivePartsControlChartVSS";
    this.PreferredSize = new System.Drawing.Size(912, 544);
    this.Size = new System.Drawing.Size(912, 544);
    this.ResumeLayout(false);

}
void SimulateData()
  {
      if (IsDesignMode) return;
      for (int i = 0; i < 200; i++)
      {
          ChartCalendar startDate = (ChartCalendar)startTime.Clone();
          DoubleArray simlot = ChartData.SimulateDefectRecord(6.7, 21);
          // The size is 50 minus (int)(25 × r). With r below 1 it ranges from 26 to 50; for
          // example, r = 0.5 gives 50 − 12 = 38.
          ChartData.SampleSubgroupSize_VSS = numsamplespersubgroup - (int)(25 * ChartSupport.GetRandomDouble()); // must do this before saving the new sample
          ChartData.AddNewSampleRecord(startDate, simlot);
          // step current time up for next simulated data point    
          startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
      }
  }
 }
}
