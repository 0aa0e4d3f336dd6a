using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;

using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
namespace SellaNo
{
/// <summary>
/// Histogram
///  This example demonstrates how to plot a frequency histogram chart. This would be use, for example, when
///  plotting measurements of an incoming lot. You also have the ability to include control limits on the plot.
///  
/// </summary>
public class FrequencyHistogramUserControl1:FrequencyHistogramChart
{
private System.ComponentModel.Container components;

  public FrequencyHistogramUserControl1()
  {
  InitializeComponent();


  Dock = DockStyle.Fill;
	InitializeChart();
  }
//  Initialize the frequency histogram
void InitializeChart()
{
// Nine edges give eight bins, each 5 wide, from 19.5 to 59.5. The half-unit edges keep the
// whole-number samples off bin boundaries.
double[] freqhistbinedges =  {19.5, 24.5, 29.5, 34.5, 39.5, 44.5, 49.5, 54.5, 59.5  };

// There are 50 samples, all whole numbers from 20 to 58, so each falls inside one bin.
double[] freqhistbinsamples = {
32.0, 44.0, 44.0, 42.0, 57.0, 26.0, 51.0, 23.0, 33.0, 27.0,
42.0, 46.0, 43.0, 45.0, 44.0, 53.0, 37.0, 25.0, 38.0, 44.0,
36.0, 40.0, 36.0, 48.0, 56.0, 47.0, 40.0, 58.0, 45.0, 38.0,
32.0, 39.0, 43.0, 31.0, 45.0, 41.0, 37.0, 31.0, 39.0, 33.0,
20.0, 50.0, 33.0, 50.0, 51.0, 28.0, 51.0, 40.0, 52.0, 43.0    };


    // init the frequency histogram's binwidth and number of bins
InitFrequencyHistogram(freqhistbinedges, freqhistbinsamples);

// add some control lines to the histogram
AddFrequencyHistogramControlLine(20.0, new ChartAttribute(Color.Yellow, 2.0));
AddFrequencyHistogramControlLine(60.0, new ChartAttribute(Color.Yellow, 2.0));

// generate the chart and labels
BuildChart();
ChartOrientation = ChartObj.VERTICAL; // flip orientation
BarFillColor = Color.LightCoral; // bar fill color
// This is set after BuildChart, once the plot exists. The index 4 must stay below the bin count of
// eight.
FrequencyHistogramPlot.SetSegmentFillColor(4, Color.Blue); // change the color of a single bin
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
//
// FrequencyHistogramUserControl1
// 
 Name = "FrequencyHistogramUserControl1";
 Size = new System.Drawing.Size(936, 640);
 }
#endregion
 }
}
