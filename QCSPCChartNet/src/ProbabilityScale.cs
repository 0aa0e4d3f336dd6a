/*
 * Maps probabilities onto a working scale through InverseNormP and back through NormP. It keeps
 * each scale's start and stop inside lower and upper limits held in static fields that all
 * instances share. Those limits are read when a default scale is built and again each time
 * ErrorCheck runs.
 */
using System;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
public class ProbabilityScale:Scale
{
  internal static double minAllowableValue=0.001;
  internal static double maxAllowableValue=0.999;

  private void InitDefaults()
  {
    SetScale(minAllowableValue,maxAllowableValue);
    ChartObjType = ChartConstants.PROBABILITY_SCALE;
  }

  /// <summary>
  /// Clamps the range into the allowable limits: start 0.0 with stop 0.5 becomes 0.001 to 0.5 by
  /// default, and equal endpoints such as 0.5 and 0.5 reset to the full 0.001 to 0.999 range.
  /// </summary>
  private void AdjustProbabilityScaleForCommonErrors()
  {
      if(ScaleStart < minAllowableValue) ScaleStart=minAllowableValue;
      if(ScaleStop > maxAllowableValue) ScaleStop=maxAllowableValue;
      if(ScaleStart==ScaleStop)
      {
   	ScaleStop=maxAllowableValue;
	ScaleStart=minAllowableValue;
      }
  }

  public override int ErrorCheck( int nerror)
  {
    int status = 0;
    // The range is corrected before the base check runs, so the base sees the clamped values and
    // the scale itself keeps them.
    AdjustProbabilityScaleForCommonErrors();
    status=base.ErrorCheck(nerror);
    return(status);
  }

  public void Copy(ProbabilityScale source)
  {
      if(source != null)
      {
	base.Copy(source);
      }
  }

  public override object Clone()
  {
      ProbabilityScale ret = new ProbabilityScale();
      ret.Copy(this);
      return(ret);
  }

  public ProbabilityScale()
  {
     InitDefaults();
  }

  public ProbabilityScale(double rstart,double rstop)
  {
     InitDefaults();
     SetScale(rstart,rstop);
  }

  public override AutoScale GetCompatibleAutoScale()
  {
    return(new ProbabilityAutoScale());
  }

  public override Axis GetCompatibleAxis()
  {
    return(new ProbabilityAxis());
  }

  public override double PhysToWorkingScale(double v)
  {
    v=SPCArrayStatistics.InverseNormP(v);
    return(v);
  }
  public override double WorkingToPhysScale(double v)
  {
    v=SPCArrayStatistics.NormP(v);
    return(v);
  } 
  
  public override double CoordinateAdd(double v,double rincrement) 
  {
     return(v+rincrement);
  }

  /// <summary>
  /// Floors the shared lower limit at 0.0001, so a request of 0.00001 stores 0.0001.
  /// SetMaxAllowableValue likewise caps the upper limit at 0.9999.
  /// </summary>
  public static void  SetMinAllowableValue(double v)
  {
    minAllowableValue=Math.Max(0.0001,v);
  }

  public static void  SetMaxAllowableValue(double v)
  {
    maxAllowableValue=Math.Min(0.9999,v);
  }
  
  public static double MinAllowableValue
  {
    get{return(minAllowableValue);}
    set{SetMinAllowableValue(value);}
  }

  public static double MaxAllowableValue
  {
     get{return(maxAllowableValue);}
     set{SetMaxAllowableValue(value);}
  }
}
}
