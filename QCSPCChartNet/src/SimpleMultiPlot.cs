/*
 * A plot holding one dataset and a plot-type code that decides at draw time whether it draws as a
 * line-and-marker, line, bar or scatter plot. Each non-default constructor sets the type along
 * with matching attributes. For every type but line-and-marker, Draw builds a temporary plot of
 * the matching class, copies this plot's settings into it and lets that plot draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{

public class SimpleMultiPlot:SimpleLineMarkerPlot
{
  /// <summary>
  /// Set by the constructor used and carried over by Copy; a value outside the four handled types
  /// makes the plot draw nothing.
  /// </summary>
  internal int plotType = ChartConstants.PLOT_TYPE_LINE_MARKER;

  private void InitDefaults()
  {
   ChartObjType = ChartConstants.SIMPLE_PLOT;
   ChartObjClipping = ChartConstants.CLIPPING_COORDINATES;
   MoveableType = GlobalConstants.MOVEABLE_RELATIVE;
  }

  public void Copy(SimpleMultiPlot source) 
  {
      if(source != null)
      {
        base.Copy(source);
        plotType=source.plotType;
      }
  } 

  public override Object Clone()
  {
      SimpleMultiPlot ret = new SimpleMultiPlot();
      ret.Copy(this); 
      return (ret);
  }

  public SimpleMultiPlot()
  {
    InitDefaults();
  }

  public SimpleMultiPlot(PhysicalCoordinates transform)
  {
     InitDefaults();
     SetChartObjScale(transform);
  }

  public SimpleMultiPlot(PhysicalCoordinates transform, SimpleDataset dataset, int symtype,
    ChartAttribute lineattrib,ChartAttribute symbolattrib,double barwidth)
  {
    InitDefaults();
    SetChartObjScale(transform);
    SetDataset(dataset);
    LineMarkerSymbol = symtype;
    ChartObjAttributes.Copy(lineattrib);
    LineAttributes.Copy(lineattrib);
    SymbolAttributes.Copy(symbolattrib);
    BarWidth = barwidth;
    BarJust = GlobalConstants.PLOT_BAR_CENTER;
    plotType = ChartConstants.PLOT_TYPE_LINE_MARKER;
    SetSegmentAttributesMode(true);
    InitSegmentAttributes(symbolattrib);
  }

  public SimpleMultiPlot(PhysicalCoordinates transform, SimpleDataset dataset, 
      double barwidth, double barbase,ChartAttribute attrib,int barjust)
  {
    InitDefaults();
    SetChartObjScale(transform);
    SetDataset(dataset);
    BarWidth=barwidth;
    FillBaseValue=barbase;
    BarJust=barjust;
    ChartObjAttributes.Copy(attrib);
    // Bars are filled, with the fill colour taken from the attribute's primary colour.
    ChartObjAttributes.FillFlag=true;
    ChartObjAttributes.FillColor=ChartObjAttributes.PrimaryColor;

    plotType = ChartConstants.PLOT_TYPE_BAR;
    SetSegmentAttributesMode(true);
    InitSegmentAttributes(attrib);
  }

  public SimpleMultiPlot(PhysicalCoordinates transform, SimpleDataset dataset,
    int symtype,ChartAttribute symbolattrib)
  {
    InitDefaults();
    SetChartObjScale(transform);
    SetDataset(dataset);
    LineMarkerSymbol = symtype;
    ChartObjAttributes.Copy(symbolattrib);

    plotType = ChartConstants.PLOT_TYPE_SCATTER;
    SetSegmentAttributesMode(true);
    InitSegmentAttributes(symbolattrib);
  }

  public SimpleMultiPlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute lineattrib)
  {
    InitDefaults();
    SetChartObjScale(transform);
    SetDataset(dataset);
    ChartObjAttributes.Copy(lineattrib);

    plotType = ChartConstants.PLOT_TYPE_LINE;
    SetSegmentAttributesMode(true);
    InitSegmentAttributes(lineattrib);
  }


  /// <summary>
  /// The temporary plot is rebuilt and copied on every draw, so edits made to this plot between
  /// draws are picked up. The scatter case sets ScatterPlotSymbol from LineMarkerSymbol after the
  /// copy.
  /// </summary>
  private void DrawMultiPlot(Graphics g2)
  {
      switch (plotType)
      {
          case ChartConstants.PLOT_TYPE_LINE_MARKER:
              base.Draw(g2);
              break;
          case ChartConstants.PLOT_TYPE_LINE:
            SimpleLinePlot sl= new SimpleLinePlot();
            sl.Copy(this);
            sl.Draw(g2);
            break;
          case ChartConstants.PLOT_TYPE_BAR:
            SimpleBarPlot sb= new SimpleBarPlot();
            sb.Copy(this);
            sb.Draw(g2);
            break;
          case ChartConstants.PLOT_TYPE_SCATTER:
            SimpleScatterPlot ss= new SimpleScatterPlot();
            ss.Copy(this);
            ss.ScatterPlotSymbol = LineMarkerSymbol;
            ss.Draw(g2);
            break;
      }
  }

  public override void Draw(Graphics g2)
  {
    // Disabled plots and plots that fail ErrorCheck return before anything is drawn; ThePath is
    // cleared before the type dispatch.
    if(GetChartObjEnable()!=ChartConstants.ENABLED) return; 
    if(ErrorCheck(ChartConstants.CHECK_ALL) != ChartConstants.NO_ERROR) return; 
    PrePlot(g2);
    ThePath=null;
    DrawMultiPlot(g2);
  }
}
}
