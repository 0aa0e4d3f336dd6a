using System.Diagnostics;

using com.ixnerel.chart2dnet;
using System.Collections.Generic;

namespace com.ixnerel.spcchartnet
{
/// <summary>
/// The SPCChartBatchControlLimitCalculator class is used to update the control limits on an SPC chart that is the primary target of will be plotted in
/// an application displaying batch data i.e. an SPC chart where all the datapoints are provided at one time. The user passes the SPC chart they want updated 
/// to the object's constructor. The user then calls the 'ProcessChartData' method with the data. They then pass
/// a reference (the third parameter) to a DoubleArray object and this object will hold the updated limit values.
/// </summary>
///
public class SPCChartBatchControlLimitCalculator
{
    ChartCalendar startTime = new ChartCalendar();
    SPCChartBase sourceChart = null;
    SPCChartBase limitChart = null;
    SPCEventAttributeControlChart attributeEventChart = null;
    SPCEventVariableControlChart variableEventChart = null;

    /// <summary>
    ///   Construct a new SPCChartBatchControlLimitCalculator.
    /// </summary>
    public SPCChartBatchControlLimitCalculator(SPCChartBase sourcechart)
    {
        sourceChart = sourcechart;
        // Attribute chart types also need the number of sample categories, so they get a different
        // event chart type and initializer.
        if (!sourceChart.ChartData.IsAttributeControlChart(sourceChart.SPCChartType))
        {
            // limitChart and the typed field point to the same object. limitChart serves the
            // members shared through SPCChartBase.
            limitChart = variableEventChart = new SPCEventVariableControlChart();
            variableEventChart.InitSPCEventVariableControlChart(
                       sourceChart.SPCChartType,
                      sourceChart.ChartData.SampleSubgroupSize,
                      sourceChart.ChartData.NumRecordsPerChart);
        }
        else
        {
            limitChart = attributeEventChart = new SPCEventAttributeControlChart();
            attributeEventChart.InitSPCEventAttributeControlChart(sourceChart.SPCChartType,
                 sourceChart.ChartData.NumSampleCategories,
                sourceChart.ChartData.SampleSubgroupSize,
                    sourceChart.ChartData.NumRecordsPerChart);
        }
    }

