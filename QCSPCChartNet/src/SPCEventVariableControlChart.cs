using System.Windows.Forms;
using System.Drawing;


using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Resources;



using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Event-based variable SPC Control Chart
	/// </summary>
	public class SPCEventVariableControlChart : SPCChartBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//	Declared constructors

		public SPCEventVariableControlChart()
		{
			// In design mode the constructor returns at once. No component, default or chart-type
			// setup runs for the designer surface.
			if (base.IsDesignMode == true) return;
			// This call is required by the designer.
			InitializeComponent();
			// InitDefaults has just set SPCChartType to 2, so the type-specific values applied
			// here are those of chart type 2.
			InitDefaults();
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based varible SPC Control Chart by specifying the SPC chart type.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		public SPCEventVariableControlChart(int charttype)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			// The chart type has to be assigned after InitDefaults, which resets it to 2, and
			// before SetChartTypeSpecificValues reads it.
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based variable SPC Control Chart by specifying the SPC chart type.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		public void InitSPCEventVariableControlChart(int charttype)
		{
			// This overload never calls InitSPCChartBase, so the subgroup size and the number of
			// points in view stay as they were before.
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based variable SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		public void InitSPCEventVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
		{
			SPCChartType = charttype;
			// Type-specific display settings are applied first. On the CUSUM path they are applied
			// a second time inside InitSPCEventCusumControlChart.
			SetChartTypeSpecificValues(SPCChartType);

			// Chart types 5 and 8 always get a subgroup size of 1, whatever the caller passed. For
			// example, type 5 with 4 samples per subgroup is built with 1.
			if((charttype == 5) || (charttype == 8))
				numsamplespersubgroup = 1;   // no need to ask for this parameter

			// CUSUM uses fixed arguments: mean 0, k 0.5 and h 5, which gives limits of +5 and -5.
			// That initializer calls InitChart itself, so only the else branch calls it here.
			if (charttype == SPCControlChartData.TABCUSUM_CHART)
				InitSPCEventCusumControlChart(SPCChartType,numsamplespersubgroup,numdatapointsinview,
									 0,0.5,5);
			else
			{
				// The subgroup size fills both size arguments of InitSPCChartBase, and the time
				// increment is fixed at 1.
				InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup,
					numdatapointsinview, 1);
				InitChart();
			}
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based variable SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <param name="timeincrementminutes">Minutes between data points when chart type is a time-based chart</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.TimeMinutes"/>
		public void InitSPCTimeVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
		{
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);
			// Chart types 5 and 8 always get a subgroup size of 1, as in the event-based
			// initializer.
			if((charttype == 5) || 
				(charttype == 8))
				numsamplespersubgroup = 1;   // no need to ask for this parameter

			if (charttype == SPCControlChartData.TABCUSUM_CHART)
			{
				// The CUSUM initializer passes an increment of 1 to InitSPCChartBase. The caller's
				// increment is written into chartData after it returns.
				InitSPCEventCusumControlChart(SPCChartType,numsamplespersubgroup,numdatapointsinview,
					0,0.5,5);
				chartData.timeIncrementMinutes = timeincrementminutes;
			}
			else
			{
				// On the non-CUSUM path the caller's increment goes straight into
				// InitSPCChartBase.
				InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, 
					numdatapointsinview, timeincrementminutes);
				InitChart();
			}
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based variable SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		public void InitSPCBatchVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
		{
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);
	
			// Chart types 5 and 8 always get a subgroup size of 1.
			if((charttype == 5) || 
				(charttype == 8))
				numsamplespersubgroup = 1;   // no need to ask for this parameter

			if (charttype == SPCControlChartData.TABCUSUM_CHART)
				InitSPCEventCusumControlChart(SPCChartType,numsamplespersubgroup,numdatapointsinview,
					0.0, 0.5, 5);
			else
			{
				InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, 
					numdatapointsinview, 1);
				InitChart();
			}

			// The chart count is recomputed after initialization. The axis label mode then
			// replaces the time label mode set by InitDefaults.
			CalcNumCharts();
			xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_DEFAULT;
		}

		//*********************************************************************
		/// <summary>
		/// Initializes an event-based variable CUSUM SPC Control Chart using chart specification arguments.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of samples in a subgroup</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <param name="mean">process mean</param>
		/// <param name="kvalue">cusum weighting coefficient</param>
		/// <param name="hvalue">cusum type II error</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		public void 
			InitSPCEventCusumControlChart(int charttype,
			int numsamplespersubgroup, int numdatapointsinview, double mean, double kvalue, double hvalue)
		{
			// Sets the type, applies type settings, builds the base with subgroup size in both
			// slots and increment 1, then overrides the limits and plot styles for CUSUM.
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);

			InitSPCChartBase(SPCChartType, numsamplespersubgroup, 
				numsamplespersubgroup, numdatapointsinview, 1);
			// Every calculated-value record gets the mean and k value. The h value is stored only
			// on chartData and in the limit slots.
			for(int i=0; i<chartData.NumCalculatedValues; i++)
			{
				SPCCalculatedValueRecord cs = chartData.GetCalculatedValueRecord(i);
				cs.processMean = mean;
				cs.cusumKValue = kvalue;
			}
			
			chartData.processMean = mean;
			chartData.cusumKValue = kvalue;
			chartData.cusumHValue = hvalue;

			// H, positive, negative, mean control limits
			ChartData.SetControlLimitValue(SPCChartObjects.SPC_UPPER_CONTROL_LIMIT, hvalue);
			ChartData.SetControlLimitValue(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT, -hvalue); 
			ChartData.SetControlLimitValue(SPCChartObjects.SPC_CONTROL_TARGET,mean);
			// Limit slots 5 and 4 get the same +h and -h as the upper and lower limits. With h 5
			// all four lines sit at +5 or -5.
			ChartData.SetControlLimitValue(5, hvalue);
			ChartData.SetControlLimitValue(4, -hvalue);

			// Both process variable series are drawn as bars on the primary chart. The second
			// series is the one the CUSUM case enables in SetChartTypeSpecificValues.
			PrimaryChart.processVariableData.SPCPlotObj.plotType = ChartConstants.PLOT_TYPE_BAR;
			PrimaryChart.processVariableData2.SPCPlotObj.plotType = ChartConstants.PLOT_TYPE_BAR;


			// InitChart runs after the limits and plot types are assigned. The limit enable flags
			// below are set after it.
			InitChart();
			// The primary chart shows only the +h and -h lines and hides the target line.
			PrimaryChart.EnableControlLimitItem(SPCChartObjects.SPC_CONTROL_TARGET,false);
            PrimaryChart.EnableControlLimitItem(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT, true);
            PrimaryChart.EnableControlLimitItem(SPCChartObjects.SPC_UPPER_CONTROL_LIMIT, true);
			SecondaryChart.EnableControlLimitItem(SPCChartObjects.SPC_CONTROL_TARGET,true);
			// Secondary chart disabled for CUSUM
			SecondaryChart.EnableControlLimitItem(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT, false);
			SecondaryChart.EnableControlLimitItem(SPCChartObjects.SPC_UPPER_CONTROL_LIMIT, false);

			((ChartText)PrimaryChart.YAxisTitle).TextString = "C-   C+";	// special labels

			// TABCUSUM hides the secondary chart, so the count comes out as 1.
			CalcNumCharts();
		}



		//*********************************************************************
		/// <summary>
		/// Constructs event-based variable SPC Control Chart using chart specification arguments.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		///
		public SPCEventVariableControlChart(int charttype,
			int numsamplespersubgroup, int numdatapointsinview)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

		}
		//*********************************************************************
		/// <summary>
		/// Constructs event-based varible SPC Control Chart using Form as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Form that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventVariableControlChart(Rectangle positionRect, Form parent, int charttype,
			int numsamplespersubgroup, int numdatapointsinview) : 
		base(positionRect, parent, charttype, numsamplespersubgroup, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based variable SPC Control Chart using Control as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Control that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventVariableControlChart(Rectangle positionRect, Control parent, int charttype,
			int numsamplespersubgroup, int numdatapointsinview) : 
		base(positionRect, parent, charttype, numsamplespersubgroup, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based varible SPC Control Chart chart using Panel as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Panel that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventVariableControlChart(Rectangle positionRect, Panel parent, int charttype,
			int numsamplespersubgroup, int numdatapointsinview): 
		base(positionRect, parent, charttype, numsamplespersubgroup, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based variable SPC Control Chart chart using TabPage as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">TabPage that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventVariableControlChart(Rectangle positionRect, System.Windows.Forms.TabPage parent, int charttype,
			int numsamplespersubgroup, int numdatapointsinview): 
		base(positionRect, parent, charttype, numsamplespersubgroup, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing == true && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		/// <summary>
		/// Layout and axis defaults shared by every constructor. SPCChartType is reset to 2 here,
		/// so it must run before any chart type is assigned.
		/// </summary>
		private void InitDefaults()
		{
			EnableTotalSamplesValues = false;
			PrimaryChart.DisplayChart = true;	// false to turn it off (X-bar, C, U)
			SecondaryChart.DisplayChart = true;	// true for R-chart
			GraphStartPosX = 0.200;	// left position of chart (.12-.225)
			GraphStopPosX = 0.875;	// right position of chart (.825-.875)
			SPCChartType = 2; // type of chart
			XScaleMode = (int) ChartObj.MAP_MODE.SCALE_DATA_INDEX;
			xAxisTickMode = com.ixnerel.chart2dnet.ChartObj.TICK_RULE.USER_POINTS_PER_TICK;
			XAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_TIME;
		}

		/// <summary>
		/// Chart types not listed leave every setting unchanged. Cases 1, 2, 3, 5 and 6 do not set
		/// DisplayChart, so visibility from InitDefaults or an earlier call carries over.
		/// </summary>
		private void SetChartTypeSpecificValues(int charttype)
		{

			switch(charttype) 
			{ 
				case SPCControlChartData.MEAN_RANGE_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				case 2: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				case 3: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				case 5: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				// Type 8 shows only the primary chart and sets no secondary value source.
				case 8: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
					break;
				case 6: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				case SPCControlChartData.EWMA_CHART: 
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.MA_CHART: 
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case 13: 
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;
				case 14: 
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;		
					break;

				// Both CUSUM series are drawn on the primary chart. The secondary chart is hidden
				// but still bound to calculated value index 2.
				case SPCControlChartData.TABCUSUM_CHART: 
					PrimaryChart.DisplayChart = true;	// both on same graph
					PrimaryChart.enableProcessVariableData2 = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;	
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex =  2;			
					break;
				// Type 16 is the only case that turns on the third chart.
				case 16: 
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					ThirdChart.DisplayChart = true;
					GraphStartPosX = 0.120;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					SecondaryChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					SecondaryChart.ChartValueIndex = 1;	
					ThirdChart.ChartValueSource= SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					ThirdChart.ChartValueIndex = 2;		
					break;

			}

			// The chart count must be derived after the display flags above are final.
			CalcNumCharts();

		}
		/// <summary>
		/// The count is 1 when the secondary chart is hidden, even if the third chart is displayed.
		/// Secondary alone gives 2, and secondary with third gives 3.
		/// </summary>
		private void CalcNumCharts()
		{
			spcChartNumberOfCharts = 1;
			if((SecondaryChart.DisplayChart == true) && (ThirdChart.DisplayChart == false)) spcChartNumberOfCharts = 2;
			if((SecondaryChart.DisplayChart == true) && (ThirdChart.DisplayChart == true)) spcChartNumberOfCharts = 3;

		}


		#endregion
	}
}
