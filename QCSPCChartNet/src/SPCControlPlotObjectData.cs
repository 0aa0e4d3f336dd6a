/*
 * Holds the styling, datasets and plot object for one line of an SPC chart: a measured or sampled
 * data trace, a target line, or an upper or lower limit line. A constructor stores the limit type
 * and sigma level, and InitSPCControlPlotObjectData copies one of the default attributes into
 * plotLineAttrib; for the two data traces it also styles a filled plot symbol. Copy clones the
 * attributes, datasets, plot object and nudge point, but shares the font, the parent
 * SPCChartObjects and the SPCControlLimitRecord by reference. Clone builds on Copy. LimitValue and
 * LimitString read and write through controlLimitRecord, so a record must be attached before they
 * are used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;
namespace com.ixnerel.spcchartnet
{
/// <summary>
/// Summary description for SPCControlPlotObjectData.
/// </summary>
	  public class SPCControlPlotObjectData : ChartObj
	  {//class SPCControlPlotObjectData
           #region Class Internal Data
       /// <summary>
       /// Values for labelPosition, which defaults to the outside placement.
       /// </summary>
       public const int SPC_CONTROL_LABEL_INSIDE_PLOTAREA = 0;
       public const int SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA = 1;
       /// <summary>
       /// A null source leaves this object unchanged. Otherwise every attribute, both datasets,
       /// spcPlotObj and controlLimitLabelNudge in the source must be non-null, because each one is
       /// cloned without a check.
       /// </summary>
       public void Copy(SPCControlPlotObjectData source)
      {
      if(source!=null){
      // Copies the ChartObj base state before the SPC-specific fields are overwritten.
      base.Copy(source);
      this.defaultSamplePlotLineAttrib=(ChartAttribute) source.defaultSamplePlotLineAttrib.Clone();
      this.defaultMeasuredPlotLineAttrib=(ChartAttribute) source.defaultMeasuredPlotLineAttrib.Clone();
      this.defaultLCLPlotLineAttrib=(ChartAttribute) source.defaultLCLPlotLineAttrib.Clone();
      this.defaultTargetPlotLineAttrib=(ChartAttribute) source.defaultTargetPlotLineAttrib.Clone();
      this.defaultUCLPlotLineAttrib=(ChartAttribute) source.defaultUCLPlotLineAttrib.Clone();
      this.plotLineAttrib=(ChartAttribute) source.plotLineAttrib.Clone();
      this.labelAttrib=(ChartAttribute) source.labelAttrib.Clone();
      this.plotSymbolAttrib=(ChartAttribute) source.plotSymbolAttrib.Clone();
      // The Font is shared rather than cloned, so both objects refer to the same instance.
      this.labelFont=source.labelFont;
      this.defaultMeasuredDataPlotSymbol=source.defaultMeasuredDataPlotSymbol;
      this.defaultSampledDataPlotSymbol=source.defaultSampledDataPlotSymbol;
      this.plotSymbol=source.plotSymbol;
      this.defaultPlotSymbolSize=source.defaultPlotSymbolSize;
      this.plotLineStepMode=source.plotLineStepMode;
      this.labelDecs=source.labelDecs;
      this.plotEventSimpleDataset=(EventSimpleDataset) source.plotEventSimpleDataset.Clone();
      this.plotSimpleDataset=(SimpleDataset) source.plotSimpleDataset.Clone();
      this.spcPlotObj=(SimpleMultiPlot) source.spcPlotObj.Clone();
      this.labelPosition=source.labelPosition;
      this.spcControlLimitType=source.spcControlLimitType;
      this.limitMode=source.limitMode;
      this.labelLimit=source.labelLimit;
      this.controlLimitLabelNudge=(Point2D) source.controlLimitLabelNudge.Clone();
      this.controlLimitSigmaLevel=source.controlLimitSigmaLevel;
      // The parent and the limit record are shared, so setting LimitValue or LimitString on a copy
      // also changes the value seen by the source.
      this.parentChartObjects=source.parentChartObjects;
      this.controlLimitRecord=source.controlLimitRecord;
      }
      }
       /// <summary>
       /// Empties both dataset buffers. The limit record is reset only when one is attached,
       /// because the constructors without a record leave it null.
       /// </summary>
       public void Reset()
      {
      plotEventSimpleDataset.ResetBuffer();
      plotSimpleDataset.ResetBuffer();
      if(controlLimitRecord!=null)
      controlLimitRecord.Reset();
      }
       /// <summary>
       /// The parameterless constructor first styles the new object for type 2. Copy then
       /// overwrites the fields it assigns with this object's values.
       /// </summary>
       public override Object Clone()
      {
      SPCControlPlotObjectData retVal=new SPCControlPlotObjectData();
      retVal.Copy(this);
      return retVal;
      }
	  /// <summary>
	  /// Default line styles by role. InitSPCControlPlotObjectData copies from these, so changing a
	  /// default after construction has no effect on the current styling until Init runs again.
	  /// </summary>
	  internal ChartAttribute defaultSamplePlotLineAttrib=new ChartAttribute(Color.Blue,1.0,DashStyle.Solid); 
      internal ChartAttribute defaultMeasuredPlotLineAttrib=new ChartAttribute(Color.Green,2.0,DashStyle.Solid); 
      /// <summary>
      /// Limit colours come from SPCControlLimitRecord's shared defaults; all limit and target
      /// lines are width 3 and solid.
      /// </summary>
      internal ChartAttribute defaultLCLPlotLineAttrib=new ChartAttribute(SPCControlLimitRecord.defaultLowAlarmColor,3.0,DashStyle.Solid); 
      internal ChartAttribute defaultTargetPlotLineAttrib=new ChartAttribute(SPCControlLimitRecord.defaultTargetColor,3.0,DashStyle.Solid); 
      internal ChartAttribute defaultUCLPlotLineAttrib=new ChartAttribute(SPCControlLimitRecord.defaultHighAlarmColor,3.0,DashStyle.Solid); 
      /// <summary>
      /// Symbol codes that Init assigns to plotSymbol for the measured and sampled traces.
      /// </summary>
      internal int defaultMeasuredDataPlotSymbol=11; 
      internal int defaultSampledDataPlotSymbol=5; 
      /// <summary>
      /// The font family name comes from SPCChartStrings; the label is drawn 10 point bold.
      /// </summary>
      internal Font labelFont=new Font(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont),10,FontStyle.Bold);
      /// <summary>
      /// Init overwrites this for every limit type it recognizes. A type that matches no case keeps
      /// green, width 3.
      /// </summary>
      internal ChartAttribute plotLineAttrib=new ChartAttribute(Color.Green,3.0,DashStyle.Solid); 
      internal ChartAttribute labelAttrib=new ChartAttribute(Color.Black,1.0,DashStyle.Solid); 
      /// <summary>
      /// Only the measured and sampled cases in Init restyle the symbol; the other types keep this
      /// blue fill.
      /// </summary>
      internal ChartAttribute plotSymbolAttrib=new ChartAttribute(Color.Blue,1.0,DashStyle.Solid,Color.Blue); 
      internal int plotSymbol=11; 
      internal int defaultPlotSymbolSize=10; 
      internal int plotLineStepMode=0;
      /// <summary>
      /// The parameterless constructor also passes 2, so this matches what Init applies by default.
      /// </summary>
      internal int spcControlLimitType=2;
      internal int labelDecs=-1; 
      /// <summary>
      /// Sigma multiple stored for this limit line; the class itself does no calculation with it.
      /// </summary>
      internal double controlLimitSigmaLevel=SPCControlParameters.defaultControlLimitSigmaLevel; 
      /// <summary>
      /// PlotSimpleDataset and PlotTimeSimpleDataset are both built from this event dataset when
      /// they are read.
      /// </summary>
      internal EventSimpleDataset plotEventSimpleDataset=new EventSimpleDataset();
      /// <summary>
      /// Reset clears this dataset and Copy clones it, but the PlotSimpleDataset property does not
      /// return it.
      /// </summary>
      internal SimpleDataset plotSimpleDataset=new SimpleDataset();
      internal int plotType=2;
      /// <summary>
      /// One SimpleMultiPlot, returned by all five plot properties.
      /// </summary>
      internal SimpleMultiPlot spcPlotObj=new SimpleMultiPlot();
      /// <summary>
      /// The label that the Enable setter switches on and off together with the plot.
      /// </summary>
      internal StringLabel lineLabelObj=new StringLabel();
      internal int labelPosition=SPCControlPlotObjectData.SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA;
      internal int limitMode=1;
      internal bool labelLimit=true;
      /// <summary>
      /// Label offset; Copy clones it so copies do not share one Point2D.
      /// </summary>
      internal Point2D controlLimitLabelNudge=new Point2D(2,4); 
      /// <summary>
      /// Both stay null unless the four-argument constructor or the setters supply them.
      /// </summary>
      internal SPCChartObjects parentChartObjects=null;
      internal SPCControlLimitRecord controlLimitRecord=null;
      /// <summary>
      /// The initializer does not update the plot or the label; only the Enable setter passes the
      /// state on to them.
      /// </summary>
      internal bool enable=true;
      #endregion

      /// <summary>
      /// Styles the object as limit type 2 with the default sigma level. No record is attached, so
      /// LimitValue and LimitString throw NullReferenceException until ControlLimitRecord is set.
      /// </summary>
      public SPCControlPlotObjectData()
      {
      InitSPCControlPlotObjectData(2,SPCControlParameters.defaultControlLimitSigmaLevel);
      }
      /// <summary>
      /// The only constructor that attaches the parent chart objects and a limit record.
      /// </summary>
      public SPCControlPlotObjectData(SPCChartObjects chartobjects,SPCControlLimitRecord controllimitrecord,int limittype,double sigmalevel)
      {
      InitSPCControlPlotObjectData(chartobjects,controllimitrecord,limittype,sigmalevel);
      }
   
      public SPCControlPlotObjectData(int limittype)
      {
      InitSPCControlPlotObjectData(limittype,SPCControlParameters.defaultControlLimitSigmaLevel);
      }
      public SPCControlPlotObjectData(int limittype,double sigmalevel)
      {
       InitSPCControlPlotObjectData(limittype,sigmalevel);
      }  
      /// <summary>
      /// Stores the type and sigma level, then restyles by type. For example,
      /// SPC_LOWER_CONTROL_LIMIT_2 copies defaultLCLPlotLineAttrib into plotLineAttrib, giving the
      /// low alarm colour at width 3, solid. SPC_MEASURED_VARIABLE gives a green line of width 2, a
      /// green filled symbol of size 10, and symbol code 11. Types with no case leave all styling
      /// as it was.
      /// </summary>
      public void InitSPCControlPlotObjectData(int limittype,double sigmalevel)
      {
      spcControlLimitType=limittype;
      controlLimitSigmaLevel=sigmalevel;
      switch(spcControlLimitType)
      {
          case SPCChartObjects.SPC_MEASURED_VARIABLE: 
                 // Copies into the existing object instead of assigning it, so plotLineAttrib
                 // never becomes the default object itself. Edits to it therefore cannot change
                 // the default.
                 plotLineAttrib.Copy(defaultMeasuredPlotLineAttrib);
                 plotSymbolAttrib.Copy(defaultMeasuredPlotLineAttrib);
                 plotSymbolAttrib.FillFlag=true;
                 // The fill is set from PrimaryColor only after the copy, so the symbol fill takes
                 // the trace's line colour.
                 plotSymbolAttrib.FillColor=plotSymbolAttrib.PrimaryColor;
                 plotSymbolAttrib.SymbolSize=defaultPlotSymbolSize;
                 plotSymbol=defaultMeasuredDataPlotSymbol;
          break;
          case SPCChartObjects.SPC_CONTROL_TARGET: 
                 plotLineAttrib.Copy(defaultTargetPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_1:
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_2: 
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_3: 
          case SPCChartObjects.SPC_LOWER_PC_LIMIT: 
          case SPCChartObjects.SPC_LOWER_SPEC_LIMIT:   
                 plotLineAttrib.Copy(defaultLCLPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_1: 
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_2: 
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_3: 
          case SPCChartObjects.SPC_UPPER_PC_LIMIT: 
          case SPCChartObjects.SPC_UPPER_SPEC_LIMIT:
                 plotLineAttrib.Copy(defaultUCLPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_SAMPLED_DATA: 
                 plotLineAttrib.Copy(defaultSamplePlotLineAttrib);
                 plotSymbolAttrib.Copy(defaultSamplePlotLineAttrib);
                 plotSymbolAttrib.FillFlag=true;
                 plotSymbolAttrib.FillColor=plotSymbolAttrib.PrimaryColor;
                 plotSymbolAttrib.SymbolSize=defaultPlotSymbolSize;
                 plotSymbol=defaultSampledDataPlotSymbol;
          break;
      }//switch(spcControlLimitType)
    }//InitSPCControlPlotObjectData
    /// <summary>
    /// Does the same restyling as the two-argument overload, after it first attaches the limit
    /// record and the parent chart objects.
    /// </summary>
    public void InitSPCControlPlotObjectData(SPCChartObjects chartobjects,SPCControlLimitRecord controllimitrecord,int limittype,double sigmalevel)
      {
      controlLimitRecord=controllimitrecord;
      parentChartObjects=chartobjects;
      spcControlLimitType=limittype;
      controlLimitSigmaLevel=sigmalevel;
      switch(spcControlLimitType)
      {
          case SPCChartObjects.SPC_MEASURED_VARIABLE: 
                 plotLineAttrib.Copy(defaultMeasuredPlotLineAttrib);
                 plotSymbolAttrib.Copy(defaultMeasuredPlotLineAttrib);
                 plotSymbolAttrib.FillFlag=true;
                 plotSymbolAttrib.FillColor=plotSymbolAttrib.PrimaryColor;
                 plotSymbolAttrib.SymbolSize=defaultPlotSymbolSize;
                 plotSymbol=defaultMeasuredDataPlotSymbol;
          break;
          case SPCChartObjects.SPC_CONTROL_TARGET: 
                 plotLineAttrib.Copy(defaultTargetPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_1:
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_2: 
          case SPCChartObjects.SPC_LOWER_CONTROL_LIMIT_3: 
          case SPCChartObjects.SPC_LOWER_PC_LIMIT: 
          case SPCChartObjects.SPC_LOWER_SPEC_LIMIT:   
                 plotLineAttrib.Copy(defaultLCLPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_1: 
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_2: 
          case SPCChartObjects.SPC_UPPER_CONTROL_LIMIT_3: 
          case SPCChartObjects.SPC_UPPER_PC_LIMIT: 
          case SPCChartObjects.SPC_UPPER_SPEC_LIMIT:
                 plotLineAttrib.Copy(defaultUCLPlotLineAttrib);
          break;
          case SPCChartObjects.SPC_SAMPLED_DATA: 
                 plotLineAttrib.Copy(defaultSamplePlotLineAttrib);
                 plotSymbolAttrib.Copy(defaultSamplePlotLineAttrib);
                 plotSymbolAttrib.FillFlag=true;
                 plotSymbolAttrib.FillColor=plotSymbolAttrib.PrimaryColor;
                 plotSymbolAttrib.SymbolSize=defaultPlotSymbolSize;
                 plotSymbol=defaultSampledDataPlotSymbol;
          break;
      }//switch(spcControlLimitType)
    }//InitSPCControlPlotObjectData

          #region Class Variable Accessors
         #region defaultSamplePlotLineAttrib
          /// <summary>
          /// The setter replaces the default object but does not restyle. The change shows only on
          /// the next InitSPCControlPlotObjectData call.
          /// </summary>
          public ChartAttribute DefaultSamplePlotLineAttrib
           {
            get {return defaultSamplePlotLineAttrib;}
            set {defaultSamplePlotLineAttrib=value;}
           }
          #endregion

        #region defaultMeasuredPlotLineAttrib
          public ChartAttribute DefaultMeasuredPlotLineAttrib
           {
            get {return defaultMeasuredPlotLineAttrib;}
            set {defaultMeasuredPlotLineAttrib=value;}
           }
          #endregion
        #region defaultLCLPlotLineAttrib
          public ChartAttribute DefaultLCLPlotLineAttrib
           {
            get {return defaultLCLPlotLineAttrib;}
            set {defaultLCLPlotLineAttrib=value;}
           }
          #endregion
         #region defaultTargetPlotLineAttrib
          public ChartAttribute DefaultTargetPlotLineAttrib
           {
            get {return defaultTargetPlotLineAttrib;}
            set {defaultTargetPlotLineAttrib=value;}
           }
          #endregion
        #region defaultUCLPlotLineAttrib
          public ChartAttribute DefaultUCLPlotLineAttrib
           {
            get {return defaultUCLPlotLineAttrib;}
            set {defaultUCLPlotLineAttrib=value;}
           }
          #endregion
         #region defaultMeasuredDataPlotSymbol
          public int DefaultMeasuredDataPlotSymbol
           {
            get {return defaultMeasuredDataPlotSymbol;}
            set {defaultMeasuredDataPlotSymbol=value;}
           }
          #endregion
        #region defaultSampledDataPlotSymbol
          public int DefaultSampledDataPlotSymbol
           {
            get {return defaultSampledDataPlotSymbol;}
            set {defaultSampledDataPlotSymbol=value;}
           }
          #endregion
          #region labelFont
          /// <summary>
          /// The Font instance set here is shared with any copies made afterward.
          /// </summary>
          public Font LabelFont
           {
            get {return labelFont;}
            set {labelFont=value;}
           }
          #endregion
           #region plotLineAttrib
          /// <summary>
          /// A replacement object set here is the one that a later Init call copies defaults into.
          /// </summary>
          public ChartAttribute PlotLineAttrib
           {
            get {return plotLineAttrib;}
            set {plotLineAttrib=value;}
           }
          #endregion
           #region labelAttrib
          public ChartAttribute LabelAttrib
           {
            get {return labelAttrib;}
            set {labelAttrib=value;}
           }
          #endregion
           #region plotSymbolAttrib
          public ChartAttribute PlotSymbolAttrib
           {
            get {return plotSymbolAttrib;}
            set {plotSymbolAttrib=value;}
           }
          #endregion
          #region plotSymbol
          /// <summary>
          /// A symbol code. Init overwrites it only for the measured and sampled types.
          /// </summary>
          public int PlotSymbol
           {
            get {return plotSymbol;}
            set {plotSymbol=value;}
           }
          #endregion
         #region defaultPlotSymbolSize
          public int DefaultPlotSymbolSize
           {
            get {return defaultPlotSymbolSize;}
            set {defaultPlotSymbolSize=value;}
           }
          #endregion
          #region plotLineStepMode
          public int PlotLineStepMode
           {
            get {return plotLineStepMode;}
            set {plotLineStepMode=value;}
           }
          #endregion
          #region limitValue
          /// <summary>
          /// Passes straight through to controlLimitRecord and throws if no record is attached. The
          /// value is visible to every copy that shares the record.
          /// </summary>
          public double LimitValue
           {
            get {return controlLimitRecord.ControlLimitValue;}
            set {controlLimitRecord.ControlLimitValue=value;}
           }
          #endregion
          #region limitString
          /// <summary>
          /// Same pass-through as LimitValue, for the limit's text.
          /// </summary>
          public string LimitString
           {
            get {return controlLimitRecord.ControlLimitText;}
            set {controlLimitRecord.ControlLimitText=value;}
           }
          #endregion
          #region labelDecs
          public int LabelDecs
           {
            get {return labelDecs;}
            set {labelDecs=value;}
           }
          #endregion
          #region plotEventSimpleDataset
          /// <summary>
          /// Read-only, and returns the live dataset, so data added through it is what Reset
          /// clears.
          /// </summary>
          public EventSimpleDataset PlotEventSimpleDataset
           {
            get {return plotEventSimpleDataset;}
           }
           /// <summary>
           /// Runs the conversion from the event dataset on every read.
           /// </summary>
           public TimeSimpleDataset PlotTimeSimpleDataset
           {
            get {return plotEventSimpleDataset.ConvertToTimeSimpleDataset();}
           }
           /// <summary>
           /// Builds a SimpleDataset from plotEventSimpleDataset on every read, rather than
           /// returning the plotSimpleDataset field.
           /// </summary>
           public SimpleDataset PlotSimpleDataset
           {
            get {return plotEventSimpleDataset.ConvertToSimpleDataset();}
           }
          #endregion
          #region linePlot
          /// <summary>
          /// All five plot properties return the same spcPlotObj, so a setting made through
          /// LinePlot also shows through BarPlot, ScatterPlot and the others.
          /// </summary>
          public SimpleMultiPlot LinePlot
           {
            get {return spcPlotObj;}
           }
          public SimpleMultiPlot BarPlot
           {
            get {return spcPlotObj;}
           }
          public SimpleMultiPlot ScatterPlot
           {
            get {return spcPlotObj;}
           }
          public SimpleMultiPlot SPCPlotObj
           {
            get {return spcPlotObj;}
           }
          public SimpleMultiPlot LineMarkerPlot
           {
            get {return spcPlotObj;}
           }
          #endregion
        #region labelPosition
          public int LabelPosition
           {
            get {return labelPosition;}
            set {labelPosition=value;}
           }
          #endregion
         #region spcControlLimitType
          /// <summary>
          /// Only stores the type. To restyle for a new type, call InitSPCControlPlotObjectData.
          /// </summary>
          public int SPCControlLimitType
           {
            get {return spcControlLimitType;}
            set {spcControlLimitType=value;}
           }
          #endregion
          #region limitMode
          public int LimitMode
           {
            get {return limitMode;}
            set {limitMode=value;}
           }
          #endregion
         #region labelLimit
          public bool LabelLimit
           {
            get {return labelLimit;}
            set {labelLimit=value;}
           }
          #endregion
          #region controlLimitLabelNudge
          public Point2D ControlLimitLabelNudge
           {
            get {return controlLimitLabelNudge;}
            set {controlLimitLabelNudge=value;}
           }
          #endregion

           #region controlLimitSigmaLevel 
          /// <summary>
          /// Only stored; Init receives its own sigma argument.
          /// </summary>
          public double ControlLimitSigmaLevel
           {
            get {return controlLimitSigmaLevel;}
            set {controlLimitSigmaLevel=value;}
           }
          #endregion
        #region enable
          /// <summary>
          /// Stores the flag and sets ChartObjEnable on both the plot and the line label: 1 when
          /// enabled and 0 when disabled. A label assigned later through LineLabelObj gets this
          /// state only when Enable is set again.
          /// </summary>
          public bool Enable 
           {
           get {return enable;}
           set {enable=value;
                if(enable)
                 {
           this.LinePlot.ChartObjEnable=1;
           this.LineLabelObj.ChartObjEnable=1;
                 }
               else
                {
           this.LinePlot.ChartObjEnable=0;
           this.LineLabelObj.ChartObjEnable=0;
                }
               }
          }
          #endregion
          #region controlLimitRecord
          /// <summary>
          /// Replacing the record changes what LimitValue and LimitString read and write.
          /// </summary>
          public SPCControlLimitRecord ControlLimitRecord
           {
           get {return controlLimitRecord;}
           set {controlLimitRecord=value;}
           }
          #endregion
       #region spcchartObject
          public SPCChartObjects ParentChartObjects
           {
           get {return parentChartObjects;}
           set {parentChartObjects=value;}
           }
          #endregion
   #region lineLabelObj                                  
          public StringLabel LineLabelObj
           {
            get {return lineLabelObj;}
            set {lineLabelObj=value;}
           }
          #endregion
          #endregion
	  }// end class SPCControlPlotObjectData
}
