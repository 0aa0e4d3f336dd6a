/*
 * Builds a probability scatter chart from paired X and Y arrays. The arrays are stored, with Y
 * optionally divided by 100, loaded into a scatter dataset, and used to autoscale a shared
 * probability coordinate system with a padded X range. InitDefaults creates the backgrounds, the
 * linear X axis, left and right probability Y axes, a sigma axis, labels, titles, grids, the
 * scatter plot and the data tooltip, all bound to coordinateSystem. BuildChart prepares the
 * dataset on first use, optionally clears the target view, recomputes axis placement from the
 * current scale and adds every object to that view. Static default fonts are shared by all
 * instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Chart control that owns every chart object it draws and registers them with a ChartView in
	/// BuildChart.
	/// </summary>
	public class ProbabilityChart : ChartView
	{

        #region Member Variables

        /// <summary>
        /// Designer container; released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the X values and the possibly rescaled Y values that probabilityPlot draws; filled
        /// by InitProbabilityDatasets.
        /// </summary>
        internal SimpleDataset probabilityDataset = new SimpleDataset();

        /// <summary>
        /// Raw input arrays as given by the caller; the Y values are not divided here, only the
        /// copy sent to probabilityDataset is.
        /// </summary>
        internal DoubleArray xValues = new DoubleArray();
        internal DoubleArray yValues = new DoubleArray();

        /// <summary>
        /// Single coordinate system shared by the backgrounds, axes, titles and plot created in
        /// InitDefaults, so autoscaling it moves them all together.
        /// </summary>
        internal ProbabilityCoordinates coordinateSystem = new ProbabilityCoordinates();

        /// <summary>
        /// These field initializers are built without a coordinate system; InitDefaults replaces
        /// them with instances bound to coordinateSystem.
        /// </summary>
        internal Background graphBackground = new Background(null, 0, Color.White);
        internal Background plotBackground = new Background(null, 1, Color.White);

        internal LinearAxis xAxis = new LinearAxis(null, LinearAxis.X_AXIS);
        internal NumericAxisLabels xAxisLab = new NumericAxisLabels();

        /// <summary>
        /// Replaced in InitDefaults by the three-argument constructor, whose last argument is false
        /// here and true for yAxis2.
        /// </summary>
        internal ProbabilityAxis yAxis1 = new ProbabilityAxis(null, ProbabilityAxis.Y_AXIS); // prime y-axis - left side
        internal ProbabilityAxis yAxis2 = new ProbabilityAxis(null, ProbabilityAxis.Y_AXIS); // twins y-Axis - right side
        internal NumericAxisLabels yAxisLab1 = new NumericAxisLabels();
        internal NumericAxisLabels yAxisLab2 = new NumericAxisLabels();

        /// <summary>
        /// Sits at the right end of the X range; its intercept is refreshed in BuildChart after
        /// scaling.
        /// </summary>
        internal ProbabilitySigmaAxis sigmaAxis = new ProbabilitySigmaAxis(null, ProbabilitySigmaAxis.Y_AXIS);
        internal NumericAxisLabels sigmaAxisLab = new NumericAxisLabels();

        internal AxisTitle yAxisTitle = new AxisTitle();
        internal AxisTitle xAxisTitle = new AxisTitle();

        internal Grid yGrid = new Grid();
        internal Grid xGrid = new Grid();

        /// <summary>
        /// Line and symbol attributes handed to probabilityPlot; symbolSize is copied into it only
        /// when InitDefaults runs.
        /// </summary>
        internal ChartAttribute plotAttrib = new ChartAttribute(Color.Blue, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Blue);
        internal int symbolSize = 8;

        internal SimpleScatterPlot probabilityPlot = new SimpleScatterPlot();

        internal ChartTitle mainTitle = new ChartTitle();
        internal ChartTitle subHead = new ChartTitle();
        internal ChartTitle footer = new ChartTitle();

        /// <summary>
        /// Constructed with no owner; InitDefaults attaches it to this control and it is never
        /// replaced there, so settings made on it survive later InitDefaults calls.
        /// </summary>
        internal DataToolTip datatooltip = new DataToolTip(null);
        internal NumericLabel xValueTemplate = new NumericLabel();
        internal NumericLabel yValueTemplate = new NumericLabel();
        internal ChartText textTemplate = new ChartText();
        internal ChartSymbol toolTipSymbol = new ChartSymbol();

        /// <summary>
        /// Cloned into coordinateSystem.GraphBorderFrame on each BuildChart, so changes here take
        /// effect on the next build.
        /// </summary>
        internal Rectangle2D defaultGraphBorder = new Rectangle2D(0.15, 0.15, 0.70, 0.70); // size of chart graph area as a fraction of the control

        /// <summary>
        /// When true, each Y value is divided by 100 before plotting, so an input of 50 is plotted
        /// as 0.5.
        /// </summary>
        internal bool divideYBy100 = true;

        // Allows for adjustment to min and max autoscaling range to allow for the unused dynamic range in the chart
        internal double autoScaleAdjustPercent = 0.05;
        /// <summary>
        /// False until InitProbabilityDatasets has loaded data; BuildChart checks it to decide
        /// whether to build the dataset first.
        /// </summary>
        internal bool datasetInitFlag = false;
        /// <summary>
        /// When true, BuildChart clears the view's object list before adding, so repeated builds do
        /// not stack duplicate objects.
        /// </summary>
        internal bool resetOnDraw = true;

        // Chart strings
        internal string xAxisTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.probabilityChartXAxisTitle);
        internal string yAxisTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.probabilityChartYAxisTitle);
        internal string mainTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.probabilityChartMainTitle);

        #endregion
        #region StaticMemberVariables

        /// <summary>
        /// Read once when the static fonts below are created; changing it later does not rebuild
        /// those fonts.
        /// </summary>
        internal static String defaultChartFontString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);

        internal static Font defaultAxisLabelsFont = new Font(defaultChartFontString, 10, FontStyle.Regular);
        internal static Font defaultAxisTitleFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultMainTitleFont = new Font(defaultChartFontString, 14, FontStyle.Bold);
        internal static Font defaultSubHeadFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultFooterFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultToolTipFont = new Font(defaultChartFontString, 10, FontStyle.Regular);
        /// <summary>
        /// Uses a fixed font family rather than defaultChartFontString.
        /// </summary>
        internal static Font defaultSigmaFont = new Font("Symbol", 10, FontStyle.Bold);
        #endregion

        #region Member Functions
        #region ConstructorAndInitFunctions

        /// <summary>
        /// Creates a chart with empty data; nothing is plotted until arrays are supplied, since
        /// InitProbabilityDatasets returns early on empty input.
        /// </summary>
        public ProbabilityChart()
		{
            InitializeComponent();
            InitDefaults();
        }

		/// <summary>
		/// Stores the data and builds the default chart objects in one step.
		/// </summary>
		public ProbabilityChart(double[] xvalues, double[] yvalues)
		{
            InitializeComponent();
            InitProbabilityChart(xvalues, yvalues);
		}
		
		/// <summary>
		/// Replaces the data and clears datasetInitFlag so the next BuildChart reloads the dataset.
		/// It also reruns InitDefaults, which recreates the axes, labels, titles, grids and plot,
		/// so settings made on the old objects are lost.
		/// </summary>
		public void InitProbabilityChart(double[] xvalues, double[] yvalues)
		{

            // The arrays are set but not checked against each other for equal length here.
            xValues.SetElements(xvalues);
            yValues.SetElements(yvalues);
            datasetInitFlag = false;
			InitDefaults();
		}

		/// <summary>
		/// Creates the chart objects with default fonts, formats and colors and binds each one to
		/// coordinateSystem. Static default fonts and the title strings are read now, so later
		/// changes to them apply only to charts initialized afterward.
		/// </summary>
		private void InitDefaults()
		{
			// create chart objects 
			// initializes with all defaults
			graphBackground = new Background( coordinateSystem, 0, Color.White);
			plotBackground = new Background( coordinateSystem, 1, Color.White);

			
			xAxis = new LinearAxis(coordinateSystem,LinearAxis.X_AXIS);
			// The last argument selects the axis variant; yAxis1 and yAxis2 differ only in it.
			yAxis1 = new ProbabilityAxis(coordinateSystem,LinearAxis.Y_AXIS, false);
			yAxis2 = new ProbabilityAxis(coordinateSystem,LinearAxis.Y_AXIS, true);

            sigmaAxis = new ProbabilitySigmaAxis(coordinateSystem, ProbabilitySigmaAxis.Y_AXIS);
            // Placed at the current right edge of the X range; BuildChart sets it again once the
            // real scale is known.
            sigmaAxis.AxisIntercept = coordinateSystem.GetStopX();
            sigmaAxis.AxisTickDir = 2;
            sigmaAxis.AxisMajorTickLength = 40.0;
            sigmaAxisLab = new NumericAxisLabels(sigmaAxis);
            sigmaAxisLab.SetTextFont(defaultSigmaFont);
            sigmaAxisLab.SetAxisLabelsFormat(12);

			xAxisLab  =  new NumericAxisLabels(xAxis);
			xAxisLab.SetTextFont(defaultAxisLabelsFont);
			yAxisLab1 = new NumericAxisLabels(yAxis1);
            yAxisLab1.AxisLabelsFormat = 10;
            yAxisLab1.AxisLabelsDecimalPos = 1;
			yAxisLab1.SetTextFont(defaultAxisLabelsFont);
			yAxisLab2 = new NumericAxisLabels(yAxis2);
            yAxisLab2.AxisLabelsFormat = 10;
            yAxisLab2.AxisLabelsDecimalPos = 1;
			yAxisLab2.SetTextFont(defaultAxisLabelsFont);

			// Both axis titles are built from the strings loaded when the instance was created.
			yAxisTitle = new AxisTitle(yAxis1, defaultAxisTitleFont, yAxisTitleString);
            xAxisTitle = new AxisTitle(xAxis, defaultAxisTitleFont, xAxisTitleString);
                
            // Both grids are drawn against xAxis and yAxis1, so the grid follows the left
            // probability axis.
            xGrid = new Grid(xAxis, yAxis1, 0, 0);
            yGrid = new Grid(xAxis, yAxis1, 1, 2);

            // Applied before the plot is built, so the plot uses the current symbolSize.
            plotAttrib.SetSymbolSize(symbolSize);

			probabilityPlot = new SimpleScatterPlot(coordinateSystem, probabilityDataset, 5, plotAttrib);			
			// these are chart objects that are NOT axes.
			mainTitle = new ChartTitle(coordinateSystem, defaultMainTitleFont, mainTitleString, 0, 0);		// chart main title
			subHead = new ChartTitle(coordinateSystem, defaultSubHeadFont, "", 1, 0);					// chart subhead
			footer = new ChartTitle(coordinateSystem, defaultFooterFont, "", 2, 0);						// chart footer

			// Set the resize mode
			SetResizeMode(1);

            datatooltip.SetChartObjComponent(this); // must be set after datatooltip was constructed
            // Templates that format the X and Y values shown in the tooltip.
            xValueTemplate = new NumericLabel(defaultToolTipFont, 1, 3);
            yValueTemplate = new NumericLabel(defaultToolTipFont, 1, 5);
            textTemplate = new ChartText(defaultToolTipFont, "");
            // Gives tooltip text a filled background in a light yellow color.
            textTemplate.SetTextBgColor(Color.FromArgb(255, 255, 204));
            textTemplate.SetTextBgMode(true);
            // Marker drawn at the data point under the tooltip, with size 10.
            toolTipSymbol = new ChartSymbol(null, 1, new ChartAttribute(Color.Green));
            toolTipSymbol.SetSymbolSize(10);
            datatooltip.SetTextTemplate(textTemplate);
            datatooltip.SetXValueTemplate(xValueTemplate);
            datatooltip.SetYValueTemplate(yValueTemplate);
            datatooltip.SetDataToolTipFormat(3);
            datatooltip.SetToolTipSymbol(toolTipSymbol);

            //To change the properties of the ToolTip just obtain the
            //DataToolTip from the ChartView and change the properties
            //of yourChartView.Datatooltip
            datatooltip.SetEnable(true);



		}
		#endregion

		// -------------------------------------------------------
		// MEMBER FUNCTIONS
		// -------------------------------------------------------

		#region MemberFunctions
		public void Copy(ProbabilityChart source)
		{
			// A null source is ignored and leaves this chart unchanged.
			if(source != null)
			{
				// Copies the ChartView state before the chart objects are replaced with clones.
				base.Copy(source);

				probabilityDataset = (SimpleDataset) source.probabilityDataset.Clone();
				xValues = (DoubleArray) source.xValues.Clone();
				yValues= (DoubleArray) source.yValues.Clone();
			
				coordinateSystem= (ProbabilityCoordinates) source.coordinateSystem.Clone();
				graphBackground= (Background) source.graphBackground.Clone();
				plotBackground = (Background) source.plotBackground.Clone();

				xAxis= (LinearAxis) source.xAxis.Clone();
				xAxisLab= (NumericAxisLabels) source.xAxisLab.Clone();
				yAxis1= (ProbabilityAxis) source.yAxis1.Clone();
				yAxis2= (ProbabilityAxis) source.yAxis2.Clone();
				yAxisLab1= (NumericAxisLabels) source.yAxisLab1.Clone();
				yAxisLab2= (NumericAxisLabels) source.yAxisLab2.Clone();

				sigmaAxis= (ProbabilitySigmaAxis) source.sigmaAxis.Clone();
				sigmaAxisLab= (NumericAxisLabels) source.sigmaAxisLab.Clone();

				yAxisTitle= (AxisTitle) source.yAxisTitle.Clone();
				xAxisTitle= (AxisTitle) source.xAxisTitle.Clone();
				
				yGrid= (Grid) source.yGrid.Clone();
				xGrid= (Grid) source.xGrid.Clone();

				// Plain values are assigned directly; the chart objects above and below are
				// cloned.
				symbolSize = source.symbolSize;

				probabilityPlot = (SimpleScatterPlot) source.probabilityPlot.Clone();
				mainTitle= (ChartTitle) source.mainTitle.Clone();
				subHead= (ChartTitle) source.subHead.Clone();
				footer= (ChartTitle) source.footer.Clone();

				datatooltip = (DataToolTip) source.datatooltip.Clone();
				xValueTemplate= (NumericLabel) source.xValueTemplate.Clone();
				yValueTemplate= (NumericLabel) source.yValueTemplate.Clone();
				textTemplate = (ChartText) source.textTemplate.Clone();
				toolTipSymbol= (ChartSymbol) source.toolTipSymbol.Clone();

				defaultGraphBorder = (Rectangle2D) source.defaultGraphBorder.Clone();
                divideYBy100 = source.divideYBy100;
			}
		}

        /// <summary>
        /// Loads the stored arrays into probabilityDataset and autoscales coordinateSystem from
        /// them. If either array is empty it returns without setting datasetInitFlag, so BuildChart
        /// retries on every build until data is present.
        /// </summary>
        public void InitProbabilityDatasets()
        {
            double[] tmpY = null;
            if (xValues.Length == 0 || yValues.Length == 0) return;

            // When divideYBy100 is true, the division below is applied to the array that
            // GetElements returns.
            tmpY = yValues.GetElements();
            if (divideYBy100)
            {
                for (int i = 0; i < tmpY.Length; i++) tmpY[i] = tmpY[i] / 100.0;
            }
            // The dataset name is a fixed label.
            probabilityDataset.InitDataset("Probability Data", xValues.GetElements(), tmpY);

            double minX, minY, maxX, maxY;

            // Extremes are read after any division, so the Y range is in plotted units.
            minX = probabilityDataset.GetDatasetMin(ChartDataset.X);
            maxX = probabilityDataset.GetDatasetMax(ChartDataset.X);
            minY = probabilityDataset.GetDatasetMin(ChartDataset.Y);
            maxY = probabilityDataset.GetDatasetMax(ChartDataset.Y);

            // Pad the min and max X values to create white space at both ends
            // of the chart
            double xpad = (maxX - minX) * autoScaleAdjustPercent;
            // Example: minX 10 and maxX 30 give xpad = 20 * 0.05 = 1, so the X scale runs from 9
            // to 31. If all X values are equal, xpad is 0 and no padding is added.
            minX -= xpad;
            maxX += xpad;

            // Autoscales both axes from the dataset first; the padded X limits are written after
            // it, so they replace whatever this call chose for X.
            coordinateSystem.AutoScale(probabilityDataset, 2, 2);

            // Overwrites the autoscaled X limits with the padded ones.
            coordinateSystem.ScaleStartX = minX;
            coordinateSystem.ScaleStopX = maxX;

            ((PhysicalCoordinates)coordinateSystem).AutoScale(2, 0);

            // Marks the dataset as loaded so BuildChart skips this work on later builds until
            // InitProbabilityChart clears the flag.
            datasetInitFlag = true;

        }

        /// <summary>
        /// Builds the chart into this control itself.
        /// </summary>
        public void BuildChart()
        {
            // Passes this control as the target view, so the objects are added to this control.
            BuildChart(this);
        }

		// initializes and adds all the ChartObj objects to the ChartView object
		public void BuildChart(ChartView chartVu)
		{
            // Loads data first so the scale is final before axes and intercepts are computed
            // below.
            if (!datasetInitFlag) InitProbabilityDatasets();
            if (resetOnDraw) chartVu.ResetChartObjectList();
            // A clone is assigned so the coordinate system does not hold the defaultGraphBorder
            // instance itself.
            coordinateSystem.GraphBorderFrame = (Rectangle2D) defaultGraphBorder.Clone(); // graph area - where ChartObjs are allowed to draw

			chartVu.AddChartObject(graphBackground);
			chartVu.AddChartObject(plotBackground);
            // Recomputes X axis ticks from the current scale before the axis is added.
            xAxis.CalcAutoAxis();
			chartVu.AddChartObject(xAxis);
			// Re-initialized on every build so both probability axes match the scale set by
			// InitProbabilityDatasets.
			yAxis1.InitProbabilityAxis(coordinateSystem,ProbabilityAxis.Y_AXIS, false);
			yAxis2.InitProbabilityAxis(coordinateSystem,ProbabilityAxis.Y_AXIS, true);
			
			chartVu.AddChartObject(yAxis1);
			chartVu.AddChartObject(yAxis2);
            // Recomputed after scaling; the intercept is reset to the current right edge because
            // the X range may have changed since InitDefaults.
            sigmaAxis.CalcAutoAxis();
            sigmaAxis.AxisIntercept = coordinateSystem.GetStopX();
            sigmaAxis.AxisTickDir = 2;
            chartVu.AddChartObject(sigmaAxis);

			chartVu.AddChartObject(sigmaAxisLab);
			chartVu.AddChartObject(xAxisLab);
            // The decimal position is set again on every build before the labels are added.
            yAxisLab1.AxisLabelsDecimalPos = 1;
			chartVu.AddChartObject(yAxisLab1);
            yAxisLab2.AxisLabelsDecimalPos = 1;
			chartVu.AddChartObject(yAxisLab2);
			chartVu.AddChartObject(yAxisTitle);
			chartVu.AddChartObject(xAxisTitle);	
			chartVu.AddChartObject(xGrid);
            chartVu.AddChartObject(yGrid);
			chartVu.AddChartObject(probabilityPlot);
			chartVu.AddChartObject(mainTitle);
			chartVu.AddChartObject(subHead);
			chartVu.AddChartObject(footer);
			// Only the view passed in gets the tooltip as its mouse listener.
			chartVu.SetCurrentMouseListener(datatooltip);// attach the tooltip as the current mouselistener 
		}




		/// <summary>
		/// Adds nothing to the base drawing; the chart objects registered by BuildChart are what
		/// appear.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
		}
		#endregion // MemberFunctions
		#region EncapsulationPropertyFunctions
		// -------------------------------------------------------
		// PROPERTY FUNCTIONS
		// -------------------------------------------------------

 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultAxisLabelsFont
		{
			// Static and shared by all instances; InitDefaults reads it for the X and Y axis
			// labels.
			get { return defaultAxisLabelsFont; }
			set { defaultAxisLabelsFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  static Font DefaultAxisTitleFont
		{
			get { return defaultAxisTitleFont; }
			// Used for both axis titles when InitDefaults runs.
			set { defaultAxisTitleFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  static Font DefaultMainTitleFont
		{
			get { return defaultMainTitleFont; }
			set { defaultMainTitleFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultSubHeadFont
		{
			// Used for the subhead, which starts with an empty string.
			get { return defaultSubHeadFont; }
			set { defaultSubHeadFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultFooterFont
		{
			get { return defaultFooterFont; }
			set { defaultFooterFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultToolTipFont
		{
			get { return defaultToolTipFont; }
			set { defaultToolTipFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultSigmaFont
		{
			// Used for the sigma axis labels.
			get { return defaultSigmaFont; }
			set { defaultSigmaFont = value; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericLabel XValueTemplate
        {
            // Same instance the tooltip formats X values with, so changes here affect the tooltip
            // directly.
            get { return xValueTemplate; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericLabel YValueTemplate
        {
            get { return yValueTemplate; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartText TextTemplate
        {
            get { return textTemplate; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle2D DefaultGraphBorder
        {
            // The value set here is cloned into the coordinate system on the next BuildChart; the
            // setter does not check it for null.
            get { return defaultGraphBorder; }
            set { defaultGraphBorder = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute PlotAttrib
        {
            // Changes here apply to the plot, which was built with this same attribute object.
            get { return plotAttrib; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SymbolSize
        {
            get { return symbolSize; }
            // Stored only; it reaches plotAttrib the next time InitDefaults runs, for example
            // through InitProbabilityChart.
            set { symbolSize = value; }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SimpleDataset ProbabilityDataset
		{
			get { return probabilityDataset; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DoubleArray XValues
		{
			// Returns the live array; changing its contents after the dataset is loaded has no
			// effect until datasetInitFlag is cleared.
			get { return xValues; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DoubleArray YValues
		{
			get { return yValues; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProbabilityCoordinates CoordinateSystem
		{
			// Shared by every chart object, so rescaling it here moves all of them.
			get { return coordinateSystem; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Background GraphBackground
		{
			get { return graphBackground; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Background PlotBackground
		{
			get { return plotBackground; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinearAxis XAxis
		{
			get { return xAxis; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProbabilityAxis YAxis1
		{
			get { return yAxis1; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProbabilityAxis YAxis2
		{
			get { return yAxis2; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProbabilitySigmaAxis SigmaAxis
		{
			get { return sigmaAxis; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels SigmaAxisLab
		{
			get { return sigmaAxisLab; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels XAxisLab
		{
			get { return xAxisLab; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels YAxisLab1
		{
			get { return yAxisLab1; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels YAxisLab2
		{
			get { return yAxisLab2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisTitle YAxisTitle
		{
			get { return yAxisTitle; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisTitle XAxisTitle
		{
			get { return xAxisTitle; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Grid XGrid
		{
			get { return xGrid; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Grid YGrid
		{
			get { return yGrid; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SimpleScatterPlot ProbabilityPlot
		{
			get { return probabilityPlot; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle MainTitle
		{
			get { return mainTitle; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle SubHead
		{
			get { return subHead; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle Footer
		{
			get { return footer; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataToolTip Datatooltip
		{
			// Same tooltip that BuildChart installs as the mouse listener; the existing setup
			// comment above refers to this accessor.
			get { return datatooltip; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartSymbol ToolTipSymbol
		{
			get { return toolTipSymbol; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ResetOnDraw
        {
            get { return resetOnDraw; }
            // Setting false lets BuildChart add to objects already in the view.
            set { resetOnDraw = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static String DefaultChartFontString
        {
            get { return defaultChartFontString; }
            set
            {
                // A null value is ignored, and the new name does not rebuild the static fonts
                // created from the old one.
                if (value != null) defaultChartFontString = value;
            }
        }



		#endregion /// EncapsulationProperty Functions


		// -------------------------------------------------------
		// Dispose and Windows code
		// -------------------------------------------------------	
		#region WindowsCode
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is always disposed, whether or not disposing is true.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets the designer name and default size of the control.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // ProbabilityChart
            // 
            this.Name = "ParetoDiagram";
            this.Size = new System.Drawing.Size(408, 264);

		}
		#endregion // WindowsCode
        #endregion
    }
}
