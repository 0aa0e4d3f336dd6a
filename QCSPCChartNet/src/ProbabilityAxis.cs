using System.Drawing;             
using System;                     
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
/// <summary>
/// Probability axis class for use in Cartesian coordinates.
/// This class support the display of normal probability plots. 
/// The tick marks are placed at fixed probability values, simulating normal probability plotting paper.
/// </summary>
///
/// <remarks>
/// The ProbabilityAxis object extends the Axis object to support probability plotting.
/// </remarks>
public class ProbabilityAxis : com.ixnerel.chart2dnet.Axis
{
    /// <summary>
    /// SetAxisTicks and SetProbabilityTickFormat keep this within 0..8.
    /// </summary>
    internal int probabilityTickFormat = 3;

    /// <summary>
    /// When true, the constructors invert a copy of the coordinates, the intercept moves to the
    /// stop end of the other axis, and AxisTickDir is set to 2.
    /// </summary>
    internal bool probabilityInversion = false;
    internal com.ixnerel.chart2dnet.LinearAxis sigmaAxis = new com.ixnerel.chart2dnet.LinearAxis();

    /// <summary>
    /// Copies the method parameter object into this object.
    /// </summary>
    /// <param name="source"> The object from which to copy.  </param>
    public void Copy(ProbabilityAxis source)
    {
    // A null source leaves this object unchanged.
    if (source != null)
        {
	    base.Copy(source);

	    this.probabilityTickFormat	= source.probabilityTickFormat;
        this.probabilityInversion       = source.probabilityInversion;
        // Cloned rather than assigned, so the copy never shares one LinearAxis instance with the
        // source.
        this.sigmaAxis = (LinearAxis) source.sigmaAxis.Clone();
        }
    }

    /// <summary>
    /// ProabilityAxis default constructor. The class is initialized but no axis scaling is performed.
    /// </summary>
    public ProbabilityAxis()
    {
    InitDefaults();
    }
    private void InitDefaults()
    {
    this.ChartObjType = 127;
    }

    /// <summary>
    /// Check the intergrity of the 'this' ProbabilityAxis object.
    /// </summary>
    ///
    /// <returns> Returns an error code if problems are detected. 0 means all is OK. </returns>
    public override int ErrorCheck(int nerror)
    {
	return base.ErrorCheck(nerror);
    }

    /// <summary>
    /// Creates a copy of this object and returns a reference to it. Subclasses of ProbabilityAxis must override this function.
    /// </summary>
    ///
    /// <returns> Returns a reference to a copy of this object.  </returns>
    public override object Clone()
    {
	   ProbabilityAxis tempobj;
	    tempobj = new ProbabilityAxis();
        tempobj.Copy(this);
        return (Object) tempobj;
    }

    /// <summary>
    /// Order the axis endpoints and keep them within the allowable probability range.
    /// </summary>
    private void FixAxisValues()
    {
        double temp0,temp1;
        
        // The original endpoints are kept so the check at the end can tell whether anything
        // changed.
        temp0 = AxisMin;
        temp1 = AxisMax;

        AxisMin = Math.Min(temp0, temp1);
        AxisMax = Math.Max(temp0, temp1);

        // Clamps each endpoint to its own allowable limit once the pair is ordered.
        if (AxisMin < ProbabilityScale.MinAllowableValue)
            {
            AxisMin = ProbabilityScale.MinAllowableValue;
            }
        if (AxisMax > ProbabilityScale.MaxAllowableValue)
            {
            AxisMax = ProbabilityScale.MaxAllowableValue;
            }
        // A range that collapses to one point falls back to the full allowable range. For example,
        // AxisMin = AxisMax = 0.5 becomes the two limits.
        if (AxisMin == AxisMax)
            {
            AxisMin = ProbabilityScale.MinAllowableValue;
            AxisMax = ProbabilityScale.MaxAllowableValue;
            }


        // The tick origin is moved to the new minimum only when an endpoint was corrected.
        // Otherwise the caller's origin is kept.
        if ((temp0 != AxisMin) || (temp1 != AxisMax))
            AxisTickOrigin = this.AxisMin;

    }

