using System;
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
	/// Event-based attribute SPC Control Chart.
	/// </summary>
	public class SPCEventAttributeControlChart : SPCChartBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//	Declared constructors

		public SPCEventAttributeControlChart()
		{
			// This call is required by the designer.
			InitializeComponent();
			// InitDefaults must run first. It sets SPCChartType to percent defective, which
			// SetChartTypeSpecificValues then reads. InitChart is not called on this path; the
			// Init methods call it.
			InitDefaults();
			SetChartTypeSpecificValues(SPCChartType);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs an event-based attribute SPC Control Chart by specifying the SPC chart type.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		public SPCEventAttributeControlChart(int charttype)
		{
			// This call is required by the designer.
			InitializeComponent();
			// InitDefaults runs before the assignment, so the given chart type replaces its
			// default type.
			InitDefaults();
			SPCChartType = charttype;
			// In every path shown, chart-type values are applied before InitChart.
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();

		}
		//*********************************************************************
		/// <summary>
		/// Initialize event-based attribute SPC Control Chart by specifying the SPC chart type.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		public void InitSPCEventAttributeControlChart(int charttype)
		{
			SPCChartType = charttype;
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based attribute SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		public void InitSPCEventAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview)
		{
			SPCChartType = charttype;
			// The trailing 1 fills the time-increment argument, in minutes, that the time variant
			// below passes explicitly.
			InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, 1);
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

//*********************************************************************
		/// <summary>
		/// Initialize event-based attribute SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <param name="timeincrementminutes">Minutes between data points when chart type is a time-based chart</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.TimeMinutes"/>
		public void InitSPCTimeAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
		{
			SPCChartType = charttype;
			// Same order as the event form, except the caller's minute increment is passed through
			// in place of 1.
			InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
		}

		//*********************************************************************
		/// <summary>
		/// Initialize event-based attribute SPC Control Chart chart type and size.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		public void InitSPCBatchAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview)
		{
			SPCChartType = charttype;
			InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, 1);
			SetChartTypeSpecificValues(SPCChartType);
			InitChart();
			// Runs after InitChart and replaces the time label mode set by InitDefaults, so batch
			// charts get default axis labels.
			xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_DEFAULT;
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based attribute SPC Control Chart using chart specification arguments.
		/// </summary>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.SPCChartType"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubGroupSamples"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumSubgoupsPerChart"/>
		/// <seealso cref="com.ixnerel.spcchartnet.SPCChartBase.NumDataPointsInView"/>
		///
		public SPCEventAttributeControlChart(int charttype,
			int numcategories, int numsamplespersubgroup,int numdatapointsinview)
		{
			// This call is required by the designer.
			InitializeComponent();
			InitDefaults();
			// The parameterless base constructor receives no sizes, so the Init call supplies type
			// and sizes through InitSPCChartBase.
			InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);

		}
		//*********************************************************************
		/// <summary>
		/// Constructs event-based attribute SPC Control Chart using Form as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Form that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventAttributeControlChart(Rectangle positionRect, Form parent, int charttype,
			int numcategories, int numsamplespersubgroup,int numdatapointsinview):base(positionRect,parent,charttype, numcategories, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			// InitDefaults runs after the base constructor and resets display flags and the chart
			// type. The Init call then reapplies charttype and the sizes given to the base.
			InitDefaults();
			InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based attribute SPC Control Chart using Control as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Control that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventAttributeControlChart(Rectangle positionRect, Control parent, int charttype,
			int numcategories, int numsamplespersubgroup,int numdatapointsinview):base(positionRect,parent,charttype, numcategories, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			// Same sequence as the Form overload: InitDefaults, then the Init call reapplies type
			// and sizes.
			InitDefaults();
			InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);
		}

		//*********************************************************************
		/// <summary>
		/// Constructs event-based attribute SPC Control Chart chart using Panel as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">Panel that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventAttributeControlChart(Rectangle positionRect, Panel parent, int charttype,
			int numcategories, int numsamplespersubgroup,int numdatapointsinview):base(positionRect,parent,charttype, numcategories, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			// Same sequence as the Form overload.
			InitDefaults();
			InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);
		}
			//*********************************************************************
		/// <summary>
		/// Constructs event-based attribute SPC Control Chart chart using TabPage as its parent container.
		/// </summary>
		/// <param name="positionRect">Bounding rectangle of the chart</param>
		/// <param name="parent">TabPage that contains the chart</param>
		/// <param name="charttype">SPC Control Chart type</param>
		/// <param name="numcategories">Number of samples in a subgroup</param>
		/// <param name="numsamplespersubgroup">Number of subgroups in each chart</param>
		/// <param name="numdatapointsinview">Number of data points in the display</param>
		public SPCEventAttributeControlChart(Rectangle positionRect, System.Windows.Forms.TabPage parent, int charttype,
			int numcategories, int numsamplespersubgroup,int numdatapointsinview):base(positionRect,parent,charttype, numcategories, 
			numsamplespersubgroup, numdatapointsinview,1)
		{
			// This call is required by the designer.
			InitializeComponent();
			// Same sequence as the Form overload.
			InitDefaults();
			InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);
		}


		private void SPCEventAttributeControlChart_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When called with disposing false, the component container is left alone and only the
			// base cleanup runs.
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
			this.SuspendLayout();
			this.Name = "SPCEventAttributeControlChart";
			this.ResumeLayout(false);
		}

		private void InitDefaults()
		{
			// Attribute charts show only the primary chart; the secondary chart is switched off
			// here.
			PrimaryChart.DisplayChart = true;	// false to turn it off (X-bar, C, U)
			SecondaryChart.DisplayChart = false;
			// With 0.12 and 0.90, the plot spans 0.78 of the horizontal range.
			GraphStartPosX = 0.12;	// left position of chart (.12-.225)
			GraphStopPosX = 0.90;	// right position of chart (.825-.875)
			SPCChartType = SPCControlChartData.PERCENT_DEFECTIVE_PARTS_CHART; // type of chart
			// The x-axis is scaled by data-point index rather than by time value.
			if (PrimaryChart != null)  xScaleMode = (int) ChartObj.MAP_MODE.SCALE_DATA_INDEX;
			xAxisTickMode = com.ixnerel.chart2dnet.ChartObj.TICK_RULE.USER_POINTS_PER_TICK;
			// Time labels are the default; the batch initializer replaces them with default
			// labels.
			XAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_TIME;
		}

		/// <summary>
		/// Every attribute type listed plots calculated value 0, except defects per million, which
		/// plots calculated value 1. A chart type not listed leaves ChartValueSource and
		/// ChartValueIndex as they were.
		/// </summary>
		private void SetChartTypeSpecificValues(int charttype)
		{
			switch(charttype) 
			{ 
				case SPCControlChartData.PERCENT_DEFECTIVE_PARTS_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.NUMBER_DEFECTIVE_PARTS_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.NUMBER_DEFECTS_PERUNIT_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.NUMBER_DEFECTS_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.FRACTION_DEFECTIVE_PARTS_CHART_VSS: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.PERCENT_DEFECTIVE_PARTS_CHART_VSS: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.NUMBER_DEFECTS_PERUNIT_CHART_VSS: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					PrimaryChart.ChartValueIndex = 0;		
					break;
				case SPCControlChartData.NUMBER_DEFECTS_PER_MILLION_CHART: 
					PrimaryChart.ChartValueSource = SPCChartObjects.CALCULATED_VALUE_SOURCE;	// Use calculated values
					// Defects per million reads the second calculated value rather than the first.
					PrimaryChart.ChartValueIndex = 1;		
					break;
			}

// The chart count follows SecondaryChart.DisplayChart. After InitDefaults it is 1.
spcChartNumberOfCharts = SecondaryChart.DisplayChart==true ? 2 : 1;

		}

	#endregion
	}
}
