using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
/// <summary>
/// The values that are associated with the detection of an out of control alarm for a control chart that can be forced,
/// so as to artificially cause out of control alarms to be generated.
/// </summary>
	public class SPCChartForceAlarm
{
    ///<value>Constant set to indicate no forcing is occurring.</value>
    ///<remarks> Used as a parameter value.</remarks>
        public const int NO_FORCING = 0;
    ///<value>Constant set to indicate normal values are forced onto the chart.</value>
    ///<remarks> Used as a parameter value.</remarks>
        public const int FORCE_NORMAL = 1;
    ///<value>Constant set to indicate to force abnormally low values onto the chart.</value>
    ///<remarks> Used as a parameter value.</remarks>
        public const int FORCE_LOW = 2;
    ///<value>Constant set to indicate to force abnormally high values onto the chart.</value>
    ///<remarks> Used as a parameter value.</remarks>
        public const int FORCE_HIGH = 3;


    ///<summary> Forcing action for first chart to be updated</summary>
    ///<remarks> NonUser API</remarks>
        internal int primaryForceChart { get; set; } = NO_FORCING;
    ///<summary> Forcing action for second chart to be updated</summary>
    ///<remarks> NonUser API</remarks>
    internal int secondaryForceChart { get; set; } = NO_FORCING;
    ///<summary> Forcing action for third chart to be updated</summary>
    ///<remarks> NonUser API</remarks>
    internal int thirdForceChart { get; set; } = NO_FORCING;

    ///<summary> Constructor</summary>
    ///<remarks> NonUser API</remarks>
    public SPCChartForceAlarm()
    {
    }
    ///<summary> Constructor</summary>
    ///<remarks> NonUser API</remarks>
    public SPCChartForceAlarm(int chart1)
	{
		// Charts that are not passed keep NO_FORCING.
		primaryForceChart = chart1;
	}
    ///<summary> Constructor</summary>
    ///<remarks> NonUser API</remarks>
    public SPCChartForceAlarm(int chart1, int chart2)
	{
		primaryForceChart = chart1;
		secondaryForceChart = chart2;
	}
    ///<summary> Constructor</summary>
    ///<remarks> NonUser API</remarks>
    public SPCChartForceAlarm(int chart1, int chart2, int chart3)
	{
		primaryForceChart = chart1;
		secondaryForceChart = chart2;
		thirdForceChart = chart3;
	}

	
    ///<summary> Get forcing value</summary>
    ///<param name="chartnum">[in] which value to retrieve primary (0), secondary (1) or third (2)</param>
    ///<remarks> NonUser API</remarks>
	public int GetForcingValue(int chartnum)
	{
		// This is the same lookup as GetForceAlarm, with the same result for unknown chart
		// numbers.
		return GetForceAlarm(chartnum);
	}

    ///<summary> Set forcing value</summary>
    ///<param name="chartnum">[in] which chart primary (0), secondary (1) or third (2)</param>
    ///<param name="value">[in] value to set the forcing constant to</param>
    ///<remarks> NonUser API</remarks>
	public void SetForceAlarm(int chartnum, int value)
	{
		// A chart number that is not one of the three SPCChartObjects constants is ignored and no
		// forcing value changes.
		switch (chartnum)
		{
			case SPCChartObjects.PRIMARY_CHART:
				primaryForceChart = value;
				break;
			case SPCChartObjects.SECONDARY_CHART:
				secondaryForceChart = value;
				break;
			case SPCChartObjects.THIRD_CHART:
				thirdForceChart = value;
				break;
		}
	}

	///<summary> Get forcing value</summary>
    ///<param name="chartnum">[in] chart value to retrieve</param>
    ///<remarks> NonUser API</remarks>
    ///<returns>Forcing constant value</returns>
	public int GetForceAlarm(int chartnum)
	{
		// An unknown chart number returns 0, which equals NO_FORCING.
		int forcedalarm = 0;
		switch (chartnum)
		{
			case SPCChartObjects.PRIMARY_CHART:
				forcedalarm = primaryForceChart;
				break;
			case SPCChartObjects.SECONDARY_CHART:
				forcedalarm = secondaryForceChart;
				break;
			case SPCChartObjects.THIRD_CHART:
				forcedalarm = thirdForceChart;
				break;
		}
		return forcedalarm;
	}


	///<summary> Check to see if a chart/limit combination should be forced to an alarm state  </summary>
    ///<param name="chartnum">[in] chart to check</param>
	///<param name="limittype">[in] which limit to check for alarm condition</param>
	///<remarks>Return true if that chart/limit combination is forced into an alarm state. NonUser API</remarks>
    ///<returns>Indication of a chart/limit combination is to be forced into an alarm state</returns>
	public bool CheckAlarmForcing(int chartnum, int limittype)
	{
		// Only FORCE_LOW with a lower-than limit, or FORCE_HIGH with a greater-than limit, returns
		// true. FORCE_NORMAL and any other limit type always return false.
		bool checkstatus = false;
		int forcevalue = GetForcingValue(chartnum);
		if (limittype == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT) //low limits.
			if (forcevalue == FORCE_LOW)
				checkstatus = true;
		// This check is separate from the low-limit check above, not an else branch of it.
		if (limittype == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT) //high limits
			if (forcevalue == FORCE_HIGH)
				checkstatus = true;
		return checkstatus;
	}

}


}
