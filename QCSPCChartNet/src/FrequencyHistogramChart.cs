using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using ArrayList = System.Collections.ArrayList;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// FrequencyHistogramChart -  X-Y plot with a histogram
	///
	/// </summary>
	public class FrequencyHistogramChart : ChartView
	{
		///<summary>Limits of the frequency bins.
		///</summary>
		internal DoubleArray frequencyLimits = new DoubleArray();

		///<summary>Double values of the bar data.
		///</summary>
		internal DoubleArray frequencyValues = new DoubleArray();

		///<summary>Initializes HG DataSet
		///</summary>
		internal GroupDataset histogramDataset = new GroupDataset();

		///<summary>The graph area coordinates.
		///</summary>
		internal CartesianCoordinates coordinateSystem = new CartesianCoordinates();

		///<summary>The group that makes up the graph area background.
		///</summary>
		internal Background graphBackground = new Background((PhysicalCoordinates) null, 0, Color.White);

		internal Background plotBackground = new Background((PhysicalCoordinates) null, 1, Color.White);

		///<summary>Initializes X Axis
		///</summary>
		internal LinearAxis xAxis = new LinearAxis((PhysicalCoordinates) null, 0);

		///<summary>Initializes Y Axis
		///</summary>
		internal LinearAxis yAxis = new LinearAxis((PhysicalCoordinates) null, 1);

		///<summary>X axis labels.
		///</summary>
		internal NumericAxisLabels xAxisLab = new NumericAxisLabels();

		///<summary>Y axis labels.
		///</summary>
		internal NumericAxisLabels yAxisLab = new NumericAxisLabels();

		internal AxisTitle xAxisTitle = new AxisTitle();

		internal AxisTitle yAxisTitle = new AxisTitle();

		///<summary>X Axis Grid.
		///</summary>
		internal Grid xGrid = new Grid();

		///<summary>Y Axis Grid.
		///</summary>
		internal Grid yGrid = new Grid();

		///<summary> Bar attributes.
		///</summary>
		internal ChartAttribute barAttrib = new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.LightBlue);

		///<summary>Frequency Histogram plot.
		///</summary>
		internal HistogramPlot frequencyHistogramPlot = new HistogramPlot();

		///<summary>Bar data value, full text and format.
		///</summary>
		internal NumericLabel barDataValue = new NumericLabel();

		///<summary>Main title.
		///</summary>
		internal ChartTitle mainTitle = new ChartTitle();

		///<summary>Subhead title.
		///</summary>
		internal ChartTitle subHead = new ChartTitle();

		///<summary>Footer.
		///</summary>
		internal ChartTitle footer = new ChartTitle();

		///<summary>Data tool tip enable flag and formats.
		///</summary>
		internal DataToolTip datatooltip = new DataToolTip((ChartView) null);

		///<summary>Border
		///</summary>
		internal Rectangle2D graphBorder = new Rectangle2D(0.15, 0.15, 0.70, 0.70);

		///<summary>horizontal or vertical
		///</summary>
		internal int chartOrientation = VERTICAL;

		///<summary> flag to initialize dataset at start
		///</summary>
		internal bool datasetInitFlag = false;

		///<summary> flag to reset chart object list for the current ChartView
		///</summary>
		internal bool resetOnDraw = true;

		///<summary> control line values
		///</summary>
		internal DoubleArray limitLineValues = new DoubleArray();

		///<summary> control line attributes
		///</summary>
		internal ArrayList limitLineAttributes = new ArrayList();

		///<summary> normal curve plot attributes
		///</summary>
		internal ChartAttribute normalCurveAttribute = new ChartAttribute(Color.Green, 2);

		///<summary> The area under the histogram
		///</summary>
		internal double histogramArea = 0.0;

		///<summary> boolean flag to indicate that the norm curve should be drawn
		///</summary>
		internal bool autoNormalCurve = true;

		///<summary> Limit label Format
		///</summary>
		internal NumericLabel limitValueLabelTemplate = null;

		///<summary> Number of decimal places to use to display the limit value
		///</summary>
		internal int limitValueDecs = 1;

		internal string xAxisTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.frequencyHistogramXAxisTitle);

		internal string yAxisTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.frequencyHistogramYAxisTitle);

		internal string mainTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.frequencyHistogramMainTitle);

		/// <summary>
		/// Initial default values for objects
		/// </summary>
		internal static string defaultChartFontString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);

		// Default font and color assignments
		internal static Font defaultDataValueFont = new Font(defaultChartFontString, 10, FontStyle.Bold);

		internal static Font defaultAxisLabelsFont = new Font(defaultChartFontString, 10, FontStyle.Bold);

		internal static Font defaultMainTitleFont = new Font(defaultChartFontString, 14, FontStyle.Bold);

		internal static Font defaultSubHeadFont = new Font(defaultChartFontString, 10, FontStyle.Bold);

		internal static Font defaultFooterFont = new Font(defaultChartFontString, 10, FontStyle.Bold);

		internal static Font defaultToolTipFont = new Font(defaultChartFontString, 10, FontStyle.Regular);

		/// <summary>
		/// Replaces the placeholder objects built by the field initializers with ones bound to
		/// coordinateSystem. The static default fonts are read here, so later font changes reach
		/// only charts created afterwards.
		/// </summary>
		private void	InitDefaults()
			{
				// graph coordinate backgound
				graphBackground = new Background(coordinateSystem, 0, Color.White);
				plotBackground = new Background(coordinateSystem, 1, Color.White);

				xAxis = new LinearAxis(coordinateSystem, 0);
				yAxis = new LinearAxis(coordinateSystem, 1);

				xAxisLab = new NumericAxisLabels(xAxis);
				xAxisLab.SetAxisLabelsDecimalPos(0);
				xAxisLab.SetTextFont(defaultAxisLabelsFont);

				yAxisLab = new NumericAxisLabels(yAxis);
				yAxisLab.SetAxisLabelsDecimalPos(0);
				yAxisLab.SetTextFont(defaultAxisLabelsFont);

				xAxisTitle = new AxisTitle(xAxis, defaultAxisLabelsFont, xAxisTitleString);
				yAxisTitle = new AxisTitle(yAxis, defaultAxisLabelsFont, yAxisTitleString);

				xGrid = new Grid(xAxis, yAxis, 0, 0);
				yGrid = new Grid(xAxis, yAxis, 1, 0);

				frequencyHistogramPlot = new HistogramPlot(coordinateSystem, histogramDataset, 0.0, barAttrib);

				frequencyHistogramPlot.BarJust = 1;
				frequencyHistogramPlot.BarOrient = chartOrientation;
				barDataValue = frequencyHistogramPlot.GetPlotLabelTemplate();
				barDataValue.SetTextFont(defaultDataValueFont);
				barDataValue.SetNumericFormat(1);
				barDataValue.SetColor(Color.Black);
				frequencyHistogramPlot.SetBarDatapointLabelPosition(5);
				frequencyHistogramPlot.SetPlotLabelTemplate(barDataValue);
				frequencyHistogramPlot.SetShowDatapointValue(true);
				// Segment attributes are sized to the dataset's current point count. This is why
				// the array constructor runs this after the dataset is built.
				frequencyHistogramPlot.InitSegmentAttributes(frequencyHistogramPlot.ChartObjAttributes, histogramDataset.GetNumberDatapoints());

				mainTitle = new ChartTitle(coordinateSystem, defaultMainTitleFont, mainTitleString);
				subHead = new ChartTitle(coordinateSystem, defaultSubHeadFont, "");
				footer = new ChartTitle(coordinateSystem, defaultFooterFont, "");

				datatooltip = new DataToolTip(this);
				datatooltip.XValueTemplate.TextFont = defaultToolTipFont;
				datatooltip.YValueTemplate.TextFont = defaultToolTipFont;
				datatooltip.TextTemplate.TextFont = defaultToolTipFont;
				// The tooltip decimal places set here are replaced in BuildChart by the axis label
				// decimals plus two.
				datatooltip.SetDataToolTipFormat(3);
				datatooltip.GetToolTipSymbol().SetSymbolNumber(0);
				datatooltip.SetEnable(true);
			}

		/// <summary>
		/// Initialize Frequency Histogram
		/// </summary>
		public void InitFrequencyHistogram(double[] frequencylimits, double[] frequencyvalues)
			{
				// The arrays are stored before the dataset is built, because the build reads both.
				frequencyValues.SetElements(frequencyvalues);
				frequencyLimits.SetElements(frequencylimits);
				InitFrequencyHistogramDataset();
			}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> Default constructor.
		/// </summary>
		public FrequencyHistogramChart()
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// The dataset here is still empty, so the histogram has no bar segments until data
				// is supplied and the chart is built.
				InitDefaults();
			}

		public FrequencyHistogramChart(double[] frequencylimits, double[] frequencyvalues)
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// The dataset is filled before InitDefaults so that the bar segment attributes
				// match the number of bins.
				InitFrequencyHistogram(frequencylimits, frequencyvalues);
				InitFrequencyHistogramDataset();
				InitDefaults();
			}

		public void BuildChart()
			{
				BuildChart(this);
			}

		/// <summary>
		/// Reset the chartobject lists in this ChartView Class
		/// </summary>
		public new void ResetChartObjectList()
			{
				// Clears the limit lines together with the chart objects. BuildChart's call
				// through a ChartView reference runs the ChartView version instead, because this
				// method hides rather than overrides it. Limit lines therefore survive that reset.
				base.ResetChartObjectList();
				limitLineValues.Reset();
				limitLineAttributes.Clear();
			}

		/// <summary>
		/// Turns the limits and raw values into one bar per pair of consecutive limits. Example:
		/// limits {0,5,10,20} give 3 bars centred at 2.5, 7.5 and 15 with widths 5, 5 and 10.
		/// </summary>
		public void InitFrequencyHistogramDataset()
			{
				DoubleArray histogramValues = new DoubleArray();
				SPCArrayStatistics.CalcFrequencyBins(frequencyValues, frequencyLimits, histogramValues);

				// One limit gives zero bars and leaves binwidth at 1.0. An empty limits array
				// makes numitems -1, and allocating a negative-length array throws.
				int numitems = frequencyLimits.Length - 1;
				int numdims = 2;
				double[] iv = new double[numitems];
				double[,] sv = new double[numdims,numitems]; // yvalue, barwidth

				double binwidth = 1.0;
				histogramArea = 0.0;
				for (int i = 0; i < numitems; ++i)
					{
						iv[i] = (frequencyLimits[i] + frequencyLimits[i+1])/2.0;
						sv[0, i] = histogramValues[i];
						binwidth = frequencyLimits[i+1] - frequencyLimits[i];
						sv[1,i] = binwidth;
						// The area sums width times count. Example: counts {2,4,1} with widths
						// {5,5,10} give 10+20+10=40. The normal curve uses this as its amplitude.
						histogramArea += binwidth*histogramValues[i];
					}

				// binwidth now holds the last bar's width, and it pads both ends of the x range.
				double minXbar = ChartSupport.GetMinimum(frequencyValues) - binwidth;
				double maxXbar = ChartSupport.GetMaximum(frequencyValues) + binwidth;
				double minYbar = 0.0;
				double maxYbar = ChartSupport.GetMaximum(histogramValues);

				histogramDataset.InitDataset("Frequency Data", iv, sv);

				// bounds
				if (chartOrientation == VERTICAL)
					coordinateSystem.SetPhysScale(minXbar, minYbar, maxXbar, maxYbar);
				else
					coordinateSystem.SetPhysScale(minYbar, minXbar, maxYbar, maxXbar);
						
				// This flag stops BuildChart from recomputing bins that were already built from
				// the current arrays.
				datasetInitFlag = true;
			}

		/// <summary>
		///  Label the major and minor grid lines, and axis border and title
		/// 
		/// </summary>
		public void BuildChart(ChartView chartVu)
			{
				// With resetOnDraw false, each build appends another full set of objects to the
				// view.
				if(resetOnDraw)
					chartVu.ResetChartObjectList();
				
				// Bins are computed only once. Changing the arrays after the first build needs
				// InitFrequencyHistogram to take effect.
				if (!datasetInitFlag) InitFrequencyHistogramDataset();

				// turn on auto scaling
				coordinateSystem.AutoScale(2, 2);

				// graph area border
				coordinateSystem.GraphBorderFrame = (Rectangle2D) graphBorder.Clone();

				// backgrounds
				graphBackground.ChartObjScale = coordinateSystem;
				chartVu.AddChartObject(graphBackground);
				// The plot background is added after the graph background.
				plotBackground.ChartObjScale = coordinateSystem;
				chartVu.AddChartObject(plotBackground);


				// Axis
				xAxis.InitAxis(coordinateSystem, 0);
				xAxis.LineColor = Color.Black;
				// Axes are initialised after AutoScale, so their ticks follow the auto-scaled
				// range.
				xAxis.CalcAutoAxis();
				chartVu.AddChartObject(xAxis);

				yAxis.InitAxis(coordinateSystem, 1);
				yAxis.CalcAutoAxis();
				chartVu.AddChartObject(yAxis);

				// labels
				xAxisLab.SetBaseAxis(xAxis);
				chartVu.AddChartObject(xAxisLab);

				yAxisLab.SetBaseAxis(yAxis);
				yAxisLab.SetAxisLabelsDecimalPos(0);
				chartVu.AddChartObject(yAxisLab);

				chartVu.AddChartObject(yAxisTitle);
				chartVu.AddChartObject(xAxisTitle);

				// Grids
				if (chartOrientation == VERTICAL)
					{
						xGrid.ChartObjClipping = 1;
						xGrid.ChartObjEnable = 0;
						chartVu.AddChartObject(xGrid);
						yGrid.ChartObjClipping = 1;
						chartVu.AddChartObject(yGrid);
					}
				else
					{
						xGrid.ChartObjClipping = 1;
						chartVu.AddChartObject(xGrid);
						yGrid.ChartObjClipping = 1;
						yGrid.ChartObjEnable = 0;
						chartVu.AddChartObject(yGrid);
					}

				// Plots
				frequencyHistogramPlot.BarOrient = chartOrientation;
				chartVu.AddChartObject(frequencyHistogramPlot);

				// Titles
				chartVu.AddChartObject(mainTitle);
				chartVu.AddChartObject(subHead);
				chartVu.AddChartObject(footer);

				datatooltip.SetChartObjComponent(chartVu);

				// set tool tip decimal pos
				int decpos = xAxisLab.AxisLabelsDecimalPos + 2;
				NumericLabel itooltemplate = (NumericLabel) datatooltip.XValueTemplate;
				(itooltemplate).DecimalPos = decpos;

				decpos = yAxisLab.AxisLabelsDecimalPos + 2;
				itooltemplate = (NumericLabel) datatooltip.YValueTemplate;
				(itooltemplate).DecimalPos = decpos;

				if (autoNormalCurve)
					AutoDrawNormalCurve(chartVu);

				// Limit lines are drawn here, after AutoScale has set the scale they span. Index
				// idx pairs each value with the attribute added alongside it.
				for (int idx = 0; idx < limitLineValues.Length; ++idx)
					{
						DrawFrequencyHistogramControlLines(chartVu, limitLineValues[idx], (ChartAttribute) limitLineAttributes[idx], true);
					}

				// The data tooltip becomes the view's mouse listener on every build.
				chartVu.SetCurrentMouseListener(datatooltip);
			}
		/// <summary>
		/// Add a limit line value and attribute to the lists
		/// </summary>
		public void AddFrequencyHistogramControlLine(double xvalue, ChartAttribute attrib)
			{
				limitLineValues.Add(xvalue);
				limitLineAttributes.Add(attrib);
			}

		/// <summary>
		/// Fits a normal curve to the raw values, scaled by the histogram area so its area matches
		/// the bars.
		/// </summary>
		internal void AutoDrawNormalCurve(ChartView chartvu)
			{
				double mean = SPCArrayStatistics.GetMean(frequencyValues);
				double stddev = SPCArrayStatistics.GetStandardDeviation(frequencyValues);
				DrawNormalCurve(chartvu, mean, stddev, histogramArea, normalCurveAttribute);
			}

		/// <summary>
		/// Samples 100 points from mean-5σ in steps of σ/10, ending at mean+4.9σ. Example: mean 10
		/// and σ 2 give x from 0 to 19.8 in steps of 0.2. A σ of zero makes every value NaN.
		/// </summary>
		public void DrawNormalCurve(ChartView chartvu, double mean, double stddev, double amp, ChartAttribute attrib)
			{
				double[] xval = new double[100];
				double[] yval = new double[100];
				double exponand = 0.0;
				double x = 0.0;
				double sum = 0.0;

				for (int i = 0; i < xval.Length; ++i)
					{
						x = mean - 5.0*stddev + i*(5.0*stddev)/50.0;
						exponand = -0.5*Math.Pow(((x-mean)/stddev),2.0);
						exponand = Math.Exp(exponand)*(1.0/(stddev*Math.Sqrt(2.0*Math.PI)));
						xval[i] = x;
						// The density is scaled by amp, so the curve's area is about amp rather
						// than 1.
						yval[i] = amp*exponand;
						sum += yval[i]*stddev/10.0;
					}

				SimpleDataset simpleData;
				// For a horizontal chart the axes are swapped so the curve follows the bars.
				if (chartOrientation == VERTICAL)
					simpleData = new SimpleDataset("NormDataset", xval, yval);
				else
					simpleData = new SimpleDataset("NormDataset", yval, xval);
				SimpleLinePlot normcurvePlot = new SimpleLinePlot(CoordinateSystem, simpleData, attrib);
				chartvu.AddChartObject(normcurvePlot);
			}

		/// <summary>
		/// Spans the current scale, so it must run after the scale is set. A vertical chart draws x
		/// = xvalue from bottom to top; a horizontal one draws y = xvalue from left to right.
		/// </summary>
		public void DrawFrequencyHistogramControlLines(ChartView chartvu, double xvalue, ChartAttribute attrib, bool text)
			{
				double[] lineXArray = new double[2] {xvalue, xvalue};
				double[] lineYArray = new double[2] {CoordinateSystem.ScaleMinY, CoordinateSystem.ScaleMaxY};
				if (chartOrientation == HORIZONTAL)
					{
						lineXArray[0] = CoordinateSystem.ScaleMinX;
						lineXArray[1] = CoordinateSystem.ScaleMaxX;
						lineYArray[0] = xvalue;
						lineYArray[1] = xvalue;
					}
				SimpleDataset lineData = new SimpleDataset("Primary FH High Limit", lineXArray, lineYArray);

				SimpleLinePlot linePlot = new SimpleLinePlot(CoordinateSystem, lineData, attrib);
				chartvu.AddChartObject(linePlot);

				// the UCL value label
				if (text)
					{
						NumericLabel ylimtext = null;

						if (chartOrientation == VERTICAL)
							{
								if (limitValueLabelTemplate != null)
									{
										// The template is cloned so that each line's position and
										// value do not overwrite the shared template.
										ylimtext = (NumericLabel) limitValueLabelTemplate.Clone();
										ylimtext.InitChartText(CoordinateSystem, limitValueLabelTemplate.TextFont, "",
											xvalue, CoordinateSystem.ScaleMaxY, 1, 1, 0, 0.0);
										ylimtext.XJust = 1;
										ylimtext.NumericValue = xvalue;
										ylimtext.NumericFormat = 1;
									}
								else
									{
										// Without a template, the label uses the default data
										// value font and limitValueDecs. It sits at the top of the
										// line.
										ylimtext = new NumericLabel(CoordinateSystem, DefaultDataValueFont, xvalue, xvalue,
													 CoordinateSystem.ScaleMaxY, 1, 1,
													 limitValueDecs);
										ylimtext.XJust = 1;
									}
							}
						else
							{
								if (limitValueLabelTemplate != null)
									{
										ylimtext = (NumericLabel) limitValueLabelTemplate.Clone();
										ylimtext.InitChartText(CoordinateSystem, limitValueLabelTemplate.TextFont, "",
											CoordinateSystem.ScaleMaxX, xvalue, 1, 1, 0, 0.0);
										ylimtext.XJust = 1;
										ylimtext.NumericValue = xvalue;
										ylimtext.NumericFormat = 1;
									}
								else
									{
										// In horizontal orientation the label sits at the right
										// end of the line.
										ylimtext = new NumericLabel(CoordinateSystem, DefaultDataValueFont, xvalue, CoordinateSystem.ScaleMaxX, xvalue,
											1, 1, limitValueDecs);
										ylimtext.XJust = 1;
									}
							}
						chartvu.AddChartObject(ylimtext);
					}
			}

		/// <summary>
		/// Draw the chart
		/// </summary>
		public override void Draw(Graphics g)
			{
				base.Draw(g);
			}

		#region Public_Properties

		/// <summary>
		/// FrequencyLimits   [RO]
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DoubleArray FrequencyLimits
			{
				get
					{
						return frequencyLimits;
					}
			}

		/// <summary>
		/// FrequencyValueArray    [RO]
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DoubleArray FrequencyValues
			{
				get
					{
						return frequencyValues;
					}
			}

		/// <summary>
		/// HistogramDataset    [RO]
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupDataset HistogramDataset
			{
				get
					{
						return histogramDataset;
					}
			}

		/// <summary>
		/// The default font used for the axis labels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultAxisLabelsFont
			{
				get
					{
						return defaultAxisLabelsFont;
					}
				set
					{
						if (value != null)
							defaultAxisLabelsFont = value;
					}
			}

		/// <summary>
		/// The default font used for software (auto) generated text on the chart (tooltips, control line labels, ...) (read/write)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultDataValueFont
			{
				get
					{
						return defaultDataValueFont;
					}
				set
					{
						if (value != null)
							defaultDataValueFont = value;
					}
			}


		/// <summary>
		/// Default font used for ToolTips.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultToolTipFont
			{
				get
					{
						return defaultToolTipFont;
					}
				set
					{
						// This setter stores the value as given.
						defaultToolTipFont = value;
					}
			}

		/// <summary>
		/// Use BarAttrib to get the histogram bar attributes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartAttribute BarAttrib
			{
				get
					{
						return barAttrib;
					}
			}


		/// <summary>
		/// Graph area coordinates. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CartesianCoordinates CoordinateSystem
			{
				get
					{
						return coordinateSystem;
					}
			}

		/// <summary>
		/// The background of the graph area in physical coordinates. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Background GraphBackground
			{
				get
					{
						return graphBackground;
					}
			}

		/// <summary>
		/// PlotBackground Background object. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Background PlotBackground
			{
				get
					{
						return plotBackground;
					}
			}

		/// <summary>
		/// The X-Axis. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinearAxis XAxis
			{
				get
					{
						return xAxis;
					}
			}

		/// <summary>
		/// The Y-Axis. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinearAxis YAxis
			{
				get
					{
						return yAxis;
					}
			}

		/// <summary>
		/// Labels for the X Axis. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels XAxisLab
			{
				get
					{
						return xAxisLab;
					}
			}

		/// <summary>
		/// Labels for the Y Axis. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericAxisLabels YAxisLab
			{
				get
					{
						return yAxisLab;
					}
			}

		/// <summary>
		/// The X-Axis title object. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisTitle XAxisTitle
			{
				get
					{
						return xAxisTitle;
					}
			}

		/// <summary>
		/// The Y-Axis title object. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisTitle YAxisTitle
			{
				get
					{
						return yAxisTitle;
					}
			}

		/// <summary>
		/// The X Axis grids. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Grid XGrid
			{
				get
					{
						return xGrid;
					}
			}

		/// <summary>
		/// The Y Axis grids. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Grid YGrid
			{
				get
					{
						return yGrid;
					}
			}


		/// <summary>
		/// The plot for the Histogram data. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HistogramPlot FrequencyHistogramPlot
			{
				get
					{
						return frequencyHistogramPlot;
					}
			}

		/// <summary>
		/// The ValueLabel template for the data values plotted with histogram
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericLabel BarDataValue
			{
				get
					{
						return barDataValue;
					}
			}

		/// <summary>
		/// The default font used for the main title.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultMainTitleFont
			{
				get
					{
						return defaultMainTitleFont;
					}
				set
					{
						if (value != null)
							defaultMainTitleFont = value;
					}
			}

		/// <summary>
		/// The default font used for the subhead.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultSubHeadFont
			{
				get
					{
						return defaultSubHeadFont;
					}
				set
					{
						if (value != null)
							defaultSubHeadFont = value;
					}
			}

		/// <summary>
		/// The main title. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle MainTitle
			{
				get
					{
						return mainTitle;
					}
			}

		/// <summary>
		/// The subhead Title. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle SubHead
			{
				get
					{
						return subHead;
					}
			}

		/// <summary>
		/// The default font used for the footer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultFooterFont
			{
				get
					{
						return defaultFooterFont;
					}
				set
					{
						if (value != null)
							defaultFooterFont = value;
					}
			}

		/// <summary>
		/// The footer. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTitle Footer
			{
				get
					{
						return footer;
					}
			}

		/// <summary>
		/// The data tooltip. (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataToolTip Datatooltip
			{
				get
					{
						return datatooltip;
					}
			}

		/// <summary>
		/// The border.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle2D GraphBorder
			{
				get
					{
						return graphBorder;
					}
				set
					{
						graphBorder = value;
					}
			}

		/// <summary>
		/// The chart bar orientation, horizontal or vertical.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ChartOrientation
			{
				get
					{
						return chartOrientation;
					}
				set
					{
						// The new orientation takes effect at the next build: scale, bars, curve
						// and limit lines all read it then.
						chartOrientation = value;
					}
			}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BarLineColor
			{
				get
					{
						return frequencyHistogramPlot.ChartObjAttributes.GetLineColor();
					}
				set
					{
						frequencyHistogramPlot.ChartObjAttributes.SetLineColor(value);
						// Segment attributes are rebuilt so that every bar picks up the change.
						// The same applies to fill colour and line width below.
						frequencyHistogramPlot.InitSegmentAttributes(frequencyHistogramPlot.ChartObjAttributes);
					}
			}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BarFillColor
			{
				get
					{
						return frequencyHistogramPlot.ChartObjAttributes.GetFillColor();
					}
				set
					{
						frequencyHistogramPlot.ChartObjAttributes.SetFillColor(value);
						frequencyHistogramPlot.InitSegmentAttributes(frequencyHistogramPlot.ChartObjAttributes);
					}
			}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double BarLineWidth
			{
				get
					{
						return frequencyHistogramPlot.ChartObjAttributes.GetLineWidth();
					}
				set
					{
						frequencyHistogramPlot.ChartObjAttributes.SetLineWidth(value);
						frequencyHistogramPlot.InitSegmentAttributes(frequencyHistogramPlot.ChartObjAttributes);
					}
			}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ResetOnDraw
			{
				get
					{
						return resetOnDraw;
					}
				set
					{
						resetOnDraw = value;
					}
			}

		/// <summary>
		/// The default string or name used for all charts fonts. This can be overridden for
		/// individual chart fonts, axis, tics, labels, titles, etc. Read/Write. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static string DefaultChartFontString
			{
				get
					{
						return defaultChartFontString;
					}
				set
					{
						// The static default fonts were created from the value at type
						// initialization. Setting this does not rebuild them.
						if (value != null)
							defaultChartFontString = value;
					}
			}

		/// <summary>
		/// GetMean  [ReadOnly]  Get/Calculate the mean for the present chart data.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double GetMean
			{
				 
				// The mean is recomputed from the raw values on every read.
				get
					{
						return SPCArrayStatistics.GetMean(frequencyValues);
					}
			}

		/// <summary>
		/// GetStandardDeviation  [ReadOnly]  Get/Calculate the standard devation for the present chart data.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double GetStandardDeviation
			{
				 
				// The standard deviation is recomputed from the raw values on every read.
				get
					{
						return SPCArrayStatistics.GetStandardDeviation(frequencyValues);
					}
			}

		/// <summary>
		/// Flag to indicate whether or not the normal curve should be drawn. Set to true by default
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoNormalCurve
			{
				get
					{
						return autoNormalCurve;
					}
				set
					{
						autoNormalCurve = value;
					}
			}

		/// <summary>
		/// the line attributes for the normal curve that is drawn over the histogram
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartAttribute NormalCurveAttribute
			{
				get
					{
						return normalCurveAttribute;
					}
				set
					{
						normalCurveAttribute = value;
					}
			}

		/// <summary>
		/// The ValueLabel template for the control limit values plotted 
		/// on the x-axis.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NumericLabel LimitValueLabelTemplate
			{
				get
					{
						return limitValueLabelTemplate;
					}
				// Null selects the built-in label with the default data value font and
				// limitValueDecs.
				set
					{
						limitValueLabelTemplate = value;
					}
			}

		/// <summary>
		/// Number of decimal places to use to display the limit value
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LimitValueDecs
			{
				get
					{
						return limitValueDecs;
					}
				set
					{
						limitValueDecs = value;
					}
			}

		#endregion Public_Properties

		#region Windows.Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
				if (disposing)
					{
						if (components != null)
							{
								components.Dispose();
							}
					}
				base.Dispose(disposing);
			}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
				this.Name = "HistogramChart";
				this.Size = new System.Drawing.Size(408, 264);
			}
		#endregion
	}
}
