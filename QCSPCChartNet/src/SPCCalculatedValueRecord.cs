using System;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace com.ixnerel.spcchartnet
{
/** Structure used to store calculated data values used to generate SPC charts.             
*    <para>
*    A typical SPC chart consists of a list of subgroups of sampled values.  In addition to these sampled values, the SPC chart may 
*    have a corresponding calculated value that is plotted against the subgroups.  The calculated value must be calculated by the user before passing the data to the 
*    {@link com.ixnerel.spc.chart.SPCChart} object.  The {link {@link SPCChartRecord#CalculatedValueWrapper1} calculatedValueWrapper}
*    method in {@link com.ixnerel.spc.chart.SPCChart} sets a calculated value wrapper object  (class SPCCalculatedValueRecord) with the calculated 
*    value. If a process capability chart is being created, the calculated object wrapper should be created with a 
*    {@link com.ixnerel.spc.chart.SPCCalculatedValueRecord} created with an instance of a {@link com.ixnerel.spc.chart.SPCProcessCapabilityRecord}, 
*    which is process capability value wrapper object.
*    </para>     
*    @see SPCChartRecord
*    @see SPCCalculatedValue#SPCCalculatedValue(String description)
*    @version 3.0 October 2019 
*/

public class SPCCalculatedValueRecord : ChartObj
{
    

/** Custom user-defined statistic calculation */
    public const int SPC_CUSTOM_CALC = 0;  // custom user-defined statistic calculation           
 
/** Calculate the sum of a subgroup's sampled value array. */
    public const int SPC_SUM_CALC = 11;  // Sum         

/** Calculate the average of a subgroup's sampled value array.  */
    public const int SPC_MEAN_CALC = 12;  // Average

/** Calculate the median of a subgroup's sampled value array. */
    public const int SPC_MEDIAN_CALC = 13;  // Median 

/** Calculate the range of a subgroup's sampled value array. */
    public const int SPC_RANGE_CALC = 14;  // Range   

/** Calculate the standard deviation (square root of the variance) of a subgroup's sampled value array. */
    public const int SPC_STD_DEVIATION_CALC = 15;  // Standard deviation

/** Calculate the variance of a subgroup's sampled value array.   */  
    public const int SPC_VARIANCE_CALC = 16;  // Variance 

/** Calculate the minimum value of a subgroup's sampled value array. */   
    public const int SPC_MIN_CALC = 17;  // Minimum

/** Calculate the maximum value of a subgroup's sampled value array. */
    public const int SPC_MAX_CALC = 18;  // Maximum

/** Calculate variable sample size (VSS) average of a subgroup's sampled value array.
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated
* variation chart.
* </para> */
    public const int SPC_MEAN_VSS_CALC = 19;  // variable sample-size Average

/** Calculate the variable sample size (VSS) standard deviation (square root of the variance) of a subgroup's sampled value array. 
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_STD_DEVIATION_VSS_CALC = 20;  // variable sample-size Standard deviation

/** Calculate exponentially weighted moving average (EWMA) of a subgroup's sampled value array. */
    public const int SPC_EWMA_CALC = 21;  // EWMA

/** Calculate moving average (MA) of a subgroup's sampled value array. */
    public const int SPC_MA_CALC = 22;  // MA	

/** Calculate CUmulative SUM (CUSUM) C-Plus of a subgroup's sampled value array. */        
    public const int SPC_CUSUM_CPLUS_CALC  =  23; // CUSUM C-Plus Vertical

/** Calculate CUmulative SUM (CUSUM) C-Minus of a subgroup's sampled value array. */        
    public const int SPC_CUSUM_CMINUS_CALC  =  24; // CUSUM C-Minus Vertical
    
    /** Calculate mean of the absolute difference between subgroup's sampled value array and the  mean from the most 
     * recent subgroup's sample value array. */
    public const int SPC_MEAN_ABS_RANGE_CALC = 25; // Mean of adjacent-subgroup absolute difference

    public const int SPC_INDIVIDUAL_COPY_VALUE = 30;       // single value - copy        

    public const int SPC_INDIVIDUAL_RANGE_CALC = 31;       // single value - range of adjacent subgroups       

    public const int SPC_INDIVIDUAL_ABS_RANGE_CALC = 32;       // single value - absolute value of range of adjacent subgroups   

/** Percentage of defective parts in the subgroup's sampled value array. */
    public const int SPC_PERCENT_DEFECTIVE_PARTS_CALC = 33;

/** Fraction of defective parts in the subgroup's sampled value array. */
    public const int SPC_FRACTION_DEFECTIVE_PARTS_CALC = 34;

/** Count of the number of defective parts in the subgroup's sampled value array.
* <para>
* A valid structure of the sampled data is an array of values where the last value is set to 1.0 if the subgroup's sample
* is defective, and set to 0.0 for the subgroup's sample is OK.
* </para> */
    public const int SPC_TOTAL_DEFECTIVE_PARTS_CALC = 35;

 /** Percentage of total defects per unit in the subgroup's sampled value array. */   
    public const int SPC_PERCENT_DEFECTS_CALC = 36;

/** Fraction of total defects per unit in the subgroup's sampled value array. */   
    public const int SPC_FRACTION_DEFECTS_CALC = 37;

/** Count of the number of total defects in the subgroup's sampled value array. 
* <para>
* A valid structure of the sampled data is an array of values where the values correspond to the actual defect count for each part
* in the subgroup. 
* </para> */
    public const int SPC_TOTAL_DEFECTS_CALC = 38;

/** Calculate global mean of the subgroup's sample value array. This value is typically used as the process mean value with the cusum and
* ewma algorithms.
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_MEAN_N_MINUS_1_CALC = 39;

/** Variable sample-size fraction of defective parts in the subgroup's sampled value array.
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC = 40;

/** Variable sample-size percentage of defective parts in the subgroup's sampled value array.
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC = 41;

/** Variable sample-size fraction of defects per unit in the subgroup's sampled value array. 
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_FRACTION_DEFECTS_VSS_CALC = 42;
        
/** Variable sample-size number of defects per million in the subgroup's sampled value array. 
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
*  */
    public const int SPC_NUMBER_DEFECTS_PER_MILLION_CALC = 43;

/** Calculate the moving range (MR) of a subgroup's sampled value array. */
    public const int SPC_MR_CALC = 50;    // MR
 
    /** Calculate the moving standard deviation (MS) of a subgroup's sampled value array. */
    public const int SPC_MS_CALC = 51;    // MS

    /** Calculate the variable sample-size range of a subgroup's sampled value array.
* <para>
* This statistic cannot be plotted on the X-bar chart, only the associated variation chart.
* </para> */
    public const int SPC_RANGE_VSS_CALC = 53;  // Variable Sample-size (VSS) Range    


/** Calculate the process capability value of a subgroup. 
* <para>
* This calculation type is used only with a {@link com.ixnerel.spc.chart.SPCProcessCapabilityRecord} object. 
* <para>
 * */
    public const int SPC_PROCESS_CAPABILITY_CALC = 54;  // Process capability

 
    /** Copy a SPCCalculatedValueRecord object to this object
    The following fields are copied:
    </para>
    <para>
    This function copies the following fields from the source to this SPCCalculatedValue object: <p>    
    valueDescription <p>
    calculationType <p>
    mostRecentSampledValues <p>
    calculatedValues <p>
    samplesPerGroup <p>
    calculatedValue <p>
    ewma_Lambda <p>
    ewma_StartingValue <p>
    ma_w <p>
    maBuffer <p>
    cusumKValue <p>
    processMean <p>
    processSigma <p>
    defectOpportunitiesPerUnit <p>
    processCapabilitySrc <p>
    </para>    
    @param source SPCCalculatedValue object used as the source. */

    public void Copy(SPCCalculatedValueRecord source)
    {
        // A null source leaves this object unchanged.
        if (source != null)
        {
            valueDescription = source.valueDescription;
            calculationType = source.calculationType;
            // Only this array may be null, before the first subgroup or after Reset. The other
            // arrays are cloned without a check, so the source must keep them non-null; the field
            // initializers and Reset both do.
            mostRecentSampledValues = source.mostRecentSampledValues != null ? (DoubleArray)source.mostRecentSampledValues.Clone() : null;
            calculatedValues = (DoubleArray)source.calculatedValues.Clone();
            samplesPerGroup = (IntArray)source.samplesPerGroup.Clone();
            validValueFlags = (BoolArray)source.validValueFlags.Clone();
            calculatedValue = source.calculatedValue;

            // The capability record is shared, not cloned, so both copies feed and read the same
            // record.
            processCapabilitySrc = source.processCapabilitySrc;

            ewma_Lambda = source.ewma_Lambda;
            ewma_StartingValue = source.ewma_StartingValue;

            ma_w = source.ma_w;
            maBuffer = (DoubleArray) source.maBuffer.Clone();

            // Copied alongside maBuffer so a clone continues the MR and MS windows from the same
            // history.
            mrBuffer = (DoubleArray) source.mrBuffer.Clone();

            cusumKValue = source.cusumKValue;
            processMean = source.processMean;
            processSigma = source.processSigma;

            defectOpportunitiesPerUnit = source.defectOpportunitiesPerUnit;
        }
    }

    /** Returns a copy of the SPCCalculatedValueRecord using the Copy function. */
    public override Object Clone()
    {
        SPCCalculatedValueRecord newspccalcvalue;

        // Built with the parameterless constructor and then filled by Copy, so the clone's
        // calculation type and description come from this object.
        newspccalcvalue = new SPCCalculatedValueRecord();

        newspccalcvalue.Copy(this);

        return newspccalcvalue;
    }

    /** Delete/free memory allocated in the SPCCalculatedValue object.  */
    public void Reset()
    {
        // Clearing this makes the next subgroup behave as the first one: the individual range
        // types yield 0 and mean-abs-range yields 0.
        if (mostRecentSampledValues != null) mostRecentSampledValues = null;

        // Emptying calculatedValues also restarts EWMA from ewma_StartingValue. calculatedValue,
        // maBuffer and mrBuffer are left as they are, so CUSUM, MA, MR and MS continue from their
        // earlier state.
        if (calculatedValues != null) calculatedValues.Clear();

        if (samplesPerGroup != null) samplesPerGroup.Clear();

        if (validValueFlags != null) validValueFlags.Clear();

    }


/** Deletes the last calculated value set in the SPCCalculatedValue object. 
* 
* @return returns the index of the value being deleted */
    public int Delete()
    {
        int indx;

        // Returns 0 on an empty record, which a caller cannot tell apart from deleting index 0.
        if (calculatedValues.Length <= 0) return 0;

        indx = calculatedValues.Length - 1;

        calculatedValues.Delete(indx);

        validValueFlags.Delete(indx);

        // samplesPerGroup grows only for the VSS types, so it can be shorter than
        // calculatedValues. The check stops a delete past its end.
        if (indx < samplesPerGroup.Length) samplesPerGroup.Delete(indx);

        // Restores the previous value so the next EWMA or CUSUM step builds on the point that is
        // now last. mostRecentSampledValues and the moving buffers are not rolled back.
        calculatedValue = indx > 0 ? calculatedValues[indx - 1] : 0;

        return indx;
    }


    internal String valueDescription = "";
    /// <summary>
    /// The parameterless constructor leaves this default in place, so a bare record computes
    /// subgroup means.
    /// </summary>
    internal int calculationType = SPC_MEAN_CALC;
    internal DoubleArray mostRecentSampledValues = null;

    internal DoubleArray calculatedValues = new DoubleArray();
    internal IntArray samplesPerGroup = new IntArray();
    internal BoolArray validValueFlags = new BoolArray();
    internal double calculatedValue = 0;

    internal double ewma_Lambda = 0.2;
    internal double ewma_StartingValue = 1;

    internal int ma_w = 5;
    internal  DoubleArray maBuffer = new DoubleArray();
    internal   DoubleArray mrBuffer = new DoubleArray();

    internal double cusumKValue = 0.5;

    internal double processMean = 10;

    internal double processSigma = 1;

    /// <summary>
    /// Kept at 1 or more through the property, so the defects-per-million divisor is non-zero
    /// whenever the subgroup is non-empty.
    /// </summary>
    internal int defectOpportunitiesPerUnit = 1;    // default number of opportunities for a defect per manufacturing unit

    internal SPCProcessCapabilityRecord processCapabilitySrc = null;


/** SPCCalculatedValueRecord Constructor
* <para> 
* Constructor used only with {@link com.ixnerel.spc.chart.SPCProcessCapabilityRecord} object.
* </para>
*    @param src sets the SPCProcessCapabilityRecord object associate with the calculated value object.
*    @param description optional value description.
*    @see SPCCalculatedValue#SPCCalculatedValue(String description)
*    @see SPCCalculatedValue#SPC_PROCESS_CAPABILITY_CALC
*    */

    public SPCCalculatedValueRecord(SPCProcessCapabilityRecord src, String description)
    {
        this.calculationType = SPC_PROCESS_CAPABILITY_CALC;
        processCapabilitySrc = src;
        // Sets the back-reference on the capability record, so a null src throws
        // NullReferenceException here.
        src.calculatedValueWrapper = this;
        valueDescription = description;
    }

    /** SPCCalculatedValueRecord Constructor 
*    @param desciption optional value description.
*    @see SPCCalculatedValue#SPCCalculatedValue(String description)
*    @see SPCCalculatedValue#SPC_MEAN_CALC
*    @see SPCCalculatedValue#SPC_RANGE_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_CALC
*    */
    public SPCCalculatedValueRecord(int calctype, String description)
    {
        this.calculationType = calctype;
        valueDescription = description;
    }


    /** SPCCalculatedValueRecord Constructor */
    public SPCCalculatedValueRecord()
    {
    }

    /** Sets the calculated value by applying the calculation type to the state variable array. This is used
* automatically with {@link com.ixnerel.spc.chart.SPCChart} object. Typically used with the 
* {@link SPCCalculatedValueRecord#SPC_MEAN_CALC}, {@link SPCCalculatedValueRecord#SPC_MEDIAN_CALC}, {@link SPCCalculatedValueRecord#SPC_RANGE_CALC}, {@link SPCCalculatedValueRecord#SPC_STD_DEVIATION_CALC}, 
* {@link SPCCalculatedValueRecord#SPC_VARIANCE_CALC}, {@link SPCCalculatedValueRecord#SPC_MIN_CALC}, or  {@link SPCCalculatedValueRecord#SPC_MAX_CALC} calculation types.
*
*    @param v array of state variable values.
*    @return returns the calculated statistical value
*    @see SPCCalculatedValue#SPC_SUM_CALC
*    @see SPCCalculatedValueRecord#SPC_MEAN_CALC
*    @see SPCCalculatedValue#SPC_MEDIAN_CALC
*    @see SPCCalculatedValue#SPC_RANGE_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_CALC
*    @see SPCCalculatedValue#SPC_VARIANCE_CALC
*    @see SPCCalculatedValue#SPC_MIN_CALC
*    @see SPCCalculatedValue#SPC_MAX_CALC
*    @see SPCCalculatedValue#SPC_MEAN_VSS_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_VSS_CALC
*    @see SPCCalculatedValue#SPC_EWMA_CALC
*    @see SPCCalculatedValue#SPC_MA_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CPLUS_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CMINUS_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_COPY_VALUE
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_RANGE_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_ABS_RANGE_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_MEAN_N_MINUS_1_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_NUMBER_DEFECTS_PER_MILLION_CALC
*    @see SPCCalculatedValue#SPC_MR_CALC
*    @see SPCCalculatedValue#SPC_MS_CALC
*    @see SPCCalculatedValue#SPC_RANGE_VSS_CALC
*    @see SPCCalculatedValue#SPC_PROCESS_CAPABILITY_CALC
*    
*    */
    public double SetCalculatedValue(DoubleArray v)
    {
        // v must be non-null. Types that read v[0] or v[vlen - 1] also need at least one element.
        int vlen = v.Length;
        double value = 0;


        switch (calculationType)
        {

            // Custom calculations record 0 here. Use SaveCalculatedValue or the CalculatedValue
            // setter to store a value computed elsewhere.
            case SPC_CUSTOM_CALC:
                
                break;
			case SPC_SUM_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_MEAN_CALC:   // from Wheeler = mean -- variable he calculates with normal 
                                  // means(non-omega group), is the global mean ;
                value = SPCArrayStatistics.GetMean(v);
                break;
            case SPC_MEAN_VSS_CALC:   // from Wheeler = mean -- variable he calculates with normal, 
                                 // means(non-omega group), is the global mean ;
                value = SPCArrayStatistics.GetMean(v);
                // The VSS types record each subgroup size so CalculateHistoryStatistic can weight
                // by it later. Non-VSS types add nothing, which is why samplesPerGroup can be
                // shorter than calculatedValues.
                samplesPerGroup.Add(v.Length);
                break;
            case SPC_MEAN_N_MINUS_1_CALC: 
                // Divides by the element count minus one, so a single-element subgroup divides by
                // zero. In double arithmetic that gives infinity or NaN, not an exception.
                value = SPCArrayStatistics.GetSum(v) / (v.Length -1 );
                break;
            case SPC_MEDIAN_CALC:
                value = SPCArrayStatistics.GetMedian(v);
                break;
			case SPC_RANGE_CALC:
				value = SPCArrayStatistics.GetRange(v);
				break;
			case SPC_STD_DEVIATION_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				break;
            case SPC_STD_DEVIATION_VSS_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				samplesPerGroup.Add(v.Length);
                break;
            case SPC_RANGE_VSS_CALC:
                value = SPCArrayStatistics.GetRange(v);
                samplesPerGroup.Add(v.Length);
                break;
            case SPC_VARIANCE_CALC:
                value = SPCArrayStatistics.GetVariance(v);
                break;
			case SPC_MIN_CALC:
				value = ChartSupport.GetMinimum(v);
				break;
			case SPC_MAX_CALC:
				value = ChartSupport.GetMaximum(v);
				break;
			case SPC_EWMA_CALC:
                value = SPCArrayStatistics.GetMean(v);
                // The first point blends with ewma_StartingValue and later points with the
                // previous result. Example: lambda 0.2, start 1 and a subgroup mean of 6 give
                // 0.2*6 + 0.8*1 = 2.0.
                if(calculatedValues.Length == 0)
                    value = value*ewma_Lambda + (1.0 - ewma_Lambda)*ewma_StartingValue;
                else
                    value = value*ewma_Lambda + (1.0 - ewma_Lambda)*calculatedValue;
                break;
			case SPC_MA_CALC:
                value = SPCArrayStatistics.GetMean(v);
                // Keeps the last ma_w subgroup means. With ma_w 5, the seventh call averages the
                // means of subgroups 3 to 7.
                maBuffer.Add(value);
                if (maBuffer.Length > ma_w)
                    maBuffer.Delete(0);
                value = SPCArrayStatistics.GetMean(maBuffer);
                break;
            case SPC_MR_CALC:
                value = SPCArrayStatistics.GetRange(v);
                // Shares mrBuffer with SPC_MS_CALC and uses ma_w as its width. The plotted value
                // is the range of the last ma_w subgroup ranges.
                mrBuffer.Add(value);
                if (mrBuffer.Length > ma_w)
                    mrBuffer.Delete(0);
                value = SPCArrayStatistics.GetRange(mrBuffer);
                break;
            case SPC_MS_CALC:
                value = SPCArrayStatistics.GetStandardDeviation(v);
                mrBuffer.Add(value);
                if (mrBuffer.Length > ma_w)
                    mrBuffer.Delete(0);
                value = SPCArrayStatistics.GetStandardDeviation(mrBuffer);
                break;
            case SPC_CUSUM_CPLUS_CALC:   // CUSUM C-Plus Vertical
                value = SPCArrayStatistics.GetMean(v);
				// C+ = max(0, mean - (processMean + k) + previous C+). With processMean 10, k 0.5
				// and previous 0, a mean of 11 gives 0.5. On the first call the previous value is
				// the field default of 0.
				value = Math.Max(0,(value-(processMean + cusumKValue)+calculatedValue));
                break;
            case SPC_CUSUM_CMINUS_CALC:   // CUSUM C-Minus Vertical
                value = SPCArrayStatistics.GetMean(v);
				// C- is stored as a negative number, and Math.Abs recovers its magnitude on the
				// next step. With processMean 10, k 0.5 and previous 0, a mean of 9 gives -0.5.
				value = -Math.Max(0,(processMean - cusumKValue - value + Math.Abs(calculatedValue)));
                break;
            case SPC_MEAN_ABS_RANGE_CALC:
                value = SPCArrayStatistics.GetMean(v);
                // With no previous subgroup the result is 0.
                if (mostRecentSampledValues != null) value -= SPCArrayStatistics.GetMean(mostRecentSampledValues);
                else value = 0;
                value = Math.Abs(value);
                break;
			case SPC_INDIVIDUAL_COPY_VALUE:
				value = (v[0]);
				break;
			case SPC_INDIVIDUAL_RANGE_CALC:
				// The first subgroup has no predecessor, so value stays 0.
				if (mostRecentSampledValues != null) value = v[0] - mostRecentSampledValues[0];
				break;
			case SPC_INDIVIDUAL_ABS_RANGE_CALC:
				if (mostRecentSampledValues != null) value = v[0] - mostRecentSampledValues[0];
				value = Math.Abs(value);
				break;
			case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
				// Only the last element is read, as the defective count, and it is divided by the
				// subgroup length. For example, v = {0, 0, 0, 1} gives 100*1/4 = 25.
				value = 100*(v[vlen - 1])/vlen;
				break;
			case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
				value = (v[vlen - 1])/vlen;
				break;
            case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                value = (v[vlen - 1]) / vlen;
                samplesPerGroup.Add(v.Length);
                break;
            case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                value = 100 * (v[vlen - 1]) / vlen;
                samplesPerGroup.Add(v.Length);
                break;
            case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
				value = (v[vlen - 1]);
				break;
			case SPC_PERCENT_DEFECTS_CALC:
				value = 100.0*SPCArrayStatistics.GetSum(v)/vlen;
				break;
			case SPC_FRACTION_DEFECTS_CALC:
				value = SPCArrayStatistics.GetSum(v)/vlen;
				break;
            case SPC_FRACTION_DEFECTS_VSS_CALC:
                value = SPCArrayStatistics.GetSum(v) / vlen;
                samplesPerGroup.Add(v.Length);
                break;
			case SPC_TOTAL_DEFECTS_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                // Example: defect counts summing to 3 over 5 units with 2 opportunities per unit
                // give 1e6*3/(2*5) = 300000.
                value = 1000000.0 * SPCArrayStatistics.GetSum(v) / (defectOpportunitiesPerUnit * vlen);
				break;
			case SPC_PROCESS_CAPABILITY_CALC:
                if (processCapabilitySrc != null)
                {
                    // The capability record computes the value itself, and the same value is then
                    // also stored in this record's arrays.
                    value = processCapabilitySrc.SetProcessCapabilityValue(v);
                }
				break;
        }

        // Stored as the previous subgroup for the range and difference types on the next call.
        mostRecentSampledValues = (DoubleArray) v.Clone();

        calculatedValue = value;

        // Every call appends exactly one value and one valid flag. The indices of these two arrays
        // therefore stay aligned, which IsValueValid and the CalculatedValues getter rely on.
        calculatedValues.Add(calculatedValue);

        validValueFlags.Add(true);

        return value;
    }

 /// <summary>
 /// Records a value computed elsewhere without touching mostRecentSampledValues or the moving
 /// buffers.
 /// </summary>
 internal void SaveCalculatedValue(double value)
 {
        this.calculatedValue = value;
        calculatedValues.Add(calculatedValue);
        validValueFlags.Add(true);
}



/** Calculates traditional, non-variable sample-size, statistics out equivalent of .NET, non-SPC chart, 
* versions of these statistics: SPC_MEAN_CALC, SPC_MEDIAN_CALC, SPC_RANGE_CALC, SPC_STD_DEVIATION_CALC, 
* SPC_VARIANCE_CALC, SPC_MIN_CALC, and SPC_MAX_CALC.
* 
* @param v data array containing values used to calculate requested statistic.
* @param calctype SPCCalculatedValueRecord available statistic calculations.  
* <para>
* This function is separate from the rest of statistics used to create SPC charts because it used to
* calculate statistics that are create historically over their population, e.g., a historical mean
* of all previously calculated mean values.  The normal statistics used 
* in {@link com.ixnerel.spc.chart.SPCChart} objects are typically subgroup 
* statistics (about two values).
*  * </para>
* @return returns the calculated historical statistic.
* @see SPCCalculatedValue#SPC_MEAN_CALC.
* @see SPCCalculatedValue#SPC_MEDIAN_CALC.
* @see SPCCalculatedValue#SPC_RANGE_CALC.
* @see SPCCalculatedValue#SPC_STD_DEVIATION_CALC.
* @see SPCCalculatedValue#SPC_VARIANCE_CALC.
* @see SPCCalculatedValue#SPC_MIN_CALC.
* @see SPCCalculatedValue#SPC_MAX_CALC.
*/
    public double CalculateHistoryStatistic(DoubleArray v, int calctype)
    {
        double value = 0;
 
        switch (calctype)
        {
            // Types without a case here, such as EWMA, MA, CUSUM and the individual types, return
            // 0.
            case SPC_CUSTOM_CALC:
                break;
            case SPC_SUM_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_MEAN_CALC:
                value = SPCArrayStatistics.GetMean(v);
                break;
            // Size-weighted mean over the subgroup sizes. Example: means 2 and 5 from groups of 4
            // and 6 give (8 + 30)/10 = 3.8. samplesPerGroup must have at least v.Length entries;
            // GetCalculatedValueStatistic arranges that.
            case SPC_MEAN_VSS_CALC:
                {
                    double weightedsum = 0;
                    double totalsize = 0;

                    for (int i = 0; i < v.Length; i++)
                    {
                        weightedsum += (v[i] * samplesPerGroup[i]);

                        totalsize += samplesPerGroup[i];
                    }

                    // There is no zero check here, so a total size of 0 yields NaN.
                    value = weightedsum / totalsize;
                }
                break;
            case SPC_MEAN_N_MINUS_1_CALC:
                value = SPCArrayStatistics.GetSum(v) / (v.Length -1 );
                break;
            case SPC_MEDIAN_CALC:
                value = SPCArrayStatistics.GetMedian(v);
                break;
			case SPC_RANGE_CALC:
				value = SPCArrayStatistics.GetRange(v);
				break;
			case SPC_STD_DEVIATION_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				break;
            case SPC_STD_DEVIATION_VSS_CALC:
                // Pooled standard deviation sqrt(sum(s^2 * (n - 1)) / (sum n - k)). Example: s 1
                // and 2, each from groups of 5, give sqrt((4 + 16)/8), about 1.58.
                double sumvarn1n2 = 0;
                double n1minus1 = 0;
                double n1 = 0;
                for (int i = 0; i < v.Length; i++)
                {
                    sumvarn1n2 += v[i] * v[i] * (samplesPerGroup[i] - 1);

                    n1 += samplesPerGroup[i];
                }

                n1minus1 = n1 - v.Length;

                // The denominator is 0 when every group has one sample, and the result then stays
                // 0.
                if (n1minus1 != 0) value = Math.Sqrt(sumvarn1n2 / n1minus1);
                break;
            case SPC_RANGE_VSS_CALC:
                // Uses the same pooled form as the standard deviation case, applied to the range
                // values.
                double sumrangen1n2 = 0;
                double n1minus1RV = 0;
                double n1RV = 0;
                for (int i = 0; i < v.Length; i++)
                {
                    sumrangen1n2 += v[i] * v[i] * (samplesPerGroup[i] - 1);

                    n1RV += samplesPerGroup[i];
                }

                n1minus1RV = n1RV - v.Length;

                if (n1minus1RV != 0) value = Math.Sqrt(sumrangen1n2 / n1minus1RV);
                break;
            case SPC_VARIANCE_CALC:
                value = SPCArrayStatistics.GetVariance(v);
                break;
			case SPC_MIN_CALC:
				value = ChartSupport.GetMinimum(v);
				break;
			case SPC_MAX_CALC:
				value = ChartSupport.GetMaximum(v);
				break;
			case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
				value = 100.0*SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
            case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                {
                    double weightedsum = 0;
                    double totalsize = 0;

                    for (int i = 0; i < v.Length; i++)
                    {
                        weightedsum += (v[i] * samplesPerGroup[i]);

                        totalsize += samplesPerGroup[i];
                    }

                    double divisor = totalsize;

                    // An empty history or all-zero sizes give 0 instead of dividing by zero.
                    if (divisor != 0) value = weightedsum / divisor;
                    else value = 0;
                }
                break;
			case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
				value = CalculateHistoryStatistic(v,SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC);
				break;
			case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
				// The centre value for a count type is the mean of the per-subgroup counts.
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_PERCENT_DEFECTS_CALC:
				value = 100.0*SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTS_VSS_CALC:
                {
                    double weightedsum = 0;
                    double totalsize = 0;

                    for (int i = 0; i < v.Length; i++)
                    {
                        weightedsum += (v[i] * samplesPerGroup[i]);

                        totalsize += samplesPerGroup[i];
                    }

                    double divisor = totalsize;

                    if (divisor != 0) value = weightedsum / divisor;
                    else value = 0;
                }
                break;
			case SPC_TOTAL_DEFECTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
            case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                value = 1000000.0 * SPCArrayStatistics.GetMean(v);
                break;
            case SPC_PROCESS_CAPABILITY_CALC:
                if (processCapabilitySrc != null)
                {
                    value = processCapabilitySrc.SetProcessCapabilityValue(v);
                }
				break;
        }

        return value;

    }

    // this function does not require the creation of a SPCCalculatedValue object
    public static double CalculateHistoryStatisticStatic(DoubleArray v, int calctype)
    {
        // Has no access to samplesPerGroup, so the VSS types fall back to the unweighted mean,
        // standard deviation or range.
        double value = 0;

        switch (calctype)
        {
            case SPC_CUSTOM_CALC:
                break;
            case SPC_SUM_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_MEAN_CALC:
                value = SPCArrayStatistics.GetMean(v);
                break;
            case SPC_MEAN_VSS_CALC:
                value = SPCArrayStatistics.GetMean(v);
                break;
            case SPC_MEAN_N_MINUS_1_CALC:
                value = SPCArrayStatistics.GetSum(v) / (v.Length - 1);
                break;
            case SPC_MEDIAN_CALC:
                value = SPCArrayStatistics.GetMedian(v);
                break;
			case SPC_RANGE_CALC:
				value = SPCArrayStatistics.GetRange(v);
				break;
			case SPC_STD_DEVIATION_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				break;
            case SPC_STD_DEVIATION_VSS_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				break;
                case SPC_RANGE_VSS_CALC:
                value = SPCArrayStatistics.GetRange(v);
                break;
            case SPC_VARIANCE_CALC:
                value = SPCArrayStatistics.GetVariance(v);
                break;
			case SPC_MIN_CALC:
				value = ChartSupport.GetMinimum(v);
				break;
			case SPC_MAX_CALC:
				value = ChartSupport.GetMaximum(v);
				break;
			case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
				value = 100.0*SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
				value = 100.0*SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_PERCENT_DEFECTS_CALC:
				value = 100.0*SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_FRACTION_DEFECTS_VSS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
			case SPC_TOTAL_DEFECTS_CALC:
				value = SPCArrayStatistics.GetMean(v);
				break;
            case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                value = 1000000.0 * SPCArrayStatistics.GetMean(v);
                break;
        }

        return value;

    }

 /** Sets the calculated value by applying the calculation type to the state variable array. This is used
* automatically with {@link com.ixnerel.spc.chart.SPCChart} object.
*    @param v array of state variable values.
*    @param totalsamples total number of samples represented by the single value being plotted.
*    <para>
*    Specifically, in the case where v data value is a fraction or an average, the totalsamples argument is the total number
*    of points from which the fraction or average was calculated.  E.g., if the for subgroups of 10 samples, each with 
*    fraction of defective parts of 
*    {0.3, 0.3, 0.2, 0.9}, the totalsamples argument would set to 40, not 10, since this is the total number of
*    samples represented by the fraction number shown on the chart.
    *    </para>
*    @return returns the calculated statistical value
*    @see SPCCalculatedValue#SPC_SUM_CALC
*    @see SPCCalculatedValue#SPC_MEAN_CALC
*    @see SPCCalculatedValue#SPC_MEDIAN_CALC
*    @see SPCCalculatedValue#SPC_RANGE_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_CALC
*    @see SPCCalculatedValue#SPC_VARIANCE_CALC
*    @see SPCCalculatedValue#SPC_MIN_CALC
*    @see SPCCalculatedValue#SPC_MAX_CALC
*    @see SPCCalculatedValue#SPC_MEAN_VSS_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_VSS_CALC
*    @see SPCCalculatedValue#SPC_EWMA_CALC
*    @see SPCCalculatedValue#SPC_MA_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CPLUS_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CMINUS_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_COPY_VALUE
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_RANGE_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_ABS_RANGE_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_MEAN_N_MINUS_1_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_NUMBER_DEFECTS_PER_MILLION_CALC
*    @see SPCCalculatedValue#SPC_MR_CALC
*    @see SPCCalculatedValue#SPC_MS_CALC
*    @see SPCCalculatedValue#SPC_RANGE_VSS_CALC
*    */
    public double SetCalculatedValue(DoubleArray v, int totalsamples)
    {
        // Same contract as the one-argument overload, except that the attribute types divide by
        // totalsamples instead of v.Length. totalsamples must be non-zero, or the double division
        // gives infinity or NaN.
        int vlen = v.Length;
        double value = 0;


        // SPC_MEAN_N_MINUS_1_CALC has no case in this overload, so it records 0.
        switch (calculationType)
        {

            case SPC_CUSTOM_CALC:
                
                break;
			case SPC_SUM_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_MEAN_CALC:   // from Wheeler = mean -- variable he calculates with normal 
                                  // means(non-omega group), is the global mean ;
                value = SPCArrayStatistics.GetMean(v);
                break;
            case SPC_MEAN_VSS_CALC:   // from Wheeler = mean -- variable he calculates with normal, 
                                 // means(non-omega group), is the global mean ;
                value = SPCArrayStatistics.GetMean(v);
                samplesPerGroup.Add(v.Length);
                break;
            case SPC_MEDIAN_CALC:
                value = SPCArrayStatistics.GetMedian(v);
                break;
			case SPC_RANGE_CALC:
				value = SPCArrayStatistics.GetRange(v);
				break;
			case SPC_STD_DEVIATION_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				break;
            case SPC_STD_DEVIATION_VSS_CALC:
				value = SPCArrayStatistics.GetStandardDeviation(v);
				samplesPerGroup.Add(v.Length);
                break;
            case SPC_RANGE_VSS_CALC:
                value = SPCArrayStatistics.GetRange(v);
                samplesPerGroup.Add(v.Length);
                break;

            case SPC_VARIANCE_CALC:
                value = SPCArrayStatistics.GetVariance(v);
                break;
			case SPC_MIN_CALC:
				value = ChartSupport.GetMinimum(v);
				break;
			case SPC_MAX_CALC:
				value = ChartSupport.GetMaximum(v);
				break;
			case SPC_EWMA_CALC:
                value = SPCArrayStatistics.GetMean(v);
                if(calculatedValues.Length == 0)
                    value = value*ewma_Lambda + (1.0 - ewma_Lambda)*ewma_StartingValue;
                else
                    value = value*ewma_Lambda + (1.0 - ewma_Lambda)*calculatedValue;
                break;
			case SPC_MA_CALC:
                value = SPCArrayStatistics.GetMean(v);
                maBuffer.Add(value);
                if (maBuffer.Length > ma_w)
                    maBuffer.Delete(0);
                value = SPCArrayStatistics.GetMean(maBuffer);
                break;
            case SPC_MR_CALC:
                // Here the buffer holds first elements, not subgroup ranges. The result is the
                // range of the last ma_w individual values.
                value = v[0];
                mrBuffer.Add(value);
                if (mrBuffer.Length > ma_w)
                    mrBuffer.Delete(0);
                value = SPCArrayStatistics.GetRange(mrBuffer);
                break;
            case SPC_MS_CALC:
                value = SPCArrayStatistics.GetStandardDeviation(v);
                value = v[0];
                mrBuffer.Add(value);
                if (mrBuffer.Length > ma_w)
                    mrBuffer.Delete(0);
                value = SPCArrayStatistics.GetStandardDeviation(mrBuffer);
                break;
            case SPC_CUSUM_CPLUS_CALC:   // CUSUM C-Plus Vertical
                value = SPCArrayStatistics.GetMean(v);
				value = Math.Max(0,(value-(processMean + cusumKValue)+calculatedValue));
                break;
            case SPC_CUSUM_CMINUS_CALC:   // CUSUM C-Minus Vertical
                value = SPCArrayStatistics.GetMean(v);
				value = -Math.Max(0,(processMean - cusumKValue - value + Math.Abs(calculatedValue)));
                break;
            case SPC_MEAN_ABS_RANGE_CALC:
                value = SPCArrayStatistics.GetMean(v);
                if (mostRecentSampledValues != null) value -= SPCArrayStatistics.GetMean(mostRecentSampledValues);
                else value = 0;
                value = Math.Abs(value);
                break;
			case SPC_INDIVIDUAL_RANGE_CALC:
				if (mostRecentSampledValues != null) value = v[0] - mostRecentSampledValues[0];
				break;
			case SPC_INDIVIDUAL_COPY_VALUE:
				value = (v[0]);
				break;
			case SPC_INDIVIDUAL_ABS_RANGE_CALC:
				if (mostRecentSampledValues != null) value = v[0] - mostRecentSampledValues[0];
				value = Math.Abs(value);
				break;
			case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
				value = 100*(v[vlen - 1])/totalsamples;
				break;
			case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
				// Example: 12 defectives over 4 subgroups of 10 give 12/40 = 0.3, not 12/10.
				value = (v[vlen - 1])/totalsamples;
				break;
            case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                value = (v[vlen - 1]) / totalsamples;
                // The attribute VSS types record totalsamples, while the mean, range and standard
                // deviation VSS types above record v.Length.
                samplesPerGroup.Add(totalsamples);
                break;
            case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                value = 100 * (v[vlen - 1]) / totalsamples;
                samplesPerGroup.Add(totalsamples);
                break;
            case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
				value = (v[vlen - 1]);
				break;
			case SPC_PERCENT_DEFECTS_CALC:
				value = 100.0*SPCArrayStatistics.GetSum(v)/totalsamples;
				break;
			case SPC_FRACTION_DEFECTS_CALC:
                value = SPCArrayStatistics.GetSum(v) / totalsamples;
				break;
            case SPC_FRACTION_DEFECTS_VSS_CALC:
                value = SPCArrayStatistics.GetSum(v) / totalsamples;
                samplesPerGroup.Add(totalsamples);
                break;
			case SPC_TOTAL_DEFECTS_CALC:
				value = SPCArrayStatistics.GetSum(v);
				break;
            case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                value = 1000000.0 * SPCArrayStatistics.GetSum(v) / (defectOpportunitiesPerUnit * totalsamples);
                break;
			case SPC_PROCESS_CAPABILITY_CALC:
                if (processCapabilitySrc != null)
                {
                    value = processCapabilitySrc.SetProcessCapabilityValue(v);
                }
				break;
        }
        
        mostRecentSampledValues = (DoubleArray) v.Clone();

        calculatedValue = value;

        calculatedValues.Add(calculatedValue);

        validValueFlags.Add(true);

        return value;
    }

/** Returns the statistic value of the entire calculated subgroup statistics. Used only with the
* statistics for which the complete history is required.
* 
* @param stattype sets the descriptive statistic to calculate
*<para>
 * This function is separate from the rest of statistics used to create SPC charts because it used to
* calculate statistics that are create historically over their population, e.g., a historical mean
* of all previously calculated mean values.  The normal statistics used 
* in {@link com.ixnerel.spc.chart.SPCChart} objects are typically subgroup 
* statistics (about two values).
*    </para>
    *    @return returns the descriptive statictical value
*    @see SPCCalculatedValue#SPC_SUM_CALC
*    @see SPCCalculatedValue#SPC_MEAN_CALC
*    @see SPCCalculatedValue#SPC_MEDIAN_CALC
*    @see SPCCalculatedValue#SPC_RANGE_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_CALC
*    @see SPCCalculatedValue#SPC_VARIANCE_CALC
*    @see SPCCalculatedValue#SPC_MIN_CALC
*    @see SPCCalculatedValue#SPC_MAX_CALC
*    @see SPCCalculatedValue#SPC_MEAN_VSS_CALC
*    @see SPCCalculatedValue#SPC_STD_DEVIATION_VSS_CALC
*    @see SPCCalculatedValue#SPC_EWMA_CALC
*    @see SPCCalculatedValue#SPC_MA_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CPLUS_CALC
*    @see SPCCalculatedValue#SPC_CUSUM_CMINUS_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_COPY_VALUE
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_RANGE_CALC
*    @see SPCCalculatedValue#SPC_INDIVIDUAL_ABS_RANGE_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTIVE_PARTS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_TOTAL_DEFECTS_CALC
*    @see SPCCalculatedValue#SPC_MEAN_N_MINUS_1_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_FRACTION_DEFECTS_VSS_CALC
*    @see SPCCalculatedValue#SPC_NUMBER_DEFECTS_PER_MILLION_CALC
*    @see SPCCalculatedValue#SPC_MR_CALC
*    @see SPCCalculatedValue#SPC_MS_CALC
*    @see SPCCalculatedValue#SPC_RANGE_VSS_CALC
*    @see SPCCalculatedValue#SPC_PROCESS_CAPABILITY_CALC
*    */
    public double GetCalculatedValueStatistic(int stattype)
    {
        double value = 0;
        // Only flagged-valid values enter the statistic.
        DoubleArray vtemp = new DoubleArray();
        IntArray allSamplesPerGroup = samplesPerGroup;

        // samplesPerGroup is swapped for a filtered copy so its indices line up with vtemp for the
        // VSS weighting. The full list is restored after the call.
        samplesPerGroup = new IntArray();
        for (int i = 0; i < calculatedValues.Length; i++)
            if (validValueFlags[i])
            {
                vtemp.Add(calculatedValues[i]);
                // The check is needed because only VSS types fill samplesPerGroup, so it may be
                // shorter than calculatedValues.
                if (i < allSamplesPerGroup.Length) samplesPerGroup.Add(allSamplesPerGroup[i]);
            }

        value = CalculateHistoryStatistic(vtemp, stattype);
        samplesPerGroup = allSamplesPerGroup;

        return value;
    }

/** Checks the validity flag of the calculated value at a given index
*    @param index index of the calculated value element
*    @return returns true if the calculated value is valid
*    @see SPCCalculatedValueRecord#GetCalculatedValues()
*    @see SPCCalculatedValueRecord#ValidValueFlags */

    public bool IsValueValid(int index)
    {


        // An index outside the flag array counts as valid.
        bool value = true;
    
        if (index >= 0 && index < validValueFlags.Length)
            value = validValueFlags[index];   

        return value;
    }

/** Checks the validity flag of the last inserted calculated value
*    @return returns true if the calculated value is valid
*    @see SPCCalculatedValueRecord#GetCalculatedValues()
*    @see SPCCalculatedValueRecord#ValidValueFlags
*    */
    public bool IsValueValid()
    {
       bool value = true;

       // On an empty record the index is -1, and the method returns true.
       int index = validValueFlags.Length - 1;

       if (index >= 0 && index < validValueFlags.Length)
               value = validValueFlags[index];

       return value;
    }

/** Value description used in the chart during SPC creation. */
    public String ValueDescription
        {
            set { valueDescription = value; }
            get { return valueDescription; }
        }

/** Calculation type used in the chart during SPC creation.  */
    public int CalculationType
    {
        set { calculationType = value; }
        get { return calculationType; }
    }

        /** Calculated value. */
    public double CalculatedValue
    {
        // Assigning appends a new point and flag rather than replacing the last one, so each
        // assignment adds a point to the history.
        set { 
            calculatedValue = value;
            calculatedValues.Add(calculatedValue);
            validValueFlags.Add(true);
        }
        get {
            double v = 0;

            // A capability record, when present, supplies the value in place of this record's own
            // value.
            if (processCapabilitySrc != null)
                v = processCapabilitySrc.currentValue;
            else
                v = calculatedValue;
            
            // An invalid latest point is reported as double.MaxValue, which acts as a marker
            // value.
            if (!IsValueValid())
                v = double.MaxValue;

            return v;
        
        }
    }

    /** Calculated values array */
    public double[] CalculatedValues
    {
        set {

            // Only existing indices are overwritten. Extra input values are ignored, and the array
            // never grows here.
            for (int i = 0; i < value.Length; i++)
            {
                if (i < calculatedValues.Length)
                    calculatedValues[i] = value[i];
            }
        }
        get {

            double[] someValues = null;

            if (processCapabilitySrc != null)
                someValues = processCapabilitySrc.currentValues.GetElements();
            else
                someValues = calculatedValues.GetElements();

            // Invalid entries come back as double.MaxValue. The loop indexes validValueFlags by
            // the length of the returned array.
            for (int i = 0; i < someValues.Length; i++)
                if (!validValueFlags[i])
                    someValues[i] = double.MaxValue;

            return someValues;

        }
    }

    /** Count of number of samples per subgroup. */
    public int[] SamplesPerGroup
    {
        set {

            // Overwrites existing entries only. The array keeps its length, and extra input values
            // are ignored.
            for (int i = 0; i < value.Length; i++)
            {
                if (i < samplesPerGroup.Length)
                    samplesPerGroup[i] = value[i];
            }
        }
        get {

            return samplesPerGroup.GetElements();
        
        }
    }

    /** Valid value flag for calculated and sampled value arrays. */
    public BoolArray ValidValueFlags {
        get { return validValueFlags; }
    }

    /** Array of sampled values last used. */
    public double[] MostRecentSampledValues
    {
        set {

            // Overwrites existing entries only. The array keeps its length, and extra input values
            // are ignored.
            for (int i = 0; i < value.Length; i++)
            {
                if (i < mostRecentSampledValues.Length)
                    mostRecentSampledValues[i] = value[i];
            }
        }
        get {

            // Valid only after a subgroup has been set; before that, or after Reset, the field is
            // null.
            return mostRecentSampledValues.GetElements();

        }
    }

/** Lambda value of the EWMA algorithm. See the {@link SPCCalculatedValue#SPC_EWMA_CALC}. */
    public double EWMA_Lambda
    {
        set { ewma_Lambda = value; }
        get { return ewma_Lambda; }
    }

/** Starting value of the EWMA algorithm.  See the {@link SPCCalculatedValue#SPC_EWMA_CALC}.*/
    public double EWMA_StartingValue
    {
        set { ewma_StartingValue = value; }
        get { return ewma_StartingValue; }
    }


/** Set the width of the moving average (MA).  See the {@link SPCCalculatedValue#SPC_MA_CALC}. */
    public int MA_w
    {
        get { return ma_w; }
        set { ma_w = value;
            // Clears the MA window so the average restarts at the new width. mrBuffer is not
            // cleared here.
            maBuffer = new DoubleArray();
        }
    }


/** SPCProcessCapabilityRecord object. */
    public SPCProcessCapabilityRecord ProcessCapabilitySrc
    {
        get { return processCapabilitySrc; }
        set { processCapabilitySrc = value; }
    }

/** Number of opportunities for a defect per process.  Used for calculating 
* number of defects per million and defects per million opportunities. */
    public int DefectOpportunitiesPerUnit
    {
        get { return defectOpportunitiesPerUnit; }
        // Values below 1 are raised to 1, which keeps the defects-per-million divisor non-zero.
        set { defectOpportunitiesPerUnit = Math.Max(1,value); }
    }




}
}
