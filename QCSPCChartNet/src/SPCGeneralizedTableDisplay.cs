using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using com.ixnerel.chart2dnet;
namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// A set of utility methods for the implementation of tabular
    /// data on a chart with text and numeric items using 
    /// Text, NumericLabel, and TimeLabel class objects.  
    ///
    /// Everytime one of these items are added with one of the Add methods, the column position is incremented.
    /// To end a row, call IncrementRow(). The column position is reset to its start and the row position is moved over.
    ///
    /// Each SPCGeneralizedTableDisplay instance can be used to generate a table. The instance parameters control the table layout.  Multiple
    /// instances of this class could be used to generate multiple tables in the same SPC chart that have different layouts or attributes from 
    /// each other.
    /// </summary>
    public class SPCGeneralizedTableDisplay : ChartObj
    {
        /// <summary>
        /// Constant which determines the value of tabledisplayspacing parameter.
        /// </summary>
        public const int TEXT_ROW_SPACING = 0;
        /// <summary>
        /// Constant which determines the value of tabledisplayspacing parameter.
        /// </summary>		
        public const int NUMERIC_ROW_SPACING = 1;
        /// <summary>
        /// Constant used in the SetTableBackgroundMode method.
        /// </summary>		
        public const int TABLE_NO_COLOR_BACKGROUND = 0;
        /// <summary>
        /// Constant used in the SetTableBackgroundMode method.
        /// </summary>		
        public const int TABLE_SINGLE_COLOR_BACKGROUND = 1;
        /// <summary>
        /// Constant used in the SetTableBackgroundMode method.
        /// </summary>		
        public const int TABLE_STRIPED_COLOR_BACKGROUND = 2;
        /// <summary>
        /// Constant used in the SetTableBackgroundMode method.
        /// </summary>		
        public const int TABLE_SINGLE_COLOR_BACKGROUND_GRID = 3;
        /// <summary>
        /// Constant used in the SetTableBackgroundMode method.
        /// </summary>		
        public const int TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL = 4;

        /// <summary>
        /// Holds every label added, in the order added, for GetChartLabel. Background bars go only
        /// to chartVu and are not listed here.
        /// </summary>
        internal ArrayList chartLabelArray = new ArrayList();
        /// <summary>
        /// Positions are normalized plot coordinates, the same NORM_PLOT_POS used when labels are
        /// located. Each IncrementRow adds its spacing to the row position.
        /// </summary>
        internal double startRowPosition = 0.001; // start of the full table starting position on the y axis
        internal double currentRowPosition = 0.001; // current position of the table row (y axis) as items are added
        internal double startColumnPosition = 0.01;  // start of the full table on the x axis
        internal double currentColumnPosition = 0.01;  // current table column as items are added (x axis)

        /// <summary>
        /// Text row spacing is used by IncrementRow(TEXT_ROW_SPACING) and as the cell height for
        /// string, notes and column-string grid cells.
        /// </summary>
        internal double textRowSpacing = 0.035; // y axis spacing of the rows storing text strings
        internal double textColumnSpacing = 0.20; // x axis spacing between text strings in the same row

        /// <summary>
        /// Numeric row spacing is used by IncrementRow(NUMERIC_ROW_SPACING) and as the cell height
        /// for numeric, calculated, capability and time grid cells.
        /// </summary>
        internal double numericRowSpacing = 0.030; // y axis spacing of the rows storing numbers
        internal double numericColumnSpacing = 0.05375; // x axis spacing between numbers in the same row

        internal double timeRowSpacing = 0.030; // y axis spacing of the rows storing dates
        internal double timeColumnSpacing = 0.05375; // x axis spacing between dates in the same row

        /// <summary>
        /// The parity of rowCounter picks the stripe color in striped mode. InitDefaults resets it
        /// to 0.
        /// </summary>
        internal int rowCounter = 0;

        /// <summary>
        /// chartVu must be set before any Add or IncrementRow call that draws, because each one
        /// calls chartVu.AddChartObject.
        /// </summary>
        internal ChartView chartVu = null;

        internal TimeLabel timeItemTemplate = new TimeLabel(); // sampled item template that controls the attributes of 
        // the display of the calendar dates and times

        internal NumericLabel sampleItemTemplate = new NumericLabel();  // sampled item template that controls the attributes of 
        // the display of numerical data corresponding to sampled data

        internal NumericLabel calculatedItemTemplate = new NumericLabel();  // calculated item template that controls the attributes of 
        // the display of statistical data

        internal NumericLabel processCapabilityItemTemplate = new NumericLabel();  // calculated item template that controls the attributes of 
        // the display of statistical data

        internal StringLabel stringItemTemplate = new StringLabel();  // string item template that controls the attributes of 
        // the display of alphanumeric data

        internal NotesLabel notesItemTemplate = new NotesLabel();  // notes item template that controls the attributes of 
        // the display of alphanumeric data

        // all of the indivitual fonts, allowing for independent control 
        // over all of the item types
        internal Font timeLabelFont = defaultTableFont;
        /// <summary>
        /// These fonts take the value of the static default when the instance is created. Setting
        /// DefaultTableFont later does not change existing instances.
        /// </summary>
        internal Font sampleLabelFont = defaultTableFont;
        internal Font calculatedLabelFont = defaultTableFont;
        internal Font processCapabilityLabelFont = defaultTableFont;
        internal Font stringLabelFont = defaultTableFont;
        internal Font notesLabelFont = defaultTableFont;


        internal Color backgroundColor2 = Color.White;
        /// <summary>
        /// In striped mode, backgroundColor1 fills bars drawn at an even row count and
        /// backgroundColor2 fills those at an odd count.
        /// </summary>
        internal Color backgroundColor1 = Color.FromArgb(0, 255, 204);

        internal int tableBackgroundMode = TABLE_STRIPED_COLOR_BACKGROUND;


        /// <summary>
        /// One coordinate object is shared as the scale of every label and bar in this table.
        /// </summary>
        internal CartesianCoordinates defaultCoordinates = new CartesianCoordinates();

        /// <summary>
        /// Built once per process from the resource font name at size 10, and shared by every
        /// instance that keeps the default.
        /// </summary>
        internal static Font defaultTableFont = new Font(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyle.Regular);

        /// <summary>
        /// Labels sit textRowOffset above the row position. The row background bar is inset by
        /// backgroundBarXOffset at both ends, so 0.002 gives a span from 0.002 to 0.998.
        /// </summary>
        internal double textRowOffset = 0.004;
        internal double backgroundBarXOffset = 0.002;
        internal int backgroundLineWidth = 1;

        /// <summary>
        /// Used to copy the attributes of another object of the same type.
        /// </summary>
        /// <param name="source">The source object to clone.</param>
        public void Copy(SPCGeneralizedTableDisplay source)
        {
            // A null source leaves this object unchanged.
            if (source != null)
            {
                base.Copy((ChartObj)source);
                // ArrayList.Clone is shallow, so the copy holds the same label objects as the
                // source, not copies of them.
                chartLabelArray = (ArrayList)source.chartLabelArray.Clone();
                startRowPosition = source.startRowPosition;
                currentRowPosition = source.currentRowPosition; // current position of the table row (y axis) as items are added
                startColumnPosition = source.startColumnPosition; // start of the full table on the x axis
                currentColumnPosition = source.currentColumnPosition; // current table column as items are added (x axis)
                textRowSpacing = source.textRowSpacing; // y axis spacing of the rows storing text strings
                textColumnSpacing = source.textColumnSpacing; // x axis spacing between text strings in the same row
                numericRowSpacing = source.numericRowSpacing; // y axis spacing of the rows storing numbers
                numericColumnSpacing = source.numericColumnSpacing; // x axis spacing between numbers in the same row
                timeRowSpacing = source.timeRowSpacing; // y axis spacing of the rows storing dates
                timeColumnSpacing = source.timeColumnSpacing; // x axis spacing between dates in the same row

                rowCounter = source.rowCounter;

                // Templates are cloned so that later template edits on either object do not leak
                // into the other.
                timeItemTemplate = (TimeLabel)source.timeItemTemplate.Clone(); // sampled item template that controls the attributes of 
                // the display of the calendar dates and times

                sampleItemTemplate = (NumericLabel)source.sampleItemTemplate.Clone();  // sampled item template that controls the attributes of 
                // the display of numerical data corresponding to sampled data

                calculatedItemTemplate = (NumericLabel)source.calculatedItemTemplate.Clone();  // calculated item template that controls the attributes of 
                // the display of statistical data

                processCapabilityItemTemplate = (NumericLabel)source.processCapabilityItemTemplate.Clone();  // calculated item template that controls the attributes of 

                stringItemTemplate = (StringLabel)source.stringItemTemplate.Clone();  // string item template that controls the attributes of 
                // the display of alphanumeric data

                notesItemTemplate = (NotesLabel)source.notesItemTemplate.Clone();  // notes item template that controls the attributes of 
                // the display of alphanumeric data

                // all of the indivitual fonts, allowing for independent control 
                // over all of the item types
                timeLabelFont = source.timeLabelFont;
                // Fonts are assigned by reference and shared with the source.
                sampleLabelFont = source.sampleLabelFont;
                calculatedLabelFont = source.calculatedLabelFont;
                processCapabilityLabelFont = source.processCapabilityLabelFont;
                stringLabelFont = source.stringLabelFont;
                notesLabelFont = source.notesLabelFont;

                backgroundColor2 = source.backgroundColor2;
                backgroundColor1 = source.backgroundColor1;
                backgroundLineWidth = source.backgroundLineWidth;
                tableBackgroundMode = source.tableBackgroundMode;
                                                                   
            }
        }
        /// <summary>
        /// When a subclass of ChartObj is created, the clone method must be overidden in order for 
        /// ChartObj's Copy method to work correctly for the subclass.
        /// </summary>
        /// <returns>Returns the copy of an instance of the object.</returns>
        public override Object Clone()
        {
            // Clone goes through the default constructor and then Copy, so chartVu is not carried
            // over to the clone.
            SPCGeneralizedTableDisplay chartobj = new SPCGeneralizedTableDisplay();
            chartobj.Copy(this);
            return chartobj;
        }
        /// <summary>
        /// Initializes the SPCGeneralizedTableDisplay to default values.
        /// Called by the classes constructors.
        /// </summary>
        public void InitDefaults()
        {
            // Only the local list is cleared. Objects already added to chartVu stay there.
            chartLabelArray.Clear();
            rowCounter = 0;
            timeItemTemplate.TextFont = timeLabelFont;
            // Time and numeric templates share one x justification, and string and notes templates
            // share another.
            timeItemTemplate.XJust = 1;

            sampleItemTemplate.TextFont = sampleLabelFont;
            sampleItemTemplate.XJust = 1;
            // A DecimalPos of -1 on the templates pairs with the Add overloads, which leave
            // DecimalPos alone when decs is -1.
            sampleItemTemplate.DecimalPos = -1;

            calculatedItemTemplate.TextFont = calculatedLabelFont;
            calculatedItemTemplate.XJust = 1;
            calculatedItemTemplate.DecimalPos = -1;

            processCapabilityItemTemplate.TextFont = processCapabilityLabelFont;
            processCapabilityItemTemplate.XJust = 1;
            processCapabilityItemTemplate.DecimalPos = -1;
            
            stringItemTemplate.TextFont = stringLabelFont;
            stringItemTemplate.XJust = 0;

            notesItemTemplate.TextFont = notesLabelFont;
            notesItemTemplate.XJust = 0;

            // The insertion cursor returns to the start positions, so StartRowPosition and
            // StartColumnPosition changes take effect here.
            currentRowPosition = startRowPosition;
            currentColumnPosition = startColumnPosition;
        }
        /// <summary>
        /// Adds a filled rectangle by specifying two vertices. 
        /// </summary>
        /// <param name="startx">bottom left corner.</param>
        /// <param name="starty">bottom left corner.</param>
        /// <param name="stopx">upper right corner</param>
        /// <param name="stopy">upper right corner</param>
        public void AddHorizontalBar(double startx, double starty, double stopx, double stopy)
        {
            // The no-color and single-color modes fill with backgroundColor1 only. Striped mode
            // alternates the two colors, and the grid modes use both colors in one attribute.
            Color lineColor = backgroundColor1;
            var attrib1 = new ChartAttribute(backgroundColor1, 1.0, DashStyle.Solid, backgroundColor1);
            if (tableBackgroundMode == TABLE_STRIPED_COLOR_BACKGROUND)
            {
                // IncrementRow increments rowCounter before drawing, so the first row's bar sees 1
                // and uses backgroundColor2, the second sees 2 and uses backgroundColor1.
                if (rowCounter%2 == 0)
                    lineColor = backgroundColor1;
                else
                    lineColor = backgroundColor2;
                attrib1 = new ChartAttribute(lineColor, 1.0, DashStyle.Solid, lineColor);
            }
            else if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRID || tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                lineColor = backgroundColor2;
                attrib1 = new ChartAttribute(backgroundColor2, 1.0, DashStyle.Solid, backgroundColor1);
            }

            AddHorizontalBar(startx, starty, stopx, stopy, attrib1);
        }
        /// <summary>
        ///  Adds a filled rectangle by specifying two vertices. 
        /// </summary>
        /// <param name="startx">bottom left corner.</param>
        /// <param name="starty">bottom left corner.</param>
        /// <param name="stopx">upper right corner</param>
        /// <param name="stopy">upper right corner</param>
        /// <param name="attrib1">Chart attribute object that specifies the visual appearance.</param>
        public void AddHorizontalBar(double startx, double starty, double stopx, double stopy, ChartAttribute attrib1)
        {
            var rectFull = new Rectangle2D();

            double zerostrokewidth = 0.001;
            if (chartVu.Width > 0)
                zerostrokewidth = attrib1.LineWidth / chartVu.Width;

            // The corners may be given in either order because the rectangle is built from its
            // diagonal.
            rectFull.SetFrameFromDiagonal(startx, starty, stopx, stopy);
            var fullRectPath = new GraphicsPath();
            fullRectPath.AddRectangle(rectFull.GetRectangleF());

            var barRectFill = new ChartShape(defaultCoordinates, fullRectPath,
                                                       3,
                                                       0, 0,
                                                       3, 0);

            barRectFill.SetChartObjAttributes(attrib1);

            // The bar goes straight into the view and is not recorded in chartLabelArray.
            chartVu.AddChartObject(barRectFill);
        }

        /// <summary>
        /// Constructs a SPCGeneralizedTableDisplay without specifying a ChartView. 
        /// The default constructor can be used if a SPCGeneralizedTableDisplay instance will be passed 
        /// as a parameter to the constructors of NumericLabel, StringLabel, TimeLabel, and NotesLabel.
        /// The default constructor followed by setting the ChartView property can also be used.
        /// </summary>
        public SPCGeneralizedTableDisplay()
        {
            InitDefaults();
            timeItemTemplate.TimeFormat = 6;  // time template is set to default of standard time display
        }
        /// <summary>
        /// Constructs a SPCGeneralizedTableDisplay given a ChartView which has an instance of the Chart object its pane variable. 
        /// </summary>
        /// <param name="chartvu">The ChartView which has an instance of the Chart object as its pane.</param>
        public SPCGeneralizedTableDisplay(ChartView chartvu)
        {
            // With a ChartView supplied, the Add methods can draw immediately.
            chartVu = chartvu;
            InitDefaults();
            timeItemTemplate.TimeFormat = 6;  // time template is set to default of standard time display
        }
        /// <summary>
        /// Increments the row start position value by a given spacing value.
        /// </summary>
        /// <param name="spacing">The amount to move the row position by.</param>
        public void IncrementRow(double spacing)
        {
            // The bar covers the row just finished, from its old position to the new one. Starting
            // at 0.001 with text spacing 0.035, the bar spans 0.001 to 0.036 and rowCounter
            // becomes 1.
            double spacestart = currentRowPosition;
            rowCounter++;
            currentRowPosition = currentRowPosition + spacing;
            double spacestop = currentRowPosition;
            // Every new row starts back at startColumnPosition, whatever the previous row reached.
            currentColumnPosition = startColumnPosition;

            // Every mode above 0 draws a full-width row bar, including the grid-cell mode, which
            // also draws per-cell bars.
            if (tableBackgroundMode > TABLE_NO_COLOR_BACKGROUND)
                AddHorizontalBar(backgroundBarXOffset, spacestart, 1.0 - backgroundBarXOffset, spacestop);
        }
        /// <summary>
        /// Increments the row start position value by an amount specified by the row spacing value.
        /// </summary>
        /// <param name="spaceid">The row spacing id constant: TEXT_ROW_SPACING or NUMERIC_ROW_SPACING.</param>
        public void IncrementRow(int spaceid)
        {
            // Any spaceid other than NUMERIC_ROW_SPACING falls back to text spacing.
            double spacing = textRowSpacing;
            if (spaceid == NUMERIC_ROW_SPACING)
                spacing = numericRowSpacing;

            IncrementRow(spacing);
        }
        /// <summary>
        /// Adds a new StringLabel to the table. Positions the Text instance to the current row/column position, then moves the current column position   
        /// over by the specified amount. 
        /// </summary>
        /// <param name="stringlabel">The instance of the StringLabel to add to the table.</param>
        /// <param name="spacing">The amount to shift the column position by to the right.</param>
        /// <returns>Returns the inputted StringLabel instance.</returns>
        public StringLabel AddStringItem(StringLabel stringlabel, double spacing)
        {
            // All Add methods place the label at the cursor and then move the cursor right by
            // spacing. Starting at 0.01 with 0.20 spacing, the next item lands at 0.21.
            chartLabelArray.Add(stringlabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;

            // Only string and notes labels force YJust to 0. Time and numeric labels keep the
            // YJust of their template.
            stringlabel.YJust = 0;
            stringlabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            stringlabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, 1.0, DashStyle.Solid, backgroundColor1);
            }

            chartVu.AddChartObject(stringlabel);
            return stringlabel;
        }
        /// <summary>
        /// Adds a new StringLabel with the specified text to the table. Sets the required row/column position. 
        /// </summary>
        /// <param name="stringvalue">The string.</param>
        /// <param name="spacing">The amount to shift the column position by.</param>
        /// <returns>Returns the inputted StringLabel instance</returns>
        public StringLabel AddStringItem(string stringvalue, double spacing)
        {
            // The template is cloned so that the text set here does not change the template.
            var stringlabel = (StringLabel)stringItemTemplate.Clone();
            stringlabel.TextString = stringvalue;

            return AddStringItem(stringlabel, spacing);
        }
        /// <summary>
        /// Adds a new StringLabel with the specified text to the table. Sets the required row/column position. 
        /// </summary>
        /// <param name="stringvalue">The string.</param>
        /// <param name="spacing">The amount to shift the column position by.</param>
        /// <param name="xjust">Specifies how to display the stringLabel on the x axis.</param>
        /// <returns>Returns the inputted StringLabel instance.</returns>
        public StringLabel AddStringItem(string stringvalue, double spacing, int xjust)
        {
            var stringlabel = (StringLabel)stringItemTemplate.Clone();
            stringlabel.TextString = stringvalue;
            stringlabel.XJust = xjust;

            return AddStringItem(stringlabel, spacing);
        }
        /// <summary>
        /// Adds a new StringLabel with the specified text to the table. Sets the required row/column position.
        /// </summary>
        /// <param name="stringvalue">The string.</param>
        /// <returns>Returns the inputted StringLabel instance.</returns>
        public StringLabel AddStringItem(string stringvalue)
        {
            // The default text column spacing is 0.20.
            return AddStringItem(stringvalue, textColumnSpacing);
        }
        /// <summary>
        /// Adds a NotesLabel object to the table.
        /// </summary>
        /// <param name="noteslabel">The NotesLabel object.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the NotesLabel class.</returns>
        public NotesLabel AddNotesItem(NotesLabel noteslabel, double spacing)
        {
            // Notes are positioned like strings but also get a grid cell in grid-cell mode.
            chartLabelArray.Add(noteslabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;

            noteslabel.YJust = 0;
            noteslabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            noteslabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);

                // The cell is centred on the label x and spans one text row ending at the current
                // row position. With x 0.01 and spacing 0.2, half-width 0.1 gives x from -0.09 to
                // 0.11.
                AddHorizontalBar(xposition - colwidth, currentRowPosition - textRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }

            chartVu.AddChartObject(noteslabel);
            return noteslabel;
        }
        /// <summary>
        /// Adds a new NotesLabel object to the table.  
        /// </summary>
        /// <param name="shortstring">The notes string when it is not clicked.</param>
        /// <param name="longstring">The notes string when it is clicked.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the NotesLabel on the x axis.</param>
        /// <returns>Returns the inputted instance of the NotesLabel class.</returns>
        public NotesLabel AddNotesItem(string shortstring, string longstring, double spacing, int xjust)
        {
            var noteslabel = (NotesLabel)notesItemTemplate.Clone();
            noteslabel.TextString = shortstring;
            noteslabel.ShortString = shortstring;
            noteslabel.LongString = longstring;
            noteslabel.XJust = xjust;

            return AddNotesItem(noteslabel, spacing);
        }


        /// <summary>
        /// Adds a new TimeLabel to the table.
        /// </summary>
        /// <param name="timelabel">The TimeLabel.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(TimeLabel timelabel, double spacing)
        {
            // Time labels keep the YJust of their template, unlike string and notes labels.
            chartLabelArray.Add(timelabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;
            timelabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            timelabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);

                // Time cells use the numeric row spacing for their height, not the time row
                // spacing.
                AddHorizontalBar(xposition - colwidth, currentRowPosition - numericRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }

            chartVu.AddChartObject(timelabel);
            return timelabel;
        }
        /// <summary>
        /// Adds a new TimeLabel to the table.
        /// </summary>
        /// <param name="timevalue">The TimeLabel.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(ChartCalendar timevalue, double spacing)
        {
            var timelabel = (TimeLabel)timeItemTemplate.Clone();
            timelabel.TimeValue = timevalue;

            return AddTimeItem(timelabel, spacing);
        }
        /// <summary>
        /// Adds a new TimeLabel to the table.
        /// </summary>
        /// <param name="timevalue">The TimeLabel.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the TimeLabel on the x axis.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(ChartCalendar timevalue, double spacing, int xjust)
        {
            var timelabel = (TimeLabel)timeItemTemplate.Clone();
            timelabel.TimeValue = timevalue;
            timelabel.XJust = xjust;

            return AddTimeItem(timelabel, spacing);
        }
        /// <summary>
        /// Adds a new TimeLabel to the table.
        /// </summary>
        /// <param name="timevalue">The TimeLabel.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the TimeLabel on the x axis.</param>
        /// <param name="format">Specifies the strftime format for date display.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(ChartCalendar timevalue, double spacing, int xjust, int format)
        {
            var timelabel = (TimeLabel)timeItemTemplate.Clone();
            timelabel.TimeValue = timevalue;
            timelabel.XJust = xjust;
            timelabel.TimeFormat = format;

            return AddTimeItem(timelabel, spacing);
        }
        /// <summary>
        /// Adds a new TimeLabel to the table, using the default time column spacing.
        /// </summary>
        /// <param name="timevalue">The time value to display.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(ChartCalendar timevalue)
        {
            // Uses the time column spacing, 0.05375 by default.
            return AddTimeItem(timevalue, timeColumnSpacing);
        }
        /// <summary>
        /// Adds a new TimeLabel to the table.
        /// </summary>
        /// <param name="timevalue">The TimeLabel.</param>
        /// <param name="format">Specifies the strftime format for date display.</param>
        /// <returns>Returns the inputted instance of the TimeLabel class.</returns>
        public TimeLabel AddTimeItem(ChartCalendar timevalue, int format)
        {
            var timelabel = (TimeLabel)timeItemTemplate.Clone();
            timelabel.TimeValue = timevalue;
            timelabel.TimeFormat = format;

            return AddTimeItem(timelabel, timeColumnSpacing);
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericlabel">The NumericLabel.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(NumericLabel numericlabel, double spacing)
        {
            // Numeric items follow the same cursor and cell rules as time items.
            chartLabelArray.Add(numericlabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;
            numericlabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            numericlabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);

                AddHorizontalBar(xposition - colwidth, currentRowPosition - numericRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }

            chartVu.AddChartObject(numericlabel);
            return numericlabel;
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(double numericvalue, double spacing)
        {
            // Values added here always start from the sample template, not the calculated one.
            var numericlabel = (NumericLabel)sampleItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;

            return AddNumericItem(numericlabel, spacing);
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the NumericLabel on the x axis.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(double numericvalue, double spacing, int xjust)
        {
            var numericlabel = (NumericLabel)sampleItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            numericlabel.XJust = xjust;

            return AddNumericItem(numericlabel, spacing);
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the NumericLabel on the x axis.</param>
        /// <param name="decs">The number of decimal points to show.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(double numericvalue, double spacing, int xjust, int decs)
        {
            var numericlabel = (NumericLabel)sampleItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            numericlabel.XJust = xjust;
            // A decs of -1 keeps the template's DecimalPos, which defaults to -1.
            if (decs != -1)
                numericlabel.DecimalPos = decs;

            return AddNumericItem(numericlabel, spacing);
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="decs">The number of decimal points to show.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(double numericvalue, int decs)
        {
            var numericlabel = (NumericLabel)sampleItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            if (decs != -1)
                numericlabel.DecimalPos = decs;

            return AddNumericItem(numericlabel, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a new NumericLabel to the table.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddNumericItem(double numericvalue)
        {
            // The default numeric column spacing is 0.05375.
            return AddNumericItem(numericvalue, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericlabel">The NumericLabel instance.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddCalculatedItem(NumericLabel numericlabel, double spacing)
        {
            // Positioned like a numeric item but normally created from the calculated template, so
            // it can have its own font and format.
            chartLabelArray.Add(numericlabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;
            numericlabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            numericlabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);

                AddHorizontalBar(xposition - colwidth, currentRowPosition - numericRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }
            chartVu.AddChartObject(numericlabel);
            return numericlabel;
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddCalculatedItem(double numericvalue, double spacing)
        {
            var numericlabel = (NumericLabel)calculatedItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;

            return AddCalculatedItem(numericlabel, spacing);
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="decs">The number of decimal points to show.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddCalculatedItem(double numericvalue, int decs)
        {
            var numericlabel = (NumericLabel)calculatedItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            if (decs != -1)
                numericlabel.DecimalPos = decs;

            return AddCalculatedItem(numericlabel, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddCalculatedItem(double numericvalue)
        {
            return AddCalculatedItem(numericvalue, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a NumericLabel to the current process capability row.
        /// </summary>
        /// <param name="numericlabel">The numeric display value.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        public NumericLabel AddProcessCapabilityItem(NumericLabel numericlabel, double spacing)
        {
            // Positioned like a numeric item but normally created from the process capability
            // template.
            chartLabelArray.Add(numericlabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;
            numericlabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            numericlabel.ChartObjScale = defaultCoordinates;

            currentColumnPosition = currentColumnPosition + spacing;
            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);
                AddHorizontalBar(xposition - colwidth, currentRowPosition - numericRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }
            chartVu.AddChartObject(numericlabel);
            return numericlabel;
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <param name="decs">The number of decimal points to show.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddProcessCapabilityItem(double numericvalue, int decs)
        {
            var numericlabel = (NumericLabel)processCapabilityItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            if (decs != -1)
                numericlabel.DecimalPos = decs;

            return AddProcessCapabilityItem(numericlabel, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a NumericLabel to the current calculated item row.
        /// </summary>
        /// <param name="numericvalue">The numeric display value.</param>
        /// <returns>Returns the inputted instance of the NumericLabel class.</returns>
        public NumericLabel AddProcessCapabilityItem(double numericvalue)
        {
            var numericlabel = (NumericLabel)processCapabilityItemTemplate.Clone();
            numericlabel.NumericValue = numericvalue;
            return AddProcessCapabilityItem(numericlabel, numericColumnSpacing);
        }
        /// <summary>
        /// Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnlabel">The StringLabel instance.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row.</returns>
        public StringLabel AddColumnStringItem(StringLabel columnlabel, double spacing)
        {
            // Column strings use text row height for grid cells. Their shorter overloads use
            // numeric column spacing, so they line up with numeric columns.
            chartLabelArray.Add(columnlabel);

            double xposition = currentColumnPosition;
            double yposition = currentRowPosition + textRowOffset;
            columnlabel.SetLocation(xposition, yposition, NORM_PLOT_POS);
            columnlabel.ChartObjScale = defaultCoordinates;
            currentColumnPosition = currentColumnPosition + spacing;

            if (tableBackgroundMode == TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL)
            {
                var colwidth = spacing / 2.0;
                var cellAttrib = new ChartAttribute(backgroundColor2, backgroundLineWidth, DashStyle.Solid, backgroundColor1);
                AddHorizontalBar(xposition - colwidth, currentRowPosition - textRowSpacing, currentColumnPosition - colwidth, currentRowPosition, cellAttrib);
            }

            chartVu.AddChartObject(columnlabel);
            return columnlabel;
        }
        /// <summary>
        /// Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnstring">The string.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row</returns>
        public StringLabel AddColumnStringItem(string columnstring, double spacing)
        {
            var columnlabel = (StringLabel)stringItemTemplate.Clone();
            columnlabel.TextString = columnstring;

            return AddColumnStringItem(columnlabel, spacing);
        }
        /// <summary>
        ///  Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnstring">The string.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the StringLabel on the x axis.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row.</returns>
        public StringLabel AddColumnStringItem(string columnstring, double spacing, int xjust)
        {
            var columnlabel = (StringLabel)stringItemTemplate.Clone();
            columnlabel.TextString = columnstring;
            columnlabel.XJust = xjust;

            return AddColumnStringItem(columnlabel, spacing);
        }
        /// <summary>
        /// Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnstring">The string.</param>
        /// <param name="spacing">Specifies how much to shift the current column position.</param>
        /// <param name="xjust">Specifies how to display the StringLabel on the x axis.</param>
        /// <param name="format">Specifies the strftime format for date display.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row.</returns>
        public StringLabel AddColumnStringItem(string columnstring, double spacing, int xjust, int format)
        {
            var columnlabel = (StringLabel)stringItemTemplate.Clone();
            columnlabel.TextString = columnstring;
            columnlabel.XJust = xjust;

            return AddColumnStringItem(columnlabel, spacing);
        }
        /// <summary>
        /// Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnstring">The string.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row.</returns>
        public StringLabel AddColumnStringItem(string columnstring)
        {
            // Numeric column spacing, not text spacing, keeps this string aligned with the numeric
            // columns beside it.
            return AddColumnStringItem(columnstring, numericColumnSpacing);
        }
        /// <summary> 
        /// Adds a StringLabel to the current calculated item row. This label will be left justified to assume the
        /// position of a calculated entry.
        /// </summary>
        /// <param name="columnstring">The string.</param>
        /// <param name="format">Specifies the strftime format for date display.</param>
        /// <returns>Returns the inputted instance of the StringLabel class in the calculated row.</returns>
        public StringLabel AddColumnStringItem(string columnstring, int format)
        {
            var columnlabel = (StringLabel)stringItemTemplate.Clone();
            columnlabel.TextString = columnstring;

            return AddColumnStringItem(columnlabel, numericColumnSpacing);
        }
        /// <summary>
        /// The current position in the x axis.
        /// </summary>
        public double CurrentColumnPosition
        {
            get
            {
                return currentColumnPosition;
            }
            set
            {
                // Moving the cursor directly draws no background bar and does not change
                // rowCounter.
                currentColumnPosition = value;
            }
        }
        /// <summary>
        /// The current position in the y axis.
        /// </summary>
        public double CurrentRowPosition
        {
            get
            {
                return currentRowPosition;
            }
            set
            {
                // Moving the row directly skips IncrementRow, so no stripe is drawn for the
                // skipped space.
                currentRowPosition = value;
            }
        }
        /// <summary>
        /// The y axis spacing between rows containing text strings.
        /// </summary>
        public double TextRowSpacing
        {
            get
            {
                return textRowSpacing;
            }
            set
            {
                // Changing a spacing affects only items and rows added afterward. Placed labels
                // are not moved.
                textRowSpacing = value;
            }
        }
        /// <summary>
        /// The x axis spacing between text strings in the same row.
        /// </summary>
        public double TextColumnSpacing
        {
            get
            {
                return textColumnSpacing;
            }
            set
            {
                textColumnSpacing = value;
            }
        }
        /// <summary>
        /// The y axis spacing of the rows containing numbers.
        /// </summary>
        public double NumericRowSpacing
        {
            get
            {
                return numericRowSpacing;
            }
            set
            {
                numericRowSpacing = value;
            }
        }
        /// <summary>
        /// The x axis spacing between numbers in the same row.
        /// </summary>
        public double NumericColumnSpacing
        {
            get
            {
                return numericColumnSpacing;
            }
            set
            {
                numericColumnSpacing = value;
            }
        }
        /// <summary>
        /// The y axis spacing of the rows containing dates.
        /// </summary>
        public double TimeRowSpacing
        {
            get
            {
                return timeRowSpacing;
            }
            set
            {
                timeRowSpacing = value;
            }
        }
        /// <summary>
        /// The x axis spacing between dates in the same row.
        /// </summary>
        public double TimeColumnSpacing
        {
            get
            {
                return timeColumnSpacing;
            }
            set
            {
                timeColumnSpacing = value;
            }
        }
        /// <summary>
        /// Returns the ChartLabel item at a given int
        /// </summary>
        /// <param name="item">The specified int.</param>
        /// <returns>The ChartLabel item at the inputted int.</returns>
        public ChartLabel GetChartLabel(int item)
        {
            // The index follows insertion order. An index outside the list throws
            // ArgumentOutOfRangeException from the ArrayList.
            return (ChartLabel)chartLabelArray[item];
        }
       
        /// <summary>
        /// The start of the y axis in the current table area.
        /// </summary>
        public double StartRowPosition
        {
            get
            {
                return startRowPosition;
            }
            set
            {
                // The cursor takes this value only at the next InitDefaults.
                startRowPosition = value;
            }
        }
        /// <summary>
        /// The start of the x axis in the current table area.
        /// </summary>
        public double StartColumnPosition
        {
            get
            {
                return startColumnPosition;
            }
            set
            {
                // This is used as the column reset point on every IncrementRow, as well as by
                // InitDefaults.
                startColumnPosition = value;
            }
        }
        /// <summary>
        /// A TimeLabel instance that controls the attributes of the display of all the dates and times read from the file or
        /// defined for the table.
        /// </summary>
        public TimeLabel TimeItemTemplate
        {
            get
            {
                return timeItemTemplate;
            }
            set
            {
                // A null value is ignored. The template is stored by reference, so later edits to
                // the passed object affect items added afterward.
                if (value != null)
                    timeItemTemplate = value;
            }
        }
        /// <summary>
        /// A NumericLabel instance that controls the attributes of the display of all the sampled numbers read from the file
        /// or defined for the table.
        /// </summary>
        public NumericLabel SampleItemTemplate
        {
            get
            {
                return sampleItemTemplate;
            }
            set
            {
                if (value != null)
                    sampleItemTemplate = value;
            }
        }
        /// <summary>
        /// A NumericLabel instance that controls the attributes of the display of all the calculated numbers read from the file
        /// or defined for the table.
        /// </summary>
        public NumericLabel CalculatedItemTemplate
        {
            get
            {
                return calculatedItemTemplate;
            }
            set
            {
                if (value != null)
                    calculatedItemTemplate = value;
            }
        }

        /// <summary>
        /// A NumericLabel instance that controls the attributes of the display of all the calculated process capability indices numbers read from the file
        /// or defined for the table.
        /// </summary>
        public NumericLabel ProcessCapabilityItemTemplate
        {
            get
            {
                return processCapabilityItemTemplate;
            }
            set
            {
                if (value != null)
                    processCapabilityItemTemplate = value;
            }
        }
        /// <summary>
        /// A StringLabel instance that controls the attributes of the display of all the text strings read from the file
        /// or defined for the table.
        /// </summary>
        public StringLabel StringItemTemplate
        {
            get
            {
                return stringItemTemplate;
            }
            set
            {
                if (value != null)
                    stringItemTemplate = value;
            }
        }
        /// <summary>
        /// A NotesLabel instance that controls the attributes of the display of all the notes strings read from the file
        /// or defined for the table.
        /// </summary>
        public NotesLabel NotesItemTemplate
        {
            get
            {
                return notesItemTemplate;
            }
            set
            {
                if (value != null)
                    notesItemTemplate = value;
            }
        }
        /// <summary>
        /// The Font used for TimeLabel item text. 
        /// </summary>
        public Font TimeLabelFont
        {
            get
            {
                return timeLabelFont;
            }
            set
            {
                if (value != null)
                {
                    // The template font is updated as well. Items are cloned from the template
                    // when added, so only later items pick up the new font.
                    timeLabelFont = value;
                    timeItemTemplate.TextFont = timeLabelFont;
                }
            }
        }
        /// <summary>
        /// The Font used for all NumericLabel instances containing sample data.
        /// </summary>
        public Font SampleLabelFont
        {
            get
            {
                return sampleLabelFont;
            }
            set
            {
                if (value != null)
                {
                    sampleLabelFont = value;
                    sampleItemTemplate.TextFont = sampleLabelFont;
                }
            }
        }
        /// <summary>
        /// The Font used for all NumericLabel instances containing calculated data.
        /// </summary>
        public Font CalculatedLabelFont
        {
            get
            {
                return calculatedLabelFont;
            }
            set
            {
                if (value != null)
                {
                    calculatedLabelFont = value;
                    calculatedItemTemplate.TextFont = calculatedLabelFont;
                }
            }
        }
        /// <summary>
        /// The Font used for all NumericLabel instances containing process capability indices data.
        /// </summary>
        public Font ProcessCapabilityLabelFont
        {
            get
            {
                return processCapabilityLabelFont;
            }
            set
            {
                if (value != null)
                {
                    processCapabilityLabelFont = value;
                    processCapabilityItemTemplate.TextFont = processCapabilityLabelFont;
                }
            }
        }
        /// <summary>
        /// The Font used for all StringLabel instances containing sampled and calculated data.
        /// </summary>
        public Font StringLabelFont
        {
            get
            {
                return stringLabelFont;
            }
            set
            {
                if (value != null)
                {
                    stringLabelFont = value;
                    stringItemTemplate.TextFont = stringLabelFont;
                }
            }
        }
        /// <summary>
        /// The Font used for the NotesLabel instances.
        /// </summary>
        public Font NotesLabelFont
        {
            get
            {
                return notesLabelFont;
            }
            set
            {
                if (value != null)
                {
                    notesLabelFont = value;
                    notesItemTemplate.TextFont = notesLabelFont;
                }
            }
        }
        /// <summary>
        /// The second color used for the table background.
        /// </summary>
        public Color BackgroundColor2
        {
            get
            {
                return backgroundColor2;
            }
            set
            {
                backgroundColor2 = value;
            }
        }
        /// <summary>
        /// The first color used for the table background.
        /// </summary>
        public Color BackgroundColor1
        {
            get
            {
                return backgroundColor1;
            }
            set
            {
                backgroundColor1 = value;
            }
        }
        /// <summary>
        /// Gets or sets the TableBackgroundMode.
        /// </summary>
        public int TableBackgroundMode
        {
            get
            {
                return tableBackgroundMode;
            }
            set
            {
                // Any value above 0 draws row bars. A value other than the striped or grid
                // constants fills with backgroundColor1 alone.
                tableBackgroundMode = value;
            }
        }
        /// <summary>
        /// The default table font.
        /// </summary>
        public static Font DefaultTableFont
        {
            get
            {
                return defaultTableFont;
            }
            set
            {
                // A null value is ignored. Instance fonts copy this value at construction, so only
                // tables created later use a new default.
                if (value != null)
                    defaultTableFont = value;
            }
        }
        /// <summary>
        /// Gets or sets the TextRowOffset.
        /// </summary>
        public double TextRowOffset
        {
            get
            {
                return textRowOffset;
            }
            set
            {
                // The offset applies to every label type, since each Add method adds it to the row
                // position.
                textRowOffset = value;
            }
        }
        /// <summary>
        /// Gets or sets the BackgroundBarXOffset.
        /// </summary>
        public double BackgroundBarXOffset
        {
            get
            {
                return backgroundBarXOffset;
            }
            set
            {
                // The offset is applied to both ends of each full-width row bar drawn by
                // IncrementRow.
                backgroundBarXOffset = value;
            }
        }
    } // end of SPCGeneralizedTableDisplay class
} // end of namespace