    /// <summary>
    /// Initialize this object and check the original axis endpoints, auto-scale if they're invalid.  
    /// </summary>
    public void InitProbabilityAxis(ProbabilityCoordinates transform, int axtype, bool axisinversion)
      {
        // Works on a clone so that inverting the scale never changes the caller's coordinates. The
        // null-conditional keeps a null transform from throwing before the check below.
        ProbabilityCoordinates coords = (ProbabilityCoordinates) transform?.Clone();

        this.InitDefaults();

        this.probabilityInversion = axisinversion;
 
        // With a null transform the inversion flag is still recorded, but no axis is initialized.
        if (transform == null)
            return;
        if(this.probabilityInversion)
            {
            if (axtype == ChartSupport.X)
                coords.InvertScaleX();
            else
                coords.InvertScaleY();
            }
        // Endpoints come from the cloned, possibly inverted coordinates, so they reflect the
        // inversion.
        this.InitAxis(coords, axtype, coords.GetStart(axtype), coords.GetStop(axtype));
        this.CalcAutoAxis();

   
      }
    /// <summary>
    /// Construct and auto-scale the ProbabilityAxis object.
    /// </summary>
    ///
    /// <param name="transform"> The probability coordinates object used to draw the axis.  </param>
    /// <param name="axtype"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
    public ProbabilityAxis(ProbabilityCoordinates transform, int axtype)
    {
        this.InitDefaults();
        if (transform == null)
            return;
        // This overload uses the caller's transform directly, with no clone and no inversion.
        this.InitAxis(transform, axtype, transform.GetStart(axtype), transform.GetStop(axtype));
        this.CalcAutoAxis();
 
    }

   /// <summary>
    /// Construct and auto-scale the ProbabilityAxis object.
    /// </summary>
    ///
    /// <param name="transform"> The probability coordinates object used to draw the axis.  </param>
    /// <param name="axtype"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
    /// <param name="axisinversion"> Whether or not the axis is inverted. </param>
    public ProbabilityAxis(ProbabilityCoordinates transform, int axtype, bool axisinversion)
    {
        // Cloned for the same reason as in InitProbabilityAxis: inversion must not alter the
        // caller's coordinates.
        ProbabilityCoordinates coords = (ProbabilityCoordinates) transform?.Clone();

        this.InitDefaults();

        this.probabilityInversion = axisinversion;
        if (transform == null)
            return;
        if(this.probabilityInversion)
            {
            if (axtype == ChartSupport.X)
                coords.InvertScaleX();
            else
                coords.InvertScaleY();
            }
        this.InitAxis(coords, axtype, coords.GetStart(axtype), coords.GetStop(axtype));
        this.CalcAutoAxis();
 
    }
    /// <summary>
    /// Construct and auto-scale the ProbabilityAxis object.
    /// </summary>
    ///
    /// <param name="transform"> The probability coordinates object used to draw the axis.  </param>
    /// <param name="axtype"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
    /// <param name="minval"> The minimum value of the axis.  </param>
    /// <param name="maxval"> The maximum value of the axis.  </param>
    public ProbabilityAxis(ProbabilityCoordinates transform, int axtype, double minval, double maxval)
     {
        this.InitDefaults();
        if (transform == null)
            return;
        this.InitAxis(transform, axtype, minval, maxval);
        this.CalcAutoAxis(minval, maxval);
    }

    private void CalcAutoAxisIntercept()
    {
    // An X axis crosses at the start of the Y range, and a Y axis at the start of the X range.
    // Inversion moves the crossing to the stop end.
    if(AxisType == ChartSupport.X)
	    {
            if (!probabilityInversion)
                SetAxisIntercept(ChartObjScale.GetStartY());
            else
                SetAxisIntercept(ChartObjScale.GetStopY());
	    }
    else
	    {
            if (!probabilityInversion)
                SetAxisIntercept(ChartObjScale.GetStartX());
            else
                SetAxisIntercept(ChartObjScale.GetStopX());
        }
     // The tick direction changes only for inverted axes. Otherwise the current direction is kept.
     if(probabilityInversion)
         AxisTickDir = 2;
   }

