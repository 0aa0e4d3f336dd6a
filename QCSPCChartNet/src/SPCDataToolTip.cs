/*
 * Extends the data tooltip for SPC charts. When it is drawn, it first checks that the cursor lies
 * inside the plot area of the primary, secondary or third chart whose transform matches the
 * selected coordinate system. It then builds the base tooltip text and appends optional sections
 * for the nearest point, read from chartData, then positions and draws the text. On a mouse down
 * with the filter key held, if a handler is set, it matches the clicked point against the
 * calculated values and raises SPCDataToolTipEventArgs. Setting a handler switches
 * DataToolTipFormat to 0 and restores the saved format when the handler is cleared.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// Summary description for SPCDataToolTip.
    /// </summary>
     public class SPCDataToolTip : DataToolTip
     {
      #region Class Internal Data
     /// <summary>
     /// These four flags choose which sections DrawSPCDataToolTip appends after the default text.
     /// </summary>
     internal bool enableCategoryValues=false;
     internal bool enableCalculatedValues=false;
     internal bool enableProcessCapabilityValues=false;
     internal bool enableNotesString=false;
     /// <summary>
     /// While this is null, every section builder returns an empty string.
     /// </summary>
     internal SPCControlChartData chartData=null;
     internal SPCDataToolTipEventDelegate spcDataToolTipEventHandler=null;
     /// <summary>
     /// Holds the format that was in use before a handler was assigned, so it can be restored.
     /// </summary>
     internal int oldToolTipFormat=3;
         #endregion

         /// <summary>
         /// chartData is shared, not copied. The handler and the saved format are not assigned, so
         /// a copy starts with no handler.
         /// </summary>
         public void Copy(SPCDataToolTip source)
      {
      if(source!=null){
      base.Copy(source);
      this.enableCategoryValues=source.enableCategoryValues;
      this.enableCalculatedValues=source.enableCalculatedValues;
      this.enableProcessCapabilityValues=source.enableProcessCapabilityValues;
      this.enableNotesString=source.enableNotesString;
      this.chartData=source.chartData;
      }
      }
      public SPCDataToolTip()
      {
      }
      public SPCDataToolTip(SPCControlChartData spcdata) : base()
      {
      chartData=spcdata;
      }
     #region Class Public Methods

	  /// <summary>
	  /// Gives a newline, then the notes header, " - " and the note for that index. For example,
	  /// header "Notes" and note "Tool change" give "\nNotes - Tool change".
	  /// </summary>
	  protected string GetNotesString(int index)
      {
      string valString="";
      if(chartData==null) return valString;
      string descString="";
      descString=chartData.NotesHeader;
      string valueString=chartData.GetNotesString(index);
      valString=valString+"\n"+descString+" - "+valueString;
      return valString;
      }
      /// <summary>
      /// Adds one line of the form "\ndescription = value" for each process capability record. Each
      /// value is formatted with the Y value template, so it has the same number format as the Y
      /// value. The template must be a NumericLabel, or the cast throws. The template keeps the
      /// last value set.
      /// </summary>
      protected string GetProcessCapabilityValuesString(int index)
      {
      string valString="";
      if(chartData==null) return valString;
      int numProcessCapabilityValues=chartData.NumProcessCapabilityValues;
      string descString="";
      string valueString="";
      for(int k=0;k<numProcessCapabilityValues;k++)
        {
		    SPCProcessCapabilityRecord sv=(SPCProcessCapabilityRecord) chartData.processCapabilityValues[k];
         descString=sv.ValueDescription;
		    double procVal=chartData.GetProcessCapabilityValue(k,index);
         ((NumericLabel) GetYValueTemplate()).SetNumericValue(procVal);
         valueString=GetYValueTemplate().GetTextString();
         valString=valString+"\n"+descString+" = "+valueString;
        }
      return valString;
      }
       /// <summary>
       /// Builds the same kind of lines for each sample category. NumSampleCategories must not
       /// exceed the number of entries in sampledValues.
       /// </summary>
       protected string GetCategoryValuesString(int index)
      {
      string valString="";
      if(chartData==null) return valString;
      int numSampleCategories=chartData.NumSampleCategories;
      string descString="";
      string valueString="";
      for(int j=0;j<numSampleCategories;j++)
        {
		    SPCSampledValueRecord sv=(SPCSampledValueRecord) chartData.sampledValues[j];
         descString=sv.ValueDescription;
		    double samplVal=chartData.GetSampledValue(j,index);
         ((NumericLabel) GetYValueTemplate()).SetNumericValue(samplVal);
         valueString=GetYValueTemplate().GetTextString();
         valString=valString+"\n"+descString+" = "+valueString;
        }
      return valString;
      }
      /// <summary>
      /// Builds the same kind of lines for each calculated value record, formatted with the Y value
      /// template.
      /// </summary>
      protected string GetCalculatedValuesString(int index)
      {
      string valString="";
      if(chartData==null) return valString;
      int numCalculatedValues=chartData.NumCalculatedValues;
      string descString="";
      string valueString="";
      for(int l=0;l<numCalculatedValues;l++)
        {
		    SPCCalculatedValueRecord sv=(SPCCalculatedValueRecord) chartData.calculatedValues[l];
         descString=sv.ValueDescription;
		    double calcVal=chartData.GetCalculatedValue(l,index);
         ((NumericLabel) GetYValueTemplate()).SetNumericValue(calcVal);
         valueString=GetYValueTemplate().GetTextString();
         valString=valString+"\n"+descString+" = "+valueString;
        }
       return valString;
      }
      /// <summary>
      /// Returns an array referring to every sampled value record, one per entry in sampledValues,
      /// or null when there is no chartData.
      /// </summary>
      protected SPCSampledValueRecord[] GetSampledValueRecords(int index)
      {
      SPCSampledValueRecord[] sampledValueRecords=null;
      if(chartData==null) return sampledValueRecords;
      int numSampleValues=chartData.sampledValues.Count;
   // allocate the records
      sampledValueRecords=new SPCSampledValueRecord[numSampleValues]; 
      for(int k=0;k<numSampleValues;k++)
        {
        SPCSampledValueRecord svRecord=(SPCSampledValueRecord) chartData.sampledValues[k];
        sampledValueRecords[k]=svRecord;
        }
      return sampledValueRecords;
      } // GetSampledValueRecords
      /// <summary>
      /// Returns an array referring to every calculated value record in chartData, or null when
      /// there is none.
      /// </summary>
      protected SPCCalculatedValueRecord[] GetCalculatedValueRecords(int index)
      {
      SPCCalculatedValueRecord[] calculatedValueRecords=null;
      if(chartData==null) return calculatedValueRecords;
      int numCalculatedValues=chartData.calculatedValues.Count;
   // allocate the records
      calculatedValueRecords=new SPCCalculatedValueRecord[numCalculatedValues]; 
      for(int k=0;k<numCalculatedValues;k++)
        {
        SPCCalculatedValueRecord cvRecord=(SPCCalculatedValueRecord) chartData.calculatedValues[k];
        calculatedValueRecords[k]=cvRecord;
        }
      return calculatedValueRecords;
      } // GetCalculatedValueRecords
      /// <summary>
      /// Returns true only when both arguments are non-null, the chart is displayed, its
      /// PEventTransform1 equals the selected coordinates, and that transform's plot rectangle
      /// contains the cursor's device location.
      /// </summary>
      private bool IsTooltipInChart(SPCChartObjects chartobj,PhysicalCoordinates coords)
      {
      bool tooltipInChart=false;
      if((chartobj!=null)&&(coords!=null))
        { // check to see if text tooltip is in the chart
        if(chartobj.DisplayChart)
           {
           if(chartobj.PEventTransform1==coords)
             if(chartobj.PEventTransform1.GetPlotRect().Contains(CursorDevLocation)) tooltipInChart=true;
           }
        } // (chartobj!=null)&&(coords!=null)
       return tooltipInChart;
      }
      /// <summary>
      /// Returns without drawing if there is no selected dataset, no tooltip graphics, or the
      /// cursor is not inside one of the three charts. ChartObjComponent must be an SPCChartBase
      /// for the cast to succeed.
      /// </summary>
      private void DrawSPCDataToolTip()
      {
      bool goAhead=false;
      if(GetSelectedDataset()==null) return;
      if(this.GetToolTipGraphics()==null) return;
      SPCChartBase spcChartBase=(SPCChartBase) this.ChartObjComponent;
      PhysicalCoordinates selectedCoordinates=this.GetSelectedCoordinateSystem();
	  bool tooltipInPrimaryChart=IsTooltipInChart(spcChartBase.PrimaryChart,selectedCoordinates);
	  bool tooltipInSecondaryChart=IsTooltipInChart(spcChartBase.SecondaryChart,selectedCoordinates);
	  bool tooltipInThirdChart=IsTooltipInChart(spcChartBase.ThirdChart,selectedCoordinates);
	  if(tooltipInPrimaryChart||tooltipInSecondaryChart||tooltipInThirdChart) goAhead=true;
      if(goAhead==false) return;
      int indexOfNearestPoint=GetNearestPoint().GetNearestPointIndex(); 
      string textTooltipString=MakeDefaultDataToolTipString();
     if(enableCategoryValues) textTooltipString=textTooltipString+GetCategoryValuesString(indexOfNearestPoint);
     if(enableCalculatedValues) textTooltipString=textTooltipString+GetCalculatedValuesString(indexOfNearestPoint);
     if(enableProcessCapabilityValues) textTooltipString=textTooltipString+GetProcessCapabilityValuesString(indexOfNearestPoint);
     // Only the notes are word-wrapped to TooltipMaxWidth; the other sections are appended as
     // built.
     if(enableNotesString)
        {
        string notesString="";
        notesString=GetNotesString(indexOfNearestPoint);
        notesString=ChartSupport.WordWrap(notesString,TooltipMaxWidth);       
        textTooltipString=textTooltipString+notesString;
        }
      TextTemplate.SetTextString(textTooltipString);
      if(textTooltipString.Length>0)
      {
      PhysicalCoordinates coords=this.GetSelectedCoordinateSystem();
      TextTemplate.SetChartObjScale(coords);
      // Converts the cursor position into the selected plot's position type so it can serve as the
      // text location.
      Point2D loc= coords.ConvertCoord(0,this.GetActualCursorPosition(),this.GetSelectedPlotObj().GetPositionType());
      double cursorX=loc.X;
      double cursorY=loc.Y;
      TextTemplate.SetLocation(cursorX,cursorY,0);
      // The bounding box is measured before placing the text, so it can be moved to stay in view.
      TextTemplate.PreCalcTextBoundingBox(GetToolTipGraphics());
      // Moves the text down or left by its own size when it would run off the top or the right
      // edge. For example, with a box 120 wide at x=780 on a component 800 wide, 900 is greater
      // than 799, so x becomes 660. With a box 50 high at y=20, 20-50 is less than 1, so y becomes
      // 70.
      if((cursorY-TextTemplate.BoundingBoxRect.Height)<1) cursorY=cursorY+TextTemplate.BoundingBoxRect.Height;
      if((cursorX+TextTemplate.BoundingBoxRect.Width)>(ChartObjComponent.Width-1)) cursorX=cursorX-TextTemplate.BoundingBoxRect.Width;
      TextTemplate.SetLocation(cursorX,cursorY,0);
      TextTemplate.SetChartObjEnable(1);
      TextTemplate.Draw(GetToolTipGraphics());
      TooltipActive=true;
      } // if(textTooltipString.Length>0)
      } // DrawSPCDataToolTip
    
      /// <summary>
      /// The base handling runs first. The event is raised only when a handler is set, the filter
      /// key is down and the button matches ButtonMask.
      /// </summary>
      public override void OnMouseDown(MouseEventArgs mouseevent)
      {
      base.OnMouseDown(mouseevent);
      if(spcDataToolTipEventHandler!=null)
          {
          if((IsFilterKeyDown())&&((mouseevent.Button & ButtonMask)!=0))
             { // check to see if nearest point entered is within bounds of DataTooltip
                    NearestPointData npData=GetNearestPoint(); 
                    int nearestPointIndex=npData.NearestPointIndex;
                    // chartData and at least one calculated record must exist here, or indexing
                    // record 0 throws.
                    SPCCalculatedValueRecord[] calculatedValueRecords=GetCalculatedValueRecords(nearestPointIndex);
                    if(calculatedValueRecords[0].CalculatedValues.Length>0)
                    {
                    double primaryCalcValue=calculatedValueRecords[0].CalculatedValues[nearestPointIndex];
                    // The secondary chart's values come from the record at chartData's
                    // secondaryCalculatedVariableIndex.
                    double secondaryCalcValue=calculatedValueRecords[this.chartData.secondaryCalculatedVariableIndex].CalculatedValues[nearestPointIndex];
                    if(npData.NearestPointValid)
                      {
                        // Uses exact equality, so the point's Y must be the stored calculated
                        // value itself.
                        if((npData.NearestPoint.Y==primaryCalcValue)||(npData.NearestPoint.Y==secondaryCalcValue))
                          { 
                         if(spcDataToolTipEventHandler!=null)
                         {
                         SPCSampledValueRecord[] sampleValues=GetSampledValueRecords(nearestPointIndex);
                         DateTime timestamp=this.chartData.GetTimeValue(nearestPointIndex).GetDateTimeValue();
                         SPCDataToolTipEventArgs args=new SPCDataToolTipEventArgs(sampleValues,timestamp,nearestPointIndex);
                         // When the value matches both records, the click is reported as the
                         // primary chart.
                         if(npData.NearestPoint.Y==primaryCalcValue) args.ClickedChart=SPCChartObjects.PRIMARY_CHART;
                         else args.ClickedChart=SPCChartObjects.SECONDARY_CHART;
                         args.ClickedValue=npData.NearestPoint.Y;
                         spcDataToolTipEventHandler(this,args);
                         } // if(spcDataToolTipEventHandler!=null)
                          } //if((npData.NearestPoint.Y==primaryCalcValue)||(npData.NearestPoint.Y==secondaryCalcValue))
                      } // if(npData.NearestPointValid)
                     }//if(calculatedValueRecords[0].CalculatedValues.Length>0)
               } 
         } // SPCDataToolTipEventDelegate spcDataToolTipEventHandler
      } // OnMouseDown
    
     #region Class Variable Accessors
      #region enableProcessCapabilityValues
          public bool EnableProcessCapabilityValues
           {
           get {return enableProcessCapabilityValues;}
           set {enableProcessCapabilityValues=value;}
           }
          #endregion

     #region enableCategoryValues
          public bool EnableCategoryValues
           {
           get {return enableCategoryValues;}
           set {enableCategoryValues=value;}
           }
          #endregion
          #region enableCalculatedValues
          public bool EnableCalculatedValues
           {
           get {return enableCalculatedValues;}
           set {enableCalculatedValues=value;}
           }
          #endregion
         #region chartData
          public SPCControlChartData ChartData
           {
           get {return chartData;}
           set {chartData=value;}
           }
          #endregion
     #region enableNotesString
          public bool EnableNotesString
           {
           get {return enableNotesString;}
           set {enableNotesString=value;}
           }
          #endregion
           #region spcDataToolTipEventHandler
          /// <summary>
          /// Assigning a non-null handler saves the current format and sets it to 0; assigning null
          /// restores the saved format. Two non-null assignments in a row save 0, so a later null
          /// restores 0.
          /// </summary>
          public SPCDataToolTipEventDelegate SPCDataToolTipEventHandler
           {
           get {return spcDataToolTipEventHandler;}
           set {spcDataToolTipEventHandler=value;
               if(spcDataToolTipEventHandler!=null)
               {oldToolTipFormat=DataToolTipFormat;
               DataToolTipFormat=0;
               }
               else DataToolTipFormat=oldToolTipFormat;
               }
           }
          #endregion
         #endregion


     /// <summary>
     /// Ignores g2; DrawSPCDataToolTip draws into GetToolTipGraphics instead.
     /// </summary>
     public override void Draw(Graphics g2)
       {
       DrawSPCDataToolTip(); 
       }

          #region Clone Methods
          #region Clone
      /// <summary>
      /// The clone shares chartData with this tooltip and has no event handler.
      /// </summary>
      public override Object Clone()
      {
      SPCDataToolTip retVal=new SPCDataToolTip(); 
      retVal.Copy(this);
      return retVal;
      }
      #endregion
      #endregion
     #endregion
      } //class SPCDataToolTip
}
