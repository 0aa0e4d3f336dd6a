/*
 * Sets up a two-axis coordinate system whose X and Y axes can each be linear, logarithmic or
 * normal-probability, with a linear X and a probability Y by default. Each axis transform is a
 * Scale object chosen by SetProbabilityXScaleTransform or SetProbabilityYScaleTransform, and that
 * scale in turn supplies the matching auto-scaler and axis type. Every AutoScale overload that
 * takes datasets funnels into CalcAutoScale. CalcAutoScale lets each axis's own auto-scaler
 * compute the X range and then the Y range, and applies both ranges in one SetPhysScale call.
 */
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
public class ProbabilityCoordinates:PhysicalCoordinates
{
  /// <summary>
  /// Runs first in every constructor, so the later constructor steps override these defaults rather
  /// than the reverse.
  /// </summary>
  private void InitDefaults()
  {
    SetProbabilityScaleTransforms(ChartConstants.LINEAR,ChartConstants.NORMPROB);
    ChartObjType = ChartConstants.PROBABILITY_COORDS;
  }


  public override int ErrorCheck( int nerror)
  {
    return base.ErrorCheck(nerror);
  }

  public void Copy( ProbabilityCoordinates source)  
  {
      if(source != null)
      {
	base.Copy(source);
      }
  } 

  /// <summary>
  /// The cast throws InvalidCastException when source is not a ProbabilityCoordinates; a null
  /// source is ignored.
  /// </summary>
  public override void Copy(object source)
  {
	if(source != null)
	{
	  Copy((ProbabilityCoordinates) source);
	}
  }

  /// <summary>
  /// The new instance starts from the InitDefaults transforms, which the Copy call then overwrites
  /// with this object's state.
  /// </summary>
  public override object Clone()
  {
      ProbabilityCoordinates ret = new ProbabilityCoordinates();
      ret.Copy(this); 
      return (ret);
  }

  public ProbabilityCoordinates()
  {
     InitDefaults();
  }

  public override void AutoScale(ChartDataset dataset,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(dataset,nroundmodex,nroundmodey);
  }
 