    /// <summary>
    /// Perform the auto-scaling of the axis if the endpooints are incorrect.
    /// </summary>
	public override void CalcAutoAxis()
    {
    ProbabilityAutoScale scale = new ProbabilityAutoScale(ChartObjScale, AxisType, ChartConstants.NO_CALC);

    scale.CalcChartAutoScaleTransform();

	// The endpoints computed by the scale are applied before the intercept is calculated from
	// ChartObjScale.
	this.InitAxis(ChartObjScale, AxisType, scale.GetFinalMin(), scale.GetFinalMax());

    CalcAutoAxisIntercept();

	// Ticks start at the scale's labels origin, which CalcRoundAxisValues sets to the lower
	// allowable limit.
	this.SetAxisTicks(scale.GetLabelsOrigin(), this.probabilityTickFormat);
    // Label settings are applied only when a labels object exists.
    if(this.AxisLabelsObj != null)
        AxisLabelsObj.SetAxisLabelsDecimalPos(scale.GetAxisLabelsDecimalPos());
	}

    /// <summary>
    /// Set the axis endpoints and auto-scale the axis to provide the 'best' values for the axis divisions. 
    /// </summary>
    ///
    /// <param name="rmin"> The minimum value of the axis. </param>
    /// <param name="rmax"> The maximum value of the axis. </param>
	public void CalcAutoAxis(double rmin, double rmax)
    {
    ProbabilityAutoScale scale = new ProbabilityAutoScale(rmin, rmax, AxisType, ChartConstants.NO_CALC);

    scale.CalcChartAutoScaleTransform();

	this.InitAxis(ChartObjScale, AxisType, scale.GetFinalMin(), scale.GetFinalMax());

    CalcAutoAxisIntercept();

	this.SetAxisTicks(scale.GetLabelsOrigin(), this.probabilityTickFormat);
    if(this.AxisLabelsObj != null)
        AxisLabelsObj.SetAxisLabelsDecimalPos(scale.GetAxisLabelsDecimalPos());
	}

    /// <summary>
    /// Set the axis tick labels, where the axis tick labels are drawn.
    /// </summary>
    ///
    /// <param name="tickorigin"> The point at which the axis tick labels are to start being drawn. </param>
    /// <param name="tickformat"> Axis tick label display formatting type. </param>
    public void SetAxisTicks(double tickorigin, int tickformat)
    {
	this.AxisTickOrigin	    = tickorigin;
 	// Out-of-range formats are pinned to the nearest bound. For example, 12 becomes 8 and -1
 	// becomes 0.
 	this.probabilityTickFormat   = ChartSupport.ClampInt(tickformat, 0, 8);
    }

    /// <summary>
    /// Set Probability axis parameters.
    /// </summary>
    ///
    /// <param name="origin"> The point at which the axis tick labels are to start being drawn.  </param>
    /// <param name="tickformat"> Axis tick label display formatting type. </param>
    /// <param name="minorticklength"> Length of the minor tick marks in screen display coordinates (pixels). </param>
    /// <param name="majorticklength"> Length of the major tick marks in screen display coordinates (pixels). </param>
    /// <param name="tickdir"> Tick marks can be drawn on the inside, outside or on both sides of the axis, tickdir defines this aspect of the axis. This value can be one of ChartSupport.TICK_IN, ChartSupport.TICK_OUT or  ChartSupport.TICK_BOTH. </param>
    public void SetAxisTicks(double origin, int tickformat, double minorticklength, double majorticklength, int tickdir)
    {
	this.AxisTickOrigin	    = origin;
        this.probabilityTickFormat   = ChartSupport.ClampInt(tickformat, 0, 8);
	this.AxisMinorTickLength = minorticklength;
	this.AxisMajorTickLength = majorticklength;
	this.AxisTickDir	    = tickdir;
    }

	private void DrawProbabilityAxis(GraphicsPath path)
    {
	// Attributes are set and ticks defined before DrawAxis builds the path from them.
	ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
	this.DefineProbabilityAxisTicks();
	this.DrawAxis(path);
    }

