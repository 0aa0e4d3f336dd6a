namespace com.ixnerel.spcchartnet
{

/// <summary>
/// ProbabilityAutoScale class - Automatically calculates scaling parameters for an axis used to display probability plots.
/// The resulting scale always spans the allowable probability range, so that normal probability plotting paper can be simulated.
/// It is recommended that the user utilize this class or its subclasses to ensure valid scaling values are generated.
/// </summary>
///
/// <remarks>
/// <para>
/// To create an autoscale instance, the user initializes this object with an ChartDataset object,
/// a PhysicalCoordinates object or a range of values.
/// </para>
/// </remarks>
public class ProbabilityAutoScale : com.ixnerel.chart2dnet.AutoScale
  {
    /// <summary>
    /// Every constructor calls this first, so each instance carries this type code whichever
    /// overload built it.
    /// </summary>
    private void InitDefaults()
    { this.ChartObjType = 204; }
    /// <summary>
    /// Create a ProbabilityAutoScale object.
    /// </summary>
    public ProbabilityAutoScale()
        {
	    InitDefaults();

        }
	/// <summary>
    /// Create and a generate auto scaling values for a ProbabilityAutoScale object.
	/// </summary>
	/// <param name="dataset"> The ChartDataset for which to create the scale. </param>
	/// <param name="naxis"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
	/// <param name="nmode"> Unused in this version. </param>
    public ProbabilityAutoScale(com.ixnerel.chart2dnet.ChartDataset dataset, int naxis, int nmode)
    {
      InitDefaults();
      // Stores the dataset and axis selection before the calculation that reads them.
      this.SetChartAutoScale(dataset, naxis, nmode);
      this.CalcChartAutoScaleDataset();
    }

	/// <summary>
    /// Create a generate auto scaling values for a ProbabilityAutoScale object.
	/// </summary>
	/// <param name="datasets"> The ChartDataset array for which to create the scale. </param>
	/// <param name="naxis"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
	/// <param name="nmode"> Unused in this version. </param>
    public ProbabilityAutoScale(com.ixnerel.chart2dnet.ChartDataset[] datasets, int naxis, int nmode)
    {
      InitDefaults();
      this.SetChartAutoScale(datasets, naxis, nmode);
      this.CalcChartAutoScaleDatasets();
	}

    /// <summary>
    /// Create a generate auto scaling values for a ProbabilityAutoScale object.
	/// </summary>
	/// <param name="transform"> The PhysicalCoordinates object for which to create the scale. </param>
    public ProbabilityAutoScale(com.ixnerel.chart2dnet.PhysicalCoordinates transform)
    {
      InitDefaults();
      // Only the coordinates are stored here. Unlike the overload below, no axis or mode is passed
      // in.
      this.TheChartCoordinates = transform;
      this.CalcChartAutoScaleTransform();
    }

	/// <summary>
    /// Create a generate auto scaling values for a ProbabilityAutoScale object.
	/// </summary>
	/// <param name="transform"> The PhysicalCoordinates object for which to create the scale. </param>
	/// <param name="naxis"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
	/// <param name="nmode"> Unused in this version. </param>
    public ProbabilityAutoScale(com.ixnerel.chart2dnet.PhysicalCoordinates transform, int naxis, int nmode)
    {
      InitDefaults();
      this.SetChartAutoScale(transform, naxis, nmode);
      this.CalcChartAutoScaleTransform();
    }

    /// <summary>
    /// Create a generate auto scaling values for a ProbabilityAutoScale object.
	/// </summary>
    /// <param name="rmin"> minimum value for the range of values being scaled. </param>
    /// <param name="rmax"> maximum value for the range of values being scaled. </param>
    /// <param name="naxis"> X (ChartSupport.X) or Y (ChartSupport.Y) axis. </param>
	/// <param name="nmode"> Unused in this version. </param>
    public ProbabilityAutoScale(double rmin, double rmax, int naxis, int nmode)
    {
      InitDefaults();
      this.SetChartAutoScale(rmin, rmax, naxis, nmode);
      this.CalcChartAutoScaleInitialValues();
    }

    /// <summary>
    /// Copies the method parameter object into this object.
    /// </summary>
    /// <param name="source"> The object from which to copy.  </param>
    public void Copy(ProbabilityAutoScale source)
    {
	 	 // This class adds no fields, so copying the base state copies everything.
	 	 base.Copy((com.ixnerel.chart2dnet.AutoScale) source);
    }

    /// <summary>
    /// Check the integrity of this ProbabilityAutoScale object.
    /// </summary>
    ///
    /// <returns> Returns an error code if problems are detected. 0 means all is OK. </returns>
    public override int ErrorCheck(int nerror)
    {
	return base.ErrorCheck(nerror);
    }

    /// <summary>
    /// Create a complete copy of this ProbabilityAutoScale object and return a reference to this copy. This method must be 
    /// manually added to all sub classes you develop, even if the sub class only adds new methods. If the sub class contains
    /// additional member elements, the clone method you write should explicitly copy all member data to the cloned object being created.
    /// </summary>
    ///
    /// <returns> A reference to a copy of this ProbabilityAutoScale object. </returns>
	public override object Clone()
	{
	ProbabilityAutoScale tempobj;
	 // Building a ProbabilityAutoScale rather than the base type keeps the CalcRoundAxisValues
	 // override in the clone.
	 tempobj = new ProbabilityAutoScale();
	 tempobj.Copy(this);
	 return (object) tempobj;
	}

    /// <summary>
    /// Calculate the min value of the probability auto scale axis. The program ensures that it's within the valid range.
    /// </summary>
    private double CalcProbabilityMin(double rmin, double rmax, int nroundmode)
        {

        // Clamps into [MinAllowableValue, MaxAllowableValue]. A value already inside the range is
        // returned unchanged.
        if (rmin < ProbabilityScale.MinAllowableValue)
                rmin = ProbabilityScale.MinAllowableValue;
        if (rmin > ProbabilityScale.MaxAllowableValue)
                rmin = ProbabilityScale.MaxAllowableValue;

        return(rmin);
        }

    /// <summary>
    /// Calculate the max value of the probability auto scale axis. The program ensures that it's within the valid range.
    /// </summary>
    private double CalcProbabilityMax(double rmin, double rmax, int nroundmode)
        {
        // Same clamp as CalcProbabilityMin, applied to the upper endpoint.
        if (rmax < ProbabilityScale.MinAllowableValue)
                rmax = ProbabilityScale.MinAllowableValue;
        if (rmax > ProbabilityScale.MaxAllowableValue)
                rmax = ProbabilityScale.MaxAllowableValue;

        return(rmax);
        }

    /// <summary>
    /// Calculate the axis max and min values, and set the axis origin for the probability axis.
	/// </summary>
	/// <param name="raxmin"> minimum value for the range of values being scaled. </param>
    /// <param name="raxmax"> maximum value for the range of values being scaled. </param>
	/// <param name="nroundmode"> Not used in this version. </param>
	 public override void CalcRoundAxisValues(double raxmin, double raxmax, int nroundmode)
	{
            // The requested range is kept in InitialMin and InitialMax. MinValue and MaxValue are
            // replaced further down.
            InitialMin = MinValue = raxmin;
            InitialMax = MaxValue = raxmax;

        AdjustForZeroEndpoints(InitialMin, InitialMax);

        if (MinValue > MaxValue)
            {
            double temp;
            temp = MinValue;
            MinValue = MaxValue;
            MaxValue = temp;
            }
        // Whatever range was passed in, the final scale always spans the full allowable
        // probability range, as on probability paper.
        MinValue = ProbabilityScale.MinAllowableValue;
        MaxValue = ProbabilityScale.MaxAllowableValue;

        FinalMin = MinValue;
        FinalMax = MaxValue;
        // Labels start at the lower allowable limit, so labelling begins at the first probability
        // value.
        LabelsOrigin = FinalMin;

	}

  }
}