  /// <summary>
  /// Overloads without round modes use AutoScale.ROUNDED for both axes; the GroupDataset overload
  /// taking a single mode applies it to X and Y alike.
  /// </summary>
  public override void AutoScale(ChartDataset dataset)
  {
     CalcAutoScale(dataset,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  public override void AutoScale(ChartDataset[] datasets)
  {
    CalcAutoScale(datasets,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  public override void AutoScale(ChartDataset[] datasets,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(datasets,nroundmodex,nroundmodey);
  }

  public void AutoScale(SimpleDataset dataset,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(dataset,nroundmodex,nroundmodey);
  }
 
  public void AutoScale(SimpleDataset dataset)
  {
     CalcAutoScale(dataset,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  public void AutoScale(SimpleDataset[] datasets)
  {
    CalcAutoScale(datasets,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  public void AutoScale(SimpleDataset[] datasets,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(datasets,nroundmodex,nroundmodey);
  }

  public void AutoScale(GroupDataset dataset,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(dataset,nroundmodex,nroundmodey);
  }
 
  public void AutoScale(GroupDataset dataset,int nroundmode)
  {
     CalcAutoScale(dataset,nroundmode,nroundmode);
  }

  public void AutoScale(GroupDataset dataset)
  {
     CalcAutoScale(dataset,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  public void AutoScale(GroupDataset[] datasets,int nroundmodex, int nroundmodey)
  {
    CalcAutoScale(datasets,nroundmodex,nroundmodey);
  }

  public void AutoScale(GroupDataset[] datasets)
  {
    CalcAutoScale(datasets,chart2dnet.AutoScale.ROUNDED,chart2dnet.AutoScale.ROUNDED);
  }

  /// <summary>
  /// XScale and YScale each hand back their own auto-scaler type, so a probability axis is
  /// auto-scaled by ProbabilityAutoScale while a linear or log axis uses its own kind. Both axes
  /// must be computed before SetPhysScale, whose argument order is xmin, ymin, xmax, ymax.
  /// </summary>
  private void CalcAutoScale(ChartDataset dataset,int nroundmodeX, int nroundmodeY)
  {
    AutoScale axs=(AutoScale) XScale.GetCompatibleAutoScale();
    AutoScale ays=(AutoScale) YScale.GetCompatibleAutoScale();

    axs.SetChartAutoScale(dataset,ChartConstants.X_AXIS, nroundmodeX);
    axs.CalcChartAutoScaleDataset();
    ays.SetChartAutoScale(dataset,ChartConstants.Y_AXIS, nroundmodeY);
    ays.CalcChartAutoScaleDataset();
    SetPhysScale(axs.GetFinalMin(),ays.GetFinalMin(),axs.GetFinalMax(),ays.GetFinalMax());
    axs=null;
    ays=null;
  }


  private void CalcAutoScale(ChartDataset[] datasets,int nroundmodeX, int nroundmodeY)
  {
    int ndatasets;

    ndatasets=datasets.Length;

    AutoScale axs=(AutoScale) XScale.GetCompatibleAutoScale();
    AutoScale ays=(AutoScale) YScale.GetCompatibleAutoScale();

    axs.SetChartAutoScale(datasets,ChartConstants.X_AXIS,nroundmodeX);
    axs.CalcChartAutoScaleDatasets();
    ays.SetChartAutoScale(datasets,ChartConstants.Y_AXIS, nroundmodeY);
    ays.CalcChartAutoScaleDatasets();
    SetPhysScale(axs.GetFinalMin(),ays.GetFinalMin(),axs.GetFinalMax(),ays.GetFinalMax());
     axs=null;
     ays=null;
  }

  /// <summary>
  /// Any axis value other than X_AXIS gets an axis built from YScale; SetAxisType then records
  /// which direction the returned axis draws.
  /// </summary>
  public override Axis GetCompatibleAxis(int axis)
  {
    Axis ax;
    if(axis==ChartConstants.X_AXIS) ax=XScale.GetCompatibleAxis();
    else ax=YScale.GetCompatibleAxis();
    ax.SetAxisType(axis);
    return(ax);
  }

  /// <summary>
  /// InitDefaults installs a linear X and a probability Y first; the requested transforms then
  /// replace them.
  /// </summary>
  public ProbabilityCoordinates(int xscale, int yscale)
  {
   InitDefaults();
   SetProbabilityScaleTransforms(xscale,yscale);
  }


  /// <summary>
  /// Keeps the default linear X and probability Y transforms and only sets the bounds.
  /// </summary>
  public ProbabilityCoordinates(double rX1, double rY1, double rX2, double rY2)
  {
    InitDefaults();
    SetCoordinateBounds(rX1, rY1, rX2, rY2);
  }

  public void SetProbabilityScaleTransforms(int xscale, int yscale)
  {
    SetProbabilityXScaleTransform(xscale);
    SetProbabilityYScaleTransform(yscale);
  }

  /// <summary>
  /// LOG gives a LogScale over 1 to 100, and NORMPROB gives a ProbabilityScale over the static
  /// allowable limits, 0.001 to 0.999 by default, read once here. Any other value falls back to a
  /// LinearScale over 0 to 100.
  /// </summary>
  public void SetProbabilityXScaleTransform(int xscale)
  {
   if(xscale==ChartConstants.LOG) XScale=new LogScale(1.0,100.0);	
   else if(xscale==ChartConstants.NORMPROB) XScale=new ProbabilityScale(ProbabilityScale.MinAllowableValue,ProbabilityScale.MaxAllowableValue);	
   else XScale=new LinearScale(0,100.0);	
    SetXScale(XScale);
  }

  public void SetProbabilityYScaleTransform(int yscale)
  {
   if(yscale==ChartConstants.LOG) YScale=new LogScale(1.0,100.0);	
   else if(yscale==ChartConstants.NORMPROB) YScale=new ProbabilityScale(ProbabilityScale.MinAllowableValue,ProbabilityScale.MaxAllowableValue);	
   else YScale=new LinearScale(0,100.0);	
    SetYScale(YScale);
  }

  /// <summary>
  /// Unlike the dataset overloads, this auto-scales from the ranges already held by this coordinate
  /// system rather than from data.
  /// </summary>
  public override void AutoScale(int nroundmodeX, int nroundmodeY)
  {
    AutoScale axs=(AutoScale) XScale.GetCompatibleAutoScale();
    AutoScale ays=(AutoScale) YScale.GetCompatibleAutoScale();
    axs.SetChartAutoScale(this,ChartConstants.X_AXIS, nroundmodeX);
    axs.CalcChartAutoScaleTransform();
    ays.SetChartAutoScale(this,ChartConstants.Y_AXIS, nroundmodeY);
    ays.CalcChartAutoScaleTransform();
    this.SetPhysScale(axs.GetFinalMin(),ays.GetFinalMin(),axs.GetFinalMax(),ays.GetFinalMax());
    axs=null;
    ays=null;
  }

  /// <summary>
  /// Validity comes from ChartSupport.BGoodValue alone; the base-class check is not called.
  /// </summary>
  public override bool CheckValidPoint(double x, double y)
  {
    return ChartSupport.BGoodValue(x,y);
  }

}
}