    /// <summary>
    /// Returns a fixed value; the axis labels decimal position is not calculated for this axis type.
    /// </summary>
	public override int CalcAxisLabelsDecimalPos() 
	{
	// Returns the fixed value -98 rather than calculating one. The overload that takes a value
	// gives a per-position result.
	return -98;
    }
    private void CreateTickAt(double p1,int ticktype)
        {
        Point2D temp1 = new Point2D();
        Point2D temp2 = new Point2D();

        // CalcCartesianTickPoint fills in both tick end points before the tick is recorded.
        this.CalcCartesianTickPoint(p1, ticktype, temp1, temp2, 0);
        this.AddAxisTick(temp1, temp2, p1, ticktype);

        }
    private void AddMinorTicks(double majortickstart, double increment, int count)
        {
        double tickvalue;

        tickvalue = majortickstart;

        // The value is incremented before each tick, so no minor tick lands on the major tick.
        // AddMinorTicks(0.10, 0.01, 9) gives 0.11 through 0.19.
        for(int i=0;i<count;++i)
            {
            tickvalue += increment;
            CreateTickAt(tickvalue, ChartConstants.MINORTICK);
            }


        }

    private void DefineProbabilityAxisTicks()
    {
        double amin;
        double amax;
        double axisorgin;

        Point2D temp1 = new Point2D();
        Point2D temp2 = new Point2D();

        amax = 1.0;

        amin = this.AxisMin;
        amax   = this.AxisMax;
        // Runs before any tick is added on each draw.
        this.ResetAxisTicks();

        axisorgin = this.AxisTickOrigin;

        axisorgin = .002;
        if (this.AxisTickOrigin < amin)
            axisorgin = amin;
        if (this.AxisTickOrigin > amax)
            axisorgin = amax;
        
        axisorgin = .002;

        // Tick positions are fixed probabilities from 0.002 to 0.998, independent of AxisMin and
        // AxisMax. Minor spacing mirrors about 0.5: 0.02 plus two steps of 0.01 gives 0.03 and
        // 0.04, and 0.95 gives 0.96 and 0.97.
        CreateTickAt(0.002, ChartConstants.MAJORTICK);
        // Near both ends the minor step is MinAllowableValue itself.
        AddMinorTicks(0.002, ProbabilityScale.MinAllowableValue, 2);

        CreateTickAt(0.005, ChartConstants.MAJORTICK);
        AddMinorTicks(0.005, ProbabilityScale.MinAllowableValue, 4);



        CreateTickAt(0.01, ChartConstants.MAJORTICK);
        AddMinorTicks(0.01, 0.002, 4);     



        CreateTickAt(0.02, ChartConstants.MAJORTICK);
        AddMinorTicks(0.02, 0.01, 2);

        CreateTickAt(0.05, ChartConstants.MAJORTICK);
        AddMinorTicks(0.05, 0.01, 4);

        CreateTickAt(0.10, ChartConstants.MAJORTICK);
        AddMinorTicks(0.10, 0.01, 9);

        CreateTickAt(0.20, ChartConstants.MAJORTICK);
        AddMinorTicks(0.20, 0.02, 4);

        CreateTickAt(0.30, ChartConstants.MAJORTICK);
        AddMinorTicks(0.30, 0.02, 4);

        CreateTickAt(0.40, ChartConstants.MAJORTICK);
        AddMinorTicks(0.40, 0.02, 4);

        CreateTickAt(0.50, ChartConstants.MAJORTICK);
        AddMinorTicks(0.50, 0.02, 4);

        CreateTickAt(0.60, ChartConstants.MAJORTICK);
        AddMinorTicks(0.60, 0.02, 4);

        CreateTickAt(0.70, ChartConstants.MAJORTICK);
        AddMinorTicks(0.70, 0.02, 4);

        CreateTickAt(0.80, ChartConstants.MAJORTICK);
        AddMinorTicks(0.80, 0.01, 9);

        CreateTickAt(0.90, ChartConstants.MAJORTICK);
        AddMinorTicks(0.90, 0.01, 4);

        CreateTickAt(0.95, ChartConstants.MAJORTICK);
        AddMinorTicks(0.95, 0.01, 2);

        CreateTickAt(0.98, ChartConstants.MAJORTICK);
        AddMinorTicks(0.98, 0.002, 4);

        CreateTickAt(0.99, ChartConstants.MAJORTICK);
        AddMinorTicks(0.99, ProbabilityScale.MinAllowableValue, 4);


        CreateTickAt(0.995, ChartConstants.MAJORTICK);
        AddMinorTicks(0.995, ProbabilityScale.MinAllowableValue, 2);

        // The top major tick has no minor ticks after it.
        CreateTickAt(0.998, ChartConstants.MAJORTICK);


    }
    /// <summary>
    /// Get the axis labels decimal position for a given axis value.
    /// </summary>
    ///
    /// <param name="r"> The position to get the axis labels decimal position. </param>
    /// <returns> The axis label decimal position. </returns>
    public int CalcAxisLabelsDecimalPos(double r)
    {
	int e;

	e = 0;

        // Values outside the middle band get one decimal place. The thresholds sit just inside 0.1
        // and 0.99, so those two values get 0. For example, 0.05 gives 1, 0.5 gives 0, 0.99 gives
        // 0 and 0.995 gives 1.
        if(r < 0.0999)
                e = 1;
        else
            if(r > 0.9901)
                e = 1;
    return(e);
    }

