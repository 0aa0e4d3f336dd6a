/*
 * Draws a Pareto chart: category counts become bars sorted from largest to smallest, and a line
 * over them shows the running share of the total on a second y-axis. Items go into the parallel
 * categoryValues and categoryStrings lists through the constructor, InitParetoChart or
 * AddCategoryItem, and each of these clears datasetInitFlag. BuildChart then runs
 * InitParetoChartsDatasets if that flag is clear, which sorts copies of the items and fills the
 * two datasets. It then scales the two coordinate systems and adds every component to a ChartView.
 * InitDefaults must run before BuildChart, because it creates the line plot and ties each axis,
 * label and plot to its coordinate system.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// Summary description for ParetoDiagram.
    /// </summary>
    public class ParetoChart : ChartView
    {
        /// <summary>
        /// Designer container; it is disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Declared before the font fields, so static initialization sets it first and the default
        /// fonts below can use it.
        /// </summary>
        internal static String defaultChartFontString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);

        /// <summary>
        /// Static defaults shared by every ParetoChart; InitDefaults reads them, so a changed
        /// default only affects charts initialized afterwards.
        /// </summary>
        internal static Font defaultAxisLabelsFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultFooterFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultSubHeadFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultMainTitleFont = new Font(defaultChartFontString, 14, FontStyle.Bold);
        internal static Font defaultToolTipFont = new Font(defaultChartFontString, 10, FontStyle.Regular);

        /// <summary>
        /// Parallel lists in insertion order; entry i of categoryStrings labels entry i of
        /// categoryValues.
        /// </summary>
        internal StringArray categoryStrings = new StringArray();
        internal DoubleArray categoryValues = new DoubleArray();
        /// <summary>
        /// Drawing attributes passed to barPlot (barAttrib) and to lineMarkerPlot (lineAttrib,
        /// symbolAttrib) when InitDefaults creates them.
        /// </summary>
        internal ChartAttribute barAttrib = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.LightBlue);
        internal ChartAttribute lineAttrib = new ChartAttribute(Color.LightGreen, 3, DashStyle.Solid);
        internal ChartAttribute symbolAttrib = new ChartAttribute(Color.Red, 3, DashStyle.Solid, Color.Red);

        /// <summary>
        /// Holds bar positions and frequencies, and coordinateSystem1 scales the bars from it.
        /// </summary>
        internal SimpleDataset frequencyDataset = new SimpleDataset();
        internal CartesianCoordinates coordinateSystem1 = new CartesianCoordinates();
        /// <summary>
        /// These initial objects are not tied to a coordinate system; InitDefaults replaces them
        /// with ones bound to coordinateSystem1 or coordinateSystem2.
        /// </summary>
        internal Background graphBackground = new Background(null, 0, Color.White);
        internal Background plotBackground = new Background(null, 1, Color.White);
        internal LinearAxis xAxis = new LinearAxis(null, LinearAxis.X_AXIS);
        internal LinearAxis yAxis1 = new LinearAxis(null, LinearAxis.Y_AXIS);
        internal StringAxisLabels xAxisLab = new StringAxisLabels();
        internal NumericAxisLabels yAxisLab1 = new NumericAxisLabels();
        internal AxisTitle yAxisTitle1 = new AxisTitle();
        internal AxisTitle xAxisTitle = new AxisTitle();
        internal Grid yGrid = new Grid();
        internal SimpleBarPlot barPlot = new SimpleBarPlot();
        internal NumericLabel barDataValue = new NumericLabel();
        internal ChartTitle mainTitle = new ChartTitle();
        internal ChartTitle subHead = new ChartTitle();
        internal ChartTitle footer = new ChartTitle();
        internal DataToolTip datatooltip = new DataToolTip(null);

        /// <summary>
        /// The cumulative line has its own dataset and coordinate system, so its 0 to 1.1 fraction
        /// scale is independent of the bar counts.
        /// </summary>
        internal SimpleDataset cumulativeFreqDataset = new SimpleDataset();
        internal CartesianCoordinates coordinateSystem2 = new CartesianCoordinates();
        internal LinearAxis yAxis2 = new LinearAxis(null, LinearAxis.Y_AXIS);
        internal AxisTitle yAxisTitle2 = new AxisTitle();
        internal NumericAxisLabels yAxisLab2 = new NumericAxisLabels();
        /// <summary>
        /// Stays null until InitDefaults runs.
        /// </summary>
        internal SimpleLineMarkerPlot lineMarkerPlot;
        internal NumericLabel lineMarkerPlotDataValue = new NumericLabel();

        /// <summary>
        /// Read by InitDefaults when it builds barPlot; InitParetoChartsDatasets sets it back to 1
        /// before computing bar positions.
        /// </summary>
        internal double barWidth = 1;
        internal Rectangle2D graphBorder = new Rectangle2D(0.15, 0.15, 0.7, 0.7);

        /// <summary>
        /// The sort works on these copies, so categoryValues and categoryStrings keep their
        /// insertion order.
        /// </summary>
        internal DoubleArray sortedCategoryValues = new DoubleArray(); // local copy of values and labels if need to sort
        internal StringArray sortedCategoryStrings = new StringArray();
        /// <summary>
        /// True once the datasets match the current items; cleared by every data change made
        /// through this class's methods.
        /// </summary>
        internal bool datasetInitFlag = false;
        /// <summary>
        /// Fixed y range of coordinateSystem2, applied on every BuildChart; with the default 1.1, a
        /// cumulative share of 1.0 stays below the top of the plot.
        /// </summary>
        internal double scale2StartY = 0;
        internal double scale2StopY = 1.1;

        /// <summary>
        /// When true, BuildChart clears the target's object list first; when false, each call
        /// appends the same objects again.
        /// </summary>
        internal bool resetOnDraw = true;

        /// <summary>
        /// Titles read once through SPCChartStrings; InitDefaults copies them into the title
        /// objects, so changing a field later does not alter titles already created.
        /// </summary>
        internal String xAxisTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.paretoChartXAxisTitle);
        internal String yAxisTitleString1 = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.paretoChartYAxis1Title);
        internal String yAxisTitleString2 = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.paretoChartYAxis2Title);
        internal String mainTitleString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.paretoChartMainTitle);

        /// <summary>
        /// Rebuilds every graphical component from scratch, so when InitParetoChart calls it again,
        /// any settings made on the earlier objects are lost.
        /// </summary>
        private void InitDefaults()
        {  // common constructor code - called by all constructors when default object is instantiated.

            // Create graphical components
            graphBackground = new Background(coordinateSystem1, 0, Color.White);

            // Both backgrounds use coordinateSystem1; the second argument is the only difference
            // between them.
            plotBackground = new Background(coordinateSystem1, 1, Color.White);

            // Tick origin 0.5 and spacing 1.0 put a tick at each bar centre (0.5, 1.5, 2.5 ...),
            // matching the x positions built in InitParetoChartsDatasets.
            xAxis = new LinearAxis(coordinateSystem1, LinearAxis.X_AXIS);
            xAxis.AxisTickOrigin = 0.5;
            xAxis.AxisTickSpace = 1.0;
            xAxis.AxisMinorTicksPerMajor = 1;

            // yAxis1 belongs to the bar scale and yAxis2 to the cumulative scale.
            yAxis1 = new LinearAxis(coordinateSystem1, LinearAxis.Y_AXIS);
            yAxis2 = new LinearAxis(coordinateSystem2, LinearAxis.Y_AXIS);
            // The intercept here is taken from coordinateSystem1 before it has been scaled to the
            // data; BuildChart sets it again after scaling.
            yAxis2.SetAxisIntercept(coordinateSystem1.ScaleMaxX);
            yAxis2.SetAxisTickDir(2);

            // Its label strings are set in BuildChart from the sorted category names.
            xAxisLab = new StringAxisLabels(xAxis);
            xAxisLab.SetColor(Color.Black);

            // Whole-number labels for the frequency axis; the tooltip's y precision below is
            // derived from this setting.
            yAxisLab1 = new NumericAxisLabels(yAxis1);
            yAxisLab1.SetAxisLabelsDecimalPos(0);

            // Label settings for the right-hand cumulative axis.
            yAxisLab2 = new NumericAxisLabels(yAxis2);
            yAxisLab2.SetColor(Color.Black);
            yAxisLab2.SetAxisLabelsDecimalPos(0); 
            yAxisLab2.SetAxisLabelsFormat(5);
            yAxisLab2.AxisLabelsDir = 2;

            // Each title takes its text from the string fields as they are at this moment.
            xAxisTitle = new AxisTitle(xAxis, defaultAxisLabelsFont, xAxisTitleString);
            yAxisTitle1 = new AxisTitle(yAxis1, defaultAxisLabelsFont, yAxisTitleString1);
            yAxisTitle2 = new AxisTitle(yAxis2, defaultAxisLabelsFont, yAxisTitleString2);
            yAxisTitle2.YJust = 0;

            // Grid lines use the x axis and the frequency axis, not the cumulative one.
            yGrid = new Grid(xAxis, yAxis1, 1, 0);

            // The line plot uses coordinateSystem2, so its points are drawn on the 0 to 1.1 scale
            // rather than on the bar counts.
            lineMarkerPlot = new SimpleLineMarkerPlot(coordinateSystem2, cumulativeFreqDataset,
                11, lineAttrib, symbolAttrib, 0, 0);

            // Gets the plot's label template, changes it, and sets it back at the end, so the
            // settings take effect on the plot.
            lineMarkerPlotDataValue = lineMarkerPlot.GetPlotLabelTemplate();
            lineMarkerPlotDataValue.SetTextFont(defaultAxisLabelsFont);
            lineMarkerPlotDataValue.SetNumericFormat(5);
            lineMarkerPlotDataValue.SetColor(Color.Black);
            lineMarkerPlot.SetBarDatapointLabelPosition(5);
            lineMarkerPlot.SetPlotLabelTemplate(lineMarkerPlotDataValue);

            // Bars are drawn on coordinateSystem1 from frequencyDataset, with the width that
            // barWidth holds at this point.
            barPlot = new SimpleBarPlot(coordinateSystem1, frequencyDataset,
                 barWidth, 0.0, barAttrib, 1);
            // Same label template pattern as the line plot; the bars also show their data values.
            barPlot.BarJust = 1;
            barDataValue = barPlot.GetPlotLabelTemplate();
            barDataValue.SetTextFont(defaultAxisLabelsFont);
            barDataValue.SetNumericFormat(1);
            barDataValue.SetColor(Color.Black);
            barPlot.SetBarDatapointLabelPosition(5);
            barPlot.SetPlotLabelTemplate(barDataValue);
            barPlot.SetShowDatapointValue(true);

            // All three titles share coordinateSystem1; the sub-heading and footer start with
            // empty text.
            mainTitle = new ChartTitle(coordinateSystem1, defaultMainTitleFont, mainTitleString, 0, 0);
            subHead = new ChartTitle(coordinateSystem1, defaultSubHeadFont, "", 0, 0); 
            footer = new ChartTitle(coordinateSystem1, defaultFooterFont, "", 2, 0);

            ((NumericLabel)datatooltip.XValueTemplate).TextFont = defaultToolTipFont;
            ((NumericLabel)datatooltip.YValueTemplate).TextFont = defaultToolTipFont;
            // All three tooltip text templates use the static default tooltip font.
            datatooltip.TextTemplate.TextFont = defaultToolTipFont;
            // Attaches the tooltip to this control; BuildChart later makes it the target's mouse
            // listener.
            datatooltip.SetChartObjComponent(this);
            ((NumericLabel)datatooltip.YValueTemplate).DecimalPos = yAxisLab1.AxisLabelsDecimalPos + 2;
            datatooltip.GetToolTipSymbol().SetSymbolNumber(0);
            datatooltip.SetEnable(true);
        }
        /// <summary>
        /// Copies another chart's settings into this one, calling Clone on every component and on
        /// the data lists. A null source leaves this chart unchanged.
        /// </summary>
        public void Copy(ParetoChart source)
        {
            if (source != null)
            {
                // Copies the ChartView base state first, then this class's own fields.
                base.Copy((ChartView)source);
                categoryStrings = (StringArray)source.categoryStrings.Clone();
                categoryValues = (DoubleArray)source.categoryValues.Clone();
                frequencyDataset = (SimpleDataset)source.frequencyDataset.Clone();
                coordinateSystem1 = (CartesianCoordinates)source.coordinateSystem1.Clone();
                graphBackground = (Background)source.graphBackground.Clone();
                plotBackground = (Background)source.plotBackground.Clone();
                xAxis = (LinearAxis)source.xAxis.Clone();
                yAxis1 = (LinearAxis)source.yAxis1.Clone();
                xAxisLab = (StringAxisLabels)source.xAxisLab.Clone();
                yAxisLab1 = (NumericAxisLabels)source.yAxisLab1.Clone();
                yAxisTitle1 = (AxisTitle)source.yAxisTitle1.Clone();
                xAxisTitle = (AxisTitle)source.xAxisTitle.Clone();
                yGrid = (Grid)source.yGrid.Clone();
                barPlot = (SimpleBarPlot)source.barPlot.Clone();
                barDataValue = (NumericLabel)source.barDataValue.Clone();
                mainTitle = (ChartTitle)source.mainTitle.Clone();
                subHead = (ChartTitle)source.subHead.Clone();
                footer = (ChartTitle)source.footer.Clone();
                datatooltip = (DataToolTip)source.datatooltip.Clone();
                cumulativeFreqDataset = (SimpleDataset)source.cumulativeFreqDataset.Clone();
                coordinateSystem2 = (CartesianCoordinates)source.coordinateSystem2.Clone();
                yAxis2 = (LinearAxis)source.yAxis2.Clone();
                yAxisTitle2 = (AxisTitle)source.yAxisTitle2.Clone();
                yAxisLab2 = (NumericAxisLabels)source.yAxisLab2.Clone();
                lineMarkerPlot = (SimpleLineMarkerPlot)source.lineMarkerPlot.Clone();
                lineMarkerPlotDataValue = (NumericLabel)source.lineMarkerPlotDataValue.Clone();
                barWidth = source.barWidth;
                graphBorder = (Rectangle2D)source.graphBorder.Clone();
                xAxisTitleString = source.xAxisTitleString;
                yAxisTitleString1 = source.yAxisTitleString1;
                yAxisTitleString2 = source.yAxisTitleString2;
                mainTitleString = source.mainTitleString;
            }
        }

        /// <summary>
        /// Sort key pairing a value with its original index, so SortCategoryItems can move the
        /// matching label along with the value.
        /// </summary>
        protected class CategoryItemSortClass : IComparable
        {
            /// <summary>
            /// Value compared by CompareTo.
            /// </summary>
            public double xValue;
            /// <summary>
            /// Position of the item before sorting.
            /// </summary>
            public int index;
            public CategoryItemSortClass() { }
            public CategoryItemSortClass(int i, double x)
            {

                xValue = x;
                index = i;
            }
            /// <summary>
            /// Orders by ascending xValue; returns 0 for equal values, so Array.Sort may put ties
            /// in either order. The cast throws if o is not a CategoryItemSortClass.
            /// </summary>
            public int CompareTo(object o)
            {
                int result = 0;
                CategoryItemSortClass c = (CategoryItemSortClass)o;
                if (c.xValue < xValue)
                    result = 1;
                else if (c.xValue > xValue)
                    result = -1;
                return result;
            }
        }
        /// <summary>
        /// Replaces all items with the given arrays and then rebuilds the defaults. Values set the
        /// item count: a missing string gives an empty label, and extra strings are ignored. A null
        /// categoryitems throws at its Length.
        /// </summary>
        public void InitParetoChart(double[] categoryitems, String[] stringitems)
        {
            String s = "";
            categoryValues.Clear();
            categoryStrings.Clear();
            datasetInitFlag = false;
            for (int i = 0; i < categoryitems.Length; i++)
            {
                s = "";
                // Only indices present in stringitems are read.
                if (i < stringitems.Length)
                    s = stringitems[i];
                AddCategoryItem(categoryitems[i], s);
            }
            // Recreates every component, discarding earlier settings on them.
            InitDefaults();
        }

        /// <summary>
        /// Creates an empty chart; items can be added later with AddCategoryItem before BuildChart.
        /// </summary>
        public ParetoChart()  // Class constructor
            : base()
        {
            InitializeComponent();
            InitDefaults();
        }

        /// <summary>
        /// InitParetoChart both loads the items and runs InitDefaults.
        /// </summary>
        public ParetoChart(double[] categoryitems, String[] stringitems)  // Class constructor
            : base()
        {
            InitializeComponent();
            InitParetoChart(categoryitems, stringitems);
        }
        /// <summary>
        /// Sorts both arrays in place by value, keeping each label with its value. Example: values
        /// {3,7,5} with labels {A,B,C}, descending, give {7,5,3} and {B,C,A}.
        /// </summary>
        public void SortCategoryItems(DoubleArray categoryitems, StringArray stringitems, bool ascending)
        {
            int i = 0;
            int j = 0;
            int n = categoryitems.Length;
            // One key per value; the labels follow through the stored index.
            CategoryItemSortClass[] sortItems = new CategoryItemSortClass[n];
            // The writes below go into the arrays being sorted, so the loop reads from these
            // clones to avoid overwriting entries it has not read yet.
            DoubleArray x = (DoubleArray)categoryitems.Clone();
            StringArray s = (StringArray)stringitems.Clone();
            for (i = 0; i < n; ++i)
            {
                sortItems[i] = new CategoryItemSortClass(i, x[i]);
            }

            // Sorts ascending through CompareTo; in the example, the key order becomes indices 0,
            // 2, 1 (values 3, 5, 7).
            Array.Sort(sortItems);
            for (i = 0; i < n; ++i)
            {
                // Descending walks the ascending keys from the end: i=0 takes index 1 (7,B), i=1
                // takes index 2 (5,C), and i=2 takes index 0 (3,A).
                if (ascending)
                    j = sortItems[i].index;
                else
                    j = sortItems[n - i - 1].index;
                categoryitems[i] = x[j];
                stringitems[i] = s[j];
            }
        }
        /// <summary>
        /// Appends one item and returns its index, for example 0 for the first item. Clearing the
        /// flag makes the next BuildChart re-sort and rebuild the datasets.
        /// </summary>
        public int AddCategoryItem(double itemfreq, String itemstring)
        {
            categoryValues.Add(itemfreq);
            categoryStrings.Add(itemstring);
            datasetInitFlag = false;
            return categoryValues.Length-1;
        }
        /// <summary>
        /// Builds the chart into this control.
        /// </summary>
        public void BuildChart()
        {
            BuildChart(this);
        }
        /// <summary>
        /// Turns the current items into the two datasets: copies them, sorts the copies from
        /// largest to smallest, puts bar i at x = 0.5 + i, and computes each bar's running total
        /// divided by the grand total.
        /// </summary>
        public void InitParetoChartsDatasets()
        {
            // Works on clones, so the public item lists stay unsorted.
            sortedCategoryValues = (DoubleArray)categoryValues.Clone();
            sortedCategoryStrings = (StringArray)categoryStrings.Clone();

            // The sum does not depend on order, so it can be taken before sorting. If it is zero,
            // the divisions below give NaN or infinity.
            double total = SPCArrayStatistics.GetSum(sortedCategoryValues);

            SortCategoryItems(sortedCategoryValues, sortedCategoryStrings, false);  // descending (false)

            int numentries = sortedCategoryValues.Length;

            double[] newidx = new double[numentries];
            double[] freqdata = new double[numentries];
            double[] cumfreqdata = new double[numentries];
            // Positions always use a width of 1, whatever BarWidth held before.
            barWidth = 1;
            double csum = 0.0;

            // Example: values {3,7,5} sort to {7,5,3}, total 15; x = 0.5, 1.5, 2.5; cumulative =
            // 7/15 ≈ 0.467, 12/15 = 0.8, 15/15 = 1.0.
            for (int i = 0; i < numentries; ++i)
            {
                newidx[i] = 0.5 + i * barWidth;
                freqdata[i] = sortedCategoryValues[i];
                csum += sortedCategoryValues[i];
                cumfreqdata[i] = csum / total;
            }
            // Both datasets share the x positions, so each line point sits over its bar.
            frequencyDataset.InitDataset("Frequency", newidx, freqdata);
            cumulativeFreqDataset.InitDataset("Cumulative Frequency", newidx, cumfreqdata);
            // Later BuildChart calls reuse these datasets until a method that changes the data
            // clears the flag.
            datasetInitFlag = true;
        }
        /// <summary>
        /// Fills the datasets if needed, scales both coordinate systems, and adds this chart's
        /// components to chartVu, which can be a different ChartView. Repeated calls with
        /// resetOnDraw true rebuild the object list; with it false they add the components again.
        /// </summary>
        public void BuildChart(ChartView chartVu)   // called by user explicitly
        {
            if (!datasetInitFlag)  // fill in sorted and cumulative items if not already initialized
                    InitParetoChartsDatasets();

            if (resetOnDraw)
                chartVu.ResetChartObjectList();    // remove all chart components

            //   ****** standard setup operations
            coordinateSystem1.AutoScale(frequencyDataset, 2, 2);
            // After autoscaling, both x ranges are forced to start at 0 and both y ranges at 0.
            coordinateSystem1.ScaleStartX = 0;
            coordinateSystem2.ScaleStartX = 0;
            coordinateSystem1.ScaleStartY = 0.0;
            coordinateSystem2.ScaleStartY = 0.0;
            coordinateSystem2.AutoScale(cumulativeFreqDataset, 2, 2);
            // Stopping x at the point count gives one unit per bar: with 3 bars the x range is 0
            // to 3, and the centres are at 0.5, 1.5 and 2.5.
            coordinateSystem1.ScaleStopX = frequencyDataset.NumberDatapoints;
            coordinateSystem2.ScaleStopX = frequencyDataset.NumberDatapoints;
            coordinateSystem1.AutoScale(0, 0);
            coordinateSystem2.AutoScale(0, 0);
            // The x start is set to 0 again after AutoScale(0, 0).
            coordinateSystem1.ScaleStartX = 0;
            coordinateSystem2.ScaleStartX = 0;
            // The cumulative y range is then overridden by the user-settable bounds, 0 to 1.1 by
            // default.
            coordinateSystem2.ScaleStartY = scale2StartY;
            coordinateSystem2.ScaleStopY = scale2StopY;
            // Each coordinate system gets its own clone of graphBorder, so the two plot areas line
            // up and a later change to graphBorder only affects the next build.
            coordinateSystem1.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

            // Components are added in order: backgrounds first, then axes, labels, titles and
            // grid, then the bars, and the cumulative line last.
            chartVu.AddChartObject(graphBackground);
            chartVu.AddChartObject(plotBackground);

            // The tick settings are applied again after CalcAutoAxis so that ticks stay on the bar
            // centres.
            xAxis.CalcAutoAxis();
            xAxis.AxisTickOrigin = 0.5;
            xAxis.AxisTickSpace = 1.0;
            xAxis.AxisMinorTicksPerMajor = 1;
            chartVu.AddChartObject(xAxis);
            yAxis1.CalcAutoAxis();
            chartVu.AddChartObject(yAxis1);
            // Labels come from the sorted copy, so each name lines up with its bar.
            xAxisLab.SetAxisLabelsStrings(sortedCategoryStrings.GetElements(), sortedCategoryStrings.Length);
            chartVu.AddChartObject(xAxisLab);
            chartVu.AddChartObject(yAxisLab1);
            chartVu.AddChartObject(yAxisTitle1);
            chartVu.AddChartObject(xAxisTitle);
            chartVu.AddChartObject(yGrid);

            chartVu.AddChartObject(barPlot);

            chartVu.AddChartObject(mainTitle);
            chartVu.AddChartObject(subHead);
            chartVu.AddChartObject(footer);

            // Makes the tooltip handle mouse input for the target view.
            chartVu.SetCurrentMouseListener(datatooltip);  // added to service of mouse handling, by ChartView object

            // The second coordinate system gets the same plot frame as the first.
            coordinateSystem2.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            // Set now, after scaling, so that yAxis2 sits at the right edge of the bar range.
            yAxis2.SetAxisIntercept(coordinateSystem1.ScaleMaxX);
            yAxis2.SetAxisTickDir(2);

            chartVu.AddChartObject(yAxis2);
            chartVu.AddChartObject(yAxisLab2);
            chartVu.AddChartObject(yAxisTitle2);

            chartVu.AddChartObject(lineMarkerPlot);
        }
        /// <summary>
        /// Drawing is left to ChartView; BuildChart has to have filled the object list first.
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
        }

        /// <summary>
        /// Returns the live list, not a copy. Changing it directly does not clear datasetInitFlag,
        /// unlike AddCategoryItem and InitParetoChart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringArray CategoryStrings
        {
            get { return categoryStrings; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DoubleArray CategoryValues
        {
            get { return categoryValues; }
        }
        /// <summary>
        /// A null value is ignored. The new font is used by InitDefaults calls that run after the
        /// change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultAxisLabelsFont
        {
            set { if (value != null) defaultAxisLabelsFont = value; }
            get { return defaultAxisLabelsFont; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute BarAttrib
        {
            get { return barAttrib; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute LineAttrib
        {
            get { return lineAttrib; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute SymbolAttrib
        {
            get { return symbolAttrib; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericLabel LineMarkerPlotDataValue
        {
            get { return lineMarkerPlotDataValue; }
        }
        /// <summary>
        /// InitParetoChartsDatasets resets this to 1, and barPlot keeps the width it was given in
        /// InitDefaults.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double BarWidth
        {
            set { barWidth = value; }
            get { return barWidth; }
        }
        /// <summary>
        /// Stores the reference; BuildChart clones it into both coordinate systems on each call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle2D DefaultGraphBorder
        {
            set { graphBorder = value; }
            get { return graphBorder; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericLabel BarDataValue
        {
            get { return barDataValue; }
        }
        /// <summary>
        /// Null values are ignored; the new font reaches main titles created by later InitDefaults
        /// calls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultMainTitleFont
        {
            set { if (value != null) defaultMainTitleFont = value; }
            get { return defaultMainTitleFont; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultSubHeadFont
        {
            set { if (value != null) defaultSubHeadFont = value; }
            get { return defaultSubHeadFont; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultFooterFont
        {
            set { if (value != null) defaultFooterFont = value; }
            get { return defaultFooterFont; }
        }
        /// <summary>
        /// Read by InitDefaults for all three tooltip text templates.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultToolTipFont
        {
            set { defaultToolTipFont = value; }
            get { return defaultToolTipFont; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleDataset FrequencyDataset
        {
            get { return frequencyDataset; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CartesianCoordinates CoordinateSystem1
        {
            get { return coordinateSystem1; }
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
        public LinearAxis YAxis1
        {
            get { return yAxis1; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringAxisLabels XAxisLab
        {
            get { return xAxisLab; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericAxisLabels YAxisLab1
        {
            get { return yAxisLab1; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisTitle YAxisTitle1
        {
            get { return yAxisTitle1; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisTitle XAxisTitle
        {
            get { return xAxisTitle; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Grid YGrid
        {
            get { return yGrid; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleBarPlot BarPlot
        {
            get { return barPlot; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartTitle MainTitle
        {
            get { return mainTitle; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartTitle Footer
        {
            get { return footer; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataToolTip Datatooltip
        {
            get { return datatooltip; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleDataset CumulativeFreqDataset
        {
            get { return cumulativeFreqDataset; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CartesianCoordinates CoordinateSystem2
        {
            get { return coordinateSystem2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinearAxis YAxis2
        {
            get { return yAxis2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisTitle YAxisTitle2
        {
            get { return yAxisTitle2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericAxisLabels YAxisLab2
        {
            get { return yAxisLab2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleLineMarkerPlot LineMarkerPlot
        {
            get { return lineMarkerPlot; }
        }
        /// <summary>
        /// Lower y bound of the cumulative scale, applied on the next BuildChart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Scale2StartY
        {
            set { scale2StartY = value; }
            get { return scale2StartY; }
        }
        /// <summary>
        /// Upper y bound of the cumulative scale; for example, 1.0 puts a cumulative share of 100%
        /// at the top edge.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Scale2StopY
        {
            set { scale2StopY = value; }
            get { return scale2StopY; }
        }
        /// <summary>
        /// See resetOnDraw; it decides whether BuildChart clears the target's object list first.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ResetOnDraw
        {
            set { resetOnDraw = value; }
            get { return resetOnDraw; }
        }
        /// <summary>
        /// The cast to object makes the null check a reference comparison. The default fonts were
        /// built from the old name during static initialization, so setting this does not change
        /// them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static String DefaultChartFontString
        {
            set { if ((object)value != null) defaultChartFontString = value; }
            get { return defaultChartFontString; }
        }

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets ChartView
        /// release its own resources.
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
        /// Gives the control its name and a default size of 408 by 264 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ParetoDiagram";
            this.Size = new System.Drawing.Size(408, 264);
        }
    }

}