    ///<summary> Process chart data supplied as a DoubleArray2D.  </summary>
    /// <param name="timestamps">[in] a TimeArray object consisting of an array of times associated with each row of data</param>
    /// <param name="data">[in] a DoubleArray2D where each row represents the samples taken for a specific time</param>
    /// <param name="limits">[in, out] a reference to a DoubleArray object whose values are set to the updated limit values</param>
    /// <remarks>Uses the 'data' and 'timestamps' inputs to calculate the updated control limit range values.</remarks>
    public void ProcessChartData(TimeArray timestamps, DoubleArray2D data, DoubleArray limits)
    {
        // These settings change only the internal limitChart. The source chart's display options
        // are left as they are.
        limitChart.HeaderStringsLevel = 0;
        limitChart.EnableDisplayOptionToggles = false;
        ProcessData(timestamps, data);

        // This must run after ProcessData so the limits come from the samples just added.
        limitChart.AutoCalculateControlLimits();

        DoubleArray limitsarray = GetControlLimits();

        double controlrangemean = 0;
        double controlrangescale = 1;


        double myrmean = 0;
        double myrscale = 1;
        // More than four values means indices 3 to 5 hold the secondary chart's center and upper
        // limit.
        bool hasRchart = (limitsarray.Length > 4)? true: false;



        controlrangemean = limitsarray[0];
        // Index 0 is the center and index 2 the upper limit, which sits 3 sigma above it, so sigma
        // = (upper - center) / 3. For example, center 10 and upper 16 give sigma 2. Index 1 is not
        // read.
        controlrangescale = (limitsarray[2] - limitsarray[0]) / 3.0;


        // Only the source chart's limits change here. The limitChart is used only to calculate
        // them.
        sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(SPCChartObjects.PRIMARY_CHART, controlrangemean, controlrangescale);

        if (hasRchart)
        {
            myrmean = limitsarray[3];
            myrscale = (limitsarray[5] - limitsarray[3]) / 3.0;
            sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(SPCChartObjects.SECONDARY_CHART, myrmean, myrscale);

        }
        // The caller receives the full array, including any secondary values. This happens after
        // the source chart has already been updated.
        limits.Copy(limitsarray);

    }
	///<summary> Process chart data supplied as a list of DoubleArrays.  </summary>
    /// <param name="timestamps">[in] a TimeArray object consisting of an array of times associated with each DoubleArray of data</param>
    /// <param name="data">[in] a List of DoubleArrays of data but each DoubleArray represents the samples taken for a specific time</param>
    /// <param name="limits">[in, out] a reference to a DoubleArray object whose values are set to the updated limit values</param>
    /// <remarks>Uses the 'data' and 'timestamps' inputs to calculate the updated control limit range values.</remarks>
    public void ProcessChartData(TimeArray timestamps, List<DoubleArray> data, DoubleArray limits)
    {
        limitChart.HeaderStringsLevel = 0;
        limitChart.EnableDisplayOptionToggles = false;
        ProcessData(timestamps, data);

        limitChart.AutoCalculateControlLimits();

        DoubleArray limitsarray = GetControlLimits();

        double controlrangemean = 0;
        double controlrangescale = 1;


        double myrmean = 0;
        double myrscale = 1;
        bool hasRchart = (limitsarray.Length > 4) ? true : false;



        controlrangemean = limitsarray[0];
        // This uses the same derivation as the DoubleArray2D overload, so keep the two in step.
        controlrangescale = (limitsarray[2] - limitsarray[0]) / 3.0;


        sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(SPCChartObjects.PRIMARY_CHART, controlrangemean, controlrangescale);

        if (hasRchart)
        {
            myrmean = limitsarray[3];
            myrscale = (limitsarray[5] - limitsarray[3]) / 3.0;
            sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(SPCChartObjects.SECONDARY_CHART, myrmean, myrscale);

        }
        limits.Copy(limitsarray);

    }

	///<summary> Get the control limit values.  </summary>
    /// <returns>DoubleArray containing updated limit values</returns>
    public DoubleArray GetControlLimits()
    {
        return (limitChart.ChartData.GetControlLimitValues());
    }

    private void ProcessData(TimeArray timestamps, DoubleArray2D data)
    {

        // In design mode no samples are loaded and no records are reset. The caller still
        // calculates and applies limits from whatever limitChart already holds.
        if (limitChart.IsDesignMode)
            return;


        // reset all control limits records.
        for (int i = 0; i < limitChart.ChartData.ControlLimitValues.Count; i++)
        {

            SPCControlLimitRecord cl1 = limitChart.ChartData.GetControlLimitRecord(i);
            cl1.Reset();
        }


        for (int row = 0; row < data.NumRows; row++)
        {
           // timestamps is indexed by row, so it needs at least data.NumRows entries.
           ChartCalendar newdate = timestamps[row];
           DoubleArray vals = new DoubleArray(data.GetRow(row));


           limitChart.ChartData.AddNewSampleRecord(newdate, vals);

        }


    }
    private void ProcessData(TimeArray timestamps, List<DoubleArray> data)
    {

        if (limitChart.IsDesignMode)
            return;


        // reset all control limits records.
        for (int i = 0; i < limitChart.ChartData.ControlLimitValues.Count; i++)
        {

            SPCControlLimitRecord cl1 = limitChart.ChartData.GetControlLimitRecord(i);
            cl1.Reset();
        }


        for (int row = 0; row < data.Count; row++)
        {
            // timestamps is indexed in step with the list, so it needs at least data.Count
            // entries.
            ChartCalendar newdate = timestamps[row];
            DoubleArray vals = data[row];


            limitChart.ChartData.AddNewSampleRecord(newdate, vals);

        }


    }

}
}