    /// <summary>
    /// Draw the axis using the supplied graphic device context.
    /// </summary>
    ///
    /// <param name="g2"> The graphics context on which to draw, usually the screen or a printer.  </param>
 	public override void Draw(System.Drawing.Graphics g2) 
	{
        // Endpoints are ordered and clamped before ErrorCheck and drawing see them.
        this.FixAxisValues();

    if(this.ErrorCheck(ChartConstants.CHECK_ALL) != ChartConstants.NO_ERROR)
        return;
	this.PrePlot(g2);
 	this.DrawProbabilityAxis(ThePath);
 	// The path is built even when the axis is disabled. Only the stroking is skipped.
 	if(this.GetChartObjEnable() == ChartConstants.ENABLED)
 	    ChartObjScale.DrawPath(g2, ChartObjAttributes.GetCurrentPen(),ThePath);
    }

    /// <summary>
    /// Gets a reference to a compatible AxisLabels object for this Axis object.
    /// </summary>
    ///
    /// <returns> A reference to a compatible AxisLabels object. </returns>
   public override AxisLabels GetCompatibleAxisLabels()
    {
    // Labels for this axis are numeric.
    return(new com.ixnerel.chart2dnet.NumericAxisLabels(this));
    }
    /// <summary>
    /// Performs hit checking on the Axis. A hit is one where the TestPoint is
    ///close enough to be considered hitting the object.
    /// </summary>
    ///
    /// <param name="testpoint"> A point representing the X and Y locations of the test point.  </param>
    /// <param name="np"> The NearestPointData object in which to store the results, if a NearestPointData object is desired. Normally the NearestPointData argument is set to null. </param>
    /// 
    /// <returns> True if a hit, false otherwise. </returns>
  override public bool CheckIntersection(Point2D testpoint, NearestPointData np) 
    {
		return this.DefaultCheckIntersection(testpoint, np);
	}

    /// <summary>
    /// Sets the type of tick labels to display for the probability axis.
    /// </summary>
    public void SetProbabilityTickFormat(int tickformat)
    {
	probabilityTickFormat = ChartSupport.ClampInt(tickformat, 0, 8);
    }

    /// <summary>
    /// Gets the type of tick labels displayed for the probability axis, returns an int value. 
    /// </summary>
    public int GetProbabilityTickFormat() {
	return probabilityTickFormat;
    }

    /// <summary>
    /// Gets or sets the type of tick labels displayed for the probability axis.
    /// </summary>
    public int ProbabilityTickFormat
    {
	get
	{
	    return probabilityTickFormat;
	}
	set
	{
	    probabilityTickFormat = value;
	}
   }
}
}
