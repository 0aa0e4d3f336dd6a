using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// <para>The SPCBatchVariablesControlChart converts a SPCEventVariablesControlChart object to batch mode chart.
    /// SPC variables charts include: C_CHART, R_CHART, S_CHART, XBAR_R_CHART, XBAR_S_CHART,
    /// XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART CUSUM or
    /// EWMA charts.</para>
    /// @visibility Public
    /// </summary>
    public class SPCBatchVariableControlChart : SPCEventVariableControlChart
    {
        /// <summary>
        /// Created by InitializeComponent, except on the design-mode path of the parameterless
        /// constructor, where it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariablesControlChart. The default values are:
        /// ChartType  = SPCEventVariablesControlChart.C_CHART
        /// NumSamplesPerSubGroup =1 
        /// NumDataPointsInView = NumSamplesPerSubGroup </para>
        /// </summary>
        /// <remarks>Call InitSPCBatchVariablesControlChart to reinitialize the chart parameters</remarks>

        public SPCBatchVariableControlChart()
        {
            // In design mode the constructor stops here. The designer surface then gets the base
            // defaults, no container and no batch axis settings.
            if (IsDesignMode) return;
            InitializeComponent();

            // Only reached outside design mode. These values replace the defaults left by the
            // implicit base() call.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }

        /// <summary>
        /// <para>Constructs an SPCBatchVariableControlChart object of type charttype. Default number of samples per subgroup is 1.</para>
        /// </summary>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        public SPCBatchVariableControlChart(int charttype)
            : base(charttype)
        {
            // Unlike the parameterless constructor, this overload has no design-mode check, so it
            // always creates the container and sets the batch axis.
            InitializeComponent();
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariableControlChart.</para>
        /// </summary>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchVariablesControlChart to reinitialize the chart parameters.</remarks>
        public SPCBatchVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
            : base(charttype, numsamplespersubgroup, numdatapointsinview)
        {
            // The two counts pass to the base unchanged. This class adds only the container and
            // the axis settings.
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariablesControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Form object.</param>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchVariablesControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchVariableControlChart(Rectangle positionRect, Form parent, int charttype,
                                         int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numsamplespersubgroup, numdatapointsinview)
        {
            // The parent overloads differ only in the parent's type. Each must still set the axis
            // pair after the base call.
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariablesControlChart.</para>
        /// </summary> 
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Control object.</param>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchVariablesControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchVariableControlChart(Rectangle positionRect, Control parent, int charttype,
                                         int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }

        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariablesControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Panel object.</param>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchVariablesControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchVariableControlChart(Rectangle positionRect, Panel parent, int charttype,
                                         int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchVariablesControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent TabPage object.</param>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchVariablesControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchVariableControlChart(Rectangle positionRect, TabPage parent, int charttype,
                                         int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }

        /// <summary>
        /// <para>Initializes the chart as a batch Cusum chart.</para>
        /// </summary>
        /// <param name="charttype">Set to one of: SPCEventVariablesControlChart.C_CHART, R_CHART, S_CHART, XBAR_R_CHART,
        /// XBAR_S_CHART, XBAR_RANGE_CHART, I_MR_CHART, X_CHART_WITH_RANGE_CHART, IMR_INDIV_CHART, IMR_MOVING_RANGE_CHART,CUSUM or EWMA charts.</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <param name="mean">Set to a value for the assumed mean of the processl.</param>
        /// <param name="kvalue">Set to a value for the assumed value of k for the Cusum chart.</param>
        /// <param name="hvalue">Set to a value for the assumed value of h for the Cusum chart.</param>
        public void InitSPCBatchCusumControlChart(int charttype, int numsamplespersubgroup,
                                            int numdatapointsinview, double mean, double kvalue,
                                             double hvalue)
        {
            // Passes every argument unchanged to the event-chart CUSUM setup. The batch version
            // adds nothing to the calculation.
            InitSPCEventCusumControlChart(charttype, numsamplespersubgroup,
                numdatapointsinview, mean, kvalue, hvalue);

            // Reassigned after the event initialisation, so the batch axis settings are the last
            // ones written, whatever that call set.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }

        /// <summary>
        /// Unlike the attribute batch chart, this creates a container, so Dispose has something to
        /// release once this has run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // 
            // spcBatchVariableControlChart1
            // 
            this.Name = "SPCBatchVariableControlChart";
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the design-mode early return skipped InitializeComponent,
            // hence the check below.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
