using System;
using com.ixnerel.chart2dnet;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Base class for the SPC control chart display.
	/// </summary>
    public  class SPCChartBase : ChartView
    {
        /// <summary>
        /// Container that owns timer1, so Dispose can release the timer; it is created in
        /// InitializeComponent and disposed only on an explicit Dispose(true).
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region SPCChartBaseMembers
        /// <summary>
        /// Class to hold control chart data
        /// </summary>
        internal SPCControlChartData chartData = null;

        /// <summary>
        /// Table object
        /// </summary>
        internal SPCGeneralizedTableDisplay chartTable = new SPCGeneralizedTableDisplay();
        /// <summary>
        /// Primary Chart Object
        /// </summary>
        internal SPCChartObjects primaryChart = null;
        /// <summary>
        /// Secondary Chart Object
        /// </summary>
        internal SPCChartObjects secondaryChart = null;
        /// <summary>
        /// Third chart band. InitDefaults always creates it, but InitSPCChartBase builds its
        /// optional plot objects only for chart type 16, and AutoCalculateThirdControlLimits
        /// returns early for every other type.
        /// </summary>
        internal SPCChartObjects thirdChart = null;
        #endregion

        // Properties and fields
        #region Graph Layout Properties

        /// <summary>
        /// Starting X position for graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStartPosX = 0.12;
        /// <summary>
        /// Ending X position for graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStopPosX = 0.9;
        /// <summary>
        /// Starting Y position for table area; ranges from 0 to 1.
        /// </summary>
        internal double tableStartPosY = 0;
        /// <summary>
        /// Starting Y position for first graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStartPosY1 = 0.465;
        /// <summary>
        /// Ending Y position for first graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStopPosY1 = 0.7;
        /// <summary>
        /// Starting Y position for second graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStartPosY2 = 0.75;
        /// <summary>
        /// Ending Y position for second graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStopPosY2 = 0.95;
        /// <summary>
        /// Starting Y position for third graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStartPosY3 = 0.75;
        /// <summary>
        /// Ending Y position for third graph area; ranges from 0 to 1.
        /// </summary>
        internal double graphStopPosY3 = 0.95;
        /// <summary>
        /// Ending offset from the table to the graph area; typically 0.04.
        /// </summary>
        internal double graphTopTableOffset = .04;
        /// <summary>
        /// Bottom position of graph area; typically 0.875; ranges from 0 to 1 with 0 at top of control and 1 at bottom.
        /// </summary>
        internal double graphBottomPos = .875;
        /// <summary>
        /// Effective bottom of the chart band that InitChartObjects lays out against. Each rebuild
        /// sets it to the smaller of graphBottomPos and either zoomGraphBottomPos (zoom on) or
        /// scrollBarGraphBottomPos (zoom off). With the defaults and zoom on it becomes min(0.875,
        /// 0.825) = 0.825, which leaves room at the bottom for the zoom overview plot.
        /// </summary>
        internal double adjGraphBottomPos = .875;
        /// <summary>
        /// Bottom limit applied while zoom is off. On each rebuild with zoom on it is also copied
        /// into preZoomGraphBottomPos.
        /// </summary>
        internal double scrollBarGraphBottomPos = .875;
        /// <summary>
        /// Lower bottom limit used while zoom is enabled, so the stacked charts end above the zoom
        /// strip that runs from zoomTopPos to zoomBottomPos.
        /// </summary>
        internal double zoomGraphBottomPos = .825;
        /// <summary>
        /// Receives scrollBarGraphBottomPos on every rebuild that runs with zoom enabled.
        /// </summary>
        internal double preZoomGraphBottomPos = 0.950;
        /// <summary>
        /// Vertical extent of the zoom overview plot, in normalized viewport units with 0 at the
        /// top. DefineZoomPlot passes zoomTopPos and zoomBottomPos to SetGraphBorderDiagonal, so by
        /// default the strip spans 0.91 to 0.95 across the graph width.
        /// </summary>
        internal double zoomBottomPos = 0.950;
        internal double zoomTopPos = 0.91;
        /// <summary>
        /// Margin between graphs; typical value is 0.075; between 0 and 0.1.
        /// </summary>
        internal double interGraphMargin = .075;
        /// <summary>
        /// Additional space at the bottom of the graph band for just the rotated x axis labels.
        /// </summary>
        internal double bottomLabelMargin = 0.0;
        /// <summary>
        /// Position of the horizontal scrollbar; typically 0.995; 0=top of control; 1=bottom of the control area.
        /// </summary>
        internal double scrollBarBottomPosition = 0.995;
        /// <summary>
        /// Height of scrollbar; typically 15 pixels.
        /// </summary>
        internal int   scrollBarPixelHeight = 15;
        #endregion

        // Properties and fields
        #region Attribute properties

        internal bool  enableDataToolTip = true;
        /// <summary>
        /// When set, DisplayNotesValues creates the notes tooltip if needed, registers it as a
        /// mouse listener and fills it with one label per windowed record. When cleared, the
        /// tooltip only receives SetEnable(false).
        /// </summary>
        internal bool  enableNotesToolTip = true;
        /// <summary>
        /// Same pattern for the alarm status row: when set, DisplayAlarmStatusValues registers the
        /// tooltip and adds every status label it creates to the tooltip's list.
        /// </summary>
        internal bool  enableAlarmStatusToolTip = true;
        /// <summary>
        /// The row flags from here down to enableAlarmStatusValues decide which rows
        /// DisplayTableData writes, in a fixed order. Toggle handlers can only switch a row on when
        /// the matching saveEnable* property is also true.
        /// </summary>
        internal bool enableInputStringsDisplay = true;
        /// <summary>
        /// One row per sample category, written by DisplayCategoryValues.
        /// </summary>
        internal bool enableCategoryValues = true;
        /// <summary>
        /// Row showing the subgroup size of each windowed record.
        /// </summary>
        internal bool enableTotalSamplesValues = true;
        /// <summary>
        /// Row of record time stamps; its label also anchors the time toggle button.
        /// </summary>
        internal bool enableTimeValues = true;
        /// <summary>
        /// One row per calculated value record, written by DisplayCalculatedValues.
        /// </summary>
        internal bool enableCalculatedValues = true;
        /// <summary>
        /// Process capability rows; the matching toggle is handled only when the data holds process
        /// capability values.
        /// </summary>
        internal bool enableProcessCapabilityValues = true;
        /// <summary>
        /// Notes row, written after the column alarm bounds are captured, so notes cells lie
        /// outside the column tooltip rectangles.
        /// </summary>
        internal bool enableNotes = true;
        /// <summary>
        /// Alarm status row; with two charts each column holds a primary and a secondary half-cell.
        /// </summary>
        internal bool enableAlarmStatusValues = true;
        /// <summary>
        /// The saveEnable* properties hold the set of rows the application allows. Before the first
        /// PreDraw, every rebuild copies the enable* flags into them through
        /// SaveTableStartingRowEnables. ProcessToggleButton ANDs toggle states with them, so a user
        /// toggle cannot show a row that the application turned off.
        /// </summary>
        public bool saveEnableAlarmStatusValues { get; set; } = true;
        public bool saveEnableInputStringsDisplay { get; set; } = true;
        public bool saveEnableCategoryValues { get; set; } = true;
        public bool saveEnableTotalSamplesValues { get; set; } = true;
        public bool saveEnableTimeValues { get; set; } = true;
        public bool saveEnableCalculatedValues { get; set; } = true;
        public bool saveEnableProcessCapabilityValues { get; set; } = true;
        public bool saveEnableNotes { get; set; } = true;
        /// <summary>
        /// The three chart save flags are not touched by SaveTableStartingRowEnables. They change
        /// only through RestoreSPCChartDisplayOptionState and are read by
        /// GetSPCChartDisplayOptionState.
        /// </summary>
        public bool saveEnablePrimaryChart { get; set; } = true;
        public bool saveEnableSecondaryChart { get; set; } = true;
        public bool saveEnableThirdChart { get; set; } = true;
        // Constant definitions
        public const int INPUT_STRINGS_OPTION = 0;
        /// <summary>
        /// Option ids 0 to 12 also serve as indexes into tableTemplates, which holds
        /// THIRD_CHART_OPTION + 2 = 13 entries, and into the displayOptionState array. Their values
        /// and order must stay in step with both arrays and with the switch statements of the
        /// toggle methods.
        /// </summary>
        public const int TIME_VALUES_OPTION = 1;
        public const int CATEGORY_VALUES_OPTION = 2;
        public const int CALCULATED_VALUES_OPTION = 3;
        public const int PROCESS_CAPABILITY_VALUES_OPTION = 4;
        public const int TOTAL_SAMPLES_VALUES_OPTION = 5;
        public const int ALARM_STATUS_VALUES_OPTION = 6;
        public const int NOTES_OPTION = 7;
        /// <summary>
        /// Entire table, chart and zoom options are not table rows, but they share the same id
        /// space, so ProcessToggleButton(int) rebuilds for any id up to ZOOM_OPTION.
        /// </summary>
        public const int ENTIRE_TABLE_OPTION = 8;
        public const int PRIMARY_CHART_OPTION = 9;
        public const int SECONDARY_CHART_OPTION = 10;
        public const int THIRD_CHART_OPTION = 11;
        /// <summary>
        /// Highest option id. tableTemplates has THIRD_CHART_OPTION + 2 entries, which leaves
        /// exactly one slot, index 12, for the zoom toggle anchor.
        /// </summary>
        public const int ZOOM_OPTION = 12;

        /// <summary>
        /// Values for chartAlarmEmphasisMode. Only ALARM_HIGHLIGHT_SYMBOL makes
        /// EnhanceLineMarkerPlotSymbols restyle out-of-limit points; any other value leaves the
        /// symbols as they are.
        /// </summary>
        public const int ALARM_NO_HIGHLIGHT_SYMBOL = 0;
        public const int ALARM_HIGHLIGHT_SYMBOL = 1;
        /// <summary>
        /// Values for tableAlarmEmphasisMode, applied by PreAdjustTextForAlarmEmphasis and
        /// PostAdjustTextForAlarmEmphasis around each table cell. The numbers do not follow
        /// declaration order: BAR is 2 and OUTLINE is 3.
        /// </summary>
        public const int ALARM_HIGHLIGHT_NONE = 0;
        public const int ALARM_HIGHLIGHT_TEXT = 1;
        public const int ALARM_HIGHLIGHT_OUTLINE = 3;
        public const int ALARM_HIGHLIGHT_BAR = 2;

        /// <summary>
        /// Static fields initialize in textual order, so this string lookup runs before
        /// initDllListFlag calls InitDLLList.
        /// </summary>
        internal static string defaultChartFontString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);

        /// <summary>
        /// Exists so that InitDLLList runs once, when the class's static fields are first
        /// initialized; the stored value itself is always true.
        /// </summary>
        internal static bool initDllListFlag = SPCChartBase.InitDLLList();

        /// <summary>
        /// Static status strings are shared by every chart in the process, so changing them through
        /// HighAlarmStatusString or LowAlarmStatusString affects all instances.
        /// </summary>
        internal static string highAlarmStatusString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus);
        internal static string lowAlarmStatusString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus);
        /// <summary>
        /// Prefixes that CheckAlarmDisplayStatus puts in front of the limit record's
        /// alarmStatusRowString. They are empty by default, so a status cell shows only the row
        /// string, or "-" when that string is empty.
        /// </summary>
        internal static string primaryChartStatusString = "";
        internal static string secondaryChartStatusString = "";
        internal static string thirdChartStatusString = "";
        /// <summary>
        /// Read only by InitDLLList, during static initialization.
        /// </summary>
        private static bool trialVersion = false;
        /// <summary>
        /// Initial value of buttonColor, which marks toggles whose option is off.
        /// </summary>
        private static Color defaultButtonColor = Color.LightSkyBlue;

        /// <summary>
        /// Current string header information to display at the header
        /// </summary>
        internal int   headerStringsLevel = 2;
        /// <summary>
        /// Type of chart.
        /// </summary>
        internal int   spcChartType = 1;
        /// <summary>
        /// Has the control been initialized?
        /// </summary>
        internal bool  chartInitialized = false;
        /// <summary>
        /// Turns on or off the scrollbar feature.
        /// </summary>
        internal bool enableScrollBar = false;
        /// <summary>
        /// Effective scrollbar switch, checked by the rebuild and the index-setting methods. The
        /// EnableScrollBar setter writes both flags. Every zoom path resets this one to
        /// enableScrollBar &amp;&amp; !enableZoom, so turning zoom on stops the scrollbar from
        /// driving the data window.
        /// </summary>
        internal bool adjEnableScrollBar = false;
        /// <summary>
        /// Required for scrolling feature.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScrollBar1;
        /// <summary>
        /// Required for scrolling feature.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = null;
        /// <summary>
        /// Current start position of the table window
        /// </summary>
        internal int scrollbarPos = 0;
        /// <summary>
        /// The last argument value of the scrollbar callback
        /// </summary>
        internal double lastScrollbarValue = -1;
        /// <summary>
        /// While true, every rebuild copies the current enable* row flags into the saveEnable* set.
        /// PreDraw clears it before its single forced rebuild, so row flags changed after the first
        /// paint no longer update the allowed set.
        /// </summary>
        private bool firstUpdate { get; set; } = true;
        /// <summary>
        /// Chooses where a rebuild puts the scrollbar when the user is not dragging it. 2 jumps to
        /// the newest window (CurrentNumberRecords - numRecordsPerChart), 1 goes to 0, and any
        /// other value restores previousScrollbarPosition, capped at the last full window. The
        /// toggle handlers set it to 0 during their rebuild so the user's position is kept.
        /// </summary>
        internal int rescaleOnUpdatePosition = 1;
        /// <summary>
        /// Is the scroll bar being scrolled
        /// </summary>
        internal bool scrollbarMoveFlag = false;
        /// <summary>
        /// The maximum table table width; default value is 20.
        /// </summary>
        internal int maxTableWidth = 20;
        /// <summary>
        /// The default control limit size; default value is 3
        /// </summary>
        internal double defaultControlLimitSigma = 3;
        /// <summary>
        /// Mode for x axis scaling.
        /// </summary>
        internal int xScaleMode = 5;
        /// <summary>
        /// Alarm emphasis mode of the table; one of the ALARM_HIGHLIGHT_ constants.
        /// </summary>
        internal int tableAlarmEmphasisMode = ALARM_HIGHLIGHT_NONE;
        /// <summary>
        /// 0 = no chart alarm emphasis; 1 = out of limit symbols
        /// </summary>
        internal int chartAlarmEmphasisMode = ALARM_NO_HIGHLIGHT_SYMBOL;
        /// <summary>
        /// Stores the previous table background mode when in alarm emphasis mode.
        /// </summary>
        internal int oldBGMode = 0;
        /// <summary>
        /// Store the current background color of the table item for alarm emphasis mode.
        /// </summary>
        internal Color oldBgColor1 = Color.White;
        /// <summary>
        /// Store the current background color of the table item for alarm emphasis mode.
        /// </summary>
        internal Color oldBgColor2 = Color.White;
        /// <summary>
        /// 0 = no string label on x axis. 
        /// 1 = any user defined date and time strings.
        /// 2 = any user defined strings. 
        /// </summary>
        internal int xAxisStringLabelMode = 0;
        /// <summary>
        /// Default tick rule of the x axis.
        /// </summary>
        internal ChartObj.TICK_RULE xAxisTickMode = ChartObj.TICK_RULE.HALFSPACE + 1;
        /// <summary>
        /// Applied to the x axis labels through SetTextRotation on every InitChartObjects pass.
        /// </summary>
        internal int xAxisLabelRotation = 0;
        /// <summary>
        /// Used only when xAxisStringLabelMode is 1 and the string is not empty; otherwise the
        /// event axis keeps its own time format.
        /// </summary>
        internal string xAxisCustomDateTimeFormatString = "";

        /// <summary>
        /// Passed to SetOverlapLabelMode of the x axis labels on each layout.
        /// </summary>
        internal int xAxisOverlapLabelMode = 1;

        /// <summary>
        /// Added to the computed scrollbar Maximum in RebuildChartUsingCurrentData, which shifts
        /// the highest value the user can reach by the same amount.
        /// </summary>
        internal int hScrollBarMaxValueAdjust = 0;

        // column alarm tool tip
        internal double columnStartXPos=0;
        /// <summary>
        /// Column bounds recorded by DisplayTableData. The start is taken after the header strings
        /// and the end after the alarm status row, so the column alarm rectangles cover the numeric
        /// rows but not the header or the notes.
        /// </summary>
        internal double columnStartYPos = 0;
        internal double columnEndXPos = 1.0;
        internal double columnEndYPos = 1.0;
        /// <summary>
        /// When set, CalculateColumnAlarmRectangles builds one rectangle per record column and
        /// registers the column tooltip as a mouse listener.
        /// </summary>
        internal bool enableColumnAlarmToolTip = true;
        internal bool gridsOnTop = false;

        #endregion

        #region SPCChartState properties
        /// <summary>
        /// Row toggles default to off, while chart and zoom toggles default to on. State 2 or 3
        /// from RestoreSPCChartDisplayOptionState switches row toggles on.
        /// </summary>
        internal bool enableTableRowToggles = false;
        internal bool enableChartToggles = true;
        internal bool enableZoomToggles = true;
        /// <summary>
        /// Master switch. When it is false, PositionStringToggles hides every toggle. When it is
        /// true, InitDefaults and PositionStringToggles move tableStartPosY down by one text row
        /// (textRowSpacing) to leave a line for the toggle buttons.
        /// </summary>
        internal bool enableDisplayOptionToggles = true;
        /// <summary>
        /// One ToggleTextButton per option. enableOptionToggleButton_Click maps the clicked
        /// instance back to its option id by reference comparison, so each field must hold a
        /// distinct object.
        /// </summary>
        private ToggleTextButton enableInputStringsToggle=new ToggleTextButton();
        private ToggleTextButton enableTimeValuesToggle = new ToggleTextButton();
        private ToggleTextButton enableCategoryValuesToggle = new ToggleTextButton();
        private ToggleTextButton enableCalculatedValuesToggle = new ToggleTextButton();
        private ToggleTextButton enableProcessCapabilityToggle = new ToggleTextButton();
        private ToggleTextButton enableTotalSamplesValuesToggle = new ToggleTextButton();
        private ToggleTextButton enableAlarmsValuesToggle = new ToggleTextButton();
        /// <summary>
        /// Per-option label whose position anchors each toggle button, indexed by option id. The
        /// Display* methods overwrite entries with the row header label they just added; options
        /// whose row or chart is off point to defaultToggleTemplate instead.
        /// </summary>
        private ChartLabel[] tableTemplates = new ChartLabel[1 + SPCChartBase.THIRD_CHART_OPTION + 1];
        /// <summary>
        /// Clone of the string item template with ChartObjEnable set to 2. It serves as the anchor
        /// for toggles whose row is off, and is re-cloned and re-added whenever it is missing from
        /// the chart object list.
        /// </summary>
        private ChartLabel defaultToggleTemplate = null;
        /// <summary>
        /// Set by PositionStringToggles when the converted toggle spacing exceeds 0.10; Draw then
        /// clears it, places the toggles again and draws a second time.
        /// </summary>
        bool toggleRedrawFlag = false;
        private ToggleTextButton enableNotesToggle = new ToggleTextButton();
        private ToggleTextButton enableEntireTableToggle = new ToggleTextButton();
        private ToggleTextButton enablePrimaryChartToggle = new ToggleTextButton();
        private ToggleTextButton enableSecondaryChartToggle = new ToggleTextButton();
        private ToggleTextButton enableThirdChartToggle = new ToggleTextButton();
        private ToggleTextButton enableZoomToggle = new ToggleTextButton();
        /// <summary>
        /// Zoom mode. When on, the data window comes from the primary chart's x scale and the
        /// charts stop at zoomGraphBottomPos.
        /// </summary>
        internal bool enableZoom = false;
        /// <summary>
        /// Created lazily by DefineZoomPlot the first time a rebuild runs with zoom enabled, so
        /// every other path checks it for null before use.
        /// </summary>
        private SPCChartZoom zoomController = null;
        /// <summary>
        /// Entire-table switch. SetEntireTableFlags turns it into the eight row flags: on restores
        /// the saved set, off clears all eight.
        /// </summary>
        internal bool enableEntireTable = true;
        /// <summary>
        /// Number of charts to display: 1 or 2.
        /// </summary>
        internal int spcChartNumberOfCharts = 2;
        /// <summary>
        /// If true try to recalculate the size and resize the globally used controls.
        /// </summary>
        internal bool resizeControls = true;
        /// <summary>
        /// Read into a local by InitStringToggle.
        /// </summary>
        internal System.Drawing.Size defaultControlButtonSize = new System.Drawing.Size(15, 15);
        /// <summary>
        /// Background of toggles whose option is off; buttonSelectedColor marks options that are
        /// on.
        /// </summary>
        internal Color buttonColor = defaultButtonColor;
        internal Color buttonSelectedColor = Color.AliceBlue;
        internal BorderStyle buttonBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        /// <summary>
        /// Set once InitButtonToggles has built and placed the toggles.
        /// </summary>
        internal bool controlsInitialized = false;
        internal bool eventHandlerInitFlag = false;

        /// <summary>
        /// Chart counting index
        /// </summary>
        internal int chartCntr = 0;
        /// <summary>
        /// Size variables used when drawing the chart band layout
        /// </summary>
        double currentChartPosition = 0;
        /// <summary>
        /// Height of each chart band in normalized units. It is computed when the first displayed
        /// chart is laid out (chartCntr 0) and reused for the others. DisplayTableData also uses it
        /// to seed graphStartPosY2.
        /// </summary>
        double chartHeightNorm = 0.2;

        /// <summary>
        /// Last scroll position, stored by ScrollTable and by the toggle handlers before they
        /// rebuild. A rebuild restores it, capped at the last full window, when
        /// rescaleOnUpdatePosition is neither 1 nor 2.
        /// </summary>
        int previousScrollbarPosition = 0;
        /// <summary>
        /// Crossover append mode of the x axis labels.
        /// </summary>
        private int secondLineAppendMode = 1;
        /// <summary>
        /// Snapshot from GetSPCChartDisplayOptionState for option ids 0 to 12, in id order, so
        /// entry i belongs to option i. SaveCurrentSPCDisplayOptionState writes it and
        /// RestoreCurrentSPCDisplayOptionState reads it.
        /// </summary>
        IntArray displayOptionState=new IntArray();
        #endregion

        /// <summary>
        /// Constructor for control chart display
        /// </summary>
        public SPCChartBase()
            : base()
        {

            // Controls must exist first: InitDefaults sets hScrollBar1.Enabled and Visible, which
            // would throw if the scrollbar were still null.
            InitializeComponent();
            // This constructor creates no SPCControlChartData, so chartData stays null until
            // InitSPCChartBase runs. Most methods check for that and then do nothing.
            InitDefaults();
        }

        /// <summary>
        /// Static helper run once through initDllListFlag. When trialVersion is set, it registers
        /// the full path of this assembly's first module with ChartView.AddDLL. It always returns
        /// true.
        /// </summary>
        private static bool InitDLLList()
        {
            if (trialVersion)
            {
                // Full path of the first module of the executing assembly.
                string dllname = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
                ChartView.AddDLL(dllname);
            }
            return true;
        }

        /// <summary>
        /// Copies the layout and display settings of the source chart.
        /// </summary>
        /// <param name="source"></param>
        public void Copy(SPCChartBase source)
        {
            // A null source leaves this chart untouched.
            if (source != null)
            {
                // The base ChartView state is copied first, then the layout and display fields of
                // this class. chartData, the three SPCChartObjects and the table object are not
                // copied.
                base.Copy(source);
                graphStartPosX = source.graphStartPosX;
                graphStopPosX = source.graphStopPosX;
                graphStartPosY1 = source.graphStartPosY1;
                graphStopPosY1 = source.graphStopPosY1;
                graphStartPosY2 = source.graphStartPosY2;
                graphStopPosY2 = source.graphStopPosY2;
                graphStartPosY3 = source.graphStartPosY3;
                graphStopPosY3 = source.graphStopPosY3;
                graphTopTableOffset = source.graphTopTableOffset;
                graphBottomPos = source.graphBottomPos;
                adjGraphBottomPos = source.adjGraphBottomPos;
                interGraphMargin = source.interGraphMargin;
                bottomLabelMargin = source.bottomLabelMargin;
                scrollBarBottomPosition = source.scrollBarBottomPosition;
                scrollBarPixelHeight = source.scrollBarPixelHeight;
                enableDataToolTip = source.enableDataToolTip;
                enableNotesToolTip = source.enableNotesToolTip;
                enableAlarmStatusToolTip = source.enableAlarmStatusToolTip;
                enableInputStringsDisplay = source.enableInputStringsDisplay;
                enableCategoryValues = source.enableCategoryValues;
                enableTotalSamplesValues = source.enableTotalSamplesValues;
                enableTimeValues = source.enableTimeValues;
                enableCalculatedValues = source.enableCalculatedValues;
                enableProcessCapabilityValues = source.enableProcessCapabilityValues;
                enableNotes = source.enableNotes;
                enableAlarmStatusValues = source.enableAlarmStatusValues;
                headerStringsLevel = source.headerStringsLevel;
                spcChartType = source.spcChartType;
                // The copy is marked uninitialized, so its next rebuild runs InitChart and builds
                // its own table.
                chartInitialized = false;
                enableScrollBar = source.enableScrollBar;
                adjEnableScrollBar = source.adjEnableScrollBar;
                // Fresh scrollbar and timer objects are created instead of sharing the source's
                // controls; only the timer interval is carried over.
                hScrollBar1 = new System.Windows.Forms.HScrollBar();
                timer1 = new System.Windows.Forms.Timer();
                timer1.Interval = source.timer1.Interval;
                // The scroll position is copied, but the new scrollbar keeps its default Value
                // until a rebuild sets it.
                scrollbarPos = source.scrollbarPos;
                defaultControlLimitSigma = source.defaultControlLimitSigma;
                tableAlarmEmphasisMode = source.tableAlarmEmphasisMode;
                chartAlarmEmphasisMode = source.chartAlarmEmphasisMode;
                oldBGMode = source.oldBGMode;
                oldBgColor1 = source.oldBgColor1;
                oldBgColor2 = source.oldBgColor2;
                xAxisStringLabelMode = source.xAxisStringLabelMode;
                xAxisLabelRotation = source.xAxisLabelRotation;
                xAxisOverlapLabelMode = source.xAxisOverlapLabelMode;
                hScrollBarMaxValueAdjust = source.hScrollBarMaxValueAdjust;
                xAxisCustomDateTimeFormatString = source.xAxisCustomDateTimeFormatString;
                // Tick mode is copied as a field only; the axes take it up the next time
                // SetEventAxisLabelMode runs.
                xAxisTickMode = source.xAxisTickMode;
            }
        }

        /// <summary>
        /// Resets the chart data.
        /// </summary>
        public void ResetSPCChartData()
        {
            // Goes through the ChartData property, so InitSPCChartBase must already have created
            // chartData.
            ChartData.ResetSPCChartData();
        }

        /// <summary>
        /// Builds a reduced Westgard rule set for the primary chart. It starts from the full set
        /// with every flag true, switches off indexes 10 and 13 to 24, keeps 11 and 12 on, and
        /// installs the result. It is called only for chart type 8.
        /// </summary>
        private void SetModifiedWestgardRules() {
            // GetInitializedRuleBoolArray with true returns an array with every rule enabled,
            // which the assignments below then trim.
            BoolArray triggerrules = PrimaryChart.GetInitializedRuleBoolArray(SPCControlLimitRecord.WESTGARD_RULES, true);
            triggerrules[23] = false;
            triggerrules[24] = false;

            triggerrules[21] = false;
            triggerrules[22] = false;

            triggerrules[19] = false;
            triggerrules[20] = false;

            triggerrules[19] = false;
            triggerrules[20] = false;

            triggerrules[17] = false;
            triggerrules[18] = false;

            triggerrules[15] = false;
            triggerrules[16] = false;

            triggerrules[13] = false;
            triggerrules[14] = false;

            triggerrules[11] = true;
            triggerrules[12] = true;

            triggerrules[10] = false;


            // Installing the edited flags replaces the primary chart's active rule set under the
            // Westgard name.
            PrimaryChart.UseNamedRuleSet(SPCControlLimitRecord.WESTGARD_RULES, triggerrules);
        }
        #region Chart Initialization Methods
        /// <summary>
        /// Completes a two stage initialization of the display object. This method is called from the 
        /// constructor.
        /// </summary>
        /// <param name="charttype"></param>
        /// <param name="numcategories"></param>
        /// <param name="numsamplespersubgroup"></param>
        /// <param name="numdatapointsinview"></param>
        /// <param name="timeincrementminutes"></param>
        public void InitSPCChartBase(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
        {
            // The type is stored before anything else, so type checks such as
            // IsVariableSampleSizeControlChart see it during setup.
            spcChartType = charttype;
            // The constructor's argument order differs from this method's: data points in view
            // comes before samples per subgroup.
            chartData = new SPCControlChartData(spcChartType, numcategories, numdatapointsinview, numsamplespersubgroup, timeincrementminutes);
            // Creates or reinitializes the three chart objects and the table templates;
            // InitOptionalChartObjects below needs those objects to exist.
            InitDefaults();
            // Builds the measurement, grand mean and control limit plots. This needs chartData for
            // the category count and the chart objects created just above.
            InitOptionalChartObjects(primaryChart);
            InitOptionalChartObjects(secondaryChart);
            // Chart type 8 installs the reduced Westgard rule set on the primary chart.
            if(charttype==8)
            {
                SetModifiedWestgardRules();
            }
            // Only chart type 16 builds plot objects for the third chart.
            if(charttype==16)
            {
                InitOptionalChartObjects(thirdChart);
            }
            // A zoom controller left over from earlier use is told that the zoom button is
            // released.
            if(zoomController!=null)
            zoomController.ZoomButtonPressed(false);
        }

        /// <summary>
        /// The associate constructor for SPCChartBase
        /// </summary>
        /// <param name="charttype"></param>
        /// <param name="numcategories"></param>
        /// <param name="numsamplespersubgroup"></param>
        /// <param name="numdatapointsinview"></param>
        /// <param name="timeincrementminutes"></param>
        public SPCChartBase(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes) : base()
        {
            // Both setup stages run here: controls first, then the data and chart objects.
            InitializeComponent();
            InitSPCChartBase(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
        }
        /// <summary>
        /// The associate constructor for SPCChartBase
        /// </summary>
        /// <param name="positionRect"></param>
        /// <param name="parent"></param>
        /// <param name="charttype"></param>
        /// <param name="numcategories"></param>
        /// <param name="numsamplespersubgroup"></param>
        /// <param name="numdatapointsinview"></param>
        /// <param name="timeincrementminutes"></param>
        public SPCChartBase(System.Drawing.Rectangle positionRect, Form parent, int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes) : base(positionRect, parent)
        {
            // Same two-stage setup for a chart placed at positionRect in a Form.
            InitializeComponent();
            InitSPCChartBase(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

        }
        /// <summary>
        /// The associate constructor for SPCChartBase
        /// </summary>
        /// <param name="positionRect"></param>
        /// <param name="parent"></param>
        /// <param name="charttype"></param>
        /// <param name="numcategories"></param>
        /// <param name="numsamplespersubgroup"></param>
        /// <param name="numdatapointsinview"></param>
        /// <param name="timeincrementminutes"></param>
        public SPCChartBase(System.Drawing.Rectangle positionRect, Control parent, int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes) : base(positionRect, parent)
        {
 
            // Same two-stage setup for a chart placed in any parent Control.
            InitializeComponent();
            InitSPCChartBase(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
        }
        /// <summary>
        /// Creates the measurement, grand mean and control limit plot objects of a chart.
        /// </summary>
        private void InitOptionalChartObjects(SPCChartObjects chartobjects)
        {
            // Adds one measurement plot per sample category. Entries are appended, so list index i
            // matches category i only when the list starts empty.
            for (int i = 0; i < chartData.NumSampleCategories; i++)
            {
                chartobjects.sampledDataData.Add(new SPCControlPlotObjectData(SPCChartObjects.SPC_SAMPLED_DATA));
                SPCControlPlotObjectData sampledata = chartobjects.GetSampledDataData(i);
                SimpleDataset dataset = sampledata.plotEventSimpleDataset;
                // Each measurement plot uses the chart's current physical transform and the
                // dataset, symbol and symbol attributes of its plot data object.
                SimpleMultiPlot plotpoints = new SimpleMultiPlot(chartobjects.pPhysTransform1, dataset, sampledata.plotSymbol, sampledata.plotSymbolAttrib);
                chartobjects.GetSampledDataData(i).spcPlotObj = plotpoints;
                plotpoints.FastClipMode = 0;
            }
            // A new grand mean plot data object replaces any previous one. Its line is unfilled
            // and drawn one z-order step above its default.
            chartobjects.grandMeanData = new SPCControlPlotObjectData(12);
            SPCControlPlotObjectData grandmean = chartobjects.grandMeanData;
            SimpleDataset gmdataset = grandmean.plotEventSimpleDataset;
            SimpleMultiPlot gmplot = new SimpleMultiPlot(chartobjects.pPhysTransform1, gmdataset, grandmean.plotLineAttrib);
            gmplot.plotType = 1;
            gmplot.ChartObjAttributes.FillFlag = false;
            gmplot.ZOrder += 1;
            gmplot.FastClipMode = 0;
            grandmean.spcPlotObj = gmplot;
            // Every configured control limit gets a line plot and a label anchored with x
            // justification 2 and y justification 0; UpdateControlLimitLabel decides the final
            // text and position.
            for (int i = 0; i < chartobjects.ControlLimitData.Count; i++)
            {
                SPCControlPlotObjectData pobjdata = chartobjects.GetControlLimitData(i);
                MakeControlLinePlot(chartobjects.pPhysTransform1, pobjdata);
                UpdateControlLimitLabel(chartobjects.pPhysTransform1, pobjdata, 2, 0);
            }
        }
        /// <summary>
        /// Sets the x axis label mode of the event axis.
        /// </summary>
        private void SetEventAxisLabelMode(SPCChartObjects chartobjects, int mode)
        {
            // Null chart objects are ignored, so the property setters can call this for every
            // chart slot.
            if (chartobjects != null)
            {
                // Modes 2 and 3 use fixed HALFSPACE ticks with event label modes 4 and 5. Modes 0,
                // 1 and any other value use the user-chosen xAxisTickMode, event label mode 2 and
                // the current second-line append mode.
                switch (mode)
                {
                    case 2:
                        chartobjects.xEventAxisLab.EventLabelMode = 4;
                        chartobjects.xEventAxis.TickRule = ChartObj.TICK_RULE.HALFSPACE;
                        break;
                    case 1:
                        chartobjects.xEventAxisLab.EventLabelMode = 2;
                        chartobjects.xEventAxis.TickRule = xAxisTickMode;
                        chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                        break;
                    case 3:
                        chartobjects.xEventAxisLab.EventLabelMode = 5;
                        chartobjects.xEventAxis.TickRule = ChartObj.TICK_RULE.HALFSPACE;
                        break;
                    case 0:
                        chartobjects.xEventAxisLab.EventLabelMode = 2;
                        chartobjects.xEventAxis.TickRule = xAxisTickMode;
                        chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                        break;
                    default:
                        chartobjects.xEventAxisLab.EventLabelMode = 2;
                        chartobjects.xEventAxis.TickRule = xAxisTickMode;
                        chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                        break;
                }
            }
        }
        /// <summary>
        /// Initializes the plot and chart objects
        /// </summary>
        private void InitGraphDefaults(SPCChartObjects chartobjects)
        {
            // Normalizes chartPosition: primary and secondary positions are kept, and any other
            // value becomes THIRD_CHART.
            int cNum = chartobjects.ChartPosition;
            if (cNum == SPCChartObjects.PRIMARY_CHART) chartobjects.chartPosition = SPCChartObjects.PRIMARY_CHART;
            else
                if (cNum == SPCChartObjects.SECONDARY_CHART) chartobjects.chartPosition = SPCChartObjects.SECONDARY_CHART;
            else
                chartobjects.chartPosition = SPCChartObjects.THIRD_CHART;
            // Points the generic transform, axis and axis label references at the event versions,
            // so later code that uses pPhysTransform1, xAxis and xAxisLab works in event
            // coordinates.
            chartobjects.pPhysTransform1 = chartobjects.pEventTransform1;
            chartobjects.xAxis = chartobjects.xEventAxis;
            chartobjects.xAxisLab = chartobjects.xEventAxisLab;
            // Applies the current string label mode so a new chart starts with the same tick rule
            // and label mode as the others.
            SetEventAxisLabelMode(chartobjects, xAxisStringLabelMode);
            // Graph background and plot background are both bound to the event transform, with
            // their default colours.
            chartobjects.graphBackground.InitBackground(chartobjects.pPhysTransform1, 0,
                chartobjects.DefaultGraphBackgroundColor);
            chartobjects.plotBackground.InitBackground(chartobjects.pPhysTransform1, 1,
                chartobjects.DefaultPlotBackgroundColor);
            double alpha = 0.7;
            // The process variable plot reads from its event dataset. The plot object is recreated
            // each time this method runs, so any earlier one is no longer referenced here.
            chartobjects.processVariableData.plotSimpleDataset = chartobjects.processVariableData.plotEventSimpleDataset;
            chartobjects.processVariableData.spcPlotObj = new SimpleMultiPlot(chartobjects.pPhysTransform1,
                chartobjects.processVariableData.plotSimpleDataset,
                chartobjects.processVariableData.plotSymbol,
                chartobjects.processVariableData.plotLineAttrib,
                chartobjects.processVariableData.plotSymbolAttrib, alpha);
            chartobjects.processVariableData.spcPlotObj.FastClipMode = 0;
            // The second process line exists only when enabled, reads its own event dataset, and
            // draws unfilled symbols.
            if (chartobjects.enableProcessVariableData2)
            {
                chartobjects.processVariableData2.plotSimpleDataset = chartobjects.processVariableData2.plotEventSimpleDataset;
                chartobjects.processVariableData2.spcPlotObj = new SimpleMultiPlot(chartobjects.pPhysTransform1,
                    chartobjects.processVariableData2.plotSimpleDataset,
                    chartobjects.processVariableData2.plotSymbol,
                    chartobjects.processVariableData2.plotLineAttrib,
                    chartobjects.processVariableData2.plotSymbolAttrib, alpha);
                chartobjects.processVariableData2.spcPlotObj.SymbolAttributes.FillFlag = false;
                chartobjects.processVariableData2.spcPlotObj.FastClipMode = 0;
            }


        }

        /// <summary>
        /// Initializes the table item templates.
        /// </summary>
        private void initTableItemPositions()
        {
            // First every option points at its matching table template. Then options whose row or
            // chart is off are redirected to defaultToggleTemplate.
            tableTemplates[INPUT_STRINGS_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[TIME_VALUES_OPTION] = this.chartTable.timeItemTemplate;
            tableTemplates[CATEGORY_VALUES_OPTION] = this.chartTable.sampleItemTemplate;
            tableTemplates[CALCULATED_VALUES_OPTION] = this.chartTable.calculatedItemTemplate;
            tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = this.chartTable.processCapabilityItemTemplate;
            tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = this.chartTable.sampleItemTemplate;
            tableTemplates[ALARM_STATUS_VALUES_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[NOTES_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[ENTIRE_TABLE_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[PRIMARY_CHART_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[SECONDARY_CHART_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[THIRD_CHART_OPTION] = this.chartTable.stringItemTemplate;
            tableTemplates[ZOOM_OPTION] = this.chartTable.stringItemTemplate;
            // The default toggle template is cloned only once here and also fills the ENTIRE_TABLE
            // slot.
            if (defaultToggleTemplate == null)
            {
                defaultToggleTemplate = (ChartLabel)chartTable.stringItemTemplate.Clone();
                tableTemplates[ENTIRE_TABLE_OPTION] = defaultToggleTemplate;
                defaultToggleTemplate.ChartObjEnable = 2;
            }
            if (!this.enableInputStringsDisplay)
                tableTemplates[INPUT_STRINGS_OPTION] = defaultToggleTemplate;
             if (!this.enableTimeValues)
                tableTemplates[TIME_VALUES_OPTION] = defaultToggleTemplate;
             if (!this.enableCategoryValues)
                tableTemplates[CATEGORY_VALUES_OPTION] = defaultToggleTemplate;
             if (!this.enableCalculatedValues)
                tableTemplates[CALCULATED_VALUES_OPTION] = defaultToggleTemplate;
             if (!this.enableProcessCapabilityValues)
                tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = defaultToggleTemplate;
             if (!this.enableTotalSamplesValues)
                tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = defaultToggleTemplate;
             if (!this.enableNotes)
                tableTemplates[6] = defaultToggleTemplate;
             if (!this.enableEntireTable)
                tableTemplates[7] = defaultToggleTemplate;
            // The primary and secondary chart toggles anchor to the default template while their
            // chart is hidden; the third chart slot is not redirected here.
            if(!primaryChart.displayChart)
                tableTemplates[PRIMARY_CHART_OPTION] = defaultToggleTemplate;
            if (!secondaryChart.displayChart)
                tableTemplates[SECONDARY_CHART_OPTION] = defaultToggleTemplate;
            // The zoom slot uses the default template until zoom is turned on.
            if (!enableZoom)
                tableTemplates[ZOOM_OPTION] = defaultToggleTemplate;
        }
        /// <summary>
        /// Initializes the default chart objects.
        /// </summary>
        private void InitDefaults()
        {
            // Resets a static autoscale start shared by all EventCoordinates instances, so it
            // affects every chart in the process.
            EventCoordinates.staticAutoScaleStartingValue = 0.0;

            // Needs hScrollBar1, so InitializeComponent must already have run.
            hScrollBar1.Enabled = this.enableScrollBar;
            hScrollBar1.Visible = this.enableScrollBar;
            // Chart objects are created on first use and reinitialized in place afterwards, so the
            // same objects stay referenced through PrimaryChart and the other properties.
            if (primaryChart == null)
                primaryChart = new SPCChartObjects(this, SPCChartObjects.PRIMARY_CHART);
            else primaryChart.InitSPCChartObjects();
            if (secondaryChart == null)
                secondaryChart = new SPCChartObjects(this, SPCChartObjects.SECONDARY_CHART);
            else secondaryChart.InitSPCChartObjects();
            if (thirdChart == null)
                thirdChart = new SPCChartObjects(this, SPCChartObjects.THIRD_CHART);
            else thirdChart.InitSPCChartObjects();

            // Reserves one text row at the top of the table for the toggle buttons.
            if (this.enableDisplayOptionToggles)
                this.tableStartPosY = this.chartTable.textRowSpacing;
            // Graph defaults are built for all three charts, even when fewer are shown.
            InitGraphDefaults(primaryChart);
            InitGraphDefaults(secondaryChart);
            InitGraphDefaults(thirdChart);
            // Runs last, because it reads displayChart from the chart objects built above.
            initTableItemPositions();
        }
        /// <summary>
        /// Displays the enabled table rows for the current data window.
        /// </summary>
        private void DisplayTableData()
        {
            if (chartData != null)
            {
                // Clamps the window end. With 100 records, start 90 and 20 per chart, the stop
                // index is min(100, 110) = 100.
                chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords, chartData.datatableStartIndex + chartData.NumRecordsPerChart);
                // Rows appear in call order, because each Display* method advances chartTable's
                // current row before adding its cells.
                if (enableInputStringsDisplay)
                    DisplayInputStringItems();
                // The column alarm bounds start below the header strings, so header rows are
                // outside the column tooltip.
                columnStartXPos = graphStartPosX;
                columnStartYPos = chartTable.CurrentRowPosition;
                if (enableTimeValues)
                    DisplayTimeValues();
                if (enableCategoryValues)
                    DisplayCategoryValues();
                if (enableCalculatedValues)
                    DisplayCalculatedValues();
                if (enableProcessCapabilityValues)
                    DisplayProcessCapabilityValues();
                if (enableTotalSamplesValues)
                    DisplayTotalSamples();
                if (enableAlarmStatusValues)
                    DisplayAlarmStatusValues();
                // Captured before the notes row is written, so notes fall outside the column
                // rectangles.
                columnEndXPos = chartTable.CurrentColumnPosition;
                columnEndYPos = chartTable.CurrentRowPosition;
                CalculateColumnAlarmRectangles();
                // When the default toggle template is no longer in the chart object list, for
                // instance after the list was reset by a rebuild, a new clone is made, stored and
                // added.
                if (!GetChartObjectsArrayList().Contains(defaultToggleTemplate))
                {
                    defaultToggleTemplate = (ChartLabel)chartTable.stringItemTemplate.Clone();
                    tableTemplates[ENTIRE_TABLE_OPTION] = defaultToggleTemplate;
                    defaultToggleTemplate.ChartObjEnable = 2;
                    AddChartObject(defaultToggleTemplate);
                }
                if (enableNotes)
                    DisplayNotesValues();
                // Uses currentChartPosition and chartHeightNorm as the previous layout pass left
                // them; InitChartObjects recomputes both positions later in the same rebuild.
                graphStartPosY1 = currentChartPosition;
                graphStartPosY2 = graphStartPosY1 + chartHeightNorm;
            }
        }
        /// <summary>
        /// Builds the column rectangles used by the column alarm tool tip.
        /// </summary>
        private void CalculateColumnAlarmRectangles()
        {
            // The rectangles span graphStartPosX and the rows from columnStartYPos to
            // columnEndYPos, as recorded by DisplayTableData.
            Rectangle2D rect = new Rectangle2D();
            double startx = graphStartPosX;
            double starty = columnStartYPos;
            double height = columnEndYPos - columnStartYPos;
            if (enableColumnAlarmToolTip)
            {
                // The tooltip is created on first use and kept in chartData, so it survives
                // rebuilds.
                if (chartData.ColumnAlarmToolTips == null)
                {
                    chartData.ColumnAlarmToolTips = new ColumnAlarmToolTip(this, MouseButtons.Left);
                }
                chartData.ColumnAlarmToolTips.SetChartObjComponent(this);
                // Registered as a listener on each pass; RebuildChartUsingCurrentData calls
                // MouseListeners.ResetArrayList before this point.
                MouseListeners.AddMouseListener(chartData.ColumnAlarmToolTips);
                chartData.ColumnAlarmToolTips.ColumnRectangleList.Clear();
                // One rectangle per record slot: x = graphStartPosX + i * NumericColumnSpacing,
                // width one spacing. With start 0.12 and spacing 0.04, column 3 spans x from 0.24
                // to 0.28.
                for (int i = 0; i < chartData.NumRecordsPerChart; i++)
                {
                    rect = new Rectangle2D(startx + i * chartTable.NumericColumnSpacing, starty, chartTable.NumericColumnSpacing, height);
                    chartData.ColumnAlarmToolTips.AddColumnRectangleItem(rect);
                }
            }
            // The enable state follows enableColumnAlarmToolTip on every pass.
            chartData.ColumnAlarmToolTips.SetEnable(enableColumnAlarmToolTip);
        }
        /// <summary>
        /// Initializes the Event Chart class and its associated Charting Objects.
        /// </summary>
        protected void InitChart()
        {
            Rectangle2D plotsize;

            // Gives the primary chart's text template a pale yellow background with background
            // mode on.
            primaryChart.textTemplate.SetTextBgColor(Color.FromArgb(255, 255, 204));
            primaryChart.textTemplate.SetTextBgMode(true);

            plotsize = new Rectangle2D(graphStartPosX, graphStartPosY1,
                graphStopPosX - graphStartPosX, graphStopPosY1 - graphStartPosY1);
            // A new table bound to this view replaces the one from the field initializer before
            // its spacing is computed.
            chartTable = new SPCGeneralizedTableDisplay(this);
            this.InitializeChartTable();
            // Set before the design-mode return, so in the designer later rebuilds skip InitChart
            // as well.
            chartInitialized = true;
            if (this.IsDesignMode) return; 

            // First table pass, which fills tableTemplates with real row labels before any toggle
            // is built.
            this.DisplayTableData();
            // The zoom toggle anchor is a clone of the string template with ChartObjEnable 2,
            // added once and stored in the ZOOM slot.
            if (!GetChartObjectsArrayList().Contains(tableTemplates[ZOOM_OPTION]))
            {
                ChartLabel zoomtemplate = (ChartLabel)chartTable.stringItemTemplate.Clone();
                tableTemplates[ZOOM_OPTION] = zoomtemplate;
                zoomtemplate.ChartObjEnable = 2;
                AddChartObject(zoomtemplate);
            }
        }
        /// <summary>
        /// Calculates the column row widths for the default table object: chartTable.
        /// </summary>
        private void InitializeChartTable()
        {
            if (chartData != null)
            {
                // Spreads the columns evenly over the graph width. With start 0.12, stop 0.9,
                // maxTableWidth 20 and 50 records per chart, the spacing is 0.78 / (20 - 1), about
                // 0.041.
                chartTable.NumericColumnSpacing = (graphStopPosX - graphStartPosX) / (Math.Min(maxTableWidth, chartData.numRecordsPerChart) - 1);

                // Sampling intervals under one minute switch the time row to a minute and
                // millisecond format.
                if (chartData.timeIncrementMinutes < 1.0)
                    chartTable.TimeItemTemplate.TimeFormat = ChartTime.MINUTE_MSEC_FORMAT;
            }

            // Time cells share the numeric column pitch, so both rows use the same columns.
            chartTable.TimeColumnSpacing = chartTable.NumericColumnSpacing;

            // Start and current row both go back to the table top, so each rebuild writes the rows
            // from the top again.
            chartTable.StartRowPosition = tableStartPosY;
            chartTable.CurrentRowPosition = tableStartPosY;

        }
        /// <summary>
        /// Adds a control line to the graph
        /// </summary>
        protected void UpdateControlLine(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
        {
            double[] data;
            data = new double[] { plotobjdata.LimitValue, plotobjdata.LimitValue };
            // Re-binds the plot to the current dataset, because InitializeChartEventDataset
            // replaces plotEventSimpleDataset on every rebuild.
            plotobjdata.spcPlotObj.SetDataset(plotobjdata.plotEventSimpleDataset);
            plotobjdata.spcPlotObj.StepMode = plotobjdata.plotLineStepMode;
            // For a filled limit line, the fill base is the value of the first control limit of
            // the same chart, when that record exists.
            if (plotobjdata.spcPlotObj.ChartObjAttributes.FillFlag)
            {
                if (this.ChartData != null)
                {
                    SPCControlPlotObjectData targetlimitdata = (SPCControlPlotObjectData)plotobjdata.parentChartObjects.controlLimitData[0];
                    SPCControlLimitRecord clr = targetlimitdata.controlLimitRecord;
                    if (clr != null)
                        plotobjdata.spcPlotObj.FillBaseValue = clr.controlLimitValue;
                }
            }
        }
        /// <summary>
        /// Add a ControlLine for the graph; called from the DrawGraph method.
        /// </summary>
        /// <param name="ptransform"></param>
        public void MakeControlLinePlot(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
        {
            // Does nothing until chartData exists; after that it builds a fresh line plot on the
            // given transform from the plot data's event dataset, line attributes and step mode.
            if (this.ChartData != null)
            {
                plotobjdata.spcPlotObj = new SimpleMultiPlot(ptransform, (SimpleDataset)plotobjdata.plotEventSimpleDataset, plotobjdata.plotLineAttrib);
                plotobjdata.spcPlotObj.StepMode = plotobjdata.plotLineStepMode;
                plotobjdata.spcPlotObj.FastClipMode = 0;

                // Same fill-base rule as UpdateControlLine: a filled line fills toward the chart's
                // first control limit value.
                if (plotobjdata.spcPlotObj.ChartObjAttributes.FillFlag)
                {

                    SPCControlPlotObjectData targetlimitdata = (SPCControlPlotObjectData)plotobjdata.parentChartObjects.controlLimitData[0];
                    SPCControlLimitRecord clr = targetlimitdata.controlLimitRecord;
                    if (clr != null)
                        plotobjdata.spcPlotObj.FillBaseValue = clr.controlLimitValue;
                }
            }
        }
        /// <summary>
        /// Add a ControlLine for the graph; called from the DrawGraph method.
        /// </summary>
        /// <param name="ptransform"></param>
        protected void AddControlLine(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
        {
            // Builds a two-point horizontal dataset at the limit value, spanning the transform's x
            // scale from ScaleStartX to ScaleStopX.
            double[] data;
            data = new double[] { plotobjdata.LimitValue, plotobjdata.LimitValue };

            double[] xdata = { ptransform.ScaleStartX, ptransform.ScaleStopX };
            plotobjdata.plotEventSimpleDataset = new EventSimpleDataset(plotobjdata.LimitString, xdata, data);
            plotobjdata.spcPlotObj = new SimpleMultiPlot(ptransform, plotobjdata.plotSimpleDataset, plotobjdata.plotLineAttrib);
        }
        /// <summary>
        /// Updates the position of the control limit string.
        /// </summary>
        /// <param name="ptransform"></param>
        /// <param name="controllimitdata"></param>
        /// <param name="xjust"></param>
        /// <param name="yjust"></param>
        public void UpdateControlLimitLabel(PhysicalCoordinates ptransform, SPCControlPlotObjectData controllimitdata,  int xjust, int yjust) {
            // Only limits with labelLimit set get text. The label sits at the right edge of the x
            // scale, at the limit's y value for the last windowed record.
            if (controllimitdata.labelLimit)
            {
                StringLabel lab = controllimitdata.LineLabelObj;
                double xpos = ptransform.ScaleStopX;
                double length = primaryChart.yAxis2.AxisMajorTickLength;
                int decs = controllimitdata.labelDecs;
                // A precision of -1 means the y axis label precision plus 2; with axis labels at 1
                // decimal the label shows 3.
                if (decs == -1) decs = primaryChart.yAxisLab.AxisLabelsDecimalPos + 2;
                // The last index is the lower of the final record and the final windowed record.
                // With 100 records and stop index 60 it is 59.
                int last = System.Math.Min(chartData.CurrentNumberRecords - 1, chartData.datatableStopIndex - 1);
                double ypos = ((SimpleDataset)controllimitdata.PlotEventSimpleDataset).GetYDataValue(last);
                string xstring = ChartSupport.NumToString(ypos, 1, decs, "");
                // The text reads LimitString=value; for example, limit string L with value 10.523
                // at 3 decimals gives "L=10.523".
                xstring = controllimitdata.LimitString + "=" + xstring;
                // Inside the plot area, the caller's justification is used and a y nudge applies
                // only when yjust is 2. Otherwise the justification is forced to 0 and 1 and the
                // text is pushed right.
                if (controllimitdata.labelPosition == SPCControlPlotObjectData.SPC_CONTROL_LABEL_INSIDE_PLOTAREA)
                {
                    lab.InitChartText(ptransform, controllimitdata.labelFont, xstring, xpos, ypos, 1, xjust, yjust, 0.0);
                    lab.ChartObjAttributes = controllimitdata.LabelAttrib;
                    if (yjust == 2)
                        lab.TextNudge.Y = controllimitdata.ControlLimitLabelNudge.Y;
                }
                else
                {
                    xjust = 0;
                    yjust = 1;
                    lab.InitChartText(ptransform, controllimitdata.labelFont, xstring, xpos, ypos, 1, xjust, yjust, 0.0);
                    lab.ChartObjAttributes = controllimitdata.LabelAttrib;
                    // The x nudge is the right axis major tick length plus the configured nudge,
                    // which keeps the label clear of the tick marks.
                    lab.TextNudge.X = length + controllimitdata.ControlLimitLabelNudge.X;

                }
            }
        }
        /// <summary>
        /// Modifies the color of the text depending on alarm status mode.
        /// </summary>
        /// <param name="sampleindex"></param>
        /// <param name="mode"></param>
        protected void PreAdjustTextForAlarmEmphasis(int sampleindex, int mode)
        {
            Color c = Color.Black;
            // Reads both alarm arrays at the sample index. These need an entry for every record,
            // as filled by the AutoCalculate methods.
            int primaryalarm = chartData.primaryControlLimitAlarms[sampleindex];
            int secondaryalarm = chartData.secondaryControlLimitAlarms[sampleindex];
            // Nothing changes for samples with no alarm on either chart.
            if (secondaryalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT || primaryalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT)
            {
                // select primary alarm
                int alarmidx = 0;
                // Primary alarms take precedence over secondary ones.
                if (primaryalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT) alarmidx = primaryalarm;
                else
                    if (secondaryalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT) alarmidx = secondaryalarm;

                // Alarm codes double as indexes into chartData.controlLimitValues.
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[alarmidx];
                if (clr.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                {
                    SPCControlPlotObjectData limitplotdata = clr.SPCPlotObjectData;
                    if (limitplotdata != null)
                    {
                        c = limitplotdata.LinePlot.LineColor;
                        // The limit record's symbol colour becomes the highlight colour.
                        c = clr.SymbolColor;
                        // The current table background is saved in the old* fields before any
                        // change, so PostAdjustTextForAlarmEmphasis can restore it after the cell
                        // is added.
                        oldBGMode = chartTable.tableBackgroundMode;
                        this.oldBgColor1 = chartTable.backgroundColor1;
                        this.oldBgColor2 = chartTable.backgroundColor2;
                        // TEXT mode changes nothing here, because the text colour is set
                        // afterwards. BAR fills the cell with the colour at line width 1. OUTLINE
                        // uses it as the second colour at line width 2.
                        switch (mode)
                        {
                            case ALARM_HIGHLIGHT_TEXT:
                                break;
                            case ALARM_HIGHLIGHT_BAR:
                                chartTable.tableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL;
                                chartTable.backgroundColor1 = c;
                                chartTable.backgroundLineWidth = 1;
                                break;
                            case ALARM_HIGHLIGHT_OUTLINE:
                                chartTable.tableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL;
                                chartTable.backgroundColor2 = c;
                                chartTable.backgroundLineWidth = 2;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the primary status label, and the secondary one when given, for one sample. It
        /// returns the primary alarm code when set, otherwise the secondary code, otherwise 0.
        /// </summary>
        protected int CheckAlarmDisplayStatus(int sampleindex,NotesLabel prilabel, NotesLabel seclabel) {
            Color prictextcolor = Color.White;
            Color secctextcolor = Color.White;
            string primarystring = "-";
            string secondarystring = "-";
            string alarmstring = lowAlarmStatusString;
            int prialarm = 0;
            int secalarm = 0;
            int retval = 0;
            if (seclabel == null)
            {
                alarmstring = lowAlarmStatusString;
            }
            // Alarm codes for this sample as set by the last limit calculation.
            prialarm = chartData.primaryControlLimitAlarms[sampleindex];
            secalarm = chartData.secondaryControlLimitAlarms[sampleindex];


            if (secalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT || prialarm != SPCControlLimitRecord.SPC_NOTA_LIMIT)
            {
                // The limit record is looked up by the primary alarm code before either label
                // branch runs.
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[prialarm];
                if (prialarm != SPCControlLimitRecord.SPC_NOTA_LIMIT && prilabel != null)
                {
                    // The primary label's long text, used by the tooltip, is the alarm note built
                    // from the sample index, its time and the limit record.
                    prilabel.LongString = chartData.GetAlarmNotesString(sampleindex, chartData.GetTimeValue(sampleindex), clr);
                    alarmstring = clr.alarmStatusRowString;
                    // An empty status row string is shown as a dash.
                    if (alarmstring == "") alarmstring = "-";
                }
                if (secalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT && seclabel != null)
                {
                    seclabel.LongString = chartData.GetAlarmNotesString(sampleindex, chartData.GetTimeValue(sampleindex), (SPCControlLimitRecord)chartData.controlLimitValues[secalarm]);
                    alarmstring = clr.alarmStatusRowString;
                    if (alarmstring == "") alarmstring = "-";
                }
                // Primary status text is set only when the code belongs to the primary chart; the
                // text colour comes from that limit's line colour.
                if (chartData.IsPrimaryChartAlarm(prialarm))
                {
                    primarystring = primaryChartStatusString + alarmstring;
                    prictextcolor = ((SPCControlLimitRecord)chartData.controlLimitValues[prialarm]).spcPlotObjectData.LinePlot.LineColor;
                }
                if (seclabel != null)
                {
                    // Secondary status also needs the secondary chart to be displayed.
                    if (secondaryChart.DisplayChart && chartData.IsSecondaryChartAlarm(secalarm))
                    {
                        clr = (SPCControlLimitRecord)chartData.controlLimitValues[secalarm];
                        alarmstring = clr.alarmStatusRowString;
                        secondarystring = secondaryChartStatusString + alarmstring;
                        secctextcolor = ((SPCControlLimitRecord)chartData.controlLimitValues[secalarm]).spcPlotObjectData.LinePlot.LineColor;
                    }
                }
            }
            // The primary label is written unconditionally, so every caller must pass one.
            prilabel.ShortString = primarystring;
            prilabel.TextBgColor = prictextcolor;
            // TextBgColor carries the alarm colour, but background mode is switched off here.
            prilabel.TextBgMode = false;
            if (seclabel != null)
            {
                seclabel.ShortString = secondarystring;
                seclabel.TextBgColor = secctextcolor;
                seclabel.TextBgMode = false;
            }
            // The primary alarm wins when both charts alarmed.
            if (prialarm != SPCControlLimitRecord.SPC_NOTA_LIMIT) retval = prialarm;
            else if(secalarm != SPCControlLimitRecord.SPC_NOTA_LIMIT) retval = secalarm;
            return retval;
        }
        /// <summary>
        /// Modifies the color of the text depending on alarm status mode and restores the mode to its normal condition.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sampleindex"></param>
        /// <param name="mode"></param>
        protected void PostAdjustTextForAlarmEmphasis(ChartLabel text, int sampleindex, int mode)
        {
            // Starts from the label's own colour and changes something only when the sample has an
            // alarm.
            Color c = text.LineColor;
            // Primary alarm first, with the secondary one as fallback.
            int alarmidx = chartData.primaryControlLimitAlarms[sampleindex];
            if (alarmidx == SPCControlLimitRecord.SPC_NOTA_LIMIT)
                alarmidx = chartData.secondaryControlLimitAlarms[sampleindex];
            if (alarmidx != SPCControlLimitRecord.SPC_NOTA_LIMIT)
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[alarmidx];
                SPCControlPlotObjectData limitplotdata = clr.SPCPlotObjectData;
                if (clr.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                {
                    if (limitplotdata != null)
                    {
                        c = limitplotdata.LinePlot.LineColor;
                        c = clr.SymbolColor;
                        // TEXT mode recolours the cell text. BAR and OUTLINE restore the
                        // background saved by PreAdjustTextForAlarmEmphasis and reset the line
                        // width to 1. NONE leaves the cell alone.
                        switch (mode)
                        {
                            case ALARM_HIGHLIGHT_NONE:
                                break;
                            case ALARM_HIGHLIGHT_TEXT:
                                text.LineColor = c;
                                text.TextBgMode = false;
                                break;
                            case ALARM_HIGHLIGHT_BAR:
                            case ALARM_HIGHLIGHT_OUTLINE:
                                chartTable.tableBackgroundMode = oldBGMode;
                                chartTable.backgroundColor1 = oldBgColor1;
                                chartTable.backgroundColor2 = oldBgColor2;
                                chartTable.backgroundLineWidth = 1;
                                break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// This method displays a string label containing the sample category array data for the selected records.
        /// </summary>
        protected void DisplayCategoryValues()
        {
            if (chartData != null)
            {
                // A precision of -1 means derive it from the first category's range. The derived
                // value then holds for all later categories, because decs is no longer -1.
                int decs = chartData.DefectiveDecimalPrecision;
                int numvalues = chartData.NumSampleCategories;
                int valuescntr = 0;
                String xstring;
                for (int i = 0; i < numvalues; i++)
                {
                    SPCSampledValueRecord sampleArray = (SPCSampledValueRecord)chartData.sampledValues[i];

                    if (decs == -1)
                    {
                        Double max = sampleArray.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_RANGE_CALC);
                        decs = SPCControlChartData.CalcRangeBasedDecimalPos(max);

                    }
                    // Each category gets its own row, headed by its description.
                    this.chartTable.IncrementRow(1);
                    valuescntr = i + 1;
                    xstring = sampleArray.ValueDescription;
                    StringLabel stext = chartTable.AddStringItem(xstring);
                    // The first category's header label anchors the category toggle button.
                    if (i == 0) tableTemplates[CATEGORY_VALUES_OPTION] = stext;
                    // Values start at the left edge of the graph, so they line up under the chart
                    // points.
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    // At most maxTableWidth columns: with start 30, stop 80 and width 20, records
                    // 30 to 49 are shown.
                    int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                    for (int j = chartData.datatableStartIndex; j < last; j++)
                    {
                        // Pre- and post-adjust bracket each cell, so the alarm emphasis applies to
                        // that cell alone.
                        PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                        ChartLabel numtext = null;
                        numtext = chartTable.AddNumericItem(chartData.GetSampledValue(i, j), decs);
                        PostAdjustTextForAlarmEmphasis(numtext, j, tableAlarmEmphasisMode);
                    }
                }

            }
        }
        /// <summary>
        /// This method displays a string label containing the sample array total number data for the selected records.
        /// </summary>
        protected void DisplayTotalSamples()
        {
            if (chartData != null)
            {
                this.chartTable.IncrementRow(1);
                ChartLabel textnlab;
                // The row header label from chartData also anchors the total samples toggle.
                textnlab = chartTable.AddStringItem(chartData.numberSamplesValueRowHeader);
                chartTable.CurrentColumnPosition = graphStartPosX;
                tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = textnlab;
                int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                for (int j = chartData.datatableStartIndex; j < last; j++)
                {
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    // numberSamplesPerSubgroup is indexed by record, like the alarm arrays.
                    textnlab = chartTable.AddCalculatedItem(chartData.numberSamplesPerSubgroup[j]);
                    PostAdjustTextForAlarmEmphasis(textnlab, j, tableAlarmEmphasisMode);
                }
            }
        }
        /// <summary>
        /// This method displays a string label containing the time array data for the selected records.
        /// </summary>
        protected void DisplayTimeValues()
        {
            if (chartData != null)
            {
                this.chartTable.IncrementRow(1);
                ChartLabel textnlab;
                // The time row header anchors the time toggle button.
                textnlab = chartTable.AddStringItem(chartData.timeValueRowHeader);
                tableTemplates[TIME_VALUES_OPTION] = textnlab;
                chartTable.CurrentColumnPosition = graphStartPosX;
                int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                for (int j = chartData.datatableStartIndex; j < last; j++)
                {
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    // The time value of record j goes through the table's time item formatting.
                    textnlab = chartTable.AddTimeItem(chartData.GetTimeValue(j));
                    PostAdjustTextForAlarmEmphasis(textnlab, j, tableAlarmEmphasisMode);
                }
            }
        }
        /// <summary>
        /// This method displays a string label containing the alarm array data for the selected records.
        /// </summary>
        protected void DisplayAlarmStatusValues()
        {
            if (chartData != null)
            {
                this.chartTable.IncrementRow(0);
                StringLabel textnlab;
                // The alarm row header anchors the alarm status toggle.
                textnlab = chartTable.AddStringItem(chartData.alarmStatusValueRowHeader);
                tableTemplates[ALARM_STATUS_VALUES_OPTION] = textnlab;
                // With two charts, each column is split into two half-width cells (primary then
                // secondary), and the row is shifted left by a quarter of the column spacing. With
                // spacing 0.04 it starts at graphStartPosX - 0.01.
                if(spcChartNumberOfCharts==2)
                chartTable.CurrentColumnPosition = graphStartPosX-(chartTable.NumericColumnSpacing)/4.0;
                else
                    chartTable.CurrentColumnPosition = graphStartPosX;
                // The tooltip is created on first use and kept in chartData; its list is cleared
                // so it holds only this pass's labels.
                if (enableAlarmStatusToolTip)
                {
                    if (chartData.AlarmStatusToolTips == null)
                    {
                        chartData.AlarmStatusToolTips = new AlarmStatusToolTip(this, MouseButtons.Left);
                    }
                    chartData.AlarmStatusToolTips.SetChartObjComponent(this);
                    MouseListeners.AddMouseListener(chartData.AlarmStatusToolTips);
                    chartData.AlarmStatusToolTips.AlarmList.Clear();
                }
                // The enable state is updated on every pass.
                chartData.AlarmStatusToolTips.SetEnable(enableAlarmStatusToolTip);
                string shortstring="";
                int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                for (int j = chartData.datatableStartIndex; j < last; j++)
                {
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    if (spcChartNumberOfCharts == 2)
                    {
                        // Each cell starts as "-" and CheckAlarmDisplayStatus then overwrites its
                        // short text, long text and colour.
                        NotesLabel pritext = chartTable.AddNotesItem("-", "", (chartTable.NumericColumnSpacing)/2.0,1);
                        NotesLabel sectext = chartTable.AddNotesItem("-", "", (chartTable.NumericColumnSpacing)/2.0,1);
                        CheckAlarmDisplayStatus(j, pritext, sectext);
                        PostAdjustTextForAlarmEmphasis(pritext, j, tableAlarmEmphasisMode);
                        PostAdjustTextForAlarmEmphasis(sectext, j, tableAlarmEmphasisMode);
                        // Both half-cells go to the tooltip, so hovering either one shows its own
                        // alarm note.
                        if (enableAlarmStatusToolTip)
                        {
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(pritext);
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(sectext);
                        }
                    }
                    else
                    {
                        // With one chart there is a single full-width cell per record, and no
                        // secondary label is passed.
                        NotesLabel alarmtext = chartTable.AddNotesItem("-", "", chartTable.NumericColumnSpacing,1);
                        CheckAlarmDisplayStatus(j, alarmtext, null);
                        PostAdjustTextForAlarmEmphasis(alarmtext, j, tableAlarmEmphasisMode);
                         shortstring = alarmtext.TextString;
                        if (enableAlarmStatusToolTip)
                        {
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(alarmtext);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the notes row: one cell per windowed record showing a yes or no marker, with the
        /// full note as the label's long string for the notes tooltip.
        /// </summary>
        private void DisplayNotesValues() {
            String shortstring = "";
            String longstring = "";
            int last = 0;
            if (chartData != null)
            {
                this.chartTable.IncrementRow(0);
                StringLabel textnlab;
                textnlab = chartTable.AddStringItem(chartData.NotesHeader);
                chartTable.CurrentColumnPosition = graphStartPosX;
                // The notes row header anchors the notes toggle.
                tableTemplates[NOTES_OPTION] = textnlab;
                if (enableNotesToolTip)
                {
                    if (chartData.NotesToolTips == null)
                    {
                        chartData.NotesToolTips = new NotesToolTip(this, MouseButtons.Left);
                    }
                    chartData.NotesToolTips.SetChartObjComponent(this);
                    MouseListeners.AddMouseListener(chartData.NotesToolTips);
                    chartData.NotesToolTips.NotesList.Clear();
                     // The tooltip also gets the chart-level notes string.
                     chartData.NotesToolTips.NotesString = chartData.notesString;
                }
                // The enable state is updated on every pass.
                chartData.NotesToolTips.SetEnable(enableNotesToolTip);
                last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                for (int j = chartData.datatableStartIndex; j < last; j++)
                {
                    longstring = chartData.GetNotesString(j);
                    // Any non-empty note shows the default yes marker; an empty note shows the no
                    // marker.
                    if (longstring.Length > 0) shortstring = NotesToolTip.DefaultShortStringYes;
                    else shortstring = NotesToolTip.DefaultShortStringNo;
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    NotesLabel numtext = chartTable.AddNotesItem(shortstring, longstring, chartTable.NumericColumnSpacing,1);
                    PostAdjustTextForAlarmEmphasis(numtext, j, tableAlarmEmphasisMode);
                    // StringIndex ties the label back to record j.
                    numtext.StringIndex = j;
                    if (enableNotesToolTip) chartData.NotesToolTips.AddNotesObject(numtext);
                }

            }
        }
        /// <summary>
        /// This method displays a string label containing the calculated data values for the selected records.
        /// </summary>
        private void DisplayCalculatedValues()
        {
            if (chartData != null)
            {
                int numvalues = chartData.NumCalculatedValues;
                // A precision of -1 is derived from the first calculated record's range and capped
                // at 8 decimals; later records reuse that value.
                int decs = chartData.CalculatedValueDecimalPrecision;
                for (int i = 0; i < numvalues; i++)
                {
                    SPCCalculatedValueRecord calcArray = chartData.GetCalculatedValueRecord(i);
                    if (decs == -1)
                    {
                        double range = calcArray.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_RANGE_CALC);
                        decs = Math.Min(8, SPCControlChartData.CalcRangeBasedDecimalPos(range));
                    }

                    this.chartTable.IncrementRow(1);
                    ChartLabel testText = chartTable.AddStringItem(calcArray.ValueDescription);
                    // The first calculated row's label anchors the calculated values toggle.
                    if (i == 0) tableTemplates[CALCULATED_VALUES_OPTION] = testText;
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex + maxTableWidth);
                    for (int j = chartData.datatableStartIndex; j < last; j++)
                    {
                        PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                        testText = chartTable.AddCalculatedItem(chartData.GetCalculatedValue(i, j), decs);
                        PostAdjustTextForAlarmEmphasis(testText, j, tableAlarmEmphasisMode);
                    }
                }
            }
        }
        /// <summary>
        /// This method displays a string label containing the process capability values for the selected records.
        /// </summary>
        private void DisplayProcessCapabilityValues()
        {
            if (chartData != null)
            {
                // Unlike the other numeric rows, a precision of -1 simply becomes 3 decimals here.
                int decs = chartData.ProcessCapabilityDecimalPrecision;
                int numvalues = chartData.NumProcessCapabilityValues;
                for (int i = 0; i < numvalues; i++)
                {
                    SPCProcessCapabilityRecord pcrecord = chartData.GetProcessCapabilityRecord(i);
                    if (decs == -1)
                    {
                        decs = 3;
                    }

                    this.chartTable.IncrementRow(1);
                    ChartLabel testText = chartTable.AddStringItem(pcrecord.ValueDescription);
                    // The first capability row's label anchors the process capability toggle.
                    if (i == 0) tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = testText;
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    int last = System.Math.Min(chartData.datatableStopIndex, chartData.datatableStartIndex  + maxTableWidth);
                    for (int j = chartData.datatableStartIndex; j < last; j++)
                    {
                        PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                        testText = chartTable.AddProcessCapabilityItem(chartData.GetProcessCapabilityValue(i, j), decs);
                        PostAdjustTextForAlarmEmphasis(testText, j, tableAlarmEmphasisMode);
                    }
                }
            }
        }
        /// <summary>
        /// This method displays a string label containing input strings from the application.
        /// </summary>
        private void DisplayInputStringItems()
        {
            if (chartData != null)
            {
                // HeaderStringsLevel sets how many header rows appear. 0 writes none. 1 writes
                // title, part number and chart number, plus the date row. 2 adds rows for part
                // name and operation, and for operator and machine. 3 adds specification limits,
                // unit, gage and zero-equals cells.
                if (this.HeaderStringsLevel >= 1)
                {
                    this.chartTable.IncrementRow(0);
                    // The title cell is twice the text column width, and its label anchors the
                    // input strings toggle.
                    ChartLabel testText = chartTable.AddStringItem(chartData.titleHeader + chartData.title, chartTable.TextColumnSpacing * 2.0);
                    tableTemplates[INPUT_STRINGS_OPTION] = testText;
                    chartTable.AddStringItem(chartData.partNumberHeader + chartData.partNumber);
                    chartTable.AddStringItem(chartData.chartNumberHeader + chartData.chartNumber);
                    if (this.HeaderStringsLevel >= 2)
                    {
                        // rows 2
                        this.chartTable.IncrementRow(0);
                        // Second header row, again with a double-width first cell.
                        chartTable.AddStringItem(chartData.partNameHeader + chartData.partName, chartTable.TextColumnSpacing * 2.0);
                        chartTable.AddStringItem(chartData.operationHeader + chartData.operation);
                        if (this.HeaderStringsLevel == 3)
                            chartTable.AddStringItem(chartData.specificationLimitsHeader + chartData.specificationLimits);
                        if (this.HeaderStringsLevel == 3)
                            chartTable.AddStringItem(chartData.unitOfMeasureHeader + chartData.unitOfMeasure);

                        //rows 3
                        this.chartTable.IncrementRow(0);
                        // Third header row: operator and machine, plus gage and zero-equals at
                        // level 3.
                        chartTable.AddStringItem(chartData.operatorHeader + chartData.theOperator, chartTable.TextColumnSpacing * 2.0);
                        chartTable.AddStringItem(chartData.machineHeader + chartData.machine);
                        if (this.HeaderStringsLevel == 3)
                            chartTable.AddStringItem(chartData.gageHeader + chartData.gage);
                        if (this.HeaderStringsLevel == 3)
                            chartTable.AddStringItem(chartData.zeroEqualsHeader + chartData.zeroEquals);

                    }
                    // rows 4
                    chartTable.IncrementRow(0);
                    // The date row is written at every level from 1 upward.
                    chartTable.AddStringItem(chartData.dateHeader + chartData.dateString, chartTable.TextColumnSpacing * 2);
                }
            }
        }
        /// <summary>
        /// Initializes the data set and axis labels for the event mode frquency histogram.
        /// </summary>
        private void InitializeFrequencyHistogram(SPCChartObjects chartobjects)
        {
            if (chartData != null)
            {
                // The histogram uses every record, not just the window, so it summarizes the whole
                // history.
                int last = chartData.CurrentNumberRecords;
                int decadecount = 1;
                double[] decadearray;
                double[] histData = new double[last];

                double yaxisrange = 1.0;
				
				// Nothing is built for a null chart.
				if (chartobjects == null) return; 
                yaxisrange = chartobjects.yAxis1.AxisMax - chartobjects.yAxis1.AxisMin;
                double mintickspace = chartobjects.yAxis1.AxisTickSpace;
                // The bins follow the y axis ticks. An axis from 0 to 10 with tick space 2 gives
                // (10 / 2) + 1 = 6 bin edges at 0, 2, 4, 6, 8 and 10.
                decadecount = ((int)(yaxisrange / mintickspace)) + 1;
                decadearray = new double[decadecount];
                for (int i = 0; i < decadecount; i++)
                    decadearray[i] = chartobjects.yAxis1.AxisMin + i * chartobjects.yAxis1.AxisTickSpace;
                PhysicalCoordinates ptransform;
                ptransform = chartobjects.pPhysTransform1;
                for (int i = 0; i < last; i++)
                    histData[i] = ((SimpleDataset)chartobjects.processVariableData.plotEventSimpleDataset)[i].Y;
                double startpos = chartobjects.histogramStartPos;
                // The histogram width is the larger of startpos + 0.02 and the gap left of the
                // graph minus the offset. With startpos 0.01, graphStartPosX 0.2 and offset 0.05
                // it is max(0.03, 0.15) = 0.15.
                double offset = Math.Max(startpos + 0.02, graphStartPosX - chartobjects.histogramOffset);

                // The vertical extent matches the chart's graph border, so the bars share its
                // height.
                Rectangle2D rectangle = ((WorkingCoordinates)chartobjects.pPhysTransform1).GraphBorderFrame;
                chartobjects.frequencyHistogramChart.ChartOrientation = 0;
                chartobjects.frequencyHistogramChart.InitFrequencyHistogram(decadearray, histData);
                chartobjects.frequencyHistogramChart.GraphBorder = new Rectangle2D(startpos, rectangle.Y, offset,
                                                               rectangle.Height);
                chartobjects.frequencyHistogramChart.ResetOnDraw = false;
                chartobjects.frequencyHistogramChart.AutoNormalCurve = true;
                chartobjects.frequencyHistogramChart.BuildChart(this);
                chartobjects.frequencyHistogramChart.YAxis.ChartObjEnable = 0;
                chartobjects.frequencyHistogramChart.YAxisLab.ChartObjEnable = 0;
                chartobjects.frequencyHistogramChart.XAxisTitle.ChartObjEnable = 0;
                // The y scale is copied from the chart so each bar sits beside the values it
                // counts; a negative x start is clamped to 0.
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartY = ptransform.ScaleStartY;
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStopY = ptransform.ScaleStopY;
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartX = Math.Max(0.0, chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartX);
                // Inverts the X axis for proper alignment;
                chartobjects.frequencyHistogramChart.CoordinateSystem.InvertScaleX();
                chartobjects.frequencyHistogramChart.XAxis.CalcAutoAxis();
                // The x axis of the histogram is drawn at the bottom of the chart's y scale.
                chartobjects.frequencyHistogramChart.XAxis.AxisIntercept = ptransform.ScaleStartY;
                chartobjects.frequencyHistogramChart.YAxis.CalcAutoAxis();
                chartobjects.frequencyHistogramChart.FrequencyHistogramPlot.ShowDatapointValue = false;

                // The histogram's title, background and data tooltip are switched off, along with
                // its y axis and x axis title above.
                chartobjects.frequencyHistogramChart.MainTitle.ChartObjEnable = 0;

                chartobjects.frequencyHistogramChart.GraphBackground.ChartObjEnable = 0;
                chartobjects.frequencyHistogramChart.Datatooltip.SetEnable(false);
            }
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void AutoCalculateControlLimits()
        {
            if (this.chartData != null)
            {
                // Primary, then secondary, then third; each pass rebuilds its own alarm array in
                // chartData.
                AutoCalculatePrimaryControlLimits();

                AutoCalculateSecondaryControlLimits();
                AutoCalculateThirdControlLimits();
            }
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, DoubleArray2D data, DoubleArray limits)
        {
            // By default only the calculation runs; the limits are not applied and no samples are
            // added.
            CalculateControlLimitsFromBatch(timestamps, data, limits, false, false);
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, DoubleArray2D data, DoubleArray limits,bool setlimits,bool addnewsamples)
        {
            if (this.chartData != null)
            {
                // The calculator writes its results into limits; the chart itself changes only
                // when setlimits is true.
                SPCChartBatchControlLimitCalculator clc = new SPCChartBatchControlLimitCalculator(this);
                clc.ProcessChartData(timestamps, data, limits);

                if (setlimits)
                {
                    // The calculated values become the chart's control limit values.
                    ChartData.SetControlLimitValues(limits.GetElements());
                    if (addnewsamples)
                    {
                        // Each timestamp is paired with the data row of the same index, so data
                        // needs at least as many rows as there are timestamps.
                        for (int cnt = 0; cnt < timestamps.Length; cnt++)
                        {
                            DoubleArray val = data.GetRowObject(cnt);
                            ChartData.AddNewSampleRecord(timestamps[cnt], val);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, List<DoubleArray> data, DoubleArray limits)
        {
            // List-based variant with the same defaults: calculate only.
            CalculateControlLimitsFromBatch(timestamps, data, limits, false, false);
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, List<DoubleArray> data, DoubleArray limits, bool setlimits, bool addnewsamples)
        {
            if (this.chartData != null)
            {
                // Same steps as the DoubleArray2D overload, with data rows taken from the list by
                // index.
                SPCChartBatchControlLimitCalculator clc = new SPCChartBatchControlLimitCalculator(this);
                clc.ProcessChartData(timestamps, data, limits);

                if (setlimits)
                {
                    ChartData.SetControlLimitValues(limits.GetElements());
                    if (addnewsamples)
                    {
                        for (int cnt = 0; cnt < timestamps.Length; cnt++)
                        {
                            // Row cnt of the list pairs with timestamp cnt.
                            DoubleArray val = data[cnt];
                            ChartData.AddNewSampleRecord(timestamps[cnt], val);
                        }
                    }
                }

            }
        }

        private void AssignLimitValue(SPCControlPlotObjectData pobjdata, double target, double[] lcl, double[] ucl)
        {
            // Maps each limit type onto the calculated arrays. Index 0 of lcl and ucl goes to the
            // _3 limits, 1 to _2 and 2 to _1; the target and the _0 limits get the centre value.
            // With target 10, lcl {7, 8, 9} and ucl {13, 12, 11}, a LOWER_CONTROL_LIMIT_2 line
            // gets 8. Other types keep their value.
            switch (pobjdata.SPCControlLimitType)
            {
                case SPCChartObjects.SPC_CONTROL_TARGET:
                    pobjdata.LimitValue = target;
                    break;
                case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_3:
                    pobjdata.LimitValue = lcl[0];
                    break;
                case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_2:
                    pobjdata.LimitValue = lcl[1];
                    break;
                case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_1:
                    pobjdata.LimitValue = lcl[2];
                    break;
                case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_0:
                    pobjdata.LimitValue = target;
                    break;
                case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_3:
                    pobjdata.LimitValue = ucl[0];
                    break;
                case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_2:
                    pobjdata.LimitValue = ucl[1];
                    break;
                case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_1:
                    pobjdata.LimitValue = ucl[2];
                    break;
                case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_0:
                    pobjdata.LimitValue = target;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// True for chart types 6, 10, 11, 13, 14, 26, 27 and 28; these take the per-record limit
        /// path in the AutoCalculate methods.
        /// </summary>
        public bool IsVariableSampleSizeControlChart() {
            bool state = false;
            if (spcChartType == 6 || spcChartType == 26
                || spcChartType == 28 || spcChartType == 27
                || spcChartType == 10 || spcChartType == 11 || spcChartType == 13
                ||spcChartType== 14)
            {
                state = true;
            }
            return state;
        }

        /// <summary>
        /// Static test that is true only for types 5 and 8.
        /// </summary>
        public static bool IsIndividualRangeChartType(int charttype)
        {
            bool state = false;
            if (charttype == 8 || charttype == 5)
                state = true;
            return state;
        }

		/// <summary>
		/// Checks to see if attribute chart lower control limit is zero and disable alarm if lcl is 0.
		/// </summary>
		/// <param name="clr">control limit to test</param>
		/// <param name="v">current control limit value</param>
		public void CheckAttributeLCLValueForZero(SPCControlLimitRecord clr, double v)
		{
            // Only chart types 20 to 30 inclusive are affected. A limit value of 0 or less then
            // switches off both alarm checking and alarm display for that record.
            if(spcChartType>=20 && spcChartType<=30)
			{
                if (v <= 0.0)
                {
                    clr.AlarmEnable = false;
                    clr.AlarmDisplay = false;
                }
            }
		}
		/// <summary>
		/// Disables the display of the attribute chart lower control limit if it is zero.
		/// </summary>
		/// <param name="testvalue">value to test; set to zero for any lcl zero test</param>
		public void DisableAttributeLCLZero(double testvalue,bool letestmode)
		{
            // letestmode chooses between <= and <. With testvalue 0, an LCL of exactly 0 is hidden
            // in the first mode and kept in the second. Otherwise the item is enabled again, so
            // calling this after the limits change also restores a line hidden earlier.
            if((letestmode && PrimaryChart.GetControlLimitData(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT).ControlLimitRecord.ControlLimitValue <= testvalue)||
                (!letestmode && PrimaryChart.GetControlLimitData(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT).ControlLimitRecord.ControlLimitValue < testvalue))
            PrimaryChart.EnableControlLimitItem(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT, false);
			else
			    PrimaryChart.EnableControlLimitItem(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT, true);
		}
		/// <summary>
		/// Disables the display of the attribute chart lower control limit if it is zero.
		/// </summary>
		/// <param name="cl">the index of the control limit to test</param>
		/// <param name="testvalue">value to test; set to zero for any lcl zero test</param>
		public void DisableAttributeLCLZero(int cl,double testvalue, bool letestmode)
		{
            // Same test for the control limit at index cl.
            if ((letestmode && PrimaryChart.GetControlLimitData(cl).ControlLimitRecord.ControlLimitValue <= testvalue) ||
                (!letestmode && PrimaryChart.GetControlLimitData(cl).ControlLimitRecord.ControlLimitValue<testvalue))
                PrimaryChart.EnableControlLimitItem(cl, false);
            else
                PrimaryChart.EnableControlLimitItem(cl,true);
        }
        /// <summary>
        /// Calculates and assigns the control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void AutoCalculatePrimaryControlLimits()
        {
            if (this.chartData != null)
            {
                double target = 0;
                double[] lclvalues = new Double[3];
                double[] uclvalues = new Double[3];
                double sigma2 = 1, limitSigma = 1;
                double limitsigma2 = 0;
                // Variable sample size charts first compute limits for the first record's subgroup
                // size (last argument true), then redo them per record inside the loop.
                if (IsVariableSampleSizeControlChart())
                    chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref target,ref sigma2, 
                        ref limitSigma, lclvalues, uclvalues, chartData.numberSamplesPerSubgroup[0], true);
                else
                    chartData.GetPrimaryControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref target, lclvalues, uclvalues);

				SPCControlPlotObjectData pobjdata;
				for (int i = 0; i <primaryChart.ControlLimitData.Count; i++)
				{
				    pobjdata = primaryChart.GetControlLimitData(i);
				    AssignLimitValue(pobjdata, target, lclvalues, uclvalues);
                    // limitSigma2 holds the distance between the two outermost upper limits; ucl
                    // {13, 12, 11} gives 1.
                    limitsigma2 = uclvalues[0] - uclvalues[1];
                    pobjdata.ControlLimitRecord.limitSigma2 = limitsigma2;
                    pobjdata.ControlLimitRecord.centerlineValue = target;
                    if (IsVariableSampleSizeControlChart())
                    {
                        // Variable-size path: the plot data is reset, and one limit value per
                        // record is appended to the history, which draws a stepped limit line.
                        pobjdata.Reset();
                        // The alarm array is cleared only for the first limit, so later limits add
                        // to it instead of wiping earlier results.
                        if (i == 0)
                            chartData.primaryControlLimitAlarms.InitializeArray(0);
                        for (int j = 0; j < chartData.CurrentNumberRecords; j++)
                        {
                            // UpdateIndex and sampleSubgroupSize_VSS are set before each call, so
                            // the limit is computed for record j's own subgroup size.
                            chartData.UpdateIndex = j;
                            chartData.sampleSubgroupSize_VSS = chartData.numberSamplesPerSubgroup[j];
                            chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref target,
                                ref sigma2, ref limitSigma, lclvalues, uclvalues, chartData.sampleSubgroupSize_VSS,false);
 				            AssignLimitValue(pobjdata, target, lclvalues, uclvalues);
                            SPCControlLimitRecord clr = pobjdata.ControlLimitRecord;
                            // History entry j receives the limit for record j.
                            clr.AddControlLimitHistoryValue(clr.ControlLimitValue);
                            if (clr.controlLimitType > SPCControlLimitRecord.SPC_NOTA_LIMIT)
                            {
                                if (j < chartData.CurrentNumberRecords)
                                {
                                    double val = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);
                                    // An alarm is raised when the value breaks the limit, or when
                                    // an alarm is forced for this chart and limit type.
                                    bool alarmselected = clr.CheckAlarm(val, j);
                                    bool alarmforce = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(SPCChartObjects.PRIMARY_CHART, clr.ControlLimitType);
                                    alarmselected |= alarmforce;
                                    if (alarmselected)
                                    {
                                        // For lower limits the lowest breached limit wins. A
                                        // record already marked with a limit at 8 moves to one at
                                        // 7, but not to one at 9. A code of 0 counts as unset.
                                        if (clr.ControlLimitType == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT)
                                        {
                                            if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) < chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) ||
                                                chartData.primaryControlLimitAlarms[j] == 0)
                                                chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        else
                                            if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
                                        {
                                            // For upper limits the highest breached limit wins,
                                            // mirroring the lower case.
                                            if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) ||
                                                chartData.primaryControlLimitAlarms[j] == 0)
                                                chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        else
                                  if (clr.ControlLimitType >= SPCControlLimitRecord.SPC_SPECIAL_LIMIT
                                      && clr.ControlLimitType <= SPCControlLimitRecord.SPC_OSCILLATION_LIMIT)
                                            {
                                            // Limits in the SPECIAL to OSCILLATION range overwrite
                                            // the record's code, whatever was there before.
                                            chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        // Optionally, each alarm is also written into the record's
                                        // notes with its time and limit record.
                                        if (chartData.autoLogAlarmsAsNotes)
                                        {
                                            chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), clr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    if (pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_FIXED || pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_VARIABLE)
                    {
                        // Fixed and variable limit lines: the history is refreshed and each record
                        // is checked against the line.
                        SPCControlLimitRecord clr = pobjdata.ControlLimitRecord;
                        if (i == 0)
                            chartData.primaryControlLimitAlarms.InitializeArray(0);
                        // Limits whose chart object sits in the secondary position are skipped in
                        // this pass.
                        if (clr.spcChartObject.chartPosition != SPCChartObjects.SECONDARY_CHART)
                        {
                            // The loop runs over the history length rather than the record count;
                            // the j < CurrentNumberRecords check below skips surplus history
                            // slots.
                            for (int j = 0; j < clr.ControlLimitValues.Length; j++)
                            {
                                // Spec limits keep their stored history. A fixed line gets the
                                // current value in every slot, while a variable line has only its
                                // last slot overwritten.
                                if (clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_UPPER_SPEC_LIMIT &&
                                    clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_LOWER_SPEC_LIMIT &&
                                    (pobjdata.limitMode != SPCChartObjects.CONTROL_LINE_VARIABLE || j == clr.ControlLimitValues.Length - 1))
                                    clr.SetControlLimitHistoryValue(j, clr.ControlLimitValue);
                                if (clr.controlLimitType > SPCControlLimitRecord.SPC_NOTA_LIMIT)
                                {
                                        if ( j < chartData.CurrentNumberRecords)
                                        {
                                            // Get the proper calculated value depending on the calculated source
                                            double val = 0;
                                            // A limit may have its own calculated value source;
                                            // otherwise the primary chart's calculated value for
                                            // record j is tested.
                                            if (clr.calculatedValueSrc != null)
                                                val = clr.calculatedValueSrc.CalculatedValues[j];
                                            else
                                                val = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);
                                            bool alarmselected = clr.CheckAlarm(val, j);
                                            bool alarmforce = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(SPCChartObjects.PRIMARY_CHART, clr.ControlLimitType);
                                            alarmselected = alarmselected | alarmforce;
                                            if (alarmselected)
                                            {
                                                if (clr.ControlLimitType == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT)
                                                {
                                                    // lower the lcl index (larger) the greater the significance
                                                    if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) < chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j])
                                                        || chartData.primaryControlLimitAlarms[j] == 0)
                                                        chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                    // A FORCE_LOW forced alarm always takes this limit,
                                                    // overriding the lowest-wins comparison just above.
                                                    int forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART);
                                                    if (forcevalue == SPCChartForceAlarm.FORCE_LOW)
                                                        chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                }
                                                else
                                                    if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
                                                {
                                                    //lower the uclindex (smaller) the greater the significance
                                                    if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j])
                                                        || chartData.primaryControlLimitAlarms[j] == 0)
                                                        chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                    // FORCE_HIGH likewise overrides the highest-wins
                                                    // comparison for upper limits.
                                                    int forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART);
                                                    if (forcevalue == SPCChartForceAlarm.FORCE_HIGH)
                                                        chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                }
                                                else
                                      if (clr.ControlLimitType >= SPCControlLimitRecord.SPC_SPECIAL_LIMIT
                                          && clr.ControlLimitType <= SPCControlLimitRecord.SPC_OSCILLATION_LIMIT)
                                                {
                                                    // Rule-type limits take the record outright.
                                                    chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                    int forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART);
                                                    if (forcevalue == SPCChartForceAlarm.FORCE_HIGH)
                                                        chartData.primaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                }
                                                // Logged alarms use the record's time value.
                                                if (chartData.autoLogAlarmsAsNotes)
                                                {
                                                    chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), clr);
                                                }
                                            }
                                        }
                            }
                        }

                    }
                }
            }
        }
        }
        /// <summary>
        /// Calculates the secondary control limit values of the chart using all the datapoints in the data collection arrays.
        /// </summary>
        public void AutoCalculateSecondaryControlLimits()
        {
            if (this.chartData != null)
            {
                double target = 0;
                double[] lclvalues = new Double[3];
                double[] uclvalues = new Double[3];
                double sigma2=1, limitSigma=1;
                double limitsigma2 = 0;
                // Same two-step pattern as the primary pass: a first call for record 0's subgroup
                // size, then one per record in the variable-size loop.
                if (IsVariableSampleSizeControlChart())
                    chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref target, ref sigma2, ref limitSigma,
                        lclvalues, uclvalues, chartData.numberSamplesPerSubgroup[0],true);
                else
                    chartData.GetSecondaryControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref target, lclvalues, uclvalues);

                SPCControlPlotObjectData pobjdata;
                for (int i = 0; i < this.secondaryChart.ControlLimitData.Count; i++)
                {
                    pobjdata = secondaryChart.GetControlLimitData(i);
                    AssignLimitValue(pobjdata, target, lclvalues, uclvalues);
                    // Spacing of the two outermost upper limits, stored on each record.
                    limitsigma2 = uclvalues[0] - uclvalues[1];
                    pobjdata.ControlLimitRecord.limitSigma2 = limitsigma2;
                    pobjdata.ControlLimitRecord.centerlineValue = target;
                    if (IsVariableSampleSizeControlChart())
                    {
                        // Variable-size path: the history is rebuilt with one value per record.
                        pobjdata.Reset();
                        // The secondary alarm array is cleared once, for the first limit only.
                        if (i == 0)
                            chartData.secondaryControlLimitAlarms.InitializeArray(0);
                        for (int j = 0; j < chartData.CurrentNumberRecords; j++)
                        {
                            chartData.UpdateIndex = j;
                            // Record j's subgroup size drives its secondary limit.
                            chartData.sampleSubgroupSize_VSS = chartData.numberSamplesPerSubgroup[j];
                            chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma,
                                ref target, ref sigma2, ref limitSigma, lclvalues, uclvalues, chartData.sampleSubgroupSize_VSS,false);
                            AssignLimitValue(pobjdata, target, lclvalues, uclvalues);
                            SPCControlLimitRecord clr = pobjdata.ControlLimitRecord;
                            clr.AddControlLimitHistoryValue(clr.ControlLimitValue);
                            if (clr.controlLimitType > SPCControlLimitRecord.SPC_NOTA_LIMIT)
                            {
                                if (j <  chartData.CurrentNumberRecords)
                                {
                                    // In this path the secondary chart's own calculated value is
                                    // tested.
                                    double val = chartData.GetCalculatedValue(secondaryChart.chartValueIndex, j);
                                    bool alarmselected = clr.CheckAlarm(val, j);
                                    bool alarmforce = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(SPCChartObjects.SECONDARY_CHART, clr.ControlLimitType);
                                    alarmselected = alarmselected | alarmforce;
                                    if (alarmselected)
                                    {
                                        // A FORCE_NORMAL state first clears the record's secondary
                                        // code; the limit comparisons below can still set it
                                        // again.
                                        int forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                        if (forcevalue == SPCChartForceAlarm.FORCE_NORMAL)
                                            chartData.secondaryControlLimitAlarms[j] = SPCControlLimitRecord.SPC_NOTA_LIMIT;
                                        if (clr.ControlLimitType == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT)
                                        {
                                            // Lower limits: lowest breached wins, with 0 treated
                                            // as unset, and FORCE_LOW then forces this limit.
                                            if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) < chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) ||
                                                chartData.secondaryControlLimitAlarms[j] == 0)
                                                chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                            if (forcevalue == SPCChartForceAlarm.FORCE_LOW)
                                                chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        else
                                            if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
                                        {
                                            // Upper limits: highest breached wins, and FORCE_HIGH
                                            // then forces this limit.
                                            if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) ||
                                                chartData.secondaryControlLimitAlarms[j] == 0)
                                                chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                            if (forcevalue == SPCChartForceAlarm.FORCE_HIGH)
                                                chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        else
                                  if (clr.ControlLimitType >= SPCControlLimitRecord.SPC_SPECIAL_LIMIT
                                      && clr.ControlLimitType <= SPCControlLimitRecord.SPC_OSCILLATION_LIMIT)
                                        {
                                            // Rule-type limits overwrite the record's code.
                                            chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                            if (forcevalue == SPCChartForceAlarm.FORCE_HIGH)
                                                chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                        }
                                        // Optional alarm logging into the record's notes.
                                        if (chartData.autoLogAlarmsAsNotes)
                                        {
                                            chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), clr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_FIXED || pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_VARIABLE)
                    {
                        // Fixed and variable lines of the secondary chart.
                        SPCControlLimitRecord clr = pobjdata.ControlLimitRecord;
                        // Cleared once, before the first limit.
                        if (i == 0)
                            chartData.secondaryControlLimitAlarms.InitializeArray(0);
                        // Each history slot is refreshed, and records are checked while j is below
                        // the record count.
                        for (int j = 0; j < clr.ControlLimitValues.Length; j++)
                        {
                            // Spec limits keep their history; a variable line gets the current
                            // value only in its last slot.
                            if (clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_UPPER_SPEC_LIMIT &&
                                clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_LOWER_SPEC_LIMIT &&
                                (pobjdata.limitMode != SPCChartObjects.CONTROL_LINE_VARIABLE || j == clr.ControlLimitValues.Length - 1))
                                clr.SetControlLimitHistoryValue(j, clr.ControlLimitValue);
                            // mark valid limit types for alarm detection
                            if (clr.controlLimitType > SPCControlLimitRecord.SPC_NOTA_LIMIT)
                            {
                                // Individuals chart skips the first record
                                if (spcChartType != 5 || (spcChartType == 5 && j > 0))
                                {
                                    if (j < chartData.CurrentNumberRecords)
                                    {
                                        // Get the proper calculated value depending on the calculated source
                                        double val = 0;
                                        if (clr.calculatedValueSrc != null)
                                            val = clr.calculatedValueSrc.CalculatedValues[j];
                                        else
                                            val = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);

                                        bool alarmselected = clr.CheckAlarm(val,j);
                                        bool alarmforce = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(SPCChartObjects.SECONDARY_CHART, clr.ControlLimitType);
                                        alarmselected = alarmselected | alarmforce;
                                        if (alarmselected)
                                        {
                                            // On a breach the code is first set to this limit
                                            // outright, and FORCE_NORMAL can clear it. Only
                                            // greater-than limits then go through the comparison
                                            // and the FORCE_HIGH override.
                                            chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            int forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                            if (forcevalue == SPCChartForceAlarm.FORCE_NORMAL)
                                                chartData.secondaryControlLimitAlarms[j] = SPCControlLimitRecord.SPC_NOTA_LIMIT;
                                            if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) ||
                                                    chartData.secondaryControlLimitAlarms[j] == 0)
                                                    chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                                forcevalue = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.SECONDARY_CHART);
                                                if (forcevalue == SPCChartForceAlarm.FORCE_HIGH)
                                                    chartData.secondaryControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            }
                                            // Optional alarm logging into the record's notes.
                                            if (chartData.autoLogAlarmsAsNotes)
                                            {
                                                chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), clr);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calculates the third control limit values of the chart using the all the datapoints in the data collection arrays.
        /// </summary>
        public void AutoCalculateThirdControlLimits()
        {
            // Returns at once unless the chart type is 16.
            if (spcChartType != 16) return;
            if (this.chartData != null)
            {
                double target = 0;
                double[] lclvalues=new Double[3];
                double[] uclvalues=new Double[3];
                double limitsigma1 = 0;
                // Third chart limits are computed from all three charts' value indexes.
                chartData.GetThirdControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, thirdChart.chartValueIndex, defaultControlLimitSigma, ref target, lclvalues, uclvalues);

                SPCControlPlotObjectData pobjdata;
                for (int i = 0; i <thirdChart.ControlLimitData.Count; i++)
                {
                    pobjdata = thirdChart.GetControlLimitData(i);
                    AssignLimitValue(pobjdata, target, lclvalues, uclvalues);
                    // Spacing of the two outermost upper limits, stored as limitSigma2 like the
                    // other charts.
                    limitsigma1 = uclvalues[0] - uclvalues[1];
                    pobjdata.ControlLimitRecord.limitSigma2 = limitsigma1;
                    pobjdata.ControlLimitRecord.centerlineValue = target;
                    if (pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_FIXED || pobjdata.limitMode == SPCChartObjects.CONTROL_LINE_VARIABLE)
                    {
                        SPCControlLimitRecord clr = pobjdata.ControlLimitRecord;
                        // The third chart's alarm array is cleared once, for the first limit.
                        if (i == 0)
                            chartData.thirdControlLimitAlarms.InitializeArray(0);
                        for (int j = 0; j < clr.ControlLimitValues.Length; j++)
                        {
                            // Same history rule as the other charts: spec limits untouched,
                            // variable lines only in their last slot.
                            if (clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_UPPER_SPEC_LIMIT &&
                                clr.spcPlotObjectData.spcControlLimitType != SPCChartObjects.SPC_LOWER_SPEC_LIMIT &&
                                (pobjdata.limitMode != SPCChartObjects.CONTROL_LINE_VARIABLE || j == clr.ControlLimitValues.Length - 1))
                                clr.SetControlLimitHistoryValue(j, clr.ControlLimitValue);
                            // mark valid limit types for alarm detection
                            if (clr.controlLimitType > SPCControlLimitRecord.SPC_NOTA_LIMIT)
                            {
                                // Skip zero index;
                                if (j > 0)
                                {
                                    // Record 0 and slots beyond the record count are skipped.
                                    if (j < chartData.CurrentNumberRecords)
                                    {
                                        // Get the proper calculated value depending on the calculated source
                                        double val = 0;
                                        if (clr.calculatedValueSrc != null)
                                            val = clr.calculatedValueSrc.CalculatedValues[j];
                                        else
                                            val = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);

                                        // Forced alarms are not checked for the third chart.
                                        bool alarmselected = clr.CheckAlarm(val, j);
                                        if (alarmselected)
                                        {
                                            // A breach writes this limit's code for the record.
                                            chartData.thirdControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            if (clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(clr.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.thirdControlLimitAlarms[j]) ||
                                                    chartData.thirdControlLimitAlarms[j] == 0)
                                                    chartData.thirdControlLimitAlarms[j] = clr.spcControlLimitIndex;
                                            }
                                            // Optional alarm logging into the record's notes.
                                            if (chartData.autoLogAlarmsAsNotes)
                                            {
                                                chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), clr);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calculates the data limits for the vertical Y axis.
        /// </summary>
        public void AutoScaleChartYRange(SPCChartObjects chartobjects)
        {
            if (this.chartData != null)
            {
                // Rebuilds the chart's datasets first, which also refills autoScaleArrayList with
                // every dataset to be scaled.
                InitializeChartDataset(chartobjects);
                PhysicalCoordinates autoscale;
                // A temporary event transform is autoscaled on the process data only to get an x
                // span for the limit datasets below.
                autoscale = new EventCoordinates();
                ((EventCoordinates)autoscale).AutoScaleStartingValue = 0;
                autoscale.AutoScale(chartobjects.processVariableData.plotEventSimpleDataset, 0, 2);
                double[] xdata = { autoscale.ScaleStartX, autoscale.ScaleStopX };
                SPCControlPlotObjectData alarmplotObj1;
                // The lower and upper control limits join the y range only when enabled. Each
                // becomes a two-point dataset from the minimum to the maximum of its limit
                // history, so a varying limit widens the range to its extremes.
                alarmplotObj1 = chartobjects.GetControlLimitData(SPCChartObjects.SPC_LOWER_CONTROL_LIMIT);
                SPCControlPlotObjectData alarmplotObj2;
                alarmplotObj2 = chartobjects.GetControlLimitData(SPCChartObjects.SPC_UPPER_CONTROL_LIMIT);
                if (alarmplotObj1 != null)
                {
                    if (alarmplotObj1.Enable)
                    {
                        double[] yalarmdata = alarmplotObj1.ControlLimitRecord.ControlLimitValues;
                        double yalarmmin = ChartSupport.GetMinimum(yalarmdata);
                        double yalarmmax = ChartSupport.GetMaximum(yalarmdata);
                        double[] plotalarmdata = { yalarmmin, yalarmmax };
                        SimpleDataset alarmset1 = new SimpleDataset("lcl", xdata, plotalarmdata);
                        chartobjects.autoScaleArrayList.Add(alarmset1);
                    }
                }
                if (alarmplotObj2 != null)
                {
                    if (alarmplotObj2.Enable)
                    {
                        double[] yalarmdata = alarmplotObj2.ControlLimitRecord.ControlLimitValues;
                        double yalarmmin = ChartSupport.GetMinimum(yalarmdata);
                        double yalarmmax = ChartSupport.GetMaximum(yalarmdata);
                        double[] plotalarmdata = { yalarmmin, yalarmmax };
                        SimpleDataset alarmset2 = new SimpleDataset("lcl", xdata, plotalarmdata);
                        chartobjects.autoScaleArrayList.Add(alarmset2);
                    }
                }
                // Copies the list into an array for the Cartesian autoscale.
                SimpleDataset[] scaledata = new SimpleDataset[chartobjects.autoScaleArrayList.Count];
                for (int i = 0; i < chartobjects.autoScaleArrayList.Count; i++)
                    scaledata[i] = (SimpleDataset)chartobjects.autoScaleArrayList[i];

                // The final y range comes from a Cartesian autoscale over all collected datasets.
                // Only minY and maxY are kept, and InitializeEventChart applies them later.
                autoscale = new CartesianCoordinates();
                autoscale.AutoScale(scaledata, 0, 1);
                chartobjects.minY = autoscale.ScaleMinY;
                chartobjects.maxY = autoscale.ScaleMaxY;

            }
        }
        /// <summary>
        /// Calculates the data limits for the primary chart vertical Y axis.
        /// </summary>
        public void AutoScalePrimaryChartYRange()
        {
            if (this.chartData != null)
            {
                // Hidden charts are not rescaled and keep their previous y range.
                if (primaryChart.DisplayChart)
                    AutoScaleChartYRange(primaryChart);
            }
        }
        /// <summary>
        /// Initializes the Simple data set for the primary chart class.
        /// </summary>
        private void InitializeChartEventDataset(SPCChartObjects chartobjects)
        {
            if (this.chartData != null)
            {
                // Builds every dataset over all records, not just the window; the window is
                // applied later by setting the x scale.
                int last = chartData.CurrentNumberRecords;
                double[] ypoints = new double[last];
                double[] xpoints = new double[last];
                ChartCalendar[] timevalues = new ChartCalendar[last];
                ChartEvent[] events = new ChartEvent[last];
                // The autoscale list is cleared here and refilled with each dataset created below.
                chartobjects.autoScaleArrayList.Clear();

                // Main display variable 
                for (int i = 0; i < last; i++)
                {
                    // X is the record index, so x scale positions equal record numbers.
                    xpoints[i] = i;
                    timevalues[i] = chartData.GetTimeValue(i);
                    // The chart plots either a calculated value or a sampled value at
                    // chartValueIndex, depending on its value source.
                    if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                        ypoints[i] = chartData.GetCalculatedValue(chartobjects.chartValueIndex, i);
                    else
                        ypoints[i] = chartData.GetSampledValue(chartobjects.chartValueIndex, i);
                    events[i] = new ChartEvent(timevalues[i], xpoints[i], ypoints[i]);
                    // The event also carries the record's batch number as its numeric x display
                    // value.
                    events[i].XNumericDisplayValue = chartData.GetBatchNumberValue(i);
                    SPCCalculatedValueRecord csr = (SPCCalculatedValueRecord)chartData.calculatedValues[chartobjects.chartValueIndex];
                    // Records flagged invalid in the chart's calculated value record get
                    // double.MaxValue as the event's NumericValue.
                    if (csr.validValueFlags[i] != true)
                        events[i].NumericValue = double.MaxValue;
                }
                // Replaces the contents of the process dataset that the process plot already
                // references.
                chartobjects.processVariableData.plotEventSimpleDataset.InitDataset("Averages", events);
                chartobjects.autoScaleArrayList.Add(chartobjects.processVariableData.plotEventSimpleDataset);
                // Now handle the same logic if there is a secondary data line
                if (chartobjects.enableProcessVariableData2)
                {
                    for (int i = 0; i < last; i++)
                    {
                        xpoints[i] = i;
                        if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                            ypoints[i] = chartData.GetCalculatedValue(chartobjects.chartValueIndex + 1, i);
                        else
                            ypoints[i] = chartData.GetSampledValue(chartobjects.chartValueIndex + 1, i);
                        events[i] = new ChartEvent(timevalues[i], xpoints[i], ypoints[i]);
                    }
                    chartobjects.processVariableData2.plotEventSimpleDataset.InitDataset("Averages", events);
                    chartobjects.autoScaleArrayList.Add(chartobjects.processVariableData2.plotEventSimpleDataset);

                }
                // Sampled values for each sample; stored in a series of arrays similar to the category values
                if (chartobjects.plotMeasurementValues)
                {
                    // When measurements are plotted, the autoscale list is cleared again, so the y
                    // range comes from the measurements, the grand mean and the limits rather than
                    // from the process line.
                    chartobjects.autoScaleArrayList.Clear();

                    for (int j = 0; j < chartobjects.SampledDataData.Count; j++)
                    {
                        SPCSampledValueRecord ssr = (SPCSampledValueRecord)chartData.sampledValues[j];
                        int samplesubgroupsize = Math.Min(last, ssr.SampledValues.Length);
                        DoubleArray dataarr = new DoubleArray();
                        DoubleArray xarr = new DoubleArray();
						for (int i = 0; i < last; i++)
                        {
                            // Points equal to Double.MaxValue or marked invalid are skipped. The
                            // kept points keep their record index as x, so gaps stay in place.
                            if (chartData.GetSampledValue(j, i) != Double.MaxValue)
                            {
                                if (chartData.IsSampledValueValid(j, i))
                                {
									xarr.Add(i);
                                    dataarr.Add(chartData.GetSampledValue(j, i));
                                }
                            }

                        }
                        xpoints = xarr.GetElements();
                        ypoints = dataarr.GetElements();
                        SPCControlPlotObjectData scr = chartobjects.GetSampledDataData(j);
                        // New datasets replace the old ones; InitChartObjects re-binds each
                        // measurement plot to them.
                        scr.plotSimpleDataset = scr.plotEventSimpleDataset = new EventSimpleDataset("Measurements", timevalues, xpoints, ypoints);
                        chartobjects.autoScaleArrayList.Add(scr.plotEventSimpleDataset);
                    }
                }

                if (chartobjects.plotGrandMean)
                {
                    // The grand mean is the mean statistic of calculated value 0, drawn as a flat
                    // line across every record, and it also becomes the line's LimitValue for the
                    // label.
                    double gmvalue = GetCalculatedValueHistoryStatistic(0, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    DoubleArray xarr = new DoubleArray();
                    DoubleArray yarr=new DoubleArray();
                    for (int j = 0; j < 1; j++)
                    {
                        xarr = new DoubleArray();
                        for (int i = 0; i < last; i++)
                        {
                            xarr.Add(i);
                            yarr.Add(gmvalue);
                        }
                    }
                    xpoints = xarr.GetElements();
                    ypoints = yarr.GetElements();
                    SPCControlPlotObjectData scr = chartobjects.grandMeanData;
                    scr.LimitValue = gmvalue;
                    scr.plotSimpleDataset = scr.plotEventSimpleDataset = new EventSimpleDataset("GrandMean", timevalues, xpoints, ypoints);
                    chartobjects.autoScaleArrayList.Add(scr.plotEventSimpleDataset);

                }
                double[] yplotdata= new double[last];
                double[] xplotdata = new double[last];
                // Init control limit plot objects for both horizontal and vertical control limits
                for (int i = 0; i < chartobjects.ControlLimitData.Count; i++)
                {
                    SPCControlPlotObjectData pobjdata = chartobjects.GetControlLimitData(i);
                    // Disabled limit lines get no dataset. The others plot their history value per
                    // record, which gives stepped lines for variable limits.
                    if (pobjdata.limitMode != SPCChartObjects.CONTROL_LINE_DISABLE)
                    {
                        double[] tempvalue = new double[last];
                        for (int j = 0; j < last; j++)
                        {
                            xplotdata[j] =j;
                            tempvalue[j] = pobjdata.ControlLimitRecord.GetControlLimitHistoryValue(j);
                        }
                        // Every limit dataset is built from the same x indexes; UpdateControlLine
                        // re-binds each plot to its new dataset.
                        pobjdata.plotEventSimpleDataset = new EventSimpleDataset("UCL Data", timevalues, xplotdata, tempvalue);
                        chartobjects.autoScaleArrayList.Add(pobjdata.plotEventSimpleDataset);
                    }
                }
            }
        }
        /// <summary>
        /// Initializes the Simple data set for the primary chart class.
        /// </summary>
        private void InitializeChartDataset(SPCChartObjects chartobjects)
        {
            if (this.chartData != null)
            {
                InitializeChartEventDataset(chartobjects);
            }
        }
        /// <summary>
        /// True only for x scale mode 0 with string label mode 1 or 2.
        /// </summary>
        private bool IsXLinearAxisStringMode() {
            bool retVal = false;
            if (xScaleMode == 0) {
                retVal = (xAxisStringLabelMode == 2 || xAxisStringLabelMode == 1);
            }
            return retVal;
        }
        /// <summary>
        /// Initializes the start index for the data array based on the number of records per chart.
        /// </summary>
        private void InitializeStartTimeIndexes(SPCChartObjects chartobjects)
        {
            // When the scrollbar is not driving the window, this shows the latest records. With
            // 100 records and 20 per chart, start = max(0, 100 - 20 - 1) = 79 and stop = min(99,
            // 79 + 19) = 98.
            if (!adjEnableScrollBar)
            {
                this.chartData.datatableStartIndex = System.Math.Max(0, this.chartData.CurrentNumberRecords - this.chartData.numRecordsPerChart-1);
                this.chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords - 1, chartData.datatableStartIndex + this.chartData.numRecordsPerChart - 1);
                // The chart start time is the time of record 0.
                this.chartData.chartStartTime = chartData.GetTimeValue(0);
            }
        }
        /// <summary>
        /// Initializes the data tool tip labels and coordinate bindings.
        /// </summary>
        private void InitializeDataToolTips(SPCChartObjects chartobjects)
        {
            if (this.ChartData != null)
            {
                if (enableDataToolTip)
                {
                    // Tooltip y values use two more decimals than the primary y axis labels; an
                    // axis at 1 decimal gives 3.
                    if (primaryChart.yAxisLab != null)
                    {
                        int decs = primaryChart.yAxisLab.AxisLabelsDecimalPos + 2;
                        NumericLabel templabel = (NumericLabel)chartobjects.datatooltip.YValueTemplate;
                        templabel.DecimalPos = decs;
                    }
                    // The tooltip's x template is the chart's time value template.
                    chartobjects.datatooltip.SetXValueTemplate(chartobjects.xTimeValueTemplate);
                    chartobjects.datatooltip.SetChartObjComponent(this);
                    // Registered as a mouse listener only when enabled; the enable state is set on
                    // every call.
                    MouseListeners.AddMouseListener(chartobjects.datatooltip);
                }
                chartobjects.datatooltip.SetEnable(enableDataToolTip);
            }
        }
        /// <summary>
        /// Initializes the start index for the data array based on the number of records per chart.
        /// </summary>
        private void InitializeStartEventIndexes(SPCChartObjects chartobjects)
        {
            // Used only when neither zoom nor the scrollbar sets the window: it shows the newest
            // numRecordsPerChart records. With 100 records and 20 per chart the window is 80 to
            // 100 (stop exclusive); with 12 records it is 0 to 12.
            if (!enableZoom && !adjEnableScrollBar)
            {
                this.chartData.datatableStartIndex = System.Math.Max(0, this.chartData.CurrentNumberRecords - this.chartData.numRecordsPerChart);
                this.chartData.datatableStopIndex = System.Math.Min(chartData.CurrentNumberRecords, chartData.datatableStartIndex + this.chartData.NumRecordsPerChart);
                // Batch start follows the window, so the x scale begins at the first shown record.
                chartobjects.batchStartValue = this.chartData.datatableStartIndex;
            }
        }
        /// <summary>
        /// Initializes the X Vertical Intercepts for scaling and display of the vertical Y axis.
        /// </summary>
        private void InitializeEventChart(SPCChartObjects chartobjects)
        {
            if (this.chartData != null)
            {
                ChartView parent = this;
                int last = chartData.CurrentNumberRecords;
                // The chart's own event transform becomes its physical transform and is autoscaled
                // on the process data. Its x and y scales are then overwritten from the data
                // window and the stored y range.
                EventCoordinates autoscale = chartobjects.pEventTransform1;
                autoscale.AutoScaleStartingValue = 0;
                chartobjects.pPhysTransform1 = (PhysicalCoordinates)autoscale;
                autoscale.AutoScale(chartobjects.processVariableData.plotEventSimpleDataset, 0, 2);
                // Batch start is taken from the current window; InitializeStartEventIndexes may
                // then reset both.
                chartobjects.batchStartValue = chartData.datatableStartIndex;
                InitializeStartEventIndexes(chartobjects);
                // X stop = start + increment * (records per chart - 1); start 80, increment 1 and
                // 20 per chart give 99.
                chartobjects.batchStopValue = chartobjects.batchStartValue + chartobjects.batchIncrement * (this.ChartData.numRecordsPerChart - 1);
                autoscale.SetScaleStartX(chartobjects.batchStartValue);
                autoscale.SetScaleStopX(chartobjects.batchStopValue);
                // minY and maxY come from AutoScaleChartYRange; without an earlier call they keep
                // whatever values the chart objects already hold.
                autoscale.SetScaleStartY(chartobjects.minY);
                autoscale.SetScaleStopY(chartobjects.maxY);
                // With zoom on, the zoom controller then updates its zoom scale.
                if (enableZoom && zoomController != null)
                    zoomController.UpdateZoomScale();

            }
        }
        private void EnhanceLineMarkerPlotSymbols(SPCChartObjects chartobjects) {
            // Per-point attributes for every record are reset to a copy of the normal symbol
            // attributes, so highlights from an earlier pass do not persist.
            ChartAttribute testattrib = (ChartAttribute)chartobjects.processVariableData.spcPlotObj.SymbolAttributes.Clone();
            chartobjects.processVariableData.spcPlotObj.InitSegmentAttributes(testattrib, chartData.currentNumberRecords);
            // The second process line is reset from a copy of the first line's symbol attributes.
            ChartAttribute testattrib2 = (ChartAttribute)chartobjects.processVariableData.spcPlotObj.SymbolAttributes.Clone();
            chartobjects.processVariableData2.spcPlotObj.InitSegmentAttributes(testattrib2, chartData.currentNumberRecords);
            // Only symbol emphasis mode restyles points, and only for records inside the window.
            if (chartAlarmEmphasisMode == SPCChartBase.ALARM_HIGHLIGHT_SYMBOL)
            {
                bool enable = false;
                for (int i = chartData.datatableStartIndex; i < chartData.datatableStopIndex; i++)
                {
                    testattrib = (ChartAttribute)chartobjects.processVariableData.spcPlotObj.SymbolAttributes.Clone();
                    testattrib2 = (ChartAttribute)chartobjects.processVariableData.spcPlotObj.SymbolAttributes.Clone();
                    enable = false;
                    ChartAttribute chartatt = chartobjects.processVariableData.spcPlotObj.GetSegmentAttributes(i);
                    bool fill = chartatt.GetFillFlag();
                    if (chartobjects.chartPosition == SPCChartObjects.PRIMARY_CHART)
                    {
                        // The record's alarm code for this chart's position indexes the limit
                        // record. A real limit with plot data supplies its symbol colour, and the
                        // chart supplies the out-of-limit symbol size and type.
                        SPCControlLimitRecord sclrec = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.primaryControlLimitAlarms[i]];
                        SPCControlPlotObjectData limitplotdata = sclrec.spcPlotObjectData;
                        if (sclrec.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                        {
                            if (limitplotdata != null)
                            {
                                testattrib2.SetFillColor(sclrec.symbolColor);
                                testattrib.SetFillColor(sclrec.symbolColor);
                                testattrib.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                testattrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                enable = true;
                            }
                        }
                    }
                    else if (chartobjects.chartPosition == SPCChartObjects.SECONDARY_CHART)
                    {
                        // Secondary charts read the secondary alarm array.
                        SPCControlLimitRecord sclrec = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.secondaryControlLimitAlarms[i]];
                        SPCControlPlotObjectData limitplotdata = sclrec.spcPlotObjectData;
                        if (sclrec.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                        {
                            if (limitplotdata != null)
                            {
                                testattrib2.SetFillColor(sclrec.symbolColor);
                                testattrib.SetFillColor(sclrec.symbolColor);
                                testattrib.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                testattrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                enable = true;
                            }
                        }
                    }
                    else if (chartobjects.chartPosition == SPCChartObjects.THIRD_CHART)
                    {
                        // Third charts read the third alarm array.
                        SPCControlLimitRecord sclrec = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.thirdControlLimitAlarms[i]];
                        SPCControlPlotObjectData limitplotdata = sclrec.spcPlotObjectData;
                        if (sclrec.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                        {
                            if (limitplotdata != null)
                            {
                                testattrib2.SetFillColor(sclrec.symbolColor);
                                testattrib.SetFillColor(sclrec.symbolColor);
                                testattrib.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                                testattrib.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                testattrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;
                                enable = true;
                            }
                        }

                    }
                    if (enable)
                    {
                        // The outline colour follows the fill colour, and the first line keeps the
                        // fill flag of its original segment.
                        testattrib.SetPrimaryColor(testattrib.GetFillColor());
                        testattrib2.SetPrimaryColor(testattrib2.GetFillColor());
						testattrib.SetFillFlag(fill);
                        // Segment i of each line gets its restyled attributes.
                        chartobjects.processVariableData.spcPlotObj.SetSegmentAttributes(i, testattrib);
                        chartobjects.processVariableData2.spcPlotObj.SetSegmentAttributes(i, testattrib2);
                    }
                }
            }

        }
        /// <summary>
        /// Initializes the X Vertical Intercepts for scaling and display of the vertical Y axis.
        /// </summary>
        private void InitChartObjects(SPCChartObjects chartobjects)
        {
			// Local copy of the extra space reserved under the charts for rotated x labels.
			double localbottomlabelmargin = bottomLabelMargin;
            if (this.chartData != null)
            {
                ChartView parent = this;
                int last = chartData.CurrentNumberRecords;
                // Scales the chart's transform to the current window before anything is positioned
                // or drawn.
                InitializeEventChart(chartobjects);
                // Just in case we access it but there are no charts to draw
                int numdisplayedcharts = 0;
                // Counts the displayed charts, which decides how the vertical space is shared.
                if (primaryChart.DisplayChart)
                    numdisplayedcharts++;
                if (secondaryChart.DisplayChart)
                    numdisplayedcharts++;
                if (thirdChart.DisplayChart)
                    numdisplayedcharts++;
                if (numdisplayedcharts == 0) return;
                if (chartCntr == 0)
                {// first chart we calculate size using dif table layouts,
                    // rest lay out same as first
                    currentChartPosition = chartTable.CurrentRowPosition + graphTopTableOffset;
                    // Example: table ending at 0.30, offset 0.04, bottom 0.875, no label margin,
                    // two charts and margin 0.075. Then vsize = 0.875 - 0.34 = 0.535, and each
                    // chart is (0.535 - 0.075) / 2 = 0.23 high.
                    double vsize = adjGraphBottomPos - currentChartPosition-localbottomlabelmargin;

                    chartHeightNorm = (vsize - (numdisplayedcharts - 1) * interGraphMargin) / ((double)numdisplayedcharts);
                }
                // Each chart takes the next band and moves currentChartPosition past it plus the
                // margin. Continuing the example, the primary chart spans 0.34 to 0.57 and the
                // secondary 0.645 to 0.875.
                switch (chartobjects.chartPosition)
                {
                    case SPCChartObjects.PRIMARY_CHART:
                        graphStartPosY1 = currentChartPosition;
                        graphStopPosY1 = graphStartPosY1 + chartHeightNorm;
                        currentChartPosition = graphStopPosY1 + interGraphMargin;
                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY1, graphStopPosX, graphStopPosY1);
                        break;
                    case SPCChartObjects.SECONDARY_CHART:
                        graphStartPosY2 = currentChartPosition;
                        graphStopPosY2 = graphStartPosY2 + chartHeightNorm;
                        currentChartPosition = graphStopPosY2 + interGraphMargin;
                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY2, graphStopPosX, graphStopPosY2);
                        break;
                    case SPCChartObjects.THIRD_CHART:
                        graphStartPosY3 = currentChartPosition;
                        graphStopPosY3 = graphStartPosY3 + chartHeightNorm;
                        currentChartPosition = graphStopPosY3 + interGraphMargin;
                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY3, graphStopPosX, graphStopPosY3);
                        break;
                    default:
                        graphStartPosY1 = currentChartPosition;
                        graphStopPosY1 = graphStartPosY1 + chartHeightNorm;
                        currentChartPosition = graphStopPosY1 + interGraphMargin;
                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY1, graphStopPosX, graphStopPosY1);
                        break;

                }

                //draw the graph objects
                if (primaryChart.DisplayChart || (!primaryChart.DisplayChart && secondaryChart.DisplayChart) || (!primaryChart.DisplayChart && thirdChart.DisplayChart))
                {
                    // Backgrounds are added before the axes, grids and plots.
                    parent.AddChartObject(chartobjects.graphBackground);
                }

                parent.AddChartObject(chartobjects.plotBackground);
                // Each axis is initialized on this chart's transform and gets automatic ticks.
                chartobjects.xAxis.InitAxis(chartobjects.pPhysTransform1, ChartView.HORIZONTAL);
                chartobjects.xAxis.CalcAutoAxis();

                parent.AddChartObject(chartobjects.xAxis);
                chartobjects.yAxis1.InitAxis(chartobjects.pPhysTransform1, ChartView.VERTICAL);
                chartobjects.yAxis1.CalcAutoAxis();

                parent.AddChartObject(chartobjects.yAxis1);
                chartobjects.yAxis2.InitAxis(chartobjects.pPhysTransform1, ChartView.VERTICAL);
                chartobjects.yAxis2.CalcAutoAxis();
                // The right-hand y axis sits at the x scale stop, with AxisTickDir set to 2.
                chartobjects.yAxis2.AxisIntercept = chartobjects.pPhysTransform1.GetScaleStopX();
                chartobjects.yAxis2.AxisTickDir = 2;
                parent.AddChartObject(chartobjects.yAxis2);
                chartobjects.xAxisLab.SetBaseAxis(chartobjects.xAxis);
                chartobjects.xAxisLab.CalcAutoAxisLabels();
                // The custom date format applies only in label mode 1, and only when one is set.
                if (xAxisStringLabelMode == 1)
                    if (xAxisCustomDateTimeFormatString.Length > 0)
                        chartobjects.xEventAxisLab.CustomTimeFormatString = xAxisCustomDateTimeFormatString;
                // Mode 2: each tick's event label is replaced by the user string at the tick's
                // position, so axisUserDefinedStrings needs an entry for every record index on the
                // axis.
                if (xAxisStringLabelMode == 2)
                {
                    chartobjects.xEventAxis.TickRule = ChartObj.TICK_RULE.HALFSPACE;
                    TickMark ttm = null;
                    ChartEvent ce = null;
                    for (int cnt = 0; cnt < chartobjects.xAxisLab.BaseAxis.AxisTicksArrayList.Count; cnt++)
                    {
                        ce = null;
                        ttm = (TickMark)chartobjects.xAxisLab.BaseAxis.AxisTicksArrayList[cnt];
                        if(ttm!=null) ce = ttm.TickEvent;
                        if(ce!=null) ce.AxisLabel = chartData.axisUserDefinedStrings[(int)ce.Position];
                    }
                }
                chartobjects.xAxisLab.SetTextRotation(xAxisLabelRotation);
                chartobjects.xAxisLab.SetOverlapLabelMode(xAxisOverlapLabelMode);
                // Ticks are counted from the x scale minimum.
                chartobjects.xAxis.SetAxisTickOrigin(chartobjects.pPhysTransform1.ScaleMinX);
                chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                parent.AddChartObject(chartobjects.xAxisLab);

                chartobjects.yAxisLab.SetBaseAxis(chartobjects.yAxis1);
                chartobjects.yAxisLab.CalcAutoAxisLabels();
                parent.AddChartObject(chartobjects.yAxisLab);

                // With a second process line the title shows both names, the second first, joined
                // by "  |  ".
                string ytitle1 =  chartData.GetYAxisTitle(chartobjects.chartValueSource, chartobjects.chartValueIndex);
                if (chartobjects.enableProcessVariableData2)
                    ytitle1 = chartData.GetYAxisTitle(chartobjects.chartValueSource, chartobjects.chartValueIndex + 1) + "  |  " + ytitle1;
                chartobjects.yAxisTitle.SetTitleAxis(chartobjects.yAxis1);
                chartobjects.yAxisTitle.TextString = ytitle1;
                parent.AddChartObject(chartobjects.yAxisTitle);


                chartobjects.xAxisTitle.SetTitleAxis(chartobjects.xAxis);
                parent.AddChartObject(chartobjects.xAxisTitle);


                // Both grids are tied to the x axis and the left y axis.
                chartobjects.xGrid.InitGrid(chartobjects.xAxis, chartobjects.yAxis1, HORIZONTAL, 0);
                parent.AddChartObject(chartobjects.xGrid);
                chartobjects.yGrid.InitGrid(chartobjects.xAxis, chartobjects.yAxis1, VERTICAL, 0);
                parent.AddChartObject(chartobjects.yGrid);

                // Main title, footer and subhead are all scaled by this chart's transform, with
                // title types 0, 2 and 1.
                chartobjects.mainTitle.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.mainTitle.TitleType = 0;
                parent.AddChartObject(chartobjects.mainTitle);
                chartobjects.footer.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.footer.TitleType = 2;
                parent.AddChartObject(chartobjects.footer);
                chartobjects.subHead.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.subHead.TitleType = 1;
                parent.AddChartObject(chartobjects.subHead);

                // The process plot is added before its symbols are restyled; the restyling changes
                // attributes of the object already in the list.
                parent.AddChartObject(chartobjects.processVariableData.spcPlotObj);
                EnhanceLineMarkerPlotSymbols(chartobjects);
                if (chartobjects.enableProcessVariableData2)
                {
                    parent.AddChartObject(chartobjects.processVariableData2.spcPlotObj);
                }

                // Add plotting objects for measurement data; done after the background
                if (chartobjects.plotMeasurementValues)
                {

                    // Each measurement plot is re-bound to the dataset built in
                    // InitializeChartEventDataset and added.
                    for (int j = 0; j < chartobjects.SampledDataData.Count; j++)
                    {
                       SPCControlPlotObjectData scr = chartobjects.GetSampledDataData(j);
                        SimpleDataset plotData = scr.plotEventSimpleDataset;
                        SimpleMultiPlot plotPoints = chartobjects.GetSampledDataData(j).spcPlotObj;
                        plotPoints.SetDataset(plotData);
                        parent.AddChartObject(plotPoints);
                    }
                }


                //We always draw the grand mean line plot event if it isn't visible
                if (chartobjects.plotGrandMean)
                {
                    // The grand mean plot is rebuilt on the current transform each pass and
                    // labelled the same way as a limit line.
                    MakeControlLinePlot(chartobjects.pPhysTransform1, chartobjects.grandMeanData);
                    UpdateControlLimitLabel(chartobjects.pPhysTransform1, chartobjects.grandMeanData, 2, 0);
                    parent.AddChartObject(chartobjects.grandMeanData.spcPlotObj);
                    parent.AddChartObject(chartobjects.grandMeanData.lineLabelObj);

                }
                // Draw both horizontal and vertical data
                for (int i = 0; i < chartobjects.ControlLimitData.Count; i++)
                {
                    // For every limit, the label is recomputed and the line re-bound to its new
                    // dataset, then both are added; unlabelled limits add only the line.
                    SPCControlPlotObjectData pobjdata = chartobjects.GetControlLimitData(i);
                    UpdateControlLimitLabel(chartobjects.pPhysTransform1, pobjdata, 2, 0);
                    UpdateControlLine(chartobjects.pPhysTransform1, pobjdata);
                    AddChartObject(pobjdata.spcPlotObj);
                    if (pobjdata.LabelLimit)
                        AddChartObject(pobjdata.LineLabelObj);
                }
                // Annotations are rescaled to this chart's transform before being added.
                for (int i = 0; i < chartobjects.annotationArray.Count; i++)
                {
                    SPCAnnotation annotation = (SPCAnnotation)chartobjects.annotationArray[i];
                    annotation.SetChartObjScale(chartobjects.pPhysTransform1);
                    parent.AddChartObject(annotation);
                }

                // Data tooltips are set up only through the primary chart.
                if (chartobjects.chartPosition == SPCChartObjects.PRIMARY_CHART)
                    this.InitializeDataToolTips(chartobjects);
            }
        }
        /// <summary>
        /// Calculates the data limits for the vertical Y axis for the secondary chart
        /// </summary>
        public void AutoScaleSecondaryChartYRange()
        {
            if (this.chartData != null)
            {
                // Hidden secondary charts keep their previous y range.
                if (secondaryChart.DisplayChart)
                    AutoScaleChartYRange(secondaryChart);
            }
        }
        /// <summary>
        /// Calculates the data limits for the vertical Y axis for the R4S Chart
        /// </summary>
        public void AutoScaleThirdChartYRange()
        {
            if (this.chartData != null)
            {
                // Unlike the primary and secondary versions, this scales the third chart even when
                // it is hidden.
                AutoScaleChartYRange(thirdChart);
            }
        }
        /// <summary>
        /// Adds a annotation at the specified position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chart">0 is the primary chart; 1 is the secondary chart.</param>
        /// <param name="datapointindex">The index into the data array where the annotation is to be placed. </param>
        /// <param name="text">The annotation text string. </param>
        /// <param name="just">Direction of the annotation relative to the point of data.</param>
        /// <param name="attrib">Annotational data. </param>
        public int AddAnnotation(int chart, int datapointindex, string text, int just, ChartAttribute attrib)
        {
            int retVal=0;
            if(this.chartData!=null)
            {
            // Any chart number other than 0 selects the secondary chart.
            if (chart == 0)
                retVal = AddAnnotation(primaryChart, datapointindex, text, just, attrib);
            else
                retVal = AddAnnotation(secondaryChart, datapointindex, text, just, attrib);
            }
            // Returns 0 when chartData is missing.
            return retVal;
        }
        /// <summary>
        /// Adds a annotation at the specified position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chartobjects">the chart object to annotate</param>
        /// <param name="datapointindex">The index into the data array where the annotation is to be placed. </param>
        /// <param name="text">The annotation text string. </param>
        /// <param name="just">Direction of the annotation relative to the point of data.</param>
        /// <param name="attrib">Annotational data. </param>
        public int AddAnnotation(SPCChartObjects chartobjects, int datapointindex,
            string text, int just, ChartAttribute attrib)
        {
            double vxvalue = 0;
            if (this.chartData != null)
            {
                // The annotation x is the record's batch number and y is the chart's plotted value
                // for that record, so the annotation sits on the data point.
                vxvalue = chartData.GetBatchNumberValue(datapointindex);
                double vyvalue = 0.0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                    vyvalue = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                else
                    vyvalue = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                SPCAnnotation annotation1 = new SPCAnnotation(SPCChartObjects.AnnotationFont, text, vxvalue, vyvalue, just, true);
                // The given attributes style the annotation's leader line.
                annotation1.lineObj.SetChartObjAttributes(attrib);
                annotation1.SetLocation(vxvalue, vyvalue, ChartText.MODE_DATA);
                // Clipped to the graph area, so annotations outside the current window are not
                // drawn.
                annotation1.ChartObjClipping = ChartView.CLIP_GRAPH_AREA;
                chartobjects.annotationArray.Add(annotation1);
            }
            // Returns the index of the newest annotation. Without chartData nothing is added, and
            // the result is the index of an older entry, or -1 when the list is empty.
            return chartobjects.annotationArray.Count - 1;
        }
        /// <summary>
        /// Adds a annotation at the specified position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chart">0 is the primary chart; 1 is the secondary chart.</param>
        /// <param name="datapointindex">The index into the data array where the annotation is to be placed. </param>
        /// <param name="text">The annotation text string. </param>
        public int AddAnnotation(int chart, int datapointindex, string text)
        {
            int retVal = 0;
            if (this.chartData != null)
            {
                // 0 picks the primary chart; any other value picks the secondary one.
                if (chart == 0)
                    retVal = AddAnnotation(primaryChart, datapointindex, text);
                else
                    retVal = AddAnnotation(secondaryChart, datapointindex, text);
            }
            // Returns 0 when chartData is missing.
            return retVal;
        }

        /// <summary>
        /// Adds a annotation at the specified position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chartobjects">the chart object to annotate</param>
        /// <param name="datapointindex">The index into the data array where the annotation is to be placed. </param>
        /// <param name="text">The annotation text string. </param>
        public int AddAnnotation(SPCChartObjects chartobjects,int datapointindex,
            string text)
        {
            double vxvalue = 0;
            if (this.chartData != null)
            {
                vxvalue = chartData.GetBatchNumberValue(datapointindex);
                double vyvalue = 0.0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                    vyvalue = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                else
                    vyvalue = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                // Built with justification 0 and the boolean flag false, and no line attributes
                // are set.
                SPCAnnotation annotation1 = new SPCAnnotation(SPCChartObjects.AnnotationFont, text, vxvalue, vyvalue, 0, false);
                annotation1.SetLocation(vxvalue, vyvalue, ChartText.MODE_DATA);
                annotation1.ChartObjClipping = ChartView.CLIP_GRAPH_AREA;
                chartobjects.annotationArray.Add(annotation1);
            }
            // Returns the index of the newest annotation in the chart's list.
            return chartobjects.annotationArray.Count - 1;
        }
        /// <summary>
        /// Adds a annotation at the specified position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chartobjects">the chart object to annotate</param>
        /// <param name="datapointindex">The index into the data array where the annotation is to be placed. </param>
        /// <param name="text">The annotation text object. </param>
        public int AddAnnotation(SPCChartObjects chartobjects,int datapointindex, ChartText textobj)
        {
            if (this.chartData != null)
            {
                double vxvalue = 0;
                vxvalue = chartData.GetBatchNumberValue(datapointindex);
                double vyvalue = 0.0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                    vyvalue = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                else
                    vyvalue = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                // Delegates to the string overload, using only the text of textobj.
                this.AddAnnotation(chartobjects,datapointindex, textobj.TextString);
            }
            return chartobjects.annotationArray.Count - 1;
        }
        /// <summary>
        /// Adds a annotation at the current chart position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chart">0 is the primary chart; 1 is the secondary chart.</param>
        /// <param name="text">The annotation text object.</param>
        /// <returns>annotationarrayindex</returns>
        public int AddAnnotation(int chart,int datapointindex, ChartText textobj)
        {
            int retVal = 0;
            // 0 picks the primary chart; any other value picks the secondary one.
            if (chart == 0)
                retVal = AddAnnotation(primaryChart, datapointindex, textobj);
            else
                retVal = AddAnnotation(secondaryChart, datapointindex, textobj);
            return retVal;
        }
        /// <summary>
        /// Adds a annotation at the current chart position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chartobjects">the chart object to annotate</param>
        /// <param name="x">The original x value placed on the chart by the user. </param>
        /// <param name="y">The original y value placed on the chart by the user. </param>
        /// <param name="text">The annotation text object.</param>
        public int AddAnnotation(SPCChartObjects chartobjects,ChartCalendar x, double y, ChartText textobj)
        {
            // Time-based overload: x is the calendar time in milliseconds and y is used as given.
            // textobj's attributes style the leader line, and textobj itself is moved to the same
            // location.
            double vxvalue = x.GetCalendarMsecs();
            double vyvalue = y;
            textobj.SetLocation(vxvalue, vyvalue, ChartText.MODE_DATA);
            SPCAnnotation annotation1 = new SPCAnnotation(SPCChartObjects.AnnotationFont, textobj.TextString, vxvalue, vyvalue, 0, false);
            annotation1.lineObj.SetChartObjAttributes(textobj.ChartObjAttributes);
            annotation1.SetLocation(vxvalue, vyvalue, ChartText.MODE_DATA);
            annotation1.ChartObjClipping = ChartView.CLIP_GRAPH_AREA;
            // Returns the index that the array's Add reports for the new annotation.
            return chartobjects.annotationArray.Add(annotation1);
        }
        /// <summary>
        /// Adds a annotation at the current chart position with the input string; the background is set to clear (transparent).
        /// </summary>
        /// <param name="chart">0 is the primary chart; 1 is the secondary chart.</param>
        /// <param name="text">The annotation text object.</param>
        /// <returns>annotationarrayindex</returns>
        public int AddAnnotation(int chart, ChartCalendar x, double y, ChartText textobj)
        {
            // 0 picks the primary chart; any other value picks the secondary one.
            int retVal = 0;
            if (chart == 0)
            {
                retVal = AddAnnotation(primaryChart, x, y, textobj);
            }
            else
            {
                retVal = AddAnnotation(secondaryChart, x, y, textobj);
            }
            return retVal;
        }

        #endregion

        private void PositionScrollBar()
        {
            // Nothing to place until the charts exist and at least one of the first two is shown.
            if (primaryChart == null) return;
            if (!primaryChart.DisplayChart && !secondaryChart.DisplayChart)
                return;
            int bottominpixels = this.Bottom;
            // Default pixel points along the bottom of the control, used when the chosen chart has
            // no transform yet.
            Point2D tempposstart = new Point2D(this.Left, this.Bottom);
            Point2D tempposend = new Point2D(this.Right, this.Bottom - scrollBarPixelHeight);
            if (primaryChart.DisplayChart)
            {
                if (primaryChart.pPhysTransform1 != null)
                {
                    // Converts the normalized graph edges to pixels through the displayed chart's
                    // transform; the scrollbar's bottom edge sits at scrollBarBottomPosition and
                    // it spans the graph width.
                    tempposstart.SetLocation(graphStartPosX, scrollBarBottomPosition);
                    tempposend.SetLocation(graphStopPosX, graphStopPosY2+0.05);
                    tempposstart = primaryChart.pPhysTransform1.ConvertCoord(
                        PhysicalCoordinates.PIXEL_COORDS, tempposstart, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
                    tempposend = primaryChart.pPhysTransform1.ConvertCoord(
                        PhysicalCoordinates.PIXEL_COORDS, tempposend, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
                }
            }
            else
                if (secondaryChart.DisplayChart)
            {
                if (secondaryChart.pPhysTransform1 != null)
                {
                    // Same placement through the secondary chart when the primary one is hidden.
                    tempposstart.SetLocation(graphStartPosX, scrollBarBottomPosition);
                    tempposend.SetLocation(graphStopPosX, graphStopPosY2 + 0.05);
                    tempposstart = secondaryChart.pPhysTransform1.ConvertCoord(
                        PhysicalCoordinates.PIXEL_COORDS, tempposstart, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
                    tempposend = secondaryChart.pPhysTransform1.ConvertCoord(
                        PhysicalCoordinates.PIXEL_COORDS, tempposend, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
                }
            }
            // Width is the converted x span; height stays scrollBarPixelHeight pixels. The
            // location is moved up by that height, so the bottom edge lands on the converted
            // point.
            Size tempsize = new Size((int)(tempposend.X - tempposstart.X), scrollBarPixelHeight);
            hScrollBar1.Location = new Point((int)tempposstart.X, (int)tempposstart.Y - tempsize.Height);
            hScrollBar1.Size = tempsize;
        }
        #region Controls Init
        protected override void Dispose(bool disposing)
        {
            // The container, which owns timer1, is disposed only on an explicit Dispose(true); the
            // base class handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(136, 552);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(568, 24);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SPCChartBase
            // 
            this.Controls.Add(this.hScrollBar1);
            this.Name = "SPCChartBase";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        /// <summary>
        /// Preprocesses chart objects for display; rebuilds charting objects based on new scale information: call this method separately from PreDraw when
        /// autoscaling based on the scrollbar setting is required. It is also a time efficienty measure where only PreDraw needs to be called when only the
        /// scrollbar is modified; otherwise all that is needed is to call DrawChart.
        /// </summary>
        public  void RebuildChartUsingCurrentData()
        {
            // Need dataset to add chart objects
            if (this.chartData != null)
            {
                // Before the first PreDraw, every rebuild records the current row flags as the
                // allowed set.
                if (firstUpdate)
                    SaveTableStartingRowEnables();
                // Subclass hook that runs before any objects are built.
                PreAddCustomChartObjects();
                // Mouse listeners are cleared here; the display methods register them again during
                // this pass.
                this.MouseListeners.ResetArrayList();
                // Zoom reserves room at the bottom for the overview plot by using the lower of the
                // two bottoms.
                if (this.enableZoom)
                {
                    preZoomGraphBottomPos = scrollBarGraphBottomPos;
                    this.adjGraphBottomPos = Math.Min(graphBottomPos,zoomGraphBottomPos);
                }
                else
                {
                    this.adjGraphBottomPos = Math.Min(graphBottomPos, scrollBarGraphBottomPos);
                }

                // The first rebuild creates and sizes the table and fills the initial templates.
                if (!chartInitialized)
                    this.InitChart();
                // The table is reset and its spacing recalculated on every pass, so a new record
                // count or graph width is picked up.
                this.chartTable.InitDefaults();
                this.InitializeChartTable();
                // The chart object list is cleared; everything is added again below.
                ResetChartObjectList();
                // The data window comes from the scrollbar, else the zoom transform, else the
                // newest records.
                if (adjEnableScrollBar)
                    RescaleGraphsToScrollbar(hScrollBar1.Value);
                else 
                    if (enableZoom)
                    RescaleGraphsToCoordinates();
                else
                    InitializeStartEventIndexes(primaryChart);
                // Table rows go first, because their height decides where the charts start.
                DisplayTableData();

                // chartCntr tells InitChartObjects whether to recompute the band height, which
                // happens only for the first displayed chart.
                chartCntr = 0;

                if (primaryChart.displayChart)
                {
                    // The datasets are rebuilt before the chart objects that draw them.
                    InitializeChartDataset(primaryChart);
                    InitChartObjects(primaryChart);
                    chartCntr++;
                }
                // Histograms are built after their chart, because they copy its y scale and graph
                // border.
                if (primaryChart.displayFrequencyHistogram && primaryChart.displayChart)
                    InitializeFrequencyHistogram(primaryChart);
                if (secondaryChart.displayChart)
                {
                    InitializeChartDataset(secondaryChart);
                    InitChartObjects(secondaryChart);
                    chartCntr++;
                }
                if (secondaryChart.displayFrequencyHistogram && secondaryChart.displayChart)
                    InitializeFrequencyHistogram(secondaryChart);
                if (thirdChart.displayChart)
                {
                    InitializeChartDataset(thirdChart);
                    InitChartObjects(thirdChart);
                    chartCntr++;
                }
                if (thirdChart.displayFrequencyHistogram && thirdChart.displayChart)
                    InitializeFrequencyHistogram(thirdChart);
                // The zoom overview plot is added or removed on each pass.
                this.DefineZoomPlot(enableZoom);
                // The scrollbar is shown only when enabled and there are more records than fit: 30
                // records with 20 per chart shows it, 20 records does not.
                hScrollBar1.Visible = adjEnableScrollBar && chartData.CurrentNumberRecords> chartData.NumRecordsPerChart;
                hScrollBar1.Enabled = hScrollBar1.Visible;
               if (hScrollBar1.Enabled)
                {
                    // During a drag the range and value are left alone, so the thumb is not moved
                    // under the user.
                    if (!scrollbarMoveFlag)
                    {
                        hScrollBar1.LargeChange = chartData.numRecordsPerChart - 1;
                        // Example: 100 records, 20 per chart, adjust 0. LargeChange = 19 and
                        // Maximum = 100 - 20 + 19 - 1 = 98. A WinForms scrollbar reaches at most
                        // Maximum - LargeChange + 1 = 80, which is the last full window start.
                        hScrollBar1.Maximum = chartData.CurrentNumberRecords - chartData.NumRecordsPerChart + hScrollBar1.LargeChange + hScrollBarMaxValueAdjust-1;
                        if (rescaleOnUpdatePosition == 2)
                        {
                            // Changing Value fires ValueChanged, which runs timer1_Tick and a
                            // nested rebuild with scrollbarMoveFlag set.
                            hScrollBar1.Value = chartData.CurrentNumberRecords -
                                chartData.numRecordsPerChart ;
                        }
                        else if (rescaleOnUpdatePosition == 1)
                        {
                            hScrollBar1.Value = 0;
                        }
                        else
                        {
                            hScrollBar1.Value = Math.Min(previousScrollbarPosition, chartData.CurrentNumberRecords - chartData.numRecordsPerChart);
                        }
                        hScrollBar1.Invalidate();
                        // The update position then reverts to the value the zoom controller saved.
                        if (zoomController != null)
                            rescaleOnUpdatePosition = zoomController.preRescaleOnUpdatePosition;
                        // The window follows the value just set.
                        RescaleGraphsToScrollbar(hScrollBar1.Value);
                    }
                }
                else
                    if (this.enableZoom)
                {
                    // With zoom, the zoom scale is recomputed, the plot removed and re-added, and
                    // its fill rectangle redrawn.
                    this.zoomController.UpdateZoomScale();
                    this.zoomController.DefineZoomPlot(false);
                    this.zoomController.DefineZoomPlot(true);
                    this.zoomController.DrawFillRect();
                }
                else
                {
                    // Maximum is updated even while the scrollbar is hidden, using the current
                    // LargeChange.
                    hScrollBar1.Maximum = chartData.CurrentNumberRecords - chartData.NumRecordsPerChart + hScrollBar1.LargeChange +hScrollBarMaxValueAdjust-1;
                }
                // Toggles are built last, because they anchor to labels created above.
                this.InitButtonToggles();
                // All toggles share the table's default coordinate system.
                AssignToggleButtonsTransform(chartTable.defaultCoordinates);
                // Subclass hook that runs after all chart objects are added.
                PostAddCustomChartObjects();

            }
            // Invalidate runs even without chartData, so the control still repaints.
            this.Invalidate();
        }
        /// <summary>
        /// Saves the current table row display flags.
        /// </summary>
        private void SaveTableStartingRowEnables()
        {
            // Copies the eight row flags only; the entire table, chart and zoom flags are not
            // saved here.
            saveEnableAlarmStatusValues = enableAlarmStatusValues;
            saveEnableInputStringsDisplay = enableInputStringsDisplay;
            saveEnableCategoryValues = enableCategoryValues;
            saveEnableTotalSamplesValues = enableTotalSamplesValues;
            saveEnableTimeValues = enableTimeValues;
            saveEnableCalculatedValues = enableCalculatedValues;
            saveEnableProcessCapabilityValues = enableProcessCapabilityValues;
            saveEnableNotes = enableNotes;
        }
        /// <summary>
        /// Stub function in which users can add custom chart stuff right after the chart
        /// objects are cleared via ResetChartObjectList();
        /// </summary>
        public virtual void PreAddCustomChartObjects()
        {

        }
        /// <summary>
        /// Stub function in which users can add custom chart stuff after the chart
        /// objects are created via RebuildChartUsingCurrentData();
        /// </summary>
        public virtual void PostAddCustomChartObjects()
        {

        }
        /// <summary>
        /// Sets the data window start and stop indices from the scroll bar position.
        /// </summary>
        public  void RescaleGraphsToScrollbar(int scrollpos)
        {
            if (this.chartData != null)
            {
                // Negative positions are clamped to 0. The window is start = pos and stop =
                // min(records, pos + per chart); pos 30 with 20 per chart and 100 records gives 30
                // to 50.
                scrollpos = System.Math.Max(0, scrollpos);
                this.chartData.datatableStartIndex = scrollpos;
                this.chartData.chartStartTime = chartData.GetTimeValue(scrollpos);
                this.chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords,chartData.datatableStartIndex+chartData.NumRecordsPerChart);
            }
        }

        /// <summary>
        /// Sets the data window start and stop indices from the scale of the primary chart.
        /// </summary>
        public  void RescaleGraphsToCoordinates()
        {
            if (this.chartData != null)
            {

                // The start is the primary chart's x scale start truncated to an int; 12.7 gives
                // record 12.
                this.chartData.datatableStartIndex = (int)this.primaryChart.pEventTransform1.ScaleStartX;
                this.chartData.chartStartTime = chartData.GetTimeValue(this.chartData.datatableStartIndex);
                this.chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords,chartData.datatableStartIndex+chartData.NumRecordsPerChart);
            }
        }

        private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            // Handled immediately by calling the tick handler directly, without starting the
            // timer.
            timer1_Tick(sender, e);
        }
        /// <summary>
        /// Called from the timer events; positions the data within the chart objects.
        /// </summary>
        /// <param name="pos"></param>
        private void ScrollTable(int pos)
        {
            // Remembers the position for later rebuilds that restore it.
            previousScrollbarPosition = pos;
            this.scrollbarPos = pos;
            int scrollpos = pos;
            if (this.chartData != null)
            {
                // scrollbarMoveFlag is held during the rebuild, so the rebuild does not reset the
                // scrollbar's range or value.
                scrollbarMoveFlag = true;
                chartData.datatableStartIndex = scrollpos;
                RebuildChartUsingCurrentData();
                scrollbarMoveFlag = false;
            }
        }
        /// <summary>
        /// Called when the scrollbar is moved by the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Reads the current scrollbar value, clamped at 0, and stops the timer.
            int pos = System.Math.Max(0, hScrollBar1.Value);
            timer1.Enabled = false;

            if (this.chartData != null)
            {
                // With zoom on, zoom is switched off and the scrollbar on for one rebuild at the
                // new position. Then zoom is switched back on with a second rebuild, and both
                // scrollbar flags are left false.
                if (enableZoom)
                {
                    ProcessToggleButton(ZOOM_OPTION, false, false);
                    EnableScrollBar = true;
                    ScrollTable(pos);
                    ProcessToggleButton(ZOOM_OPTION, true, true);
                    EnableScrollBar = false;
                }
                else
                {
                    // Without zoom, the window moves to the position and one rebuild runs with
                    // scrollbarMoveFlag set.
                    scrollbarMoveFlag = true;
                    scrollbarPos = pos;
                    timer1.Enabled = false;
                    RescaleGraphsToScrollbar(pos);
                    chartData.datatableStartIndex = pos;
                    RebuildChartUsingCurrentData();
                    scrollbarMoveFlag = false;
                }
            }
        }
        /// <summary>
        /// Sets the scroll bar position
        /// </summary>
        /// <param name="pos">the top of the window start position</param>
        public void SetScrollbarPos(int pos)
        {
            if (this.chartData != null)
            {
                // Moves the data window without rebuilding, so the view changes on the next
                // rebuild; the scrollbar control's own Value is not changed.
                int scrollpos = System.Math.Max(0, pos);
                scrollbarPos = scrollpos;
                RescaleGraphsToScrollbar(scrollpos);
                chartData.datatableStartIndex = scrollpos;
            }
        }

        private void SetDisplayOptionToggles(bool enable)
        {
            // Switches the row, chart and zoom toggle groups together; the master
            // enableDisplayOptionToggles flag is left as it is.
            enableTableRowToggles = enable;
            enableChartToggles = enable;
            enableZoomToggles = enable;
        }
        /// <summary>
        /// Sets the positions and size of the chart toggles
        /// </summary>
        internal void PositionStringToggles()
        {
            // In the designer no toggles are placed.
            if (this.IsDesignMode) return;
            // With the master switch off, every toggle is hidden and nothing is positioned.
            if (!enableDisplayOptionToggles)
            {
                SetTableItemsVisibility(false);
                SetChartItemsVisibility(false);
                enableZoomToggle.Visible = false;
                return;
            }
            else
            {
                SetTableItemsVisibility(enableTableRowToggles);
                SetChartItemsVisibility(enableChartToggles);
                enableZoomToggle.Visible = enableZoomToggles;
                // Nothing to place when all three groups are off.
                if (!enableTableRowToggles && !enableChartToggles && !enableZoomToggles)
                    return;

            }
            if (enableDisplayOptionToggles)
                this.tableStartPosY = this.chartTable.textRowSpacing;
            // Positions are normalized. Row toggles sit at x 0.9825 beside their rows, 0.005 above
            // each row label. Toggles for hidden rows line up leftwards from 0.9825 along the top
            // line; chart toggles use x 0.005 and the bottom line at 0.99.
            double testoffset = 0.005;
            double programbuttonpos = 0.98;
            double plotbuttonpos = 0.990;
            double zoombuttonpos = 0.9825;
            double xrightoffset = 0.005;
            double yrowoffset = this.chartTable.TextRowOffset;
            PhysicalCoordinates toggleCoord = this.chartTable.defaultCoordinates;
            // With no table labels yet, a displayed chart's transform is used for the coordinate
            // conversion.
            if (chartTable.chartLabelArray.Count == 0)
            {
                if (primaryChart.displayChart)
                    toggleCoord = primaryChart.pPhysTransform1;
                else if (secondaryChart.displayChart)
                    toggleCoord = secondaryChart.pPhysTransform1;
            }
            Rectangle2D rect = new Rectangle2D(toggleCoord.GraphBorderFrame);
            Point2D tablePos=null;
            // The input strings label gives the top row position; without it, tableStartPosY is
            // used.
            if (tableTemplates[INPUT_STRINGS_OPTION] != null)
                tablePos = new Point2D(programbuttonpos, tableTemplates[INPUT_STRINGS_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
            else
                tablePos = new Point2D(programbuttonpos, this.tableStartPosY);
            
          
            Point2D tempcoord = toggleCoord.ConvertCoord(
                PhysicalCoordinates.PIXEL_COORDS, tablePos, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
            Point2D tempcoord2 = new Point2D(zoombuttonpos, this.tableStartPosY - testoffset);
            int displayitemnum = 0;
            int displaychartnum = 0;
            bool hasprocesscapability = false;
            // Process capability toggles are handled only when the data has such values; a null
            // list counts as none.
            if (chartData.processCapabilityValues != null)
                hasprocesscapability = chartData.processCapabilityValues.Count > 0;
            // Toggle widths in pixels. For process capability, the calculated toggle's width
            // stands in when there are no such values.
            double[] sizes = {this.enableInputStringsToggle.Width,
                                    this.enableTimeValuesToggle.Width,
                                   this.enableCategoryValuesToggle.Width,
                                    this.enableCalculatedValuesToggle.Width,
                                    hasprocesscapability?this.enableProcessCapabilityToggle.Width:this.enableCalculatedValuesToggle.Width,
                                    this.enableTotalSamplesValuesToggle.Width,
                                    this.enableAlarmsValuesToggle.Width,
                                    this.enableNotesToggle.Width,
                                    this.enablePrimaryChartToggle.Width,
                                    this.enableZoomToggle.Width
                                    };
            double maxsize = ChartSupport.GetMaximum(sizes) + 2.0;
            double minsize = ChartSupport.GetMinimum(sizes) + 2.0;
            // minsize is overwritten with maxsize, so both spacings come from the widest toggle.
            minsize = maxsize;
            // The pixel offset (widest width + 2, 1) is converted into normalized frame units,
            // which gives the horizontal step between top-line toggles and, in y, one pixel of
            // height.
            Point2D xyoffset = new Point2D(maxsize, 1.0);
            Point2D xyoffset2 = new Point2D(minsize, 1.0);
            Point2D space = toggleCoord.ConvertCoord(
               PhysicalCoordinates.VIEWPORT_FRAME_COORDS, xyoffset, PhysicalCoordinates.PIXEL_COORDS);
            Point2D space1 = toggleCoord.ConvertCoord(
               PhysicalCoordinates.VIEWPORT_FRAME_COORDS, xyoffset2, PhysicalCoordinates.PIXEL_COORDS);
            // A converted spacing above 0.10 is replaced by 0.017, and toggleRedrawFlag is set so
            // Draw calls this method again after the first draw.
            if (space.X > 0.10)
            {
                space.X = 0.017;
                toggleRedrawFlag = true;
            }
            if (enableTableRowToggles)
            {
                // The entire-table toggle goes first in the top line. Its step uses maxsize in
                // pixels rather than space.X, which makes no difference while displayitemnum is 0.
                enableEntireTableToggle.SetBackground(enableEntireTable ? buttonSelectedColor : buttonColor);
                enableEntireTableToggle.SetLocation(tempcoord2.X - ((double)displayitemnum * maxsize), tempcoord2.Y);
                
                displayitemnum++;
            }
            // The pattern for each row toggle: a shown row puts its toggle beside the row label; a
            // hidden but allowed row takes the next top-line slot at tempcoord2.X - space.X * n; a
            // disallowed row hides its toggle. With space 0.017, the second hidden toggle goes at
            // 0.9825 - 0.017 = 0.9655.
            enableInputStringsToggle.SetBackground(enableInputStringsDisplay ? buttonSelectedColor : buttonColor);
            if (enableTableRowToggles)
            {
                // Makes the row toggles visible again before the individual rules hide some of
                // them.
                this.SetTableItemsVisibility(true);
                if (this.enableInputStringsDisplay)
                {
                    if (tableTemplates[INPUT_STRINGS_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[INPUT_STRINGS_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableInputStringsToggle.SetLocation(tablePos.X,tablePos.Y-testoffset);
                    }
                }
                else
                    if (this.saveEnableInputStringsDisplay)
                {
                    enableInputStringsToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableInputStringsToggle.SetVisible(false);
                enableTimeValuesToggle.SetBackground(enableTimeValues ? buttonSelectedColor : buttonColor);
                if (this.enableTimeValues)
                {
                    if (tableTemplates[TIME_VALUES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[TIME_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableTimeValuesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                    }
                }
                else
                    if (this.saveEnableTimeValues)
                {
                    enableTimeValuesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableTimeValuesToggle.SetVisible(false);
                enableCategoryValuesToggle.SetBackground(enableCategoryValues ? buttonSelectedColor : buttonColor);
                if (this.enableCategoryValues)
                {
                    if (tableTemplates[CATEGORY_VALUES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[CATEGORY_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableCategoryValuesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                    }
                }
                else
                    if (this.saveEnableCategoryValues)
                {
                    enableCategoryValuesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableCategoryValuesToggle.SetVisible(false);
                enableCalculatedValuesToggle.SetBackground(enableCalculatedValues ? buttonSelectedColor : buttonColor);
                if (this.enableCalculatedValues)
                {
                    if (tableTemplates[CALCULATED_VALUES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[CALCULATED_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableCalculatedValuesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                    }
                }
                else
                    if (this.saveEnableCalculatedValues)
                {
                    enableCalculatedValuesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableCalculatedValuesToggle.SetVisible(false);
                enableProcessCapabilityToggle.SetBackground(enableProcessCapabilityValues ? buttonSelectedColor : buttonColor);
                // The process capability toggle is handled only when the data has process
                // capability values; the row must also be enabled and have a nonzero count to sit
                // beside it.
                if (hasprocesscapability)
                {
                    if (chartData.numProcessCapabilityValues > 0 && this.enableProcessCapabilityValues)
                    {
                        if (tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] != null)
                        {
                            tablePos = new Point2D(zoombuttonpos, tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                            enableProcessCapabilityToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                        }
                    }
                    else
                        if (this.saveEnableProcessCapabilityValues)
                    {
                        enableProcessCapabilityToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                        displayitemnum++;
                    }
                    else enableProcessCapabilityToggle.SetVisible(false);
                }
                enableTotalSamplesValuesToggle.SetBackground(enableTotalSamplesValues ? buttonSelectedColor : buttonColor);
                if (this.enableTotalSamplesValues)
                {
                    if (tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[TOTAL_SAMPLES_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableTotalSamplesValuesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                    }
                }
                else
                    if (this.saveEnableTotalSamplesValues)
                {
                    enableTotalSamplesValuesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableTotalSamplesValuesToggle.SetVisible(false);
                enableAlarmsValuesToggle.SetBackground(enableAlarmStatusValues ? buttonSelectedColor : buttonColor);
                if (this.enableAlarmStatusValues)
                {
                    if (tableTemplates[ALARM_STATUS_VALUES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[ALARM_STATUS_VALUES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        enableAlarmsValuesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);
                    }
                }
                else
                    if (this.saveEnableAlarmStatusValues)
                {
                    enableAlarmsValuesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableAlarmsValuesToggle.SetVisible(false);
                enableNotesToggle.SetBackground(enableNotes ? buttonSelectedColor : buttonColor);
                if (this.enableNotes)
                {
                    if (tableTemplates[NOTES_OPTION] != null)
                    {
                        tablePos = new Point2D(zoombuttonpos, tableTemplates[NOTES_OPTION].GetLocation(PhysicalCoordinates.VIEWPORT_FRAME_COORDS).Y);
                        // The converted notes position is stored in tempcoord, while the toggle
                        // itself is placed from the normalized tablePos.
                        tempcoord = toggleCoord.ConvertCoord(
                            PhysicalCoordinates.PIXEL_COORDS, tablePos, PhysicalCoordinates.VIEWPORT_FRAME_COORDS);
                        enableNotesToggle.SetLocation(tablePos.X, tablePos.Y-testoffset);

                    }
                }
                else
                    if (this.saveEnableNotes)
                {
                    enableNotesToggle.SetLocation(tempcoord2.X - (space.X * displayitemnum), tempcoord2.Y);
                    displayitemnum++;
                }
                else enableNotesToggle.SetVisible(false);
            }
            if (enableChartToggles)
            {
                // space.Y is one pixel in normalized height, so this is the button height plus 2
                // pixels. A shown chart's toggle sits that far below the top of its band.
                double chartbuttondist = space.Y * (enablePrimaryChartToggle.GetHeight()+2);
                // Distances under 0.005 fall back to 0.02.
                if (chartbuttondist < 0.005) chartbuttondist = 0.02;
                if (primaryChart.displayChart)
                {
                    tablePos = new Point2D(xrightoffset, graphStartPosY1);
                    enablePrimaryChartToggle.SetLocation(tablePos.X, tablePos.Y + chartbuttondist);
                }
                else
                {
                    // A hidden primary chart's toggle goes to the bottom line at 0.99 and counts
                    // as one hidden chart.
                    tablePos = new Point2D(xrightoffset, plotbuttonpos);
                    enablePrimaryChartToggle.SetLocation(tablePos.X,tablePos.Y);
                    displaychartnum++;
                }
                enablePrimaryChartToggle.SetBackground(primaryChart.displayChart ? buttonSelectedColor : buttonColor);
                // The secondary toggle exists only for more than one chart. A hidden secondary
                // chart's toggle is shifted right by space.X for each earlier hidden chart. The
                // third chart toggle is not placed here.
                if (spcChartNumberOfCharts>1  )
                {
                    enableSecondaryChartToggle.SetBackground(secondaryChart.displayChart ? buttonSelectedColor : buttonColor);
                    if (secondaryChart.displayChart)
                    {
                        tablePos = new Point2D(xrightoffset, graphStartPosY2);
                        enableSecondaryChartToggle.SetLocation(tablePos.X, tablePos.Y + chartbuttondist);
                    }
                    else
                    {
                        tablePos = new Point2D(xrightoffset, plotbuttonpos);
                        enableSecondaryChartToggle.SetLocation(tablePos.X + space.X * displaychartnum, tablePos.Y);
                        displaychartnum++;
                    }

                }
                else
                {
                    enableSecondaryChartToggle.SetVisible(false);
                }
            }
            else
            {
                SetChartItemsVisibility(false);
            }
            // The zoom toggle's background shows the zoom state even when the toggle is hidden.
            enableZoomToggle.SetBackground(enableZoom ? buttonSelectedColor : buttonColor);
            if (enableZoomToggles)
            {
                // The zoom toggle sits at the bottom right, at x 0.9825 and y 0.99.
                tablePos = new Point2D(zoombuttonpos, plotbuttonpos);
                enableZoomToggle.SetLocation(tablePos.X, tablePos.Y);
            }
            else
                enableZoomToggle.SetVisible(false);
          

        }
        private void AssignToggleButtonsTransform(PhysicalCoordinates coords)
        {
            // All toggles share one transform, so they are placed in the same normalized frame.
            // The secondary toggle is included only for more than one chart, the third only for
            // more than two.
            enableInputStringsToggle.SetChartObjScale(coords);
            enableTimeValuesToggle.SetChartObjScale(coords);
            enableCategoryValuesToggle.SetChartObjScale(coords);
            enableCalculatedValuesToggle.SetChartObjScale(coords);
            enableProcessCapabilityToggle.SetChartObjScale(coords);
            enableTotalSamplesValuesToggle.SetChartObjScale(coords);
            enableAlarmsValuesToggle.SetChartObjScale(coords);
            enableNotesToggle.SetChartObjScale(coords);
            enableEntireTableToggle.SetChartObjScale(coords);
            enablePrimaryChartToggle.SetChartObjScale(coords);
            if (spcChartNumberOfCharts > 1)
                enableSecondaryChartToggle.SetChartObjScale(coords);
            if (spcChartNumberOfCharts > 2)
                enableThirdChartToggle.SetChartObjScale(coords);
            enableZoomToggle.SetChartObjScale(coords);
        }
        private void SetTableItemsVisibility(bool visible)
        {
            // The process capability toggle is visible only when requested and the data holds such
            // values; a null list keeps it hidden.
            bool showprocesscapability = false;
            if (chartData.processCapabilityValues != null)
                showprocesscapability = visible && chartData.processCapabilityValues.Count > 0;
            // All other row toggles follow the requested visibility directly.
            enableEntireTableToggle.Visible = visible;
            enableInputStringsToggle.Visible = visible;
            enableTimeValuesToggle.Visible = visible;
            enableCategoryValuesToggle.Visible = visible;
            enableCalculatedValuesToggle.Visible = visible;
            enableProcessCapabilityToggle.Visible = showprocesscapability;
            enableTotalSamplesValuesToggle.Visible = visible;
            enableAlarmsValuesToggle.Visible = visible;
            enableNotesToggle.Visible = visible;
        }
        private void SetChartItemsVisibility(bool visible)
        {
            // Chart toggles for charts beyond spcChartNumberOfCharts are left untouched.
            enablePrimaryChartToggle.Visible = visible;
            if (spcChartNumberOfCharts > 1)
                enableSecondaryChartToggle.Visible = visible;
            if (spcChartNumberOfCharts > 2)
                enableThirdChartToggle.Visible = visible;
        }
        /// <summary>
        /// Build based string sprites that can be toggled on and off using the sprite "sticky" sprite.
        /// </summary>
        internal void InitStringToggle(ToggleTextButton toggle, ChartLabel labtemplate, string buttontext)
        {
            // With no anchor label, or an empty chart object list, the toggle is left as it is.
            if (labtemplate == null) return;
            Size buttonSize = defaultControlButtonSize;
            if (GetChartObjectsArrayList().Count == 0) return;
            toggle.SetButtonStringLabel(labtemplate);
            // The font is 85% of the anchor's size with a floor of 3 points; a 10-point label
            // gives int(8.5) = 8.
            int fontsize = (int)(0.85f * Math.Max(3.0f, labtemplate.GetTextFont().Size));
            toggle.ToggleFont = ChartText.DeriveFont(labtemplate.GetTextFont(), fontsize);
            // Black text on the selected colour with a black text box; PositionStringToggles
            // recolours the background per option.
            toggle.GetButtonStringLabel().SetColor(Color.Black);
            toggle.SetBackground(buttonSelectedColor);
            toggle.SetChartObjScale(chartTable.defaultCoordinates);
            toggle.GetButtonStringLabel().SetTextBgMode(true);
            toggle.GetButtonStringLabel().YJust = 0;
            toggle.GetButtonStringLabel().SetTextBoxMode(true);
            toggle.GetButtonStringLabel().SetTextBoxColor(Color.Black);
            toggle.SetString(buttontext);
            toggle.GetButtonStringLabel().InflateTextBoxDev = 1;
            toggle.SetChartObjComponent(this);
            // Removing before adding leaves exactly one click handler, however many rebuilds call
            // this.
            toggle.Click -= enableOptionToggleButton_Click;
            toggle.Click += enableOptionToggleButton_Click;
            // Registered as a listener and as a chart object at most once each, and never in the
            // designer.
            if (!IsDesignMode)
            {
                if (!MouseListeners.MouseListeners.Contains(toggle))
                    this.AddMouseListener(toggle);
                if (!GetChartObjectsArrayList().Contains(toggle))
                    this.AddChartObject(toggle);
            }
        }
        private void DefineZoomPlot(bool add) {
            if (add)
            {

                // The zoom overview uses the primary chart's process dataset, scaled from record 0
                // to the last event position and placed between zoomTopPos and zoomBottomPos
                // across the graph width.
                EventSimpleDataset eventdataset = this.PrimaryChart.processVariableData.plotEventSimpleDataset;
                EventCoordinates zoomTransform = new EventCoordinates(eventdataset);
                zoomTransform.AutoScaleStartingValue = 0;
                zoomTransform.ScaleStartX = 0;
                zoomTransform.ScaleStopX = eventdataset.LastEvent.Position;
                zoomTransform.SetGraphBorderDiagonal(graphStartPosX, zoomTopPos, graphStopPosX, zoomBottomPos);
                // The controller links the overview transform with the primary and secondary chart
                // transforms.
                EventCoordinates[] testtransforms = { zoomTransform, PrimaryChart.pEventTransform1, SecondaryChart.pEventTransform1 };
                // The controller is created once; that first creation also presses the zoom
                // button.
                if (zoomController == null)
                {
                    zoomController = new SPCChartZoom(this, testtransforms, eventdataset, false);
                    zoomController.ZoomButtonPressed(true);
                }
                zoomController.SetEnable(true);
                zoomController.InternalZoomStackProcesssing = true;
                // Zooming works along x only.
                zoomController.ZoomXEnable = true;
                zoomController.ZoomYEnable = false;
                zoomController.DefineZoomPlot(add);
                // Makes the zoom controller the current mouse listener.
                SetCurrentMouseListener(zoomController);
            }
            else if (zoomController != null)
            {
                // With zoom off, an existing controller is asked to remove its plot.
                zoomController.DefineZoomPlot(add);
            }
        }
        public void SetEntireTableFlags(bool on)
        {
            // Turning on restores the allowed (saveEnable) flags, and process capability also
            // needs data. Turning off clears all eight row flags but leaves the saved set, so a
            // later on brings them back.
            if (on)
            {
                enableEntireTableToggle.BackColor = buttonColor;
                this.enableInputStringsDisplay = this.saveEnableInputStringsDisplay;
                this.enableTimeValues = this.saveEnableTimeValues;
                this.enableCategoryValues = this.saveEnableCategoryValues;
                this.enableCalculatedValues = this.saveEnableCalculatedValues;
                this.enableProcessCapabilityValues = this.saveEnableProcessCapabilityValues && (chartData.numProcessCapabilityValues > 0);
                this.enableTotalSamplesValues = this.saveEnableTotalSamplesValues;
                this.enableAlarmStatusValues = this.saveEnableAlarmStatusValues;
                this.enableNotes = this.saveEnableNotes;

            }
            else
            {
                enableEntireTableToggle.BackColor = buttonSelectedColor;
                this.enableInputStringsDisplay = false;
                this.enableTimeValues = false;
                this.enableCategoryValues = false;
                this.enableCalculatedValues = false;
                this.enableProcessCapabilityValues = false;
                this.enableTotalSamplesValues = false;
                this.enableAlarmStatusValues = false;
                this.enableNotes = false;

            }
            // With zoom on, the zoom controller is told about each row option from 0 to
            // NOTES_OPTION.
            if (enableZoom)
            {
                for (int i = 0; i <= NOTES_OPTION; i++)
                    zoomController.UpdateZoomPreParameter(i);
            }
        }
        public void ProcessToggleButton(int item, bool state, bool rebuild)
        {
            // Sets each option to a given state. Row options are ANDed with their saved flags, so
            // state true cannot show a row that the application disabled.
            switch (item)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    this.enableInputStringsDisplay = this.saveEnableInputStringsDisplay & state;
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    this.enableTimeValues = this.saveEnableTimeValues & state;
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    this.enableCategoryValues = this.saveEnableCategoryValues & state;
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    this.enableCalculatedValues = this.saveEnableCalculatedValues & state;
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    this.enableProcessCapabilityValues = this.saveEnableProcessCapabilityValues & state;
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    this.enableTotalSamplesValues = this.saveEnableTotalSamplesValues & state;
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    this.enableAlarmStatusValues = this.saveEnableAlarmStatusValues & state;
                    break;
                case SPCChartBase.NOTES_OPTION:
                    this.enableNotes = this.saveEnableNotes & state;
                    break;
                // Chart options set visibility directly; they have no saved flag to respect here.
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    this.primaryChart.DisplayChart = state;
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                        this.secondaryChart.DisplayChart = state;
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    // The third chart's visibility changes whenever there is more than one chart.
                    if (spcChartNumberOfCharts > 1)
                        this.thirdChart.DisplayChart = state;
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    this.enableZoom = state;
                    // Zoom and scrollbar exclude each other: turning zoom on clears
                    // adjEnableScrollBar.
                    this.adjEnableScrollBar = this.enableScrollBar && !enableZoom;
                    if (zoomController != null)
                        zoomController.ZoomButtonPressed(this.enableZoom);
                    break;
                case SPCChartBase.ENTIRE_TABLE_OPTION:
                    this.enableEntireTable = state;
                    this.SetEntireTableFlags(this.enableEntireTable);
                    break;

            }
            // The zoom controller is told which option changed.
            if (zoomController != null)
                zoomController.UpdateZoomPreParameter(item);
            // The rebuild keeps the scrollbar where it is: previousScrollbarPosition is saved,
            // update position 0 is used during the rebuild, then the old mode is restored.
            if (rebuild)
            {
                this.previousScrollbarPosition = HScrollBar1.Value;
                int save = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = save;
            }
        }
        public void EnableChartOption(int item, bool state, bool rebuild)
        {
            // Unlike ProcessToggleButton, this sets both the shown and the saved flag, so the new
            // state also becomes the allowed set.
            switch (item)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    this.enableInputStringsDisplay = this.saveEnableInputStringsDisplay = state;
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    this.enableTimeValues = this.saveEnableTimeValues = state;
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    this.enableCategoryValues = this.saveEnableCategoryValues = state;
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    this.enableCalculatedValues = this.saveEnableCalculatedValues = state;
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    this.enableProcessCapabilityValues = this.saveEnableProcessCapabilityValues = state;
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    this.enableTotalSamplesValues = this.saveEnableTotalSamplesValues = state;
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    this.enableAlarmStatusValues = this.saveEnableAlarmStatusValues = state;
                    break;
                case SPCChartBase.NOTES_OPTION:
                    this.enableNotes = this.saveEnableNotes = state;
                    break;
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    this.primaryChart.DisplayChart = state;
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                        this.secondaryChart.DisplayChart = state;
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    // The third chart needs more than two charts here.
                    if (spcChartNumberOfCharts > 2)
                        this.thirdChart.DisplayChart = state;
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    this.enableZoom = state;
                    this.adjEnableScrollBar = this.enableScrollBar && !enableZoom;
                    if (zoomController != null)
                        zoomController.ZoomButtonPressed(this.enableZoom);
                    break;
                case SPCChartBase.ENTIRE_TABLE_OPTION:
                    this.enableEntireTable = state;
                    this.SetEntireTableFlags(this.enableEntireTable);
                    break;

            }
            if (zoomController != null)
                zoomController.UpdateZoomPreParameter(item);
            // Same position-keeping rebuild as ProcessToggleButton.
            if (rebuild)
            {
                this.previousScrollbarPosition = HScrollBar1.Value;
                int save = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = save;
            }
        }
        public void ProcessToggleButton(int item)
        {
            // Click path: flips each option. A row can flip on only when its saved flag allows it,
            // so with saveEnableNotes false, enableNotes stays false.
            switch (item)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    this.enableInputStringsDisplay = this.saveEnableInputStringsDisplay && !this.enableInputStringsDisplay;
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    this.enableTimeValues = this.saveEnableTimeValues && !this.enableTimeValues;
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    this.enableCategoryValues = this.saveEnableCategoryValues && !this.enableCategoryValues;
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    this.enableCalculatedValues = this.saveEnableCalculatedValues && !this.enableCalculatedValues;
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    this.enableProcessCapabilityValues = this.saveEnableProcessCapabilityValues && !this.enableProcessCapabilityValues;
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    this.enableTotalSamplesValues = this.saveEnableTotalSamplesValues && !this.enableTotalSamplesValues;
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    this.enableAlarmStatusValues = this.saveEnableAlarmStatusValues && !this.enableAlarmStatusValues;
                    break;
                case SPCChartBase.NOTES_OPTION:
                    this.enableNotes = this.saveEnableNotes && !this.enableNotes;
                    break;
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    this.primaryChart.DisplayChart = !this.primaryChart.DisplayChart;
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                        this.secondaryChart.DisplayChart = !this.secondaryChart.DisplayChart;
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                        this.thirdChart.DisplayChart = !this.thirdChart.DisplayChart;
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    // Flipping zoom also resets the scrollbar switch and informs the controller.
                    this.enableZoom = !this.enableZoom;
                    this.adjEnableScrollBar = this.enableScrollBar && !enableZoom;
                    if (zoomController != null)
                        zoomController.ZoomButtonPressed(this.enableZoom);
                    break;
                case SPCChartBase.ENTIRE_TABLE_OPTION:
                    this.enableEntireTable = !this.enableEntireTable;
                    this.SetEntireTableFlags(this.enableEntireTable);
                    break;

            }
            if (zoomController != null)
                zoomController.UpdateZoomPreParameter(item);
            // Every defined option id is at most ZOOM_OPTION, so each valid click rebuilds with
            // the scroll position kept.
            if (item <= SPCChartBase.ZOOM_OPTION)
            {
                this.previousScrollbarPosition = HScrollBar1.Value;
                int save = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = save;
            }
        }
        public void EnableSPCChartDisplayOption(int optionid, bool enable)
        {
            // Sets shown flags only, through the properties, without touching saved flags or
            // rebuilding; ENTIRE_TABLE_OPTION has no case and is ignored.
            switch (optionid)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    this.EnableInputStringsDisplay = enable;
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    this.EnableTimeValues = enable;
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    this.EnableCategoryValues = enable;
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    this.EnableCalculatedValues = enable;
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    this.EnableProcessCapabilityValues = enable;
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    this.EnableTotalSamplesValues = enable;
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    this.EnableAlarmStatusValues = enable;
                    break;
                case SPCChartBase.NOTES_OPTION:
                    this.EnableNotes = enable;
                    break;
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    this.PrimaryChart.DisplayChart = enable;
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                        this.SecondaryChart.DisplayChart = enable;
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                        this.ThirdChart.DisplayChart = enable;
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    this.enableZoom = enable;
                    this.adjEnableScrollBar = this.enableScrollBar && !enableZoom;
                    if (zoomController != null)
                        zoomController.ZoomButtonPressed(this.enableZoom);
                    break;
            }
            if (zoomController != null)
                zoomController.UpdateZoomPreParameter(optionid);

        }
        /// <summary>
        /// Encodes an option as 0 to 3. 0 means not allowed and no toggles; 1 allowed without
        /// toggles; 2 allowed with toggles and off; 3 allowed with toggles and on. Not allowed but
        /// with toggles falls through to 0.
        /// </summary>
        int CalcOptionDisplayState(bool currentstate, bool savestate, bool toggleson)
        {
            int retval = 0;
            if (!savestate && !toggleson)
                retval = 0;
            else
                if (savestate && !toggleson)
                retval = 1;
            else
                if (savestate && toggleson && !currentstate)
                retval = 2;
            else
                if (savestate && toggleson && currentstate)
                retval = 3;
            return retval;

        }
        public void SaveCurrentSPCDisplayOptionState()
        {
            // Entries are added in option id order, so RestoreCurrentSPCDisplayOptionState can
            // index them by id.
            displayOptionState.Reset();
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.INPUT_STRINGS_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.TIME_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.CATEGORY_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.CALCULATED_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.ALARM_STATUS_VALUES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.NOTES_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.ENTIRE_TABLE_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.PRIMARY_CHART_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.SECONDARY_CHART_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.THIRD_CHART_OPTION));
            displayOptionState.Add(this.GetSPCChartDisplayOptionState(SPCChartBase.ZOOM_OPTION));
        }

        public IntArray DisplayOptionState()
        {   
            // Returns the stored array itself, so later saves change what callers hold.
            return displayOptionState;
        }
        public void RestoreCurrentSPCDisplayOptionState()
        {
            // Options are restored in id order; states 2 and 3 also switch on their toggle group.
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.INPUT_STRINGS_OPTION, DisplayOptionState()[SPCChartBase.INPUT_STRINGS_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.TIME_VALUES_OPTION, DisplayOptionState()[SPCChartBase.TIME_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.CATEGORY_VALUES_OPTION, DisplayOptionState()[SPCChartBase.CATEGORY_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.CALCULATED_VALUES_OPTION, DisplayOptionState()[SPCChartBase.CALCULATED_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION, DisplayOptionState()[SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION, DisplayOptionState()[SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.ALARM_STATUS_VALUES_OPTION, DisplayOptionState()[SPCChartBase.ALARM_STATUS_VALUES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.NOTES_OPTION, DisplayOptionState()[SPCChartBase.NOTES_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.ENTIRE_TABLE_OPTION, DisplayOptionState()[SPCChartBase.ENTIRE_TABLE_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.PRIMARY_CHART_OPTION, DisplayOptionState()[SPCChartBase.PRIMARY_CHART_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.SECONDARY_CHART_OPTION, DisplayOptionState()[SPCChartBase.SECONDARY_CHART_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.THIRD_CHART_OPTION, DisplayOptionState()[SPCChartBase.THIRD_CHART_OPTION]);
            this.RestoreSPCChartDisplayOptionState(SPCChartBase.ZOOM_OPTION, DisplayOptionState()[SPCChartBase.ZOOM_OPTION]);
        }

        public int GetSPCChartDisplayOptionState(int optionid)
        {
            int state = 0;
            switch (optionid)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    // Row options pair the shown flag with the saved flag and the row toggle
                    // switch.
                    state = this.CalcOptionDisplayState(this.EnableInputStringsDisplay, this.saveEnableInputStringsDisplay, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableTimeValues, this.saveEnableTimeValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableCategoryValues, this.saveEnableCategoryValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableCalculatedValues, this.saveEnableCalculatedValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableProcessCapabilityValues, this.saveEnableProcessCapabilityValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableTotalSamplesValues, this.saveEnableTotalSamplesValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableAlarmStatusValues, this.saveEnableAlarmStatusValues, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.NOTES_OPTION:
                    state = this.CalcOptionDisplayState(this.EnableNotes, this.saveEnableNotes, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.ENTIRE_TABLE_OPTION:
                    // The entire-table option uses its toggle's visibility as the "allowed" flag.
                    state = this.CalcOptionDisplayState(this.enableEntireTable,this.enableEntireTableToggle.Visible, this.EnableTableRowToggles);
                    break;
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    // Chart options use their save flag and the chart toggle switch.
                    state = this.CalcOptionDisplayState(this.PrimaryChart.DisplayChart, this.saveEnablePrimaryChart, this.EnableChartToggles);
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    state = this.CalcOptionDisplayState(this.SecondaryChart.DisplayChart, this.saveEnableSecondaryChart, this.EnableChartToggles);
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    state = this.CalcOptionDisplayState(this.ThirdChart.DisplayChart, this.saveEnableThirdChart, this.EnableChartToggles);
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    // Zoom uses EnableZoomToggles both as the allowed flag and as the toggle flag,
                    // so it yields 0, 2 or 3.
                    state = this.CalcOptionDisplayState(this.enableZoom, this.EnableZoomToggles, this.EnableZoomToggles);
                    break;
            }
            return state;
        }
        public void RestoreSPCChartDisplayOptionState(int optionid, int state)
        {
            switch (optionid)
            {
                case SPCChartBase.INPUT_STRINGS_OPTION:
                    // Inverse of CalcOptionDisplayState. States 0 and 1 set the shown and saved
                    // flags together. States 2 and 3 also switch the toggle group on, with 2
                    // hiding and 3 showing the row. Other values change nothing.
                    if (state == 0)
                        this.saveEnableInputStringsDisplay = this.EnableInputStringsDisplay = false;
                    else
                        if (state == 1)
                        this.saveEnableInputStringsDisplay= this.EnableInputStringsDisplay = true;
                    else
                        if (state == 2)
                    {
                        // States 2 and 3 turn EnableTableRowToggles on; states 0 and 1 leave it as
                        // it is.
                        this.EnableTableRowToggles = true;
                        this.EnableInputStringsDisplay = false;
                        this.saveEnableInputStringsDisplay = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableInputStringsDisplay = true;
                        this.saveEnableInputStringsDisplay = true;
                    }
                    break;
                case SPCChartBase.TIME_VALUES_OPTION:
                    // Time row, same four states.
                    if (state == 0)
                        this.EnableTimeValues = this.saveEnableTimeValues = false;
                    else
                        if (state == 1)
                        this.EnableTimeValues = this.saveEnableTimeValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableTimeValues = false;
                        this.saveEnableTimeValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableTimeValues = true;
                        this.saveEnableTimeValues = true;
                    }
                    break;
                case SPCChartBase.CATEGORY_VALUES_OPTION:
                    // Category rows, same four states.
                    if (state == 0)
                        this.EnableCategoryValues = this.saveEnableCategoryValues = false;
                    else
                        if (state == 1)
                        this.EnableCategoryValues = this.saveEnableCategoryValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableCategoryValues = false;
                        this.saveEnableCategoryValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableCategoryValues = true;
                        this.saveEnableCategoryValues = true;
                    }
                    break;
                case SPCChartBase.CALCULATED_VALUES_OPTION:
                    // Calculated rows, same four states.
                    if (state == 0)
                        this.EnableCalculatedValues = this.saveEnableCalculatedValues = false;
                    else
                        if (state == 1)
                        this.EnableCalculatedValues = this.saveEnableCalculatedValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableCalculatedValues = false;
                        this.saveEnableCalculatedValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableCalculatedValues = true;
                        this.saveEnableCalculatedValues = true;
                    }
                    break;
                case SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION:
                    // Process capability rows, same four states.
                    if (state == 0)
                        this.EnableProcessCapabilityValues = this.saveEnableProcessCapabilityValues = false;
                    else
                        if (state == 1)
                        this.EnableProcessCapabilityValues = this.saveEnableProcessCapabilityValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableProcessCapabilityValues = false;
                        this.saveEnableProcessCapabilityValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableProcessCapabilityValues = true;
                        this.saveEnableProcessCapabilityValues = true;
                    }
                    break;
                case SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION:
                    // Total samples row, same four states.
                    if (state == 0)
                        this.EnableTotalSamplesValues = this.saveEnableTotalSamplesValues = false;
                    else
                        if (state == 1)
                        this.EnableTotalSamplesValues = this.saveEnableTotalSamplesValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableTotalSamplesValues = false;
                        this.saveEnableTotalSamplesValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableTotalSamplesValues = true;
                        this.saveEnableTotalSamplesValues = true;
                    }
                    break;
                case SPCChartBase.ALARM_STATUS_VALUES_OPTION:
                    // Alarm status row, same four states.
                    if (state == 0)
                        this.EnableAlarmStatusValues = this.saveEnableAlarmStatusValues = false;
                    else
                        if (state == 1)
                        this.EnableAlarmStatusValues = this.saveEnableAlarmStatusValues = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableAlarmStatusValues = false;
                        this.saveEnableAlarmStatusValues = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableAlarmStatusValues = true;
                        this.saveEnableAlarmStatusValues = true;
                    }
                    break;
                case SPCChartBase.NOTES_OPTION:
                    // Notes row, same four states.
                    if (state == 0)
                        this.EnableNotes = this.saveEnableNotes = false;
                    else
                        if (state == 1)
                        this.EnableNotes = this.saveEnableNotes = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableNotes = false;
                        this.saveEnableNotes = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.EnableNotes = true;
                        this.saveEnableNotes = true;
                    }
                    break;
                case SPCChartBase.ENTIRE_TABLE_OPTION:
                    // The entire table stores its "allowed" state in the toggle's visibility
                    // instead of a saved flag.
                    if (state == 0)
                        this.enableEntireTable = this.enableEntireTableToggle.Visible = false;
                    else
                        if (state == 1)
                        this.enableEntireTable = this.enableEntireTableToggle.Visible = true;
                    else
                        if (state == 2)
                    {
                        this.EnableTableRowToggles = true;
                        this.enableEntireTable = false;
                        this.enableEntireTableToggle.Visible = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableTableRowToggles = true;
                        this.enableEntireTable = true;
                        this.enableEntireTableToggle.Visible = true;
                    }
                    break;
                case SPCChartBase.PRIMARY_CHART_OPTION:
                    // Chart options use their save flag and the chart toggle switch instead of the
                    // row toggles.
                    if (state == 0)
                        this.PrimaryChart.DisplayChart = this.saveEnablePrimaryChart =false;
                    else
                        if (state == 1)
                        this.PrimaryChart.DisplayChart = this.saveEnablePrimaryChart = true;
                    else
                        if (state == 2)
                    {
                        this.EnableChartToggles = true;
                        this.PrimaryChart.DisplayChart = false;
                        this.saveEnablePrimaryChart = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableChartToggles = true;
                        this.PrimaryChart.DisplayChart = true;
                        this.saveEnablePrimaryChart = true;
                    }
                    break;
                case SPCChartBase.SECONDARY_CHART_OPTION:
                    if (state == 0)
                        this.SecondaryChart.DisplayChart = this.saveEnableSecondaryChart = false;
                    else
                        if (state == 1)
                        this.SecondaryChart.DisplayChart = this.saveEnableSecondaryChart = true;
                    else
                        if (state == 2)
                    {
                        this.EnableChartToggles = true;
                        this.SecondaryChart.DisplayChart = false;
                        this.saveEnableSecondaryChart = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableChartToggles = true;
                        this.SecondaryChart.DisplayChart = true;
                        this.saveEnableSecondaryChart = true;
                    }
                    break;
                case SPCChartBase.THIRD_CHART_OPTION:
                    if (state == 0)
                        this.ThirdChart.DisplayChart = this.saveEnableThirdChart = false;
                    else
                        if (state == 1)
                        this.ThirdChart.DisplayChart = this.saveEnableThirdChart = true;
                    else
                        if (state == 2)
                    {
                        this.EnableChartToggles = true;
                        this.ThirdChart.DisplayChart = false;
                        this.saveEnableThirdChart = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.EnableChartToggles = true;
                        this.ThirdChart.DisplayChart = true;
                        this.saveEnableThirdChart = true;
                    }
                    break;
                case SPCChartBase.ZOOM_OPTION:
                    // Zoom maps its state onto enableZoom and EnableZoomToggles.
                    if (state == 0)
                        this.enableZoom = this.EnableZoomToggles  = false;
                    else
                        if (state == 1)
                        this.enableZoom = this.EnableZoomToggles= true;
                    else
                        if (state == 2)
                    {
                        this.enableZoom = false;
                        this.EnableZoomToggles = true;
                    }
                    else
                        if (state == 3)
                    {
                        this.enableZoom = true;
                        this.EnableZoomToggles = true;
                    }
                    // The scrollbar follows zoom as in the toggle handlers, and an existing
                    // controller learns the new state.
                    this.adjEnableScrollBar = this.enableScrollBar && !enableZoom;
                    if (zoomController != null)
                        zoomController.ZoomButtonPressed(this.enableZoom);
                    break;
            }
            // The zoom controller is told which option was restored.
            if (zoomController != null)
                zoomController.UpdateZoomPreParameter(optionid);
        }
        /// <summary>
        /// Event handler for toggle button selections.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void enableOptionToggleButton_Click(object sender, System.EventArgs e)
        {
            // Maps the sender by reference to its option id; an unknown sender stays -1 and is
            // ignored.
            int item = -1;
            if (sender == this.enableInputStringsToggle)
                item = INPUT_STRINGS_OPTION;
            else if (sender == this.enableTimeValuesToggle)
                item = TIME_VALUES_OPTION;
            else if (sender == this.enableCategoryValuesToggle)
                item = CATEGORY_VALUES_OPTION;
            else if (sender == this.enableCalculatedValuesToggle)
                item = CALCULATED_VALUES_OPTION;
            else if (sender == this.enableProcessCapabilityToggle)
                item = PROCESS_CAPABILITY_VALUES_OPTION;
            else if (sender == this.enableTotalSamplesValuesToggle)
                item = TOTAL_SAMPLES_VALUES_OPTION;
            else if (sender == this.enableAlarmsValuesToggle)
                item = ALARM_STATUS_VALUES_OPTION;
            else if (sender == this.enableNotesToggle)
                item = NOTES_OPTION;
            else if (sender == this.enableEntireTableToggle)
                item = ENTIRE_TABLE_OPTION;
            else if (sender == this.enablePrimaryChartToggle)
                item = PRIMARY_CHART_OPTION;
            else if (sender == this.enableSecondaryChartToggle)
                item = SECONDARY_CHART_OPTION;
            else if (sender == this.enableThirdChartToggle)
                item = THIRD_CHART_OPTION;
            else if (sender == this.enableZoomToggle)
                item = ZOOM_OPTION;
            if (item >= 0)
                ProcessToggleButton(item);
        }
        /// <summary>
        /// Initializes the display option toggle buttons.
        /// </summary>
        public void InitButtonToggles()
        {
            // Each toggle anchors to the label stored in tableTemplates and takes its text from
            // SPCChartStrings. No third chart toggle is built here.
            this.InitStringToggle(this.enableInputStringsToggle, tableTemplates[SPCChartBase.INPUT_STRINGS_OPTION],
                SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.inputStringsToggle));
            this.InitStringToggle(this.enableTimeValuesToggle, tableTemplates[SPCChartBase.TIME_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.timeValuesToggle));
            this.InitStringToggle(this.enableCategoryValuesToggle, tableTemplates[SPCChartBase.CATEGORY_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.categoryValuesToggle));
            this.InitStringToggle(this.enableCalculatedValuesToggle, tableTemplates[SPCChartBase.CALCULATED_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.calculatedValuesToggle));
            this.InitStringToggle(this.enableProcessCapabilityToggle, tableTemplates[SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.processCapabilityToggle));
            this.InitStringToggle(this.enableTotalSamplesValuesToggle, tableTemplates[SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.totalSamplesToggle));
            this.InitStringToggle(this.enableAlarmsValuesToggle, tableTemplates[SPCChartBase.ALARM_STATUS_VALUES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alarmValuesToggle));
            this.InitStringToggle(this.enableNotesToggle, tableTemplates[SPCChartBase.NOTES_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.notesToggle));
            this.InitStringToggle(this.enableEntireTableToggle, tableTemplates[SPCChartBase.ENTIRE_TABLE_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.entireTableToggle));
            this.InitStringToggle(this.enablePrimaryChartToggle, tableTemplates[SPCChartBase.PRIMARY_CHART_OPTION],
               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primaryChartToggle));
            // The secondary chart toggle is built only for more than one chart.
            if (spcChartNumberOfCharts > 1)
                this.InitStringToggle(this.enableSecondaryChartToggle, tableTemplates[SPCChartBase.SECONDARY_CHART_OPTION],
                    SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondaryChartToggle));
            this.InitStringToggle(this.enableZoomToggle, tableTemplates[SPCChartBase.ZOOM_OPTION],
                SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.zoomToggle));

            // Placement runs after every toggle has its label, font and scale.
            this.PositionStringToggles();
            this.controlsInitialized = true;
        }
        public override void PreDraw(Graphics g)
        {
            // Only on the first paint: clears firstUpdate and forces one rebuild.
            if (firstUpdate)
            {
                firstUpdate = false;
                // shows what was set since the last rebuild, such as a toggle processed without rebuild
                RebuildChartUsingCurrentData();
                // Setting Value to 0 and back raises ValueChanged when pos is not 0, which runs
                // timer1_Tick and rebuilds at that position.
                int pos = hScrollBar1.Value;
                if (hScrollBar1.Minimum >= 0)
                {
                    hScrollBar1.Value = 0;
                    hScrollBar1.Value = pos;
                }
            }
        }
        /// <summary>
        /// Draws the display objects in the standard way by first calling preprocess functions.
        /// </summary>
        public override void Draw(Graphics g)
        {
            // Draws first, then places the scrollbar control in pixels using the transforms as
            // laid out by that draw.
            base.Draw(g);
            PositionScrollBar();
            // When toggle placement used the fallback spacing, the toggles are placed again and
            // everything is drawn a second time.
            if (toggleRedrawFlag)
            {
                toggleRedrawFlag = false;
                this.PositionStringToggles();
                base.Draw(g);

            }
        }
        /// <summary>
        /// convenience method to allow a modified or "optimized" for smaller screens layout of the control chart
        /// </summary>
        /// <param name="primary"></param>
        /// <param name="secondary"></param>
        /// <param name="histograms"></param>
        /// <param name="title"></param>
        public void UseNoTable(bool primary, bool secondary, bool histograms, String title)
        {
            // Hides every header and table row and shows the chosen charts. Type 16 ties the third
            // chart to the secondary flag. The left margin becomes 0.20 with histograms and 0.075
            // without.
            HeaderStringsLevel = 0;
            EnableInputStringsDisplay = false;
            EnableCategoryValues = false;
            EnableCalculatedValues = false;
            EnableTotalSamplesValues = false;
            EnableNotes = false;
            EnableTimeValues = false;
            EnableAlarmStatusValues = false;
            this.PrimaryChart.DisplayChart = primary;
            this.SecondaryChart.DisplayChart = secondary;
            if (spcChartType == 16)
                this.ThirdChart.DisplayChart = secondary;
            this.PrimaryChart.DisplayFrequencyHistogram = histograms;
            SecondaryChart.DisplayFrequencyHistogram = histograms;
            ThirdChart.DisplayFrequencyHistogram = histograms;
            EnableProcessCapabilityValues = false;
            if (!histograms)
            {
                GraphStartPosX = 0.075;
            }
            else
                GraphStartPosX = 0.20;
            // Fixed right edge, table offset and bottom for this layout.
            GraphStopPosX = 0.85;
            GraphTopTableOffset = 0.1;
            GraphBottomPos = 0.9;
            // The title goes on the primary chart when it is shown, otherwise on the secondary
            // one.
            if (primary)
            {
                PrimaryChart.MainTitle.TextString = title;
                PrimaryChart.MainTitle.ChartObjEnable = 1;
            }
            else if(secondary && !primary)
            {
                SecondaryChart.MainTitle.TextString = title;
                SecondaryChart.MainTitle.ChartObjEnable = 1;
            }
        }

        public bool IsSampleIntervalBad(int item)
        {
            // Only charts plotting a calculated value are checked, and the result is true when the
            // record's valid flag is off; all other charts return false.
            bool retVal = false;
            if (this.PrimaryChart.chartValueSource == SPCChartObjects.CALCULATED_VALUE_SOURCE)
                retVal = !chartData.GetCalculatedValueRecord(this.PrimaryChart.chartValueIndex).ValidValueFlags[item];
            return retVal;
        }
        public void MarkSampleIntervalAsBad(int item, bool exclude)
        {
            // Passes the record index and flag on to chartData's exclusion from control limit
            // calculations.
            chartData.ExcludeRecordFromControlLimitCalculations(item, exclude);
        }

        #region Public chart parameter access methods

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCControlChartData ChartData
        {
            // Null until InitSPCChartBase runs.
            get
            { return chartData; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCGeneralizedTableDisplay ChartTable
        {
            // InitChart replaces this object, so references taken before the first rebuild point
            // to the old table.
            get
            { return chartTable; }
        }
        /// <summary>
        /// Object that contains the primary chart settings.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCChartObjects PrimaryChart
        {
            // Replacing the object does not rebuild any plots; the next rebuild uses whatever
            // object is set.
            get
            { return primaryChart; }
            set
            { primaryChart = value; }
        }
        /// <summary>
        /// Object that contains the secondary chart settings.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCChartObjects SecondaryChart
        {
            get
            { return secondaryChart; }
            set
            { secondaryChart = value; }
        }
        /// <summary>
        /// Object that contains the R4S Chart chart settings.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCChartObjects ThirdChart
        {
            get
            { return thirdChart; }
            set
            { thirdChart = value; }
        }
        /// <summary>
        /// Starting x position for chart objects.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosX
        {
            // Read at the next rebuild for the table columns, chart bands, scrollbar and zoom
            // strip.
            get
            { return graphStartPosX; }
            set
            { graphStartPosX = value; }
        }
        /// <summary>
        /// Ending x position for chart objects.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosX
        {
            // Right edge of the graphs and of the table columns.
            get
            { return graphStopPosX; }
            set
            { graphStopPosX = value; }
        }
        /// <summary>
        /// Starting Y position for both charts. Not in reverse order as the upper left corner of the view port is the zero reference.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double TableStartPosY
        {
            // InitDefaults and PositionStringToggles overwrite it with textRowSpacing while
            // display option toggles are on.
            get { return this.tableStartPosY; }
            set
            { tableStartPosY = value; }
        }
        /// <summary>
        /// Starting Y position for primary chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosY1
        {
            // Read-only; every layout pass recomputes it.
            get
            { return graphStartPosY1; }
        }
        /// <summary>
        /// Ending Y position for primary chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosY1
        {
            // Read-only; every layout pass recomputes it.
            get
            { return graphStopPosY1; }
        }

        /// <summary>
        /// Starting Y position for secondary chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosY2
        {
            // Read-only; every layout pass recomputes it.
            get
            { return graphStartPosY2; }
        }
        /// <summary>
        /// Ending Y position for secondary chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosY2
        {
            // Read-only; it also sets the top end used by PositionScrollBar.
            get
            { return graphStopPosY2; }
        }
        /// <summary>
        /// Vertical distance between the table and the top of the chart objects.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphTopTableOffset
        {
            // Added to the table's last row position to find where the first chart starts.
            get
            { return graphTopTableOffset; }
            set
            { graphTopTableOffset = value; }
        }
        /// <summary>
        /// Position from the bottom of the chart display envelop where the chart objects end.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphBottomPos
        {
            // The effective bottom is the minimum of this and the scrollbar or zoom bottom.
            get
            { return graphBottomPos; }
            set
            { graphBottomPos = value; }
        }
        /// <summary>
        /// Margin between charts in normalized units; typically 0.1 (10 percent) of the view port display height.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double InterGraphMargin
        {
            // The gap subtracted once for each pair of charts when the band height is shared out.
            get
            { return interGraphMargin; }
            set
            { interGraphMargin = value; }
        }

        /// <summary>
        /// Extra space at the bottom of the graph area for the x axis labels.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double BottomLabelMargin
        {
            // Subtracted from the available height in InitChartObjects before the charts are
            // sized.
            get
            { return bottomLabelMargin; }
            set
            { bottomLabelMargin = value; }
        }
        /// <summary>
        /// Normalized position of the bottom of the scroll bar before being converted to viewport pixels.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ScrollBarBottomPosition
        {
            // Converted to pixels by PositionScrollBar on every Draw.
            get
            { return scrollBarBottomPosition; }
            set { scrollBarBottomPosition = value; }
        }
        /// <summary>
        /// Height of the scroll bar in pixels; default value is 15 pixels.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollBarPixelHeight
        {
            // Also the height that PositionScrollBar moves the bar up by.
            get
            { return scrollBarPixelHeight; }
            set
            { scrollBarPixelHeight = value; }
        }
        /// <summary>
        /// Enables data tool tips; default setting is true.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableDataToolTip
        {
            // Applied to the primary chart's tooltip on the next rebuild.
            get
            { return this.enableDataToolTip; }
            set
            { this.enableDataToolTip = value; }
        }
        /// <summary>
        /// Enables notes tool tips; default setting is true.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableNotesToolTip
        {
            // Read by DisplayNotesValues on the next rebuild.
            get
            { return this.enableNotesToolTip; }
            set
            { this.enableNotesToolTip = value; }
        }
        /// <summary>
        /// Enables alarm status tool tips; default setting is true.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAlarmStatusToolTip
        {
            // Read by DisplayAlarmStatusValues on the next rebuild.
            get
            { return this.enableAlarmStatusToolTip; }
            set
            { this.enableAlarmStatusToolTip = value; }
        }

        /// <summary>
        /// Turns on or off the string input values for text display.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableInputStringsDisplay
        {
            // Sets the shown flag only; rebuilds before the first paint copy it into the saved
            // flag.
            get
            { return enableInputStringsDisplay; }
            set
            { enableInputStringsDisplay = value; }
        }
        /// <summary>
        /// Turns on or off the display of the sampled category values.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableCategoryValues
        {
            // Shown flag only, like the other row properties.
            get
            { return enableCategoryValues; }
            set
            { enableCategoryValues = value; }
        }
        /// <summary>
        /// Turns on or off display of the total (collective) number of samples for each subgroup
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTotalSamplesValues
        {
            // Shown flag only.
            get
            { return enableTotalSamplesValues; }
            set
            { enableTotalSamplesValues = value; }
        }
        /// <summary>
        /// Turns on or off the display of time values on the row display.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTimeValues
        {
            // Shown flag only.
            get
            { return enableTimeValues; }
            set
            { enableTimeValues = value; }
        }
        /// <summary>
        /// Turns on or off the calculated value display.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableCalculatedValues
        {
            // Shown flag only.
            get
            { return enableCalculatedValues; }
            set
            { enableCalculatedValues = value; }
        }
        /// <summary>
        /// Turns on or off the process capability type of calculated value display in report mode.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableProcessCapabilityValues
        {
            // Shown flag only.
            get
            { return enableProcessCapabilityValues; }
            set
            { enableProcessCapabilityValues = value; }
        }
        /// <summary>
        /// Turns on or off the alarm status readout for each subgroup value
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAlarmStatusValues
        {
            // Shown flag only.
            get
            { return enableAlarmStatusValues; }
            set
            { enableAlarmStatusValues = value; }
        }
        /// <summary>
        /// Turns on or off display of a Notes field for each subgroup value
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableNotes
        {
            // Shown flag only.
            get
            { return enableNotes; }
            set
            { enableNotes = value; }
        }
        /// <summary>
        /// Sets the description level for string objects: 0- no header information, 1-short description, 2-medium description and 3-complete description.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HeaderStringsLevel
        {
            // Read by DisplayInputStringItems; values above 3 behave like 2 for the extra cells.
            get
            { return headerStringsLevel; }
            set
            { headerStringsLevel = value; }
        }
        /// <summary>
        /// Defines the type of SPC chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SPCChartType
        {
            // Changing the type after construction does not rebuild the data or plots; it only
            // changes which branches the limit and layout code take.
            get
            { return spcChartType; }
            set
            { spcChartType = value; }
        }
        /// <summary>
        /// Indicates whether the chart was initialized
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChartInitialized
        {
            // Set by InitChart and cleared by Copy.
            get
            { return chartInitialized; }
        }
        /// <summary>
        /// Is the scrollbar feature enable, default value is false.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableScrollBar
        {
            // Writing sets both enableScrollBar and adjEnableScrollBar, even while zoom is on.
            get
            { return enableScrollBar; }
            set
            { this.enableScrollBar = adjEnableScrollBar = value; }
        }
        /// <summary>
        /// Default control limit sigma value; default value set in constructor for chart is 3.0.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double DefaultControlLimitSigma
        {
            // Sigma multiple passed to every control limit calculation.
            get { return defaultControlLimitSigma; }
            set
            { defaultControlLimitSigma = value; }
        }
        /// <summary>
        /// Scaling mode of the x axis.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XScaleMode
        {
            // Read by IsXLinearAxisStringMode.
            get
            { return xScaleMode; }
            set
            { xScaleMode = value; }
        }
        /// <summary>
        /// Access to the mouse listener handler; adding user defined listeners is possible.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultiMouseListener MultipleMouseListener
        {
            // The same listener collection that the rebuild resets and the display methods refill.
            get
            { return MouseListeners; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string DefaultChartFontString
        {
            // Static and shared by all charts; a null value is ignored.
            get
            {
                return defaultChartFontString;
            }
            set
            {
                if (value != null)
                    defaultChartFontString = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HScrollBar HScrollBar1
        {
            // The scrollbar created in InitializeComponent, or by Copy.
            get { return hScrollBar1; }
        }
        public double GetCalculatedValueHistoryStatistic(int index, int stattype)
        {
            // Returns 0 for an index past the calculated value list or for a null record.
            double retVal = 0;
            if (index < chartData.calculatedValues.Count)
            {
                SPCCalculatedValueRecord csr = chartData.GetCalculatedValueRecord(index);
                if (csr != null)
                    retVal = csr.GetCalculatedValueStatistic(stattype);
            }
            return retVal;
        }
        /// <summary>
        /// Alarm emphasis mode in the data table.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TableAlarmEmphasisMode
        {
            // One of the ALARM_HIGHLIGHT_ values.
            get
            { return tableAlarmEmphasisMode; }
            set
            { tableAlarmEmphasisMode = value; }
        }
        /// <summary>
        /// Alarm emphasis mode in the event chart.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ChartAlarmEmphasisMode
        {
            // ALARM_HIGHLIGHT_SYMBOL turns on point restyling.
            get
            { return chartAlarmEmphasisMode; }
            set
            { chartAlarmEmphasisMode = value; }
        }
        /// <summary>
        /// Causes alarms to be automatically logged as notes; default = false
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoLogAlarmsAsNotes
        {
            // Stored in chartData, so it reads false and ignores writes until chartData exists.
            get
            {
                if (chartData != null)
                    return chartData.autoLogAlarmsAsNotes;
                return false;
            }
            set
            {
                if (chartData != null)
                    chartData.autoLogAlarmsAsNotes = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string HighAlarmStatusString
        {
            // Static, so the value is shared by every chart.
            get
            {
                return highAlarmStatusString;
            }
            set
            {
                highAlarmStatusString = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string LowAlarmStatusString
        {
            // Static, and also the default status text in CheckAlarmDisplayStatus.
            get
            {
                return lowAlarmStatusString;
            }
            set
            {
                lowAlarmStatusString = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisStringLabelMode
        {
            // Applies the new mode to the primary and secondary charts at once, and to the third
            // only while it is shown.
            get { return xAxisStringLabelMode; }
            set
            {
                xAxisStringLabelMode = value;
                this.SetEventAxisLabelMode(primaryChart, xAxisStringLabelMode);
                this.SetEventAxisLabelMode(secondaryChart, xAxisStringLabelMode);
                if (thirdChart.DisplayChart)
                    this.SetEventAxisLabelMode(thirdChart, xAxisStringLabelMode);
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisLabelRotation
        {
            // Applied on the next layout.
            get { return xAxisLabelRotation; }
            set { xAxisLabelRotation = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HScrollBarDelay
        {
            // Timer interval in milliseconds, never below 1; the scrollbar handler calls the tick
            // handler directly.
            get { return timer1.Interval; }
            set { timer1.Interval = Math.Max(1, value); }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HScrollBarMaxValueAdjust
        {
            // Read when the scrollbar Maximum is computed.
            get { return hScrollBarMaxValueAdjust; }
            set
            {
                hScrollBarMaxValueAdjust = value;
            }
        }

        /// <summary>
        /// Controls whether two or more user defined labels are displayed if they overlap.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisOverlapLabelMode
        {
            // Applied on the next layout.
            get { return xAxisOverlapLabelMode; }
            set { xAxisOverlapLabelMode = value; }
        }
        /// <summary>
        /// String pattern to format displayed custom date and time x axis labels.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String XAxisCustomDateTimeFormatString
        {
            // Used only in x label mode 1.
            get { return xAxisCustomDateTimeFormatString; }
            set { xAxisCustomDateTimeFormatString = value; }
        }
        /// <summary>
        /// Enables the column tool tip displays
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableColumnAlarmToolTip
        {
            // Read by CalculateColumnAlarmRectangles on the next rebuild.
            get { return enableColumnAlarmToolTip; }
            set
            { this.enableColumnAlarmToolTip = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescaleOnUpdatePosition
        {
            // 1, 2 or any other value, as described at the field.
            get { return rescaleOnUpdatePosition; }
            set { rescaleOnUpdatePosition = value; }
        }
        /// <summary>
        /// Maximum number of columns in the table; default value is 20.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxTableWidth
        {
            // Caps both the number of table columns and the divisor of the column spacing.
            get { return maxTableWidth; }
            set
            { maxTableWidth = value; }
        }

        #endregion
        #region ChartState Accessors

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTableRowToggles
        {
            // Read by PositionStringToggles and GetSPCChartDisplayOptionState.
            get { return enableTableRowToggles; }
            set { enableTableRowToggles = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableChartToggles
        {
            // Read by PositionStringToggles and GetSPCChartDisplayOptionState.
            get { return enableChartToggles; }
            set { enableChartToggles = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableZoomToggles
        {
            // Also serves as zoom's allowed flag in the display state.
            get { return enableZoomToggles; }
            set { enableZoomToggles = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableDisplayOptionToggles
        {
            // Master switch for every toggle group.
            get { return enableDisplayOptionToggles; }
            set { enableDisplayOptionToggles = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SecondLineAppendMode
        {
            // Read when axis label modes are set and when a chart is laid out.
            get { return secondLineAppendMode; }
            set { secondLineAppendMode = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartObj.TICK_RULE XAxisTickMode
        {
            // Re-applies the label mode so the new tick rule reaches charts using mode 0, 1 or
            // another value; modes 2 and 3 keep HALFSPACE.
            get { return xAxisTickMode; }
            set
            {
                xAxisTickMode = value;
                this.SetEventAxisLabelMode(primaryChart, xAxisStringLabelMode);
                this.SetEventAxisLabelMode(secondaryChart, xAxisStringLabelMode);
                if (thirdChart.DisplayChart)
                    this.SetEventAxisLabelMode(thirdChart, xAxisStringLabelMode);
            }
        }
        #endregion
    }
}
