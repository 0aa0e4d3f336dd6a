/*
 * Keeps the drawing objects and control-limit setup for one chart panel (primary, secondary or
 * third) of an SPC chart. The limit records themselves live in the parent's
 * ChartData.controlLimitValues, and each one is paired with a plot entry in controlLimitData. The
 * base records sit in fixed slots: 0–2 for the primary chart, 3–5 for the secondary and 6–8 for
 * the third. The named rule-set builders adjust those base records and append zone, trend and
 * pattern records through AddAdditionalControlLimit, which also builds each line and label through
 * the parent. parentSPCChartBase and its ChartData must be set before any builder or limit method
 * runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	public class SPCChartObjects: ChartObj
	{
		/// <summary>
		/// Line modes stored in ControlLineMode and pushed into every plot entry;
		/// AddAdditionalControlLimit uses CONTROL_LINE_NOTVISIBLE to hide a limit whose line should
		/// not be drawn.
		/// </summary>
		public const int CONTROL_LINE_DISABLE = 0;
		public const int CONTROL_LINE_FIXED = 1;
		public const int CONTROL_LINE_VARIABLE = 2;
		public const int CONTROL_LINE_NOTVISIBLE = 3;
		/// <summary>
		/// Limit type codes come in lower/upper pairs per sigma zone: 3-sigma is 1/2, 2-sigma is
		/// 3/4, 1-sigma is 5/6 and 0-sigma is 7/8, with 0 for the target. The plain LOWER/UPPER
		/// names share the 3-sigma values, so code that tests one also matches the other.
		/// </summary>
		public const int SPC_CONTROL_TARGET = 0;
		public const int SPC_LOWER_CONTROL_LIMIT = 1;
		public const int SPC_UPPER_CONTROL_LIMIT = 2;
		public const int SPC_LOWER_CONTROL_LIMIT_3 = 1;
		public const int SPC_UPPER_CONTROL_LIMIT_3 = 2;
		public const int SPC_LOWER_CONTROL_LIMIT_2 = 3;
		public const int SPC_UPPER_CONTROL_LIMIT_2 = 4;
		public const int SPC_LOWER_CONTROL_LIMIT_1 = 5;
		public const int SPC_UPPER_CONTROL_LIMIT_1 = 6;
		public const int SPC_LOWER_CONTROL_LIMIT_0 = 7;
		public const int SPC_UPPER_CONTROL_LIMIT_0 = 8;
		/// <summary>
		/// Types 9 and above are not sigma zones. AddAdditionalControlLimit sets a record's
		/// calculated-value source only for types below SPC_LOWER_PC_LIMIT (13), so
		/// process-capability limits keep the source they were built with.
		/// </summary>
		public const int SPC_MEASURED_VARIABLE = 11;
		public const int SPC_SAMPLED_DATA = 12;
		public const int SPC_LOWER_SPEC_LIMIT = 9;
		public const int SPC_UPPER_SPEC_LIMIT = 10;
		public const int SPC_LOWER_PC_LIMIT = 13;
		public const int SPC_UPPER_PC_LIMIT = 14;
		/// <summary>
		/// Chart position decides which base record slots in ChartData.controlLimitValues this
		/// object uses: 0–2 for PRIMARY_CHART, 3–5 for SECONDARY_CHART and 6–8 for THIRD_CHART.
		/// </summary>
		public const int PRIMARY_CHART = 0;
		public const int SECONDARY_CHART = 1;
		public const int THIRD_CHART = 2;
		public const int SAMPLED_VALUE_SOURCE = 0;
		public const int CALCULATED_VALUE_SOURCE = 1;
		public const int SPC_CONTROL_LABEL_INSIDE_PLOTAREA = 0;
		public const int SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA = 1;
		public const int AXIS_LABEL_MODE_DEFAULT = 0;
		public const int AXIS_LABEL_MODE_TIME = 1;
		public const int AXIS_LABEL_MODE_STRING = 2;
		public const int AXIS_LABEL_MODE_NUMERIC = 3;

		/// <summary>
		/// Set through the three-argument constructor before InitSPCChartObjects reads it. Changing
		/// it later does not move limits that were already added.
		/// </summary>
		internal int chartPosition=PRIMARY_CHART;
		public int ChartPosition
		{
			get{return chartPosition;}
			set{chartPosition = value;}
		}
		internal EventCoordinates pEventTransform1 = new EventCoordinates();
		/// <summary>
		/// Starts null. AddAdditionalControlLimit passes it to the parent's MakeControlLinePlot and
		/// UpdateControlLimitLabel, and Copy clones it, so it must be assigned before either of
		/// those runs.
		/// </summary>
		internal PhysicalCoordinates pPhysTransform1 = null;
		internal Background graphBackground = new Background(null, 0, System.Drawing.Color.White);
		internal Background plotBackground = new Background(null, 1, System.Drawing.Color.White);
		internal EventAxis xEventAxis =new EventAxis();
		internal Axis xAxis =null;
		internal LinearAxis yAxis1 = new LinearAxis(null,1);
		internal LinearAxis yAxis2 = new LinearAxis(null,1);
		internal EventAxisLabels xEventAxisLab = new EventAxisLabels();
		internal AxisLabels xAxisLab =null;
		internal NumericAxisLabels yAxisLab = new NumericAxisLabels();
		internal AxisTitle yAxisTitle=new AxisTitle();
		internal AxisTitle xAxisTitle=new AxisTitle();
		internal Grid xGrid=new Grid();
		internal Grid yGrid=new Grid();
		internal ChartTitle mainTitle=new ChartTitle();
		internal ChartTitle subHead=new ChartTitle();
		internal ChartTitle footer=new ChartTitle();
		/// <summary>
		/// InitDefaults gives it its text, value and symbol templates, and InitSPCChartObjects
		/// binds it to the parent's ChartData when that exists.
		/// </summary>
		internal SPCDataToolTip datatooltip = new SPCDataToolTip(null);
		internal ChartSymbol toolTipSymbol = new ChartSymbol(null, 1,new ChartAttribute(Color.Green));
		internal Point2D annotationNudge=new Point2D(0,6) ;
		internal Color defaultGraphBackgroundColor = System.Drawing.Color.White;
		internal Color defaultPlotBackgroundColor = System.Drawing.Color.White;
		internal ArrayList annotationArray = new ArrayList();
		internal NumericLabel xValueTemplate = new NumericLabel(1, 0);
		internal NumericLabel yValueTemplate = new NumericLabel(1, 1);
		internal TimeLabel xTimeValueTemplate= new TimeLabel(6);
		internal ChartText textTemplate = new ChartText();
		/// <summary>
		/// For a chart whose base slots exist, InitSPCChartObjects replaces this object and
		/// processVariableData2 with entries of type SPC_MEASURED_VARIABLE.
		/// </summary>
		internal SPCControlPlotObjectData processVariableData= new SPCControlPlotObjectData();//ProcessMean,XBarBar;		
		internal bool enableProcessVariableData2=false;
		internal SPCControlPlotObjectData processVariableData2 = new SPCControlPlotObjectData();//ProcessMean,XBarBar;
		/// <summary>
		/// EnableGrandMeanPlot replaces this with a new target-type entry that is kept apart from
		/// controlLimitData and the ChartData limit list.
		/// </summary>
		internal SPCControlPlotObjectData grandMeanData = new SPCControlPlotObjectData();//ProcessMean,XBarBar;
		/// <summary>
		/// One SPCControlPlotObjectData per limit, in the order they were added.
		/// InitSPCChartObjects puts the target first, and SetControlLimitFillMode(bool) relies on
		/// that by reading entry 0 as the target.
		/// </summary>
		internal ArrayList controlLimitData = new ArrayList();
		internal ArrayList sampledDataData = new ArrayList();
		internal ArrayList autoScaleArrayList = new ArrayList();
		internal FrequencyHistogramChart frequencyHistogramChart = new FrequencyHistogramChart();
		internal double histogramStartPos = 0.02;
		internal double histogramOffset = 0.09;
		internal double histogramMinWidth = 0.02;
		internal int chartValueSource=CALCULATED_VALUE_SOURCE;
		/// <summary>
		/// The rule builders, AddControlRule and the 3-sigma helpers all use this value to index
		/// controller.calculatedValues when they pick the series a new limit record watches.
		/// </summary>
		internal int chartValueIndex=0;//index into controller.SampledValues of statistic to plot
		internal bool displayChart=false;
		internal bool displayFrequencyHistogram=false;
		
		internal int defaultNumberControlLimits=4;
		internal double minY=0;
		internal double maxY = 40;
		internal int batchStartValue=0;
		internal int batchStopValue=16;
		internal int batchIncrement=1;
		internal bool plotMeasurementValues=false;
		internal bool plotGrandMean=false;
		internal int timeIncrementMinutes=30;//minutes
		internal int controlLabelPosition=SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA;
		/// <summary>
		/// Applied to every existing plot entry by the ControlLineMode setter. Entries added later
		/// do not pick it up from here.
		/// </summary>
		internal int controlLineMode=CONTROL_LINE_FIXED;
		internal SPCChartBase parentSPCChartBase = null;
		/// <summary>
		/// Zone fill colors. SetControlLimitFillMode(bool) gives index 0 to 3-sigma lines, index 1
		/// to 2-sigma lines and index 2 to 1-sigma lines. ResetDefaultZoneColors restores these
		/// three values.
		/// </summary>
		internal Color[] spcZoneColors = {Color.OrangeRed, Color.LightGoldenrodYellow, Color.LightGreen };
		internal bool controlLimitLineFillMode=true;
		/// <summary>
		/// When true, AddAdditionalControlLimit hides a new sigma-based line if an enabled entry
		/// with the same LimitSigma and limit type already exists.
		/// </summary>
		internal bool removeDuplicateControlLimitLinesFlag=true;
		internal bool startSampleIndexingAtZero=true;
		internal int  outOfLimitSymbolNumber=SPCControlLimitRecord.DefaultOutOfLimitSymbolNumber;
		internal int  outOfLimitSymbolSize=SPCControlLimitRecord.DefaultOutOfLimitSymbolSize;
		/// <summary>
		/// Copied into each new plot entry by AddControlLimit, and pushed into all existing entries
		/// by the LinePlotStepMode and ControlLineMode setters.
		/// </summary>
		internal int  linePlotStepMode=2;
		/// <summary>
		/// These static fonts are shared by every instance. InitDefaults and AddControlLimit copy
		/// the current references into titles, labels and templates, so assigning a new font later
		/// leaves objects already set up with the old one.
		/// </summary>
		internal static System.Drawing.Font defaultDefaultFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10, FontStyle.Regular);
		internal static System.Drawing.Font axisLabelFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10F, FontStyle.Bold);
		internal static System.Drawing.Font axisTitleFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10F, FontStyle.Bold);
		internal static System.Drawing.Font mainTitleFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 16F, FontStyle.Bold);
		internal static System.Drawing.Font subHeadFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 12F, FontStyle.Bold);
		internal static System.Drawing.Font toolTipFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10F, FontStyle.Regular);
		internal static System.Drawing.Font footerFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10, FontStyle.Regular);
		internal static System.Drawing.Font annotationFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10, FontStyle.Regular);
		internal static System.Drawing.Font controlLimitLabelFont = new System.Drawing.Font(SPCChartBase.DefaultChartFontString, 10, FontStyle.Regular);		
		public static Font DefaultDefaultFont
		{
			get{return defaultDefaultFont;}
			// A null value is ignored, so the font is never null. The same rule holds for every
			// static font setter below.
			set{if(value != null)defaultDefaultFont = value;}
		}
		public static Font AxisLabelFont
		{
			get{return axisLabelFont;}
			set{if(value != null)axisLabelFont = value;}
		}
		public static Font AxisTitleFont
		{
			get{return axisTitleFont;}
			set{if(value != null)axisTitleFont = value;}
		}
		public static Font MainTitleFont
		{
			get{return mainTitleFont;}
			set{if(value != null)mainTitleFont = value;}
		}
		public static Font SubHeadFont
		{
			get{return subHeadFont;}
			set{if(value != null) subHeadFont = value;}
		}
		public static Font FooterFont
		{
			get{return footerFont;}
			set{if(value != null) footerFont = value;}
		}
		public static Font ToolTipFont
		{
			get{return toolTipFont;}
			set{if(value != null) toolTipFont = value;}	
		}
		public static Font AnnotationFont
		{
			get{return annotationFont;}
			set{if(value != null)annotationFont = value;}
		}
		public static Font ControlLimitLabelFont
		{
			get{return controlLimitLabelFont;}
			set{if(value != null)controlLimitLabelFont = value;}
		}
		/// <summary>
		/// Sets the label font only on entries that exist now; limits added later take
		/// controlLimitLabelFont in AddControlLimit instead. A null font changes nothing.
		/// </summary>
		public void SetControlLimitsLabelFont(Font limitfont)
		{
			if(limitfont != null)
			{
				for(int i=0;i< controlLimitData.Count;i++)
				{
					SPCControlPlotObjectData data=(SPCControlPlotObjectData) controlLimitData[i];
					data.LabelFont =limitfont;
				}
			}
		}
		/// <summary>
		/// The setter stores the mode and then writes it, together with the current
		/// linePlotStepMode, into every entry of ControlLimitData.
		/// </summary>
		public int ControlLineMode {
			get{return controlLineMode;}
			set
			{
				controlLineMode=value;
				for(int c=0;c<ControlLimitData.Count;c++)
				{
					SPCControlPlotObjectData controllimitdata = GetControlLimitData(c);
					controllimitdata.LimitMode= controlLineMode;
					controllimitdata.PlotLineStepMode = linePlotStepMode;
				}
			}
		}
		/// <summary>
		/// Writes three values through ChartData.SetControlLimitValue into this chart's base slots,
		/// so limitvalues needs at least three elements. Element 0 goes to the target slot, then
		/// lower, then upper.
		/// </summary>
		public void SetControlLimitValues(double[] limitvalues)
		{
			if(chartPosition==PRIMARY_CHART)
			{
				for(int i=0;i<3;i++)
				{
					parentSPCChartBase.ChartData.SetControlLimitValue(i, limitvalues[i]);
				}
			}
			else
			{
				for(int i=0;i<3;i++)
				{
					// The slot offset is 6 for the third chart and 3 for any other non-primary
					// position. For example, a secondary chart writes limitvalues[1] to slot 4.
					parentSPCChartBase.ChartData.SetControlLimitValue(((chartPosition==THIRD_CHART) ? 6 : 3)+i, limitvalues[i]);
				}
			}

		}
		public PhysicalCoordinates PPhysTransform1
		{
			get{return pPhysTransform1;}
		}
		public EventCoordinates PEventTransform1{get{return pEventTransform1;}}
		public Background GraphBackground{get{return graphBackground;}}
		public Background PlotBackground{get{return plotBackground;}}
		public Axis XAxis{get{return xAxis;}}
		public EventAxis XEventAxis{get{return xEventAxis;}}
		public LinearAxis YAxis1{get{return yAxis1;}}
		public LinearAxis YAxis2{get{return yAxis2;}}
		public  AxisLabels XAxisLab{get{return xAxisLab;}}
		public  EventAxisLabels XEventAxisLab{get{return xEventAxisLab;}}
		public  NumericAxisLabels YAxisLab{get{return yAxisLab;}}
		public  AxisTitle YAxisTitle{get{return yAxisTitle;}}
		public  AxisTitle XAxisTitle{get{return xAxisTitle;}}
		public  Grid XGrid{get{return xGrid;}}
		public  Grid YGrid{get{return yGrid;}}
		public  ChartTitle MainTitle{get{return mainTitle;}}
		public  ChartTitle SubHead{get{return subHead;}}
		public  ChartTitle Footer{get{return footer;}}
		public  SPCDataToolTip Datatooltip
		{
			get{return datatooltip;}
		}
		public  ChartSymbol ToolTipSymbol
		{
			get{return toolTipSymbol;}
		}
		public  Point2D AnnotationNudge
		{
			get{return annotationNudge;}
			set{annotationNudge=value;}
		}
		public System.Drawing.Color DefaultGraphBackgroundColor
		{
			get{return defaultGraphBackgroundColor;}
			set{defaultGraphBackgroundColor = value;}
		}
		public System.Drawing.Color DefaultPlotBackgroundColor
		{
			get{return defaultPlotBackgroundColor;}
			set{defaultPlotBackgroundColor=value;}
		}
		public ArrayList AnnotationArray{get{return annotationArray;}}
		public NumericLabel XValueTemplate
		{
			get{return xValueTemplate;}
			set{xValueTemplate = value;}
		}
		public NumericLabel YValueTemplate
		{
			get{return yValueTemplate;}
			set{yValueTemplate = value;}
		}
		public ChartText TextTemplate
		{
			get{return textTemplate;}
			set{textTemplate = value;}
		} 
		/// <summary>
		/// Writes into the existing array rather than allocating a new one, so Copy's element-wise
		/// copy and any shared readers keep seeing the same array.
		/// </summary>
		public void ResetDefaultZoneColors()
		{
			spcZoneColors[0] = Color.OrangeRed;
			spcZoneColors[1] = Color.LightGoldenrodYellow;
			spcZoneColors[2] = Color.LightGreen;
		}
		/// <summary>
		/// Resets the data held in each entry but removes nothing: controlLimitData and
		/// sampledDataData keep their length, and the zone colors return to their defaults.
		/// </summary>
		public void Reset()
		{
			processVariableData.Reset();
			processVariableData2.Reset();
			ResetDefaultZoneColors();
			int i;
			for(i=0;i<controlLimitData.Count;i++)
				((SPCControlPlotObjectData)controlLimitData[i]).Reset();
			for(i=0;i<sampledDataData.Count;i++)
				((SPCControlPlotObjectData) sampledDataData[i]).Reset();
			grandMeanData.Reset();
		}

		public SPCControlPlotObjectData ProcessVariableData{get{return processVariableData;}}
		
		public SPCControlPlotObjectData ProcessVariableData2{get{return processVariableData2;}}
		public ArrayList ControlLimitData{get{return controlLimitData;}}
		public ArrayList SampledDataData{get{return sampledDataData;}}
		public ArrayList AutoScaleArrayList{get{return autoScaleArrayList;}}
		public FrequencyHistogramChart FrequencyHistogramChart{get{return frequencyHistogramChart;}}
		public double HistogramStartPos
		{
			get{return histogramStartPos;}
			set{histogramStartPos=value;}
		}
		public double HistogramOffset
		{
			get{return histogramOffset;}
			set{histogramOffset=value;}
		}
		public int ChartValueSource
		{
			get{return chartValueSource;}
			set{chartValueSource = value;}
		}
		public int ChartValueIndex
		{
			get{return chartValueIndex;}
			set{chartValueIndex=value;}
		}
		public bool DisplayChart
		{
			get{return displayChart;}
			set{displayChart=value;}
		}
		public bool DisplayFrequencyHistogram
		{
			get{return displayFrequencyHistogram;}
			set{displayFrequencyHistogram=value;}
		}
	
		public int DefaultNumberControlLimits
		{
			get{return defaultNumberControlLimits;}
			set{defaultNumberControlLimits=value;}
		}
		public double MinY
		{
			get{return minY;}
			set{minY = value;}
		}
		public double MaxY
		{
			get{return maxY;}
			set{maxY = value;}
		}
		public int BatchStartValue
		{
			get{return batchStartValue;}
			set{batchStartValue=value;}
		}
		public int BatchStopValue
		{
			get{return batchStopValue;}
			set{batchStopValue=value;}
		}
		public int BatchIncrement
		{
			get{return batchIncrement;}
			set{batchIncrement=value;}
		}
		public bool PlotMeasurementValues
		{
			get{return plotMeasurementValues;}
			set{plotMeasurementValues=value;}
		}
		public int TimeIncrementMinutes
		{
			get{return timeIncrementMinutes;}
			set{timeIncrementMinutes=value;}
		}
		public int ControlLabelPosition {
			get{return controlLabelPosition;}
			set{controlLabelPosition=value;}
		}
		public SPCChartBase ParentSPCChartBase{get{return parentSPCChartBase;}set{parentSPCChartBase=value;}}
		public double HistogramMinWidth{get{return histogramMinWidth;}set{histogramMinWidth=value;}}
		/// <summary>
		/// The builder runs first so that the rule records exist; EnableNamedRules then applies
		/// ruleflags[i] to rule i of set 0.
		/// </summary>
		public void UseBasicRules(BoolArray ruleflags)
		{
			UseBasicRules();
			EnableNamedRules(0, ruleflags);
		}
		/// <summary>
		/// Rule set 0 touches only the three base records of this chart's slots and adds no new
		/// limits. Nothing happens when ChartData is null.
		/// </summary>
		public void UseBasicRules()
		{
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition==PRIMARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
				
					// Slot 1 is the lower limit and slot 2 the upper. Each is handed rule set 0,
					// its rule number, a true flag and chartPosition; the target gets the
					// two-argument form plus a fixed text, type and message.
					lcl3sigmalimitrecord.SetControlRule(0, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(0, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(0, 0);
					targetlimitrecord.ControlLimitText="Target";
					targetlimitrecord.ControlLimitType=SPC_CONTROL_TARGET;
					targetlimitrecord.AlarmMessage="Target";
					
				}
				else if(chartPosition==THIRD_CHART)
				{
					// Only UseBasicRules has a third-chart branch. The other named-rule builders
					// handle primary and secondary positions only and leave a third-chart object
					// untouched.
					SPCControlLimitRecord targetlimitrecord2=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[6];
					SPCControlLimitRecord lcl3sigmalimitrecord2=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[7];
					SPCControlLimitRecord ucl3sigmalimitrecord2=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[8];
				
					ucl3sigmalimitrecord2.SetControlRule(0, 2,true,chartPosition);
				
					// On the second and third charts the lower base record is set to target type
					// with blank text and message and ComparisonOperator false, so only the upper
					// base record carries rule 2.
					lcl3sigmalimitrecord2.ControlLimitText="";
					lcl3sigmalimitrecord2.SetControlRule(0, 0);
					lcl3sigmalimitrecord2.controlLimitType=SPC_CONTROL_TARGET;
			
					lcl3sigmalimitrecord2.ComparisonOperator=false;
					lcl3sigmalimitrecord2.AlarmMessage="";

					targetlimitrecord2.SetControlRule(0, 0);
					targetlimitrecord2.controlLimitType=SPC_CONTROL_TARGET;
					targetlimitrecord2.AlarmMessage="Target";
				}
				else if(chartPosition== SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
				
					ucl3sigmalimitrecord3.SetControlRule(0, 2,true,chartPosition);

					lcl3sigmalimitrecord3.ControlLimitText="";
					lcl3sigmalimitrecord3.SetControlRule(0, 0);
					lcl3sigmalimitrecord3.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord3.ComparisonOperator=false;
					lcl3sigmalimitrecord3.AlarmMessage="";

					targetlimitrecord3.SetControlRule(0, 0);
					targetlimitrecord3.controlLimitType=SPC_CONTROL_TARGET;
					targetlimitrecord3.AlarmMessage="Target";
				}
			}
		}
		/// <summary>
		/// Clears only this object's plot entries. The records in ChartData.controlLimitValues stay
		/// there, and the zone colors go back to their defaults.
		/// </summary>
		public void RemoveAllLimits()
		{
			ResetDefaultZoneColors();
			controlLimitData.Clear();
		}
		/// <summary>
		/// Goes over at most the first three entries, which are the base target, lower and upper
		/// limits in InitSPCChartObjects' order, and skips any entry whose record is target-typed.
		/// The display flag sets line and label visibility; the check flag sets the record's alarm.
		/// </summary>
		public void EnableDefaultLimits(bool enablelimitcheck, bool enablelimitdisplay)
		{
			
			SPCControlPlotObjectData limitdata=null;
			for(int i=0;i<System.Math.Min(3,controlLimitData.Count);i++)
			{
						limitdata=(SPCControlPlotObjectData)controlLimitData[i];
						if(limitdata.controlLimitRecord.ControlLimitType!=SPCChartObjects.SPC_CONTROL_TARGET)
						{
							limitdata.Enable=enablelimitdisplay;
							limitdata.controlLimitRecord.AlarmEnable=enablelimitcheck;
							limitdata.LabelLimit=enablelimitdisplay;
						}
			}
		}
		/// <summary>
		/// The builder runs before EnableNamedRules(1, ...), so the flags act on the records it has
		/// just set up.
		/// </summary>
		public void UseWERuntimeRules(BoolArray ruleflags)
		{
			UseWERuntimeRules();
			EnableNamedRules(1, ruleflags);
		}
		/// <summary>
		/// Rule set 1. On the primary chart it sets rules 0–2 on the base records and adds zone
		/// pairs: 2-sigma for rules 3/4, 1-sigma for rules 5/6, and 0-sigma for rules 7/8 with
		/// their lines hidden. On the secondary chart it adds upper-side limits only.
		/// </summary>
		public void UseWERuntimeRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition==PRIMARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(1, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(1, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(1, 0,true,chartPosition);
					// All new records watch the calculated value chosen by chartValueIndex. They
					// are created with a limit value of 0.0, and their rule setup is left to
					// SetControlRule.
					SPCCalculatedValueRecord xbarvar = (SPCCalculatedValueRecord)controller.calculatedValues[chartValueIndex]; 
			
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: WECO Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: WECO Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(1, 3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(1, 4,true,chartPosition);
					// The sigma argument (2.0 here, 1.0 for the next pair) is stored on the record
					// by AddControlLimit and is what the duplicate-line check compares.
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: WECO Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: WECO Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(1, 5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(1, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: WECO Upper Limit Rule #8 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: WECO Lower Limit Rule #7 Violation");
					
					lcl0sigmalimitrecord.SetControlRule(1, 7,true,chartPosition);
					ucl0sigmalimitrecord.SetControlRule(1, 8,true,chartPosition);
					// The false argument adds the 0-sigma records as alarm conditions with their
					// line and label hidden, so the target line is not drawn a second time.
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					// Secondary-chart branch: rule 2 on the upper base record, the lower base
					// record blanked into a target-type entry, then new upper 2-sigma (rule 4) and
					// 1-sigma (rule 6) limits.
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
									
					ucl3sigmalimitrecord.SetControlRule(1, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(1, 0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					targetlimitrecord.SetControlRule(1, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar = ( SPCCalculatedValueRecord)controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: WECO Upper Limit Rule #2 Violation");
					ucl2sigmalimitrecord.SetControlRule(1, 4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: WECO Upper Limit Rule #4 Violation");
					ucl1sigmalimitrecord.SetControlRule(1, 6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					// This record is built with the lower type but plotted in the
					// UPPER_CONTROL_LIMIT_0 slot with no line; it carries rule 8 of set 1.
					SPCControlLimitRecord mrbarlimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Secondary Chart: WECO Upper Limit Rule #6 Violation");
						 mrbarlimitrecord.SetControlRule(1, 8,true,chartPosition);		
					AddAdditionalControlLimit(mrbarlimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				
				}
			}
			
		}
		/// <summary>
		/// Switches the alarm of one rule record found by GetNamedControlRuleRecord.
		/// </summary>
		public void EnableNamedRule(int ruleset, int rulenum, bool ruleflag)
		{
			// The bound tested is the total number of limit records in ChartData, not the size of
			// the rule set, so any rule number at or past that count is silently ignored.
			if(rulenum < parentSPCChartBase.ChartData.controlLimitValues.Count)
			{
				SPCControlLimitRecord rule = parentSPCChartBase.ChartData.GetNamedControlRuleRecord(ruleset, rulenum);
				rule.alarmEnable=ruleflag;
			}
		}
		/// <summary>
		/// Flag i goes to rule i, starting at rule 0. An empty array changes nothing, and flags
		/// beyond the count of limit records are ignored by EnableNamedRule.
		/// </summary>
		public void EnableNamedRules(int ruleset, BoolArray ruleflags)
		{
			for(int i=0;i<ruleflags.Length;i++)
			{
				EnableNamedRule(ruleset,i, ruleflags[i]);
			}
		}
		/// <summary>
		/// Decides whether a rule added through AddControlRule gets a visible line. Sets 0, 1, 7, 8
		/// and 9 show rules 0–6; set 4 shows rules 0–2; set 5 shows rules 0–6 and 11; set 6 shows
		/// rules 0–10. Any other ruleset returns false.
		/// </summary>
		protected bool ControlRuleDisplayLineCalc(int ruleset, int rulenum)
		{
			bool displaycontrollimit=false;


			switch(ruleset)
			{
				case 0:
					displaycontrollimit=( rulenum< 7);
					break;

				case 1:
					displaycontrollimit=(rulenum < 7);
					break;

				case 2:
					// For sets 2 and 3, rules 0–6 pass, and so do 10 and 12. For rule 9,
					// rulenum>=7 && rulenum!=10 is true, so the negation is false and 9!=12,
					// giving false.
					displaycontrollimit=!(rulenum>= 7 && rulenum!=10) || rulenum==12;
					break;
				
				case 3:
					displaycontrollimit=!(rulenum>= 7 && rulenum!=10) || rulenum==12;
					break;
				
				case 4:
					displaycontrollimit=(rulenum<3);
					break;

				case 5:
					displaycontrollimit=(rulenum< 7) || rulenum==11;
					break;

				case 6:
					displaycontrollimit=(rulenum< 11);
					break;

				case 7:
					displaycontrollimit=(rulenum<7);
					break;

				case 8:
					displaycontrollimit=(rulenum<7);
					break;

				case 9:
					displaycontrollimit=(rulenum<7);
					break;

			}
			return displaycontrollimit;

		}

		/// <summary>
		/// Turns the signed sigma in column 4 of the rule table row into a plotting slot: positive
		/// values map to the upper types, negative values to the lower types, and 0 to the target.
		/// </summary>
		protected int GetControlLimitLineType(int ruleset, int rulenum)
		{
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			
			SPCCalculatedValueRecord xbarvar =(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
			int[,] controlrulearray=SPCControlLimitRecord.GetControlRuleArray(ruleset);
			// For example, a row whose column 4 holds -2 returns SPC_LOWER_CONTROL_LIMIT_2 (3),
			// and one holding 1 returns SPC_UPPER_CONTROL_LIMIT_1 (6).
			int sigmadeviation= controlrulearray[rulenum,4];
			int controllimitlinetype=0;
			switch(sigmadeviation)
			{
				case 3:
					controllimitlinetype=SPC_UPPER_CONTROL_LIMIT_3;
					break;

				case 2:
					controllimitlinetype=SPC_UPPER_CONTROL_LIMIT_2;
					break;
				case 1:
					controllimitlinetype=SPC_UPPER_CONTROL_LIMIT_1;
					break;

				case -3:
					controllimitlinetype=SPC_LOWER_CONTROL_LIMIT_3;
					break;
				case -2:
					controllimitlinetype=SPC_LOWER_CONTROL_LIMIT_2;
					break;
				case -1:
					controllimitlinetype=SPC_LOWER_CONTROL_LIMIT_1;
					break;
				case 0:
					controllimitlinetype=SPC_CONTROL_TARGET;
					break;
				// Any sigma outside -3..3 leaves the result at 0, which is the target slot.
				default:
					break;
			}
			return controllimitlinetype;
		}
		/// <summary>
		/// Adds one rule from a named rule table as a new limit record. The record's sigma comes
		/// from the table, its visibility from ControlRuleDisplayLineCalc and its plotting slot
		/// from GetControlLimitLineType.
		/// </summary>
		public int AddControlRule(int ruleset, int rulenum)
		{
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			SPCCalculatedValueRecord xbarvar         =(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
			int[,] controlrulearray=SPCControlLimitRecord.GetControlRuleArray(ruleset);
			// Only the size of the sigma is passed on as the sigma level; which side the limit is
			// on comes from the line type instead.
			double sigmadeviation= System.Math.Abs(controlrulearray[rulenum,4]);
			int controllimittype=controlrulearray[rulenum,1];
			// The type, 0.0 value and texts given here are placeholders that the following
			// SetControlRule call is expected to fill from the rule table.
			SPCControlLimitRecord rulerecord=new SPCControlLimitRecord(controller, 
				xbarvar, 
				SPC_UPPER_CONTROL_LIMIT,
				0.0, 
				"Short", 
				"Long Display String");
			rulerecord.SetControlRule(ruleset, rulenum,true,chartPosition);
			bool displaycontrollimit=ControlRuleDisplayLineCalc(ruleset, rulenum);
			
			int controllimitlinetype=GetControlLimitLineType(ruleset, rulenum);
			AddAdditionalControlLimit(rulerecord,controllimitlinetype,sigmadeviation,displaycontrollimit);
			
			//Add phantom alarm conditions
			int index=parentSPCChartBase.ChartData.controlLimitValues.Count;
			// When the rule's line is shown and the record reports a phantom limit, rule 5 of the
			// same set is added through the three-argument overload. The last record in the list,
			// read back from its return value minus one, then has its alarm turned off, so it
			// draws a line but raises no alarm.
			if(displaycontrollimit)
			{
				if(rulerecord.HasPhantomControlLimit())
				{
					int controlrule=5;
					int index2=AddControlRule(ruleset,controlrule,true)-1;
					rulerecord=parentSPCChartBase.ChartData.GetControlLimitRecord(index2);
					rulerecord.alarmEnable=false;
				}
			}
			// Returns the record count taken right after this rule was added and before any
			// phantom record, so a newly appended rule record sits at the returned value minus
			// one.
			return index;
		}
		/// <summary>
		/// Same as the two-argument overload, except that the caller's displaylimitline can also
		/// hide the line. The phantom rule-5 record added below comes through this overload with
		/// true.
		/// </summary>
		public int AddControlRule(int ruleset, int rulenum, bool displaylimitline)
		{
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
			int[,] controlrulearray=SPCControlLimitRecord.GetControlRuleArray(ruleset);
			double sigmadeviation= System.Math.Abs(controlrulearray[rulenum,4]);
			int controllimittype=controlrulearray[rulenum,1];
			SPCControlLimitRecord rulerecord=new SPCControlLimitRecord(controller, 
				xbarvar, 
				SPC_UPPER_CONTROL_LIMIT,
				0.0, 
				"Short", 
				"Long Display String");
			rulerecord.SetControlRule(ruleset, rulenum,true,chartPosition);
			// A line is shown only when the rule table allows it and the caller asks for it; both
			// sides are always evaluated.
			bool displaycontrollimit=ControlRuleDisplayLineCalc(ruleset, rulenum)&displaylimitline;
			int controllimitlinetype=GetControlLimitLineType(ruleset, rulenum);
			AddAdditionalControlLimit(rulerecord,controllimitlinetype,sigmadeviation,displaycontrollimit);

			//Add phantom alarm conditions
			int index=parentSPCChartBase.ChartData.controlLimitValues.Count;
			if(displaycontrollimit)
			{
				if(rulerecord.HasPhantomControlLimit())
				{
					int controlrule=5;
					int index2=AddControlRule(ruleset,controlrule,true)-1;
					rulerecord=parentSPCChartBase.ChartData.GetControlLimitRecord(index2);
					rulerecord.alarmEnable=false;
				}
			}
			return index;
		}
		/// <summary>
		/// A template value of 1 selects the lower zone types and any other value the upper ones.
		/// The sigma is made absolute and truncated, so 2.7 with template 1 gives
		/// SPC_LOWER_CONTROL_LIMIT_2 (3). A truncated value of 0 or above 3 returns 0, the target
		/// type.
		/// </summary>
		private int MapSigmaValueToLimitType(int template, double sigma)
		{
			int abssigmavalue=(int)System.Math.Abs(sigma);
			int limittype=0;
			switch(abssigmavalue)
			{
				case 3:
					if(template==1)
						limittype=SPC_LOWER_CONTROL_LIMIT_3;
					else
						limittype=SPC_UPPER_CONTROL_LIMIT_3;
					break;
				case 2:
					if(template==1)
						limittype=SPC_LOWER_CONTROL_LIMIT_2;
					else
						limittype=SPC_UPPER_CONTROL_LIMIT_2;
					break;
				case 1:
					if(template==1)
						limittype=SPC_LOWER_CONTROL_LIMIT_1;
					else
						limittype=SPC_UPPER_CONTROL_LIMIT_1;
					break;
			}
			return limittype;
		}
		/// <summary>
		/// Builds a custom rule from a template, two count parameters and a sigma level instead of
		/// a named rule table. The record is set up through its template methods before it is
		/// added.
		/// </summary>
		public int AddControlRule(int template,int n, int m, double sigmavalue, bool displaylimitline)
		{
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
			SPCControlLimitRecord rulerecord=new SPCControlLimitRecord(controller, 
				xbarvar, 
				SPC_LOWER_CONTROL_LIMIT,
				0.0, 
				"Short", 
				"Long Display String");
			// The parameters reach SetCustomRuleParameters in the order m, then n. Both LimitSigma
			// and LimitSigmaNum receive the signed sigma value, but the line type uses its
			// absolute size.
			rulerecord.SetCustomRuleParameters(m,n);
			rulerecord.spcRuleTemplate=template;
			rulerecord.LimitSigmaNum=rulerecord.LimitSigma=sigmavalue;
			rulerecord.AssignLimitPropertiesBasedOnTemplate(template);
			rulerecord.BuildTemplateStrings(chartPosition);
			int controllimitlinetype=MapSigmaValueToLimitType(template, sigmavalue);
			AddAdditionalControlLimit(rulerecord,controllimitlinetype,sigmavalue,displaylimitline);
			int index=parentSPCChartBase.ChartData.controlLimitValues.Count;
			// When the line is shown and the record reports a phantom limit, a second record with
			// template 1 and parameters (1,1) is added at the same sigma. Its alarm is turned off
			// after it is added.
			if(displaylimitline)
			{
				if(rulerecord.HasPhantomControlLimit())
				{
					rulerecord=new SPCControlLimitRecord(controller, 
						xbarvar, 
						SPC_LOWER_CONTROL_LIMIT,
						0.0, 
						"Short", 
						"Long Display String");
					rulerecord.SetCustomRuleParameters(1,1);
					rulerecord.spcRuleTemplate=1;
					rulerecord.LimitSigmaNum=rulerecord.LimitSigma=sigmavalue;
					rulerecord.AssignLimitPropertiesBasedOnTemplate(template);
					rulerecord.BuildTemplateStrings(chartPosition);
					// The slot is one below the first record's. For example, template 2 with sigma
					// 2 first maps to SPC_UPPER_CONTROL_LIMIT_2 (4), so the second record uses 3,
					// which is SPC_LOWER_CONTROL_LIMIT_2.
					controllimitlinetype=MapSigmaValueToLimitType(template, sigmavalue)-1;
					AddAdditionalControlLimit(rulerecord,controllimitlinetype,sigmavalue,displaylimitline);
					rulerecord.alarmEnable=false;
				}
			}
			return index;
		}
		/// <summary>
		/// Selects a builder by rule-set number: 0 basic, 1 WE runtime, 2 WE runtime plus
		/// supplemental, 3 Nelson, 4 AIAG, 5 Juran, 6 Hughes, 7 Gitlow, 8 Duncan, 9 Westgard. Any
		/// other value does nothing.
		/// </summary>
		public void UseNamedRuleSet(int ruleset)
		{
			switch(ruleset)
			{
				case 0:
					UseBasicRules();
					break;

				case 1:
					UseWERuntimeRules();
					break;

				case 2:
					UseWERuntimeAndSupplementalRules();
					break;

				case 3:
					UseNelsonRules();
					break;
						
				case 4:
					UseAIAGRules();
					break;

				case 5:
					UseJuranRules();
					break;

				case 6:
					UseHughesRules();
					break;

				case 7:
					UseGitlowRules();
					break;

				case 8:
					UseDuncanRules();
					break;

				case 9:
					UseWestgardRules();
					break;
			}
		}
		/// <summary>
		/// Each case calls the flag-taking overload, which builds the records first and then
		/// applies ruleflags to the same rule set. GetInitializedRuleBoolArray returns an array of
		/// the matching length.
		/// </summary>
		public void UseNamedRuleSet(int ruleset, BoolArray ruleflags)
		{
			switch(ruleset)
			{
				case 0:
					UseBasicRules(ruleflags);
					break;

				case 1:
					UseWERuntimeRules(ruleflags);
					break;

				case 2:
					UseWERuntimeAndSupplementalRules(ruleflags);
					break;

				case 3:
					UseNelsonRules(ruleflags);
					break;
						
				case 4:
					UseAIAGRules(ruleflags);
					break;

				case 5:
					UseJuranRules(ruleflags);
					break;

				case 6:
					UseHughesRules(ruleflags);
					break;

				case 7:
					UseGitlowRules(ruleflags);
					break;

				case 8:
					UseDuncanRules(ruleflags);
					break;

				case 9:
					UseWestgardRules(ruleflags);
					break;
			}
		}
		public void UseWERuntimeAndSupplementalRules(BoolArray ruleflags)
		{
			UseWERuntimeAndSupplementalRules();
			EnableNamedRules(2, ruleflags);
		}
		/// <summary>
		/// Rule set 2. The primary chart gets the same base and zone limits as set 1, plus four
		/// pattern records (trend, inside 1-sigma, alternating, outside 1-sigma) for rules 9–12.
		/// The secondary chart gets upper 2-sigma, 1-sigma and 0-sigma limits.
		/// </summary>
		public void UseWERuntimeAndSupplementalRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition==PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar         =(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(2, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(2, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(2, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: WECO Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: WECO Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(2, 3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(2, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: WECO Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: WECO Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(2,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(2, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: WECO Lower Limit Rule #7 Violation");
					lcl0sigmalimitrecord.SetControlRule(2, 7,true,chartPosition);
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: WECO Upper Limit Rule #8 Violation");
					ucl0sigmalimitrecord.SetControlRule(2, 8,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					// The pattern records use the trending, stratification, oscillation and beyond
					// limit types from SPCControlLimitRecord and are created with a 0.0 value,
					// like the zone records.
					SPCControlLimitRecord trendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: WECO Trend Rule #9 Violation");
					SPCControlLimitRecord osrecord1=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_STRATIFICATION_LIMIT,
						0.0,
						"INSIDE 1-S",
						"Primary Chart: WECO Inside 1-sigma Rule #10 Violation");
					SPCControlLimitRecord altrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_OSCILLATION_LIMIT,
						0.0,
						"ALTERNATING",
						"Primary Chart: WECO Alternating Rule #11 Violation");
					SPCControlLimitRecord osrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_BEYOND_LIMIT,
						0.0,
						"OUTSIDE 1-S",
						"Primary Chart: WECO Outside 1-sigma Rule #12 Violation");
			
				
					trendrecord.SetControlRule(2, 9,true,chartPosition);
					osrecord1.SetControlRule(2, 10,true,chartPosition);
					altrecord.SetControlRule(2, 11,true,chartPosition);
					osrecord2.SetControlRule(2, 12,true,chartPosition);
					// The literal 6 equals SPC_UPPER_CONTROL_LIMIT_1. With addlines false these
					// records take part in alarm checking but draw neither a line nor a label.
					AddAdditionalControlLimit(trendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(osrecord1,6,lcl1sigma,false);
					AddAdditionalControlLimit(altrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(osrecord2,6,lcl1sigma,false);
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(2, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(2,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(2, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar = ( SPCCalculatedValueRecord)controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: WECO Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord.SetControlRule(2,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: WECO Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord.SetControlRule(2,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord mrbarlimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Secondary Chart: WECO Upper Limit Rule #8 Violation");
					mrbarlimitrecord.SetControlRule(2, 8,true,chartPosition);		
					AddAdditionalControlLimit(mrbarlimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				
				}
			}
			
		}
		/// <summary>
		/// The array length is the number of rows in the rule table for that set, so index i lines
		/// up with rule i in EnableNamedRules. Every element starts at initialvalue.
		/// </summary>
		public BoolArray GetInitializedRuleBoolArray(int ruleset, bool initialvalue)
		{
			int[,] controlrulearray=SPCControlLimitRecord.GetControlRuleArray(ruleset);
			BoolArray flags=new BoolArray(controlrulearray.GetLength(0));
			for(int i=0;i<flags.Length;i++)
				flags[i]=initialvalue;
			return flags;
		}
		public void UseNelsonRules(BoolArray ruleflags)
		{
			UseNelsonRules();
			EnableNamedRules(3, ruleflags);
		}
		/// <summary>
		/// Rule set 3 follows the same layout as set 2 on both charts, with Nelson texts in the
		/// messages. The primary chart gets base rules 0–2, zone pairs for rules 3–8 and pattern
		/// records for rules 9–12.
		/// </summary>
		public void UseNelsonRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition==PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar= (SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(3, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(3, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(3, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Nelson Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Nelson Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(3, 3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(3, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Nelson Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Nelson Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(3,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(3, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Nelson Upper Limit Rule #8 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Nelson Lower Limit Rule #7 Violation");
					lcl0sigmalimitrecord.SetControlRule(3, 7,true,chartPosition);
					ucl0sigmalimitrecord.SetControlRule(3, 8,true,chartPosition);
					
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					SPCControlLimitRecord trendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Nelson Trend Rule #9 Violation");
					SPCControlLimitRecord osrecord1=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_STRATIFICATION_LIMIT,
						0.0,
						"INSIDE 1-S",
						"Primary Chart: Nelson Inside 1-sigma Rule #10 Violation");
					SPCControlLimitRecord altrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_OSCILLATION_LIMIT,
						0.0,
						"ALTERNATING",
						"Primary Chart: Nelson Alternating Rule #11 Violation");
					SPCControlLimitRecord osrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_BEYOND_LIMIT,
						0.0,
						"OUTSIDE 1-S",
						"Primary Chart: Nelson Outside 1-sigma Rule #12 Violation");
			
				
					trendrecord.SetControlRule(3, 9,true,chartPosition);
					osrecord1.SetControlRule(3, 10,true,chartPosition);
					altrecord.SetControlRule(3, 11,true,chartPosition);
					osrecord2.SetControlRule(3, 12,true,chartPosition);
					AddAdditionalControlLimit(trendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(osrecord1,6,lcl1sigma,false);
					AddAdditionalControlLimit(altrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(osrecord2,6,lcl1sigma,false);

				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(3, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(3,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(3, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar = ( SPCCalculatedValueRecord)controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Nelson Upper Limit Rule #4 Violation");
						ucl2sigmalimitrecord.SetControlRule(3,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Nelson Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord.SetControlRule(3,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					// Only element 0 of this three-element array is filled and added; it takes
					// rule 8 in the UPPER_CONTROL_LIMIT_0 slot with no line.
					SPCControlLimitRecord []mrbarlimitrecord=new SPCControlLimitRecord[3];
					mrbarlimitrecord[0]=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Secondary Chart: Nelson Upper Limit Rule #8 Violation");
						mrbarlimitrecord[0].SetControlRule(3, 8,true,chartPosition);		
					AddAdditionalControlLimit(mrbarlimitrecord[0],SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				}

			}
			
		}
		public void UseAIAGRules(BoolArray ruleflags)
		{
			UseAIAGRules();
			EnableNamedRules(4, ruleflags);
		}
		/// <summary>
		/// Rule set 4. The primary chart gets its base rules 0–2, a hidden 0-sigma pair for rules
		/// 3/4 and hidden decreasing/increasing trend records for rules 5/6. The secondary chart
		/// gets a visible upper 2-sigma limit for rule 4 and the same two trend records.
		/// </summary>
		public void UseAIAGRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition==PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(4, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(4, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(4, 0,true,chartPosition);
	
					// In this set rules 3 and 4 are the 0-sigma pair, unlike the WE-style sets
					// where those numbers are the 2-sigma pair.
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: AIAG Upper Limit Rule #4 Violation");
					ucl0sigmalimitrecord.SetControlRule(4, 4,true,chartPosition);
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: AIAG Lower Limit Rule #3 Violation");
					
					lcl0sigmalimitrecord.SetControlRule(4,3,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: AIAG Decreasing Trend Rule #5 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: AIAG Increasing Trend Rule #6 Violation");
					
					decrtrendrecord.SetControlRule(4, 5,true,chartPosition);
					incrtrendrecord.SetControlRule(4, 6,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(4, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(4,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(4, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: AIAG Upper Limit Rule #2 Violation");
					ucl2sigmalimitrecord.SetControlRule(4,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Secondary Chart: AIAG Decreasing Trend Rule #5 Violation");
					decrtrendrecord.SetControlRule(4,5,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);

					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						 "Secondary Chart: AIAG Increasing Trend Rule #6 Violation");
					incrtrendrecord.SetControlRule(4, 6,true,chartPosition);		
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
				
				}
			}
			
		}

		public void UseJuranRules(BoolArray ruleflags)
		{
			UseJuranRules();
			EnableNamedRules(5, ruleflags);
		}
		/// <summary>
		/// Rule set 5. The primary chart gets 2-sigma limits for rules 3/4, 1-sigma for 5/6, trends
		/// for 7/8, a hidden 0-sigma pair for 9/10 and an outside 1-sigma record for rule 11. The
		/// secondary chart gets the upper-side counterparts plus rules 7, 8, 10 and 11.
		/// </summary>
		public void UseJuranRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition== PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(5, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(5, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(5, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Juran Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Juran Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(5,3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(5, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Juran Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Juran Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(5,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(5, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Juran Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Juran Increasing Trend Rule #8 Violation");
					decrtrendrecord.SetControlRule(5,7,true,chartPosition);
					incrtrendrecord.SetControlRule(5, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Juran Upper Limit Rule #10 Violation");
					ucl0sigmalimitrecord.SetControlRule(5,10,true,chartPosition);
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Juran Lower Limit Rule #9 Violation");
					lcl0sigmalimitrecord.SetControlRule(5, 9,true,chartPosition);
					// The literals 7 and 8 are SPC_LOWER_CONTROL_LIMIT_0 and
					// SPC_UPPER_CONTROL_LIMIT_0.
					AddAdditionalControlLimit(lcl0sigmalimitrecord,7,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,8,lcl1sigma,false);
					
					SPCControlLimitRecord outsidelimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_BEYOND_LIMIT,
						0.0,
						"OUTSIDE 1-S",
						"Primary Chart: Juran Outside 1-sigma Rule #11 Violation");
					outsidelimitrecord.SetControlRule(5,11,true,chartPosition);
					AddAdditionalControlLimit(outsidelimitrecord,6,lcl1sigma,false);
		
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(5, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(5,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(5, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar= (SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Juran Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord.SetControlRule(5,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Juran Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord.SetControlRule(5,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						"Secondary Chart: Juran Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						 "Secondary Chart: Juran Increasing Trend Rule #8 Violation");

					decrtrendrecord.SetControlRule(5, 7,true,chartPosition);
					incrtrendrecord.SetControlRule(5, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);

					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Secondary Chart: Juran Upper Limit Rule #10 Violation");
					ucl0sigmalimitrecord.SetControlRule(5,10,true,chartPosition);		
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					SPCControlLimitRecord outsidelimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_BEYOND_LIMIT,
						0.0,
 						"OUTSIDE 1-S",
						"Secondary Chart: Juran Outside 1-sigma Rule #11 Violation");
					outsidelimitrecord.SetControlRule(5,11,true,chartPosition);
					AddAdditionalControlLimit(outsidelimitrecord,6,lcl1sigma,false);

				
				}
			}
			
		}
		public void UseHughesRules(BoolArray ruleflags)
		{
			UseHughesRules();
			EnableNamedRules(6, ruleflags);
		}
		/// <summary>
		/// Rule set 6 has the most records. On the primary chart, 2-sigma rules 3/4 and 1-sigma
		/// rules 9/10 are drawn, while rules 5–8, the trends 11/12 and the 0-sigma rules 13–16 are
		/// added with hidden lines.
		/// </summary>
		public void UseHughesRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition== PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];

					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(6, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(6, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(6, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Hughes Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Hughes Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(6,3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(6, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Hughes Upper Limit Rule #10 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Hughes Lower Limit Rule #9 Violation");
					lcl1sigmalimitrecord.SetControlRule(6, 9,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(6, 10,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Hughes Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord2=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Hughes Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord2.SetControlRule(6,5,true,chartPosition);
					ucl1sigmalimitrecord2.SetControlRule(6,6,true,chartPosition);
					// These records carry "S1" labels but are added in the 2-sigma slots with
					// sigma 2.0 and no line, so they raise alarms without adding any visible line.
					AddAdditionalControlLimit(lcl1sigmalimitrecord2,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma,false);
					AddAdditionalControlLimit(ucl1sigmalimitrecord2,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);

					SPCControlLimitRecord ucl1sigmalimitrecord3=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Hughes Upper Limit Rule #8 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord3=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Hughes Lower Limit Rule #7 Violation");
					lcl1sigmalimitrecord3.SetControlRule(6,7,true,chartPosition);
					ucl1sigmalimitrecord3.SetControlRule(6,8 ,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord3,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma,false);
					AddAdditionalControlLimit(ucl1sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);


					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Hughes Decreasing Trend Rule #11 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Hughes Increasing Trend Rule #12 Violation");
					decrtrendrecord.SetControlRule(6,11,true,chartPosition);
					incrtrendrecord.SetControlRule(6,12,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Hughes Upper Limit Rule #14 Violation");
					ucl0sigmalimitrecord.SetControlRule(6,14,true,chartPosition);
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Hughes Lower Limit Rule #13 Violation");
					lcl0sigmalimitrecord.SetControlRule(6, 13,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					

					SPCControlLimitRecord ucl0sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Hughes Upper Limit Rule #16 Violation");
					ucl0sigmalimitrecord2.SetControlRule(6,16,true,chartPosition);
					SPCControlLimitRecord lcl0sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Hughes Lower Limit Rule #15 Violation");
					lcl0sigmalimitrecord2.SetControlRule(6, 15,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord2,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord2,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
	
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCCalculatedValueRecord mrvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(6, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(6,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					targetlimitrecord.SetControlRule(6, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Hughes Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord.SetControlRule(6,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Hughes Upper Limit Rule #10 Violation");
					ucl1sigmalimitrecord.SetControlRule(6,10,true,chartPosition);
					// Unlike the primary branch, the secondary 1-sigma limit for rule 10 is added
					// with its line hidden; only the 2-sigma limit for rule 4 is drawn on this
					// chart.
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma,false);

					SPCControlLimitRecord ucl1sigmalimitrecord2=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "UCL-S1",
						"Secondary Chart: Hughes Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord2.SetControlRule(6,        6,true,chartPosition);
					AddAdditionalControlLimit(ucl1sigmalimitrecord2,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);

					SPCControlLimitRecord ucl1sigmalimitrecord3=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Hughes Upper Limit Rule #8 Violation");
					ucl1sigmalimitrecord3.SetControlRule(6,8,true,chartPosition);
					AddAdditionalControlLimit(ucl1sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);


					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
 						"TREND",
						"Secondary Chart: Hughes Decreasing Trend Rule #11 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						 "Secondary Chart: Hughes Increasing Trend Rule #12 Violation");

					decrtrendrecord.SetControlRule(6, 11,true,chartPosition);
					incrtrendrecord.SetControlRule(6, 12,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);

					SPCControlLimitRecord ucl0sigmalimitrecord3=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Secondary Chart: Hughes Upper Limit Rule #14 Violation");
					ucl0sigmalimitrecord3.SetControlRule(6,14,true,chartPosition);
					AddAdditionalControlLimit(ucl0sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					SPCControlLimitRecord ucl0sigmalimitrecord4=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
 						"Target",
						"Secondary Chart: Hughes Upper Limit Rule #16 Violation");
					ucl0sigmalimitrecord4.SetControlRule(6,16,true,chartPosition);
					AddAdditionalControlLimit(ucl0sigmalimitrecord4,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				}
			}
		}
		public void UseGitlowRules(BoolArray ruleflags)
		{
			UseGitlowRules();
			EnableNamedRules(7, ruleflags);
		}
		/// <summary>
		/// Rule set 7. The primary chart gets 2-sigma rules 3/4, 1-sigma rules 5/6, trends 7/8 and
		/// hidden 0-sigma rules 9/10. The secondary chart gets upper limits for rules 4 and 6,
		/// trends 7/8 and a hidden rule 10.
		/// </summary>
		public void UseGitlowRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition== PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(7, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(7, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(7, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Gitlow Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Gitlow Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(7, 3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(7, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Gitlow Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Gitlow Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(7,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(7, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Gitlow Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Gitlow Increasing Trend Rule #8 Violation");
					decrtrendrecord.SetControlRule(7,7,true,chartPosition);
					incrtrendrecord.SetControlRule(7, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Gitlow Upper Limit Rule #10 Violation");
					ucl0sigmalimitrecord.SetControlRule(7,10,true,chartPosition);
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Gitlow Lower Limit Rule #9 Violation");
					lcl0sigmalimitrecord.SetControlRule(7, 9,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
				
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(7, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(7,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(7, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar= (SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Gitlow Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord.SetControlRule(7,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Gitlow Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord.SetControlRule(7,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						"Secondary Chart: Gitlow Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						 "Secondary Chart: Gitlow Increasing Trend Rule #8 Violation");

					decrtrendrecord.SetControlRule(7, 7,true,chartPosition);
					incrtrendrecord.SetControlRule(7, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);

					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Secondary Chart: Gitlow Upper Limit Rule #10 Violation");
					ucl0sigmalimitrecord.SetControlRule(7,10,true,chartPosition);		
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
				}
			}
		}
		public void UseDuncanRules(BoolArray ruleflags)
		{
			UseDuncanRules();
			EnableNamedRules(8, ruleflags);
		}
		/// <summary>
		/// Rule set 8 is like set 7 without the 0-sigma records. The primary chart gets zone rules
		/// 3–6 and trends 7/8; the secondary chart gets upper rules 4 and 6 and the two trends.
		/// </summary>
		public void UseDuncanRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition== PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(8, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(8, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(8, 0,true,chartPosition);
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Duncan Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Duncan Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(8,3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(8, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Duncan Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Duncan Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(8,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(8, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Duncan Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Duncan Increasing Trend Rule #8 Violation");
					decrtrendrecord.SetControlRule(8,7,true,chartPosition);
					incrtrendrecord.SetControlRule(8, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					

				
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord.SetControlRule(8, 2,true,chartPosition);
					lcl3sigmalimitrecord.ControlLimitText="";
					lcl3sigmalimitrecord.SetControlRule(8,0);
					lcl3sigmalimitrecord.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord.ComparisonOperator=false;
					lcl3sigmalimitrecord.AlarmMessage="";
					
					targetlimitrecord.SetControlRule(8, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar= (SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Duncan Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord.SetControlRule(8,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Duncan Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord.SetControlRule(8,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord decrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						"Secondary Chart: Duncan Decreasing Trend Rule #7 Violation");
					SPCControlLimitRecord incrtrendrecord=new SPCControlLimitRecord(controller,
						mrvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						 "TREND",
						 "Secondary Chart: Duncan Increasing Trend Rule #8 Violation");

					decrtrendrecord.SetControlRule(8, 7,true,chartPosition);
					incrtrendrecord.SetControlRule(8, 8,true,chartPosition);
					AddAdditionalControlLimit(decrtrendrecord,6,lcl1sigma,false);
					AddAdditionalControlLimit(incrtrendrecord,6,lcl1sigma,false);
					
				}
			}
		}
		public void UseWestgardRules(BoolArray ruleflags)
		{
			UseWestgardRules();
			EnableNamedRules(9, ruleflags);
		}
		/// <summary>
		/// Rule set 9. The primary chart gets base rules 0–2 and zone rules 3–8, an alternating
		/// record (rule 9), a trend record (rule 10), hidden 2-sigma pairs for rules 11–16 and
		/// hidden 0-sigma pairs for rules 17–24. The final loop then turns off the alarms of rules
		/// 10–24.
		/// </summary>
		public void UseWestgardRules()
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				if(chartPosition== PRIMARY_CHART)
				{
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					
					SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];
					SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];
					SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];
			
					lcl3sigmalimitrecord.SetControlRule(9, 1,true,chartPosition);
					ucl3sigmalimitrecord.SetControlRule(9, 2,true,chartPosition);
					targetlimitrecord.SetControlRule(9, 0,true,chartPosition);

					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Westgard Upper Limit Rule #4 Violation");
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Westgard Lower Limit Rule #3 Violation");
					
					lcl2sigmalimitrecord.SetControlRule(9,3,true,chartPosition);
					ucl2sigmalimitrecord.SetControlRule(9, 4,true,chartPosition);
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Primary Chart: Westgard Upper Limit Rule #6 Violation");
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S1",
						"Primary Chart: Westgard Lower Limit Rule #5 Violation");
					lcl1sigmalimitrecord.SetControlRule(9,5,true,chartPosition);
					ucl1sigmalimitrecord.SetControlRule(9, 6,true,chartPosition);
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord ucl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Upper Limit Rule #8 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Lower Limit Rule #7 Violation");
					lcl0sigmalimitrecord.SetControlRule(9, 7,true,chartPosition);
					ucl0sigmalimitrecord.SetControlRule(9,8,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					SPCControlLimitRecord alternatingrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_OSCILLATION_LIMIT,
						0.0,
						"ALTERNATING 2-S",
						"Primary Chart: Westgard Rule #9 Alternating about 2-sigma Violation");
					SPCControlLimitRecord trendrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPCControlLimitRecord.SPC_TRENDING_LIMIT,
						0.0,
						"TREND",
						"Primary Chart: Westgard Trend Rule #10 Trending Violation");
					
					alternatingrecord.SetControlRule(9,9,true,chartPosition);
					trendrecord.SetControlRule(9,10,true,chartPosition);
					// The alternating record sits in the upper 2-sigma slot with sigma 2.0, and
					// the trend record in the upper 0-sigma slot; both lines are hidden.
					AddAdditionalControlLimit(alternatingrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);
					AddAdditionalControlLimit(trendrecord,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					
					// The message is built after SetControlRule and replaces whatever message that
					// call left, using localized parts from SPCChartStrings. The alarm status row
					// text is set from the same source.
					alternatingrecord.AlarmMessage=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart)+": "
						+SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.westgard)+" "
						+SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule)+" #9 "
						+SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.r2s)+" "
						+SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.violation);
					alternatingrecord.alarmStatusRowString=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.r4sAlarmStatus);

					SPCControlLimitRecord ucl4sigmalimitrecord=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Westgard Upper Limit Rule #11 Violation");
					SPCControlLimitRecord lcl4sigmalimitrecord=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Westgard Lower Limit Rule #12 Violation");
					lcl4sigmalimitrecord.SetControlRule(9,11,true,chartPosition);
					ucl4sigmalimitrecord.SetControlRule(9,12,true,chartPosition);
					AddAdditionalControlLimit(lcl4sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma,false);
					AddAdditionalControlLimit(ucl4sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);
				
					SPCControlLimitRecord ucl4sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Westgard Upper Limit Rule #11 Violation");
					SPCControlLimitRecord lcl4sigmalimitrecord2=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Westgard Lower Limit Rule #12 Violation");
					lcl4sigmalimitrecord2.SetControlRule(9,13,true,chartPosition);
					ucl4sigmalimitrecord2.SetControlRule(9,14,true,chartPosition);
					AddAdditionalControlLimit(lcl4sigmalimitrecord2,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma,false);
					AddAdditionalControlLimit(ucl4sigmalimitrecord2,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma,false);
				
					SPCControlLimitRecord ucl4sigmalimitrecord3=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Primary Chart: Westgard Upper Limit Rule #11 Violation");
					SPCControlLimitRecord lcl4sigmalimitrecord3=new SPCControlLimitRecord(controller,	
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"LCL-S2",
						"Primary Chart: Westgard Lower Limit Rule #12 Violation");
					lcl4sigmalimitrecord3.SetControlRule(9,15,true,chartPosition);
					ucl4sigmalimitrecord3.SetControlRule(9,16,true,chartPosition);
					// This last pair goes into the 2-sigma slots but passes sigma 1.0 as its sigma
					// level, so AddControlLimit stores 1.0 on these records.
					AddAdditionalControlLimit(lcl4sigmalimitrecord3,SPC_LOWER_CONTROL_LIMIT_2,lcl1sigma,false);
					AddAdditionalControlLimit(ucl4sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_2,lcl1sigma,false);

					SPCControlLimitRecord ucl0sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Westgard Lower Limit Rule #18 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord2=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Upper Limit Rule #17 Violation");
					
					SPCControlLimitRecord ucl0sigmalimitrecord3=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Westgard Lower Limit Rule #20 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord3=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Upper Limit Rule #19 Violation");
					
					SPCControlLimitRecord ucl0sigmalimitrecord4=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Westgard Lower Limit Rule #22 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord4=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Upper Limit Rule #21 Violation");
					
					SPCControlLimitRecord ucl0sigmalimitrecord5=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Primary Chart: Westgard Lower Limit Rule #24 Violation");
					SPCControlLimitRecord lcl0sigmalimitrecord5=new SPCControlLimitRecord(controller,
						xbarvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						"Target",
						"Primary Chart: Westgard Upper Limit Rule #23 Violation");
					
					lcl0sigmalimitrecord2.SetControlRule(9, 17,true,chartPosition);
					ucl0sigmalimitrecord2.SetControlRule(9,18,true,chartPosition);
					lcl0sigmalimitrecord3.SetControlRule(9,19,true,chartPosition);
					ucl0sigmalimitrecord3.SetControlRule(9,20,true,chartPosition);
					lcl0sigmalimitrecord4.SetControlRule(9, 21,true,chartPosition);
					ucl0sigmalimitrecord4.SetControlRule(9,22,true,chartPosition);
					
					lcl0sigmalimitrecord5.SetControlRule(9,23,true,chartPosition);
					ucl0sigmalimitrecord5.SetControlRule(9,24,true,chartPosition);
					AddAdditionalControlLimit(lcl0sigmalimitrecord2,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord2,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);		
					AddAdditionalControlLimit(lcl0sigmalimitrecord3,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);	
					AddAdditionalControlLimit(lcl0sigmalimitrecord4,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord4,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(lcl0sigmalimitrecord5,SPC_LOWER_CONTROL_LIMIT_0,lcl1sigma,false);
					AddAdditionalControlLimit(ucl0sigmalimitrecord5,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);	
					// Switches off rules 10 through 24 of set 9. UseWestgardRules(ruleflags)
					// applies its flags after this loop, so callers can turn any of them back on.
					for(int i=10;i<25 ;i++)
						EnableNamedRule(9,i,false);
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					// The secondary Westgard branch has the same shape as the secondary WE branch:
					// rule 2 on the upper base record, upper 2-sigma and 1-sigma limits, and a
					// hidden rule 8 record.
					SPCControlLimitRecord targetlimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					SPCControlLimitRecord lcl3sigmalimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					SPCControlLimitRecord ucl3sigmalimitrecord3=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
							
					ucl3sigmalimitrecord3.SetControlRule(9, 2,true,chartPosition);
					lcl3sigmalimitrecord3.ControlLimitText="";
					lcl3sigmalimitrecord3.SetControlRule(9,0);
					lcl3sigmalimitrecord3.controlLimitType=SPC_CONTROL_TARGET;
					lcl3sigmalimitrecord3.ComparisonOperator=false;
					lcl3sigmalimitrecord3.AlarmMessage="";
					
					targetlimitrecord3.SetControlRule(9, 0,true,chartPosition);
					SPCCalculatedValueRecord mrvar= (SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord ucl2sigmalimitrecord3=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S2",
						"Secondary Chart: Westgard Upper Limit Rule #4 Violation");
					ucl2sigmalimitrecord3.SetControlRule(9,4,true,chartPosition);
					AddAdditionalControlLimit(ucl2sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);

					SPCControlLimitRecord ucl1sigmalimitrecord3=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_UPPER_CONTROL_LIMIT,
						0.0,
						"UCL-S1",
						"Secondary Chart: Westgard Upper Limit Rule #6 Violation");
					ucl1sigmalimitrecord3.SetControlRule(9,6,true,chartPosition);
			
					AddAdditionalControlLimit(ucl1sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					
					SPCControlLimitRecord ucl0sigmalimitrecord3=new SPCControlLimitRecord(controller,
						mrvar,
						SPC_LOWER_CONTROL_LIMIT,
						0.0,
						 "Target",
						 "Secondary Chart: Westgard Upper Limit Rule #8 Violation");
					ucl0sigmalimitrecord3.SetControlRule(9,8,true,chartPosition);		
					AddAdditionalControlLimit(ucl0sigmalimitrecord3,SPC_UPPER_CONTROL_LIMIT_0,lcl1sigma,false);
				}
			}
		}
		/// <summary>
		/// Writes the given target and 3-sigma values into this chart's base records, then adds
		/// 2-sigma and 1-sigma lines placed by dividing the range. The third chart is not handled.
		/// Each call adds four more records.
		/// </summary>
		public void Add3SigmaControlLimits(double target, double lcl3sigma, double ucl3sigma, bool alarmcheck)
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				SPCControlLimitRecord targetlimitrecord, lcl3sigmalimitrecord, ucl3sigmalimitrecord;
				if(chartPosition==PRIMARY_CHART)
				{
					targetlimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[0];
					lcl3sigmalimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[1];
					ucl3sigmalimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[2];
					targetlimitrecord.ControlLimitValue=target;
					ucl3sigmalimitrecord.ControlLimitValue=ucl3sigma;
					lcl3sigmalimitrecord.ControlLimitValue=lcl3sigma;
					// The primary chart splits the whole lower-to-upper range into six equal steps
					// and does not use the target. For example, lcl 4 and ucl 16 give a step of 2,
					// so the lines fall at 6 (LCL2), 14 (UCL2), 8 (LCL1) and 12 (UCL1).
					double sigmastep=(ucl3sigma-lcl3sigma)/6.0;
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+sigmastep, "LCL2", "LCL2");
					lcl2sigmalimitrecord.LimitSigma=-lcl2sigma;
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-sigmastep, "UCL2", "UCL2");
					ucl2sigmalimitrecord.LimitSigma=lcl2sigma;
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+2.0*sigmastep, "LCL1", "LCL1");
					lcl1sigmalimitrecord.LimitSigma=-lcl1sigma;
					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-2.0*sigmastep, "UCL1", "UCL1");
					ucl1sigmalimitrecord.LimitSigma=lcl1sigma;
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					// With alarmcheck false, only the four new inner records stop alarming; the
					// base target and 3-sigma records are not changed.
					if(!alarmcheck)
					{
						lcl2sigmalimitrecord.alarmEnable=false;
						lcl1sigmalimitrecord.alarmEnable=false;
						ucl2sigmalimitrecord.alarmEnable=false;
						ucl1sigmalimitrecord.alarmEnable=false;
					}
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
					targetlimitrecord.ControlLimitValue=target;
					ucl3sigmalimitrecord.ControlLimitValue=ucl3sigma;
					lcl3sigmalimitrecord.ControlLimitValue=lcl3sigma;
					// The secondary chart steps separately above and below the target. For
					// example, target 5, lcl 0 and ucl 11 give an upper step of 2 and a lower step
					// of 5/3, so UCLR2 is 9, UCLR1 is 7, LCLR2 is about 1.667 and LCLR1 is about
					// 3.333.
					double upperstep=(ucl3sigma-target)/3.0;
					double lowerstep=(target-lcl3sigma)/3.0;
					SPCCalculatedValueRecord mrvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+lowerstep, "LCLR2", "LCLR2");
					lcl2sigmalimitrecord.LimitSigma=-lcl2sigma;
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-upperstep, "UCLR2", "UCLR2");
					ucl2sigmalimitrecord.LimitSigma=lcl2sigma;
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+2.0*lowerstep, "LCLR1", "LCLR1");
					lcl1sigmalimitrecord.LimitSigma=-lcl1sigma;
					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-2.0*upperstep, "UCLR1", "UCLR1");
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					ucl1sigmalimitrecord.LimitSigma=lcl1sigma;
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					if(!alarmcheck)
					{
						ucl2sigmalimitrecord.alarmEnable=false;
						ucl1sigmalimitrecord.alarmEnable=false;
						lcl2sigmalimitrecord.alarmEnable=false;
						lcl1sigmalimitrecord.alarmEnable=false;
					}
				}
			}
		}
		/// <summary>
		/// Same placement as the overload above, but the target and 3-sigma values are read from
		/// the base records already in ChartData instead of being passed in.
		/// </summary>
		public void Add3SigmaControlLimits(bool alarmcheck)
		{
			double lcl2sigma=2.0, lcl1sigma=1.0;
			SPCControlChartData controller=parentSPCChartBase.ChartData;
			if(controller!=null)
			{
				SPCControlLimitRecord targetlimitrecord, lcl3sigmalimitrecord, ucl3sigmalimitrecord;
				double target, lcl3sigma, ucl3sigma;
				if(chartPosition==PRIMARY_CHART)
				{
					targetlimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[0];
					lcl3sigmalimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[1];
					ucl3sigmalimitrecord=(SPCControlLimitRecord) controller.controlLimitValues[2];
					target=targetlimitrecord.ControlLimitValue;
					ucl3sigma=ucl3sigmalimitrecord.ControlLimitValue;
					lcl3sigma=lcl3sigmalimitrecord.ControlLimitValue;
					double sigmastep=(ucl3sigma-lcl3sigma)/6.0;
					SPCCalculatedValueRecord xbarvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+sigmastep, "LCL2", "LCL2");
					lcl2sigmalimitrecord.LimitSigma=-lcl2sigma;
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-sigmastep, "UCL2", "UCL2");
					ucl2sigmalimitrecord.LimitSigma=lcl2sigma;
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+2.0*sigmastep, "LCL1", "LCL1");
					lcl1sigmalimitrecord.LimitSigma=-lcl1sigma;
					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller, xbarvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-2.0*sigmastep, "UCL1", "UCL1");
					ucl1sigmalimitrecord.LimitSigma=lcl1sigma;
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					if(!alarmcheck)
					{
						lcl2sigmalimitrecord.alarmEnable=false;
						lcl1sigmalimitrecord.alarmEnable=false;
						ucl2sigmalimitrecord.alarmEnable=false;
						ucl1sigmalimitrecord.alarmEnable=false;
					}
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];
					lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];
					ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];
					target=targetlimitrecord.ControlLimitValue;
					ucl3sigma=ucl3sigmalimitrecord.ControlLimitValue;
					lcl3sigma=lcl3sigmalimitrecord.ControlLimitValue;
					double upperstep=(ucl3sigma-target)/3.0;
					double lowerstep=(target-lcl3sigma)/3.0;
					SPCCalculatedValueRecord mrvar=(SPCCalculatedValueRecord) controller.calculatedValues[chartValueIndex];
					SPCControlLimitRecord lcl2sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+lowerstep, "LCLR2", "LCLR2");
					lcl2sigmalimitrecord.LimitSigma=-lcl2sigma;
					SPCControlLimitRecord ucl2sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-upperstep, "UCLR2", "UCLR2");
					ucl2sigmalimitrecord.LimitSigma=lcl2sigma;
					AddAdditionalControlLimit(lcl2sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_2,lcl2sigma);
					AddAdditionalControlLimit(ucl2sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_2,lcl2sigma);
					SPCControlLimitRecord lcl1sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_LOWER_CONTROL_LIMIT, lcl3sigma+2.0*lowerstep, "LCLR1", "LCLR1");
					lcl1sigmalimitrecord.LimitSigma=-lcl1sigma;
					SPCControlLimitRecord ucl1sigmalimitrecord=new SPCControlLimitRecord(controller, mrvar, SPC_UPPER_CONTROL_LIMIT, ucl3sigma-2.0*upperstep, "UCLR1", "UCLR1");
					AddAdditionalControlLimit(lcl1sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT_1,lcl1sigma);
					ucl1sigmalimitrecord.LimitSigma=lcl1sigma;
					AddAdditionalControlLimit(ucl1sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT_1,lcl1sigma);
					if(!alarmcheck)
					{
						ucl2sigmalimitrecord.alarmEnable=false;
						ucl1sigmalimitrecord.alarmEnable=false;
						lcl2sigmalimitrecord.alarmEnable=false;
						lcl1sigmalimitrecord.alarmEnable=false;
					}
				}
			}
		}
		/// <summary>
		/// Returns null only when the list is empty. Otherwise the index is used as given, and an
		/// index out of range makes ArrayList throw ArgumentOutOfRangeException.
		/// </summary>
		public SPCControlPlotObjectData GetControlLimitData(int index)
		{
			SPCControlPlotObjectData data=null;
			if(controlLimitData.Count>0)
				data=(SPCControlPlotObjectData) (controlLimitData[index]);
			return data;
		}
		/// <summary>
		/// Follows the same null-on-empty rule as GetControlLimitData, using the sampled-data list.
		/// </summary>
		public SPCControlPlotObjectData GetSampledDataData(int index)
		{
			SPCControlPlotObjectData data=null;
			if(sampledDataData.Count>0)
				data=(SPCControlPlotObjectData) (sampledDataData[index]);
			return data;
		}
		/// <summary>
		/// Creates the plot entry for one record and links the record and the entry both ways. It
		/// does not add the record to ChartData and does not build the line;
		/// AddAdditionalControlLimit does both around this call.
		/// </summary>
		public int AddControlLimit(SPCControlLimitRecord controllimitrecord, int controllimittype, double sigmalevel) 
		{
			SPCControlPlotObjectData temp;
			temp=new SPCControlPlotObjectData(this,controllimitrecord, controllimittype, sigmalevel);
			temp.LabelFont=controlLimitLabelFont;
			temp.PlotLineStepMode=linePlotStepMode;
			controllimitrecord.SPCChartObject=this;
			controllimitrecord.spcPlotObjectData=temp;
			controllimitrecord.limitSigma=sigmalevel;
			// ArrayList.Add returns the new entry's index, which callers use with
			// GetControlLimitData.
			return controlLimitData.Add(temp);
		}
		/// <summary>
		/// Sets the look of one entry by type. The target gets no fill, width 3 and ZOrder 55. For
		/// zone types 1–6, fill mode fills toward spccontrollimit's value with color c, width 0 and
		/// ZOrder 45; otherwise no fill, width 3 and ZOrder 50. Types 7 and above are left
		/// unchanged.
		/// </summary>
		public void SetControlLimitFillMode(SPCControlPlotObjectData controllimititem, SPCControlLimitRecord spccontrollimit, int limittype, bool mode,Color c)
		{
			if(limittype==SPC_CONTROL_TARGET)
			{
				controllimititem.spcPlotObj.ChartObjAttributes.FillFlag=false;
				controllimititem.spcPlotObj.ChartObjAttributes.LineWidth=3.0;
				controllimititem.spcPlotObj.ZOrder=55;
			}
			else if(limittype>= SPC_LOWER_CONTROL_LIMIT && limittype <=SPC_UPPER_CONTROL_LIMIT_1)
			{
				SPCControlLimitRecord basecontrollimit=spccontrollimit;
				if(mode)
				{
					// A null base record leaves the fill base value unchanged while fill is still
					// switched on.
					if(basecontrollimit!=null)
						controllimititem.spcPlotObj.FillBaseValue=basecontrollimit.controlLimitValue;
					controllimititem.spcPlotObj.ChartObjAttributes.FillFlag=true;
					controllimititem.spcPlotObj.ChartObjAttributes.FillColor=c;
					controllimititem.spcPlotObj.ChartObjAttributes.LineWidth=0.0;
					controllimititem.spcPlotObj.ZOrder=45;
				}
				else
				{
					controllimititem.spcPlotObj.ChartObjAttributes.FillFlag=false;
					controllimititem.spcPlotObj.ChartObjAttributes.LineWidth=3.0;
					controllimititem.spcPlotObj.ZOrder=50;
				}
  			}
		}
		/// <summary>
		/// Zones run from 0 to 2, and a zone index of 3 or more is ignored. The new color is used
		/// the next time fill mode is applied.
		/// </summary>
		public void SetZoneColor(int zone, Color c)
		{
			if(zone<spcZoneColors.Length)
				spcZoneColors[zone]=c;
		}
		/// <summary>
		/// An index of 3 or more returns Color.Green instead of a stored zone color.
		/// </summary>
		public Color GetZoneColor(int zone)
		{
			Color c=Color.Green;
			if(zone<spcZoneColors.Length)
				c=spcZoneColors[zone];
			return c;
		}
		/// <summary>
		/// Applies fill mode to every 1- to 3-sigma entry, using entry 0's record as the fill base.
		/// That record is the target when InitSPCChartObjects built the list, so each zone fills
		/// between its line and the target. The list must not be empty when it holds entries, since
		/// entry 0 is read on every pass.
		/// </summary>
		public void SetControlLimitFillMode(bool mode)
		{
			for(int i=0;i<ControlLimitData.Count;i++)
			{	
				Color c= spcZoneColors[2];
				SPCControlPlotObjectData temp = GetControlLimitData(i);
				// The constant SPC_CONTROL_TARGET (0) is used here as a list index, which relies
				// on the target being the first entry.
				SPCControlPlotObjectData temp2=(SPCControlPlotObjectData)controlLimitData[SPC_CONTROL_TARGET];
				SPCControlLimitRecord targetdata=temp2.controlLimitRecord;
				switch(temp.spcControlLimitType)
				{
					case SPC_LOWER_CONTROL_LIMIT_3:
						c=spcZoneColors[0];
						break;
					case SPC_LOWER_CONTROL_LIMIT_2:
						c=spcZoneColors[1];
						break;
					case SPC_LOWER_CONTROL_LIMIT_1: 
						c=spcZoneColors[2];
						break;				
					case SPC_UPPER_CONTROL_LIMIT_3:
						c=spcZoneColors[0];
						break;
					case SPC_UPPER_CONTROL_LIMIT_2:
						c=spcZoneColors[1];
						break;
					case SPC_UPPER_CONTROL_LIMIT_1: 
						c=spcZoneColors[2];
						break;				
				}
				// Only types from SPC_LOWER_CONTROL_LIMIT_3 (1) to SPC_UPPER_CONTROL_LIMIT_1 (6)
				// are restyled, so the target and the 0-sigma entries keep their current look.
				if((temp.spcControlLimitType<=SPC_UPPER_CONTROL_LIMIT_1)&& (temp.spcControlLimitType>=SPC_LOWER_CONTROL_LIMIT_3))
					SetControlLimitFillMode(temp, targetdata, temp.spcControlLimitType, mode, c);
			}
		}
		/// <summary>
		/// Setting this property restyles every existing zone line at once. The attribute keeps the
		/// Windows Forms designer from writing it into generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ControlLimitLineFillMode
		{
			get{return controlLimitLineFillMode;}
			set
			{
				controlLimitLineFillMode=value;
				SetControlLimitFillMode(controlLimitLineFillMode);
			}
		}
		/// <summary>
		/// The designer does not serialize this flag either. It only affects limits added after it
		/// is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RemoveDuplicateControlLimitLinesFlag
		{
			get{return removeDuplicateControlLimitLinesFlag;}
			set{removeDuplicateControlLimitLinesFlag=value;}
		}
		public bool StartSampleIndexingAtZero
		{
			get{return startSampleIndexingAtZero;}
			set{startSampleIndexingAtZero=value;}
		}
		public int OutOfLimitSymbolNumber
		{
			get{return outOfLimitSymbolNumber;}
			set{outOfLimitSymbolNumber=value;}
		}
		public int OutOfLimitSymbolSize
		{
			get{return outOfLimitSymbolSize;}
			set{outOfLimitSymbolSize=value;}
		}
		/// <summary>
		/// Adds a limit record to ChartData if it is not already there, creates its plot entry,
		/// points it at this chart's calculated series, builds its line and label, and hides the
		/// line when an equal sigma line exists. Lines are shown by default.
		/// </summary>
		public int AddAdditionalControlLimit(SPCControlLimitRecord spccontrollimit, int limittype, double sigma)
		{
			bool addlimitline=true;
			if(parentSPCChartBase.ChartData!=null)
			{
				int index=0;
				// A record that is already in ChartData keeps its spcControlLimitIndex, so the
				// base records from InitSPCChartObjects are not appended twice.
				if(!(parentSPCChartBase.ChartData.IsControlLimit(spccontrollimit)))
				{
					index=parentSPCChartBase.ChartData.controlLimitValues.Add(spccontrollimit);
	                spccontrollimit.spcControlLimitIndex=index;
				}
				// The new entry is always appended at the end of controlLimitData, so counter is
				// its last index. The duplicate loop below depends on that.
				int counter=AddControlLimit(spccontrollimit, limittype, sigma);
				spccontrollimit.SPCChartObject=this;
				SPCControlChartData datavar=spccontrollimit.spcDataVar;
				if(datavar!=null)
				{
					// Types below 13 get their calculated-value source from the ChartData index
					// for this chart's position. Process-capability types 13 and 14 keep the
					// source given when they were built.
					if(limittype<SPC_LOWER_PC_LIMIT)
					{
						if(chartPosition==PRIMARY_CHART)
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.primaryCalculatedVariableIndex];
						else if(chartPosition==THIRD_CHART)	
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.thirdCalculatedVariableIndex];
						else if(chartPosition==SECONDARY_CHART)
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.secondaryCalculatedVariableIndex];
					}
				}
				SPCControlPlotObjectData data=GetControlLimitData(counter);
				// The line and label are built right away from pPhysTransform1, so the coordinate
				// transform must already be set for the line to be placed.
				parentSPCChartBase.MakeControlLinePlot(pPhysTransform1, data);
				parentSPCChartBase.UpdateControlLimitLabel(pPhysTransform1, data, 2, 0);
				// Only sigma-based records are compared: an earlier enabled entry with exactly the
				// same LimitSigma double and the same limit type hides the new one. Records made
				// with IsSigmaBasedLimit false, such as spec and numeric limits, are never hidden
				// here.
				if(removeDuplicateControlLimitLinesFlag)
				{
					// Count-1 stops before the newly appended entry, so the new limit is not
					// compared with itself.
					for(int i=0;i<controlLimitData.Count-1;i++)
					{
						SPCControlPlotObjectData temp2 = GetControlLimitData(i);
						if(temp2.Enable)
						{
							if(spccontrollimit.IsSigmaBasedLimit)
							{
								if(spccontrollimit.LimitSigma==temp2.controlLimitRecord.LimitSigma)
								{
									if(limittype==temp2.spcControlLimitType)
										addlimitline=false;
								}
							}
						}
					}
				}
				if(addlimitline==false)
				{
					// A hidden limit keeps its plot entry and its ChartData record, so it still
					// counts in alarm checking; only its line and label are switched off.
					data.limitMode= CONTROL_LINE_NOTVISIBLE;
					data.LinePlot.ChartObjEnable=0;
					data.LineLabelObj.ChartObjEnable=0;
				}
			}
			// Returns the index of the last record in ChartData. That is the new record's index
			// only when this call appended it.
			return parentSPCChartBase.ChartData.controlLimitValues.Count-1;
		}
		/// <summary>
		/// Same steps as the three-argument overload, but the caller's addlines sets whether the
		/// line starts visible. The duplicate check can only change it from true to false, never
		/// the other way.
		/// </summary>
		public int AddAdditionalControlLimit(SPCControlLimitRecord spccontrollimit, int limittype, double sigma, bool addlines)
		{
			if(parentSPCChartBase.ChartData!=null)
			{
				int index=0;
				if(!(parentSPCChartBase.ChartData.IsControlLimit(spccontrollimit)))
				{
					index=parentSPCChartBase.ChartData.controlLimitValues.Add(spccontrollimit);
					spccontrollimit.spcControlLimitIndex=index;
				}
				int counter=AddControlLimit(spccontrollimit, limittype, sigma);
				spccontrollimit.SPCChartObject=this;
				SPCControlChartData datavar=spccontrollimit.spcDataVar;
				if(datavar!=null)
				{
					if(limittype<SPC_LOWER_PC_LIMIT)
					{
						if(chartPosition==PRIMARY_CHART)
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.primaryCalculatedVariableIndex];
						else if(chartPosition==THIRD_CHART)	
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.thirdCalculatedVariableIndex];
						else if(chartPosition==SECONDARY_CHART)
							spccontrollimit.calculatedValueSrc=(SPCCalculatedValueRecord)datavar.calculatedValues[datavar.secondaryCalculatedVariableIndex];
					}
				}
                
				SPCControlPlotObjectData data=GetControlLimitData(counter);
				parentSPCChartBase.MakeControlLinePlot(pPhysTransform1, data);
				parentSPCChartBase.UpdateControlLimitLabel(pPhysTransform1, data, 2, 0);
				if(removeDuplicateControlLimitLinesFlag)
				{
					for(int i=0;i<controlLimitData.Count-1;i++)
					{
						SPCControlPlotObjectData temp2 = GetControlLimitData(i);
						if(temp2.Enable)
						{
							if(spccontrollimit.IsSigmaBasedLimit)
							{
								if(spccontrollimit.LimitSigma==temp2.controlLimitRecord.LimitSigma)
								{
									if(limittype==temp2.spcControlLimitType)
									{
									  // This changes only the local copy of the parameter; the
									  // caller's value is not affected.
									  addlines=false;
									}
								}
							}
						}
					}
				}
				if(addlines==false)
				{
					data.limitMode=CONTROL_LINE_NOTVISIBLE;
					data.LinePlot.ChartObjEnable=0;
					data.LineLabelObj.ChartObjEnable=0;
					
				}
			}
			return parentSPCChartBase.ChartData.controlLimitValues.Count-1;
		}
		/// <summary>
		/// The null test covers only an empty list. A non-empty list with an out-of-range item
		/// still throws inside GetControlLimitData.
		/// </summary>
		public void EnableControlLimitItem(int item, bool enable)
		{
			SPCControlPlotObjectData temp=GetControlLimitData(item);
			if(temp!=null)
			{
				temp.Enable = enable;
			}
		}

		/// <summary>
		/// Stores the mode and pushes it into every existing entry. AddControlLimit copies it into
		/// entries added later.
		/// </summary>
		public int LinePlotStepMode{get{return linePlotStepMode;} set{linePlotStepMode=value; 
			for(int i=0;i<ControlLimitData.Count;i++)
			{
				SPCControlPlotObjectData controllimitdata = GetControlLimitData(i);
				controllimitdata.PlotLineStepMode = linePlotStepMode;
			}
		}}

		

		/// <summary>
		/// With no parent, InitSPCChartObjects only applies the defaults and the limit lists stay
		/// empty; Clone uses this constructor before Copy.
		/// </summary>
		public SPCChartObjects():base()
		{
			InitSPCChartObjects();
		}
		/// <summary>
		/// Uses chartPosition's default of PRIMARY_CHART, so the base entries come from slots 0–2
		/// when ChartData is present.
		/// </summary>
		public SPCChartObjects(SPCChartBase spcchartbase):base()
		{
			parentSPCChartBase = spcchartbase; 
			InitSPCChartObjects();
		}
		/// <summary>
		/// The position is stored before InitSPCChartObjects because that method uses it to choose
		/// which base slots to read.
		/// </summary>
		public SPCChartObjects(SPCChartBase spcchartbase, int chartpos):base()
		{
			parentSPCChartBase = spcchartbase; 
			chartPosition=chartpos;
			InitSPCChartObjects();
		}
		/// <summary>
		/// Creates a new tooltip symbol and builds the tooltip from the text, time and y-value
		/// templates. It disables the main title, subhead, footer and x-axis title, and gives
		/// titles, labels and templates the current static fonts.
		/// </summary>
		private void InitDefaults()
		{
			toolTipSymbol=new ChartSymbol(null, 1,new ChartAttribute(Color.Green));   
			toolTipSymbol.SetSymbolSize(10);
			// The text template gets a fixed light background and background mode on before it is
			// handed to the tooltip.
			textTemplate.SetTextBgColor(Color.FromArgb(255, 255, 204));
			textTemplate.SetTextBgMode(true);
			datatooltip.SetTextTemplate(textTemplate);
			datatooltip.SetXValueTemplate(xTimeValueTemplate);
			datatooltip.SetYValueTemplate(yValueTemplate);
			datatooltip.SetDataToolTipFormat(3);
			datatooltip.SetToolTipSymbol(toolTipSymbol);

			// main title
			mainTitle.ChartObjEnable=0;
			mainTitle.TextFont=mainTitleFont;
			// sub title
			subHead.ChartObjEnable=0;
			subHead.TextFont=subHeadFont;
			// footer
			footer.ChartObjEnable=0;
			footer.TextFont=footerFont;
			// These assignments copy the current static font references. Changing a static font
			// afterwards does not affect this object.
			xEventAxisLab.TextFont=axisLabelFont;
			yAxisLab.TextFont=axisLabelFont;
			yAxisTitle.TextFont=axisTitleFont;
			xAxisTitle.TextFont = axisTitleFont;
			xAxisTitle.ChartObjEnable=0;
			xValueTemplate.TextFont=toolTipFont;
			yValueTemplate.TextFont=toolTipFont;
			xTimeValueTemplate.TextFont=toolTipFont;
			textTemplate.TextFont=toolTipFont;
			ResetDefaultZoneColors();
		}
		#region Clone()
		
		/// <summary>
		/// Copies state from another instance; a null source is ignored. pPhysTransform1, xAxis and
		/// xAxisLab start null and are cloned without a check, so the source must have them
		/// assigned first.
		/// </summary>
		public void Copy(SPCChartObjects source)
		{
			if(source!=null)
			{
				base.Copy(source);
				this.chartPosition=source.chartPosition;
				this.pPhysTransform1=(PhysicalCoordinates)source.pPhysTransform1.Clone();
				this.pEventTransform1=(EventCoordinates)source.pEventTransform1.Clone();
				this.graphBackground=(Background) source.graphBackground.Clone();
				this.plotBackground=(Background) source.plotBackground.Clone();
				this.xAxis=(Axis) source.xAxis.Clone();
				this.xEventAxis=(EventAxis) source.xEventAxis.Clone();
				this.yAxis1=(LinearAxis) source.yAxis1.Clone();
				this.yAxis2=(LinearAxis) source.yAxis2.Clone();
				this.xAxisLab=(AxisLabels) source.xAxisLab.Clone();
				this.xEventAxisLab=(EventAxisLabels) source.xEventAxisLab.Clone();
				this.yAxisLab=(NumericAxisLabels) source.yAxisLab.Clone();
				this.yAxisTitle=(AxisTitle) source.yAxisTitle.Clone();
				this.xAxisTitle=(AxisTitle) source.xAxisTitle.Clone();
				this.xGrid=(Grid) source.xGrid.Clone();
				this.yGrid=(Grid) source.yGrid.Clone();
				this.mainTitle=(ChartTitle) source.mainTitle.Clone();
				this.subHead=(ChartTitle) source.subHead.Clone();
				this.footer=(ChartTitle) source.footer.Clone();
				this.datatooltip=(SPCDataToolTip) source.datatooltip.Clone();
				this.toolTipSymbol=(ChartSymbol) source.toolTipSymbol.Clone();
				this.annotationNudge=(Point2D) source.annotationNudge.Clone();
				this.defaultGraphBackgroundColor=source.defaultGraphBackgroundColor;
				this.defaultPlotBackgroundColor=source.defaultPlotBackgroundColor;
				// ArrayList.Clone is shallow, so the copied annotation, control-limit,
				// sampled-data and autoscale lists hold the same elements as the source. In
				// particular both objects point at the same SPCControlPlotObjectData entries.
				this.annotationArray=(ArrayList) source.annotationArray.Clone();
				this.xValueTemplate=(NumericLabel) source.xValueTemplate.Clone();
				this.yValueTemplate=(NumericLabel) source.yValueTemplate.Clone();
				this.textTemplate=(ChartText) source.textTemplate.Clone();
				this.controlLimitData=(ArrayList) source.controlLimitData.Clone();
				this.sampledDataData=(ArrayList) source.sampledDataData.Clone();
				this.grandMeanData=(SPCControlPlotObjectData) source.grandMeanData.Clone();
				this.autoScaleArrayList=(ArrayList) source.autoScaleArrayList.Clone();
				this.enableProcessVariableData2=source.enableProcessVariableData2;
				this.histogramStartPos=source.histogramStartPos;
				this.histogramOffset=source.histogramOffset;
				this.chartValueSource=source.chartValueSource;
				this.chartValueIndex=source.chartValueIndex;
				this.displayChart=source.displayChart;
				this.displayFrequencyHistogram=source.displayFrequencyHistogram;
				
				this.defaultNumberControlLimits=source.defaultNumberControlLimits;
				this.minY=source.minY;
				this.maxY=source.maxY;
				this.batchStartValue=source.batchStartValue;
				this.batchStopValue=source.batchStopValue;
				this.batchIncrement=source.batchIncrement;
				this.plotMeasurementValues=source.plotMeasurementValues;
				this.plotGrandMean=source.plotGrandMean;
				this.timeIncrementMinutes = source.timeIncrementMinutes;
				this.controlLabelPosition=source.controlLabelPosition;
				this.outOfLimitSymbolNumber=source.outOfLimitSymbolNumber;
				this.outOfLimitSymbolSize=source.outOfLimitSymbolSize;
				this.linePlotStepMode=source.linePlotStepMode;
				// Colors are copied element by element into this object's own array.
				// controlLimitLineFillMode is copied without calling SetControlLimitFillMode, so
				// the entries are not restyled.
				for(int i=0;i<spcZoneColors.Length;i++)
					spcZoneColors[i] = source.spcZoneColors[i];
				this.controlLimitLineFillMode=source.controlLimitLineFillMode;
			}
		}
		/// <summary>
		/// The new instance has no parent and keeps its own InitDefaults objects for any field that
		/// Copy does not overwrite, such as processVariableData and frequencyHistogramChart.
		/// </summary>
		public override Object Clone()
		{
			SPCChartObjects t = new SPCChartObjects();
			t.Copy(this);
			return t;
		}
		#endregion



		/// <summary>
		/// Runs InitDefaults and then, if a parent with ChartData exists, replaces controlLimitData
		/// with a fresh list seeded with this chart's three base records. Any entries held before
		/// are dropped.
		/// </summary>
		public void InitSPCChartObjects()
		{
			InitDefaults();
			if(parentSPCChartBase!=null && parentSPCChartBase.ChartData!=null)
			{
				
				datatooltip.ChartData=parentSPCChartBase.ChartData;
				// Records already in ChartData stay there; only this object's list of plot entries
				// starts over.
				controlLimitData=new ArrayList();
				if(chartPosition==PRIMARY_CHART)
				{
					// The primary chart needs at least two ChartData records and reads slots 0, 1
					// and 2.
					if(parentSPCChartBase.ChartData.controlLimitValues.Count >=2)
					{
						{
							processVariableData=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
							processVariableData2=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
							SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[0];		
                            SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[1];		
							SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[2];		
							// AddControlLimit is used rather than AddAdditionalControlLimit, so no
							// line is built yet and the records are not added to ChartData again.
							// Adding target, lower and upper in that order puts the target at
							// index 0.
							AddControlLimit(targetlimitrecord,SPC_CONTROL_TARGET,parentSPCChartBase.DefaultControlLimitSigma);
							AddControlLimit(lcl3sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
							AddControlLimit(ucl3sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
						}
					}
				}
				else if(chartPosition==THIRD_CHART)
				{
					// The third chart is seeded only when ChartData reports more than two control
					// charts and holds at least 8 records; it reads slots 6–8.
					if(parentSPCChartBase.ChartData.numControlCharts>2)
					{
						if(parentSPCChartBase.ChartData.controlLimitValues.Count >=8)
						{
							{
								processVariableData=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
								processVariableData2=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
								SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[6];		
								SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[7];		
								SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[8];		
								AddControlLimit(targetlimitrecord,SPC_CONTROL_TARGET,parentSPCChartBase.DefaultControlLimitSigma);
								AddControlLimit(lcl3sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
								AddControlLimit(ucl3sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
							}
						}
					}
				}
				else if(chartPosition==SECONDARY_CHART)
				{
					// The secondary chart is seeded only when ChartData reports more than one
					// control chart and holds at least 5 records; it reads slots 3–5.
					if(parentSPCChartBase.ChartData.numControlCharts>1)
					{
						if(parentSPCChartBase.ChartData.controlLimitValues.Count >=5)
						{
							{			
								processVariableData=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
								processVariableData2=new SPCControlPlotObjectData(SPC_MEASURED_VARIABLE);
								SPCControlLimitRecord targetlimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[3];		
								SPCControlLimitRecord lcl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[4];		
								SPCControlLimitRecord ucl3sigmalimitrecord=(SPCControlLimitRecord) parentSPCChartBase.ChartData.controlLimitValues[5];		
								AddControlLimit(targetlimitrecord,SPC_CONTROL_TARGET,parentSPCChartBase.DefaultControlLimitSigma);
								AddControlLimit(lcl3sigmalimitrecord,SPC_LOWER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
								AddControlLimit(ucl3sigmalimitrecord,SPC_UPPER_CONTROL_LIMIT,parentSPCChartBase.DefaultControlLimitSigma);
							}
						}
					}
				}
				// The sampled-data list is reset whenever a parent with ChartData exists, for
				// every position.
				sampledDataData=new ArrayList();	
			}
		}

		/// <summary>
		/// Adds a fixed-value limit against the given calculated series. SPC_LOWER_SPEC_LIMIT gives
		/// the record a lower type and any other limtype an upper type, while the plot entry keeps
		/// limtype itself. Because the record is not sigma-based, the duplicate check never hides
		/// it.
		/// </summary>
		public SPCControlPlotObjectData AddNumericControlLimit(SPCCalculatedValueRecord sourcevar, int limtype, double value, string displaystring, bool addline, ChartAttribute attrib)
		{

			int limittype=SPC_UPPER_CONTROL_LIMIT;
			if(limtype==SPC_LOWER_SPEC_LIMIT)
				limittype=SPC_LOWER_CONTROL_LIMIT;
			if(limtype==SPC_UPPER_SPEC_LIMIT)
				limittype=SPC_UPPER_CONTROL_LIMIT;
			SPCControlLimitRecord limitrecord=new SPCControlLimitRecord(parentSPCChartBase.ChartData, sourcevar,limittype,value,displaystring, displaystring);
			limitrecord.IsSigmaBasedLimit=false;
			// The caller's addline decides visibility. The line attribute is set on the plot entry
			// that AddControlLimit linked back to the record.
			int limindex=AddAdditionalControlLimit(limitrecord,limtype,1.0,addline);
			SPCControlPlotObjectData controllimitdata=limitrecord.spcPlotObjectData;
			controllimitdata.LinePlot.ChartObjAttributes=attrib;
			return controllimitdata;
		}
		/// <summary>
		/// Adds a limit tied to the process-capability record at pcindex, which must be a valid
		/// index into ChartData.processCapabilityValues. SPC_LOWER_PC_LIMIT gives the record a
		/// lower type, anything else an upper type.
		/// </summary>
		public SPCControlPlotObjectData AddProcessCapabilityControlLimit( int pcindex, int limtype, double value, string displaystring, ChartAttribute attrib)
		{
			int limittype=SPC_UPPER_CONTROL_LIMIT;
			if(limtype==SPC_LOWER_PC_LIMIT)
				limittype=SPC_LOWER_CONTROL_LIMIT;
			if(limtype==SPC_UPPER_PC_LIMIT)
				limittype=SPC_UPPER_CONTROL_LIMIT;
			SPCControlChartData data=parentSPCChartBase.ChartData;
			
			SPCProcessCapabilityRecord pcsource=(SPCProcessCapabilityRecord) data.processCapabilityValues[pcindex];
			SPCControlLimitRecord limitrecord=new SPCControlLimitRecord(parentSPCChartBase.ChartData, pcsource,limittype,value,displaystring, displaystring);
			limitrecord.IsSigmaBasedLimit=false;
			// The line is always added hidden. With limtype 13 or 14, AddAdditionalControlLimit
			// also leaves the record's calculated-value source as built.
			int limindex=AddAdditionalControlLimit(limitrecord,limtype,1.0,false);
			SPCControlPlotObjectData controllimitdata=limitrecord.spcPlotObjectData;
			controllimitdata.LinePlot.ChartObjAttributes=attrib;
			return controllimitdata;
		}
		/// <summary>
		/// Adds a fixed spec limit with no source series: SPC_LOWER_SPEC_LIMIT gives a lower record
		/// and any other value an upper one. The three-argument add leaves the line visible, since
		/// the record is not sigma-based and so is never hidden as a duplicate.
		/// </summary>
		public SPCControlPlotObjectData AddSpecLimit(int speclimittype, double value, string displaystring,  ChartAttribute attrib)
		{
			int limittype=(speclimittype==SPC_LOWER_SPEC_LIMIT) ? SPC_LOWER_CONTROL_LIMIT:SPC_UPPER_CONTROL_LIMIT;
			SPCControlLimitRecord limitrecord=new SPCControlLimitRecord(parentSPCChartBase.ChartData, limittype,value,displaystring, displaystring);
			limitrecord.IsSigmaBasedLimit=false;
			int limindex=AddAdditionalControlLimit(limitrecord,speclimittype,1.0);
			SPCControlPlotObjectData controllimitdata=limitrecord.spcPlotObjectData;
			controllimitdata.LinePlot.ChartObjAttributes=attrib;
			return controllimitdata;
		}

		/// <summary>
		/// Sets plotGrandMean and replaces grandMeanData with a new target-type entry at sigma 3
		/// whose record type is SPC_NOTA_LIMIT with value 0.0. The record goes into neither
		/// ChartData nor controlLimitData, so fill mode, line mode and duplicate checks never reach
		/// it.
		/// </summary>
		public SPCControlPlotObjectData EnableGrandMeanPlot(string displaystring,  ChartAttribute attrib,bool enablelabel)
		{
			plotGrandMean=true;
			SPCControlLimitRecord limitrecord=new SPCControlLimitRecord(parentSPCChartBase.ChartData, SPCControlLimitRecord.SPC_NOTA_LIMIT ,0.0,displaystring, displaystring);
			// This constructor does not set the step mode the way AddControlLimit does; the label
			// font, label flag and line attribute are set on the following lines.
			grandMeanData=new SPCControlPlotObjectData(this,limitrecord,SPC_CONTROL_TARGET,3);
			grandMeanData.LabelFont=controlLimitLabelFont;
			grandMeanData.labelLimit=enablelabel;
			limitrecord.SPCChartObject=this;
			limitrecord.spcPlotObjectData=grandMeanData;
			grandMeanData.plotLineAttrib=attrib;
			return grandMeanData;
		}
	}
}
