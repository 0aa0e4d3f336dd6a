/*
 * Draws an axis for a probability coordinate system whose major ticks sit at the probabilities for
 * minus three to plus three sigma, skipping zero, while each tick keeps its sigma value for its
 * label. Before every draw the axis range is ordered and clamped into ProbabilityScale's allowable
 * limits. The ticks are then defined and added to the drawing path, which is stroked only when the
 * axis is enabled. Label decimal places are held at zero.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
public class ProbabilitySigmaAxis:LinearAxis
{
   public ProbabilitySigmaAxis()
   {
    InitDefaults();
   }

   private void InitDefaults()
   {
    ChartObjType = ChartConstants.PROBABILITYSIGMA_AXIS;
   }

   public override int ErrorCheck( int nerror)
   {
    return base.ErrorCheck(nerror);
   }

   public void Copy(ProbabilitySigmaAxis source)
   {
       if(source != null)
       {
	InitDefaults();
	base.Copy(source);
       }
   }

   public override Object Clone()
   {
      ProbabilitySigmaAxis ret = new ProbabilitySigmaAxis();
      ret.Copy(this);
      return(ret);
   }

   /// <summary>
   /// Orders and clamps the axis range: a min of 0.9 and a max of 0.1 become 0.1 and 0.9, values
   /// outside the limits move to them, and a collapsed range resets to the full limits. When any
   /// adjustment happened, the tick origin moves to the new minimum.
   /// </summary>
   private void FixAxisValues()
   { 
      double dmin=AxisMin;
      double dmax=AxisMax;
      AxisMin=Math.Min(dmin,dmax);
      AxisMax=Math.Max(dmin,dmax);
      if(AxisMin<ProbabilityScale.MinAllowableValue)
      {
  	 AxisMin=ProbabilityScale.MinAllowableValue;
      }
      if(AxisMax>ProbabilityScale.MaxAllowableValue)
      {
  	 AxisMax=ProbabilityScale.MaxAllowableValue;
      }
       if(AxisMin==AxisMax)
      {
 	 AxisMin=ProbabilityScale.MinAllowableValue;
	 AxisMax=ProbabilityScale.MaxAllowableValue;
      }
      if(dmin!=AxisMin || dmax!=AxisMax)AxisTickOrigin=AxisMin;
   }

    /// <summary>
    /// A null transform leaves the axis with only its defaults and no range.
    /// </summary>
    public ProbabilitySigmaAxis( ProbabilityCoordinates transform, int axtype)
    {
       InitDefaults();
       if( transform == null) return;
       InitAxis(transform,axtype,transform.GetStart(axtype), transform.GetStop(axtype));
       CalcAutoAxis();
    }

   public ProbabilitySigmaAxis( ProbabilityCoordinates transform, int axtype,
					    double minval, double maxval)  // axis tick values
   {
      InitDefaults();
      if(transform == null) return;

      InitAxis(transform,axtype,minval,maxval);
      CalcAutoAxis(minval,maxval);
   }

    public override int CalcAxisLabelsDecimalPos()
    {
	return 0;
    }

   /// <summary>
   /// p1 is a sigma value: NormP turns it into the coordinate where the tick is drawn, while p1
   /// itself is stored as the tick value. So the tick for -1.0 sits at NormP(-1.0) and carries -1.0
   /// for its label.
   /// </summary>
   private void CreateTickAt(double p1, int ticktype)
   {
     double v1;
     Point2D point1 = new Point2D();
     Point2D point2 = new Point2D();

      v1=SPCArrayStatistics.NormP(p1);
      CalcCartesianTickPoint(v1,ticktype,point1,point2,ChartConstants.IN);
      AddAxisTick(point1,point2, p1,ticktype);
   }


   private void AddMinorTicks(double majortickstart, double increment, int count)
   {
      double v1=majortickstart;
      double v2=0.0;
      for(int i=0;i<count;i++)
      {
	 v1+=increment;
	 v2 = SPCArrayStatistics.NormP(v1);
	 CreateTickAt(v2,ChartConstants.MINORTICK);
      }
   }

    private void DefineProbabilitySigmaAxisTicks()
    {
      CreateTickAt(-3.0,ChartConstants.MAJORTICK);
      CreateTickAt(-2.0,ChartConstants.MAJORTICK);
      CreateTickAt(-1.0,ChartConstants.MAJORTICK);
      CreateTickAt(1.0,ChartConstants.MAJORTICK);
      CreateTickAt(2.0,ChartConstants.MAJORTICK);
      CreateTickAt(3.0,ChartConstants.MAJORTICK);
   }

   /// <summary>
   /// Recomputes the axis range from the coordinate system through ProbabilityAutoScale and
   /// reinitialises the axis with its final limits. The overload below does the same from explicit
   /// bounds.
   /// </summary>
   public override void CalcAutoAxis()
   {
       ProbabilityAutoScale scale;
       scale = new ProbabilityAutoScale(ChartObjScale,AxisType,ChartConstants.NO_CALC);
       scale.CalcChartAutoScaleTransform();
       InitAxis(ChartObjScale,AxisType,scale.GetFinalMin(),scale.GetFinalMax());
       if(AxisLabelsObj!= null) AxisLabelsObj.SetAxisLabelsDecimalPos(0);
   }

  public void CalcAutoAxis(double rmin,double rmax)
  {
      ProbabilityAutoScale scale;
      scale = new ProbabilityAutoScale(rmin,rmax,AxisType,ChartConstants.NO_CALC);
      scale.CalcChartAutoScaleTransform();
      InitAxis(ChartObjScale,AxisType,scale.GetFinalMin(),scale.GetFinalMax());
     if(AxisLabelsObj!= null)AxisLabelsObj.SetAxisLabelsDecimalPos(0);
  }


  private void DrawProbabilitySigmaAxis(GraphicsPath path)
  {
      ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
      DefineProbabilitySigmaAxisTicks();
      DrawAxis(path);
  }

   public override void Draw(Graphics g2)
   {
     // Range correction runs before ErrorCheck so the check sees the clamped limits. Ticks and the
     // path are built even when the axis is disabled, but they are only stroked when it is
     // enabled.
     FixAxisValues();

     if(ErrorCheck(ChartConstants.CHECK_ALL) != ChartConstants.NO_ERROR) return; 
     PrePlot(g2);
     DrawProbabilitySigmaAxis(ThePath);
     if(GetChartObjEnable()==ChartConstants.ENABLED)
     {
	ChartObjScale.DrawPath(g2,ChartObjAttributes.GetCurrentPen(), ThePath);
     }
   }

   public override AxisLabels GetCompatibleAxisLabels()
   {
      return(new NumericAxisLabels(this));
   }

   public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
   {
      return(DefaultCheckIntersection(testpoint,np));
   }


}
}
