using System;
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
    /// <para>The SPCBatchAttributeControlChart displays a batch SPC attribute chart by default. Attribute charts include:
    /// P, nP, C or U charts.</para>
    /// @visibility Public
    /// </summary>
    public class SPCBatchAttributeControlChart : SPCEventAttributeControlChart
    {
        /// <summary>
        /// Stays null in this class, because InitializeComponent here never creates a container.
        /// Dispose therefore has nothing of its own to release.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart. The default values are:
        /// ChartType  = SPCEventAttributeControlChart.C_CHART
        /// NumCategories = 30
        /// NumSamplesPerSubGroup =1 
        /// NumDataPointsInView = NumCategories*NumSamplesPerSubGroup </para>
        /// </summary>
        /// <remarks>Call InitSPCBatchAttributeControlChart to reinitialize the chart parameters</remarks>

        public SPCBatchAttributeControlChart() : base()
        {
            // Runs after the base constructor has finished, so the Name set in InitializeComponent
            // replaces any name the base class assigned.
            InitializeComponent();

            // Assigned after the base constructor has run, so the batch chart ends with automatic
            // ticks whatever the event chart chose as its default.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            // Batch charts label the x-axis numerically. Every constructor repeats these two
            // assignments, so a new constructor must repeat them too or it keeps the base class
            // axis settings.
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart. The default values are:
        /// ChartType  = SPCEventAttributeControlChart.C_CHART
        /// NumCategories = 30
        /// NumSamplesPerSubGroup =1 
        /// NumDataPointsInView = NumCategories*NumSamplesPerSubGroup </para>
        /// </summary>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart to reinitialize the chart parameters</remarks>
        public SPCBatchAttributeControlChart(int charttype)
            : base(charttype)
        {
            InitializeComponent();

            // Same pair as the default constructor. Only the chart type reaches the base here; the
            // counts keep their base defaults.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }

        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart. </para>
        /// </summary>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart to reinitialize the chart parameters.</remarks>
        public SPCBatchAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup,
                                        int numdatapointsinview)
            : base(charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            // The counts go to the base unchanged. Only the axis settings differ from the event
            // chart.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Form object.</param>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchAttributeControlChart(Rectangle positionRect, Form parent, int charttype, int numcategories,
                                        int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            // The parent overloads differ only in the parent's type. Each still needs this pair
            // after the base call.
            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Control object.</param>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchAttributeControlChart(Rectangle positionRect, Control parent, int charttype,
                                        int numcategories, int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent Panel object.</param>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchAttributeControlChart(Rectangle positionRect, Panel parent, int charttype, int numcategories,
                                        int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// <para>Constructs an chart object of type SPCBatchAttributeControlChart.</para>
        /// </summary>
        /// <param name="positionRect">Rectangle defining the boundaries of the graph in screen (pixel) coordinates.</param>
        /// <param name="parent">Parent TabPage object.</param>
        /// <param name="charttype">Set to one of SPCEventAttributeControlChart.P_CHART, N_P CHART, C OR U_CHART</param>
        /// <param name="numsamplespersubgroup">Number of samples in the group</param>
        /// <param name="numdatapointsinview">Total number of datapoints to be plotted</param>
        /// <remarks>Call InitSPCBatchAttributeControlChart  to reinitialize the chart parameters</remarks>
        public SPCBatchAttributeControlChart(Rectangle positionRect, TabPage parent, int charttype, int numcategories,
                                        int numsamplespersubgroup, int numdatapointsinview)
            : base(positionRect, parent, charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
            InitializeComponent();

            xAxisTickMode = ChartObj.TICK_RULE.AUTOMATIC_TICK;
            xAxisStringLabelMode = SPCChartObjects.AXIS_LABEL_MODE_NUMERIC;
        }
        /// <summary>
        /// Releases the designer container first, then hands off to the base, which disposes the
        /// chart itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This guard is required here because components is never assigned in this class.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(false) bracket the Name change without forcing a layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // spcBatchAttributeControlChart1
            // 
            this.Name = "SPCBatchAttributeControlChart";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Empty handler. Nothing in this file subscribes it to an event.
        /// </summary>
        private void SPCBatchAttributeControlChart_Load(object sender, System.EventArgs e)
        {
        }
    }
}
