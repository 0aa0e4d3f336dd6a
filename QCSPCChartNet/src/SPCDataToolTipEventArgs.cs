/*
 * Carries what a tooltip click reports to an SPCDataToolTipEventDelegate handler: the sample
 * records, the clicked sample's time stamp and index, and the clicked Y value and chart. The
 * three-argument constructor fills in the sample fields; the sender sets ClickedChart and
 * ClickedValue afterward. Copy shares the record array instead of duplicating it.
 */
using System;
using System.Drawing.Drawing2D;

using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Summary description for SPCDataToolTipEventArgs.
	/// </summary>
    public class SPCDataToolTipEventArgs:EventArgs
    {
     internal SPCSampledValueRecord[] sampleValues=null;
     /// <summary>
     /// Unless the constructor supplies one, the time stamp is the moment of construction.
     /// </summary>
     internal DateTime timeStamp=DateTime.Now; 
     /// <summary>
     /// -1 until an index is supplied.
     /// </summary>
     internal int sampleIndex=-1; 
     internal double clickedValue=0;
     internal int clickedChart=0;
     public SPCDataToolTipEventArgs() {}
     public SPCDataToolTipEventArgs(SPCSampledValueRecord[] sv,DateTime timestamp,int index)
     {
       sampleValues=sv;
       timeStamp=timestamp;
       sampleIndex=index;
     }
     private void InitDefaults()
     {}
     /// <summary>
     /// Returns 0 for any argument.
     /// </summary>
     public int ErrorCheck(int nerror)
      { return 0;}
      public void Copy(SPCDataToolTipEventArgs source)
      {
      if(source!=null){
      // The array reference is shared, so both objects see the same records.
      this.sampleValues=source.sampleValues;
      this.sampleIndex=source.sampleIndex;
      this.timeStamp=source.timeStamp;
      this.clickedValue=source.clickedValue;
      this.clickedChart=source.clickedChart;
      }
      }
    #region Class Variable Accessors
     #region sampleValues
          public SPCSampledValueRecord[] SampleValues
           {
           get {return sampleValues;}
           set {sampleValues=value;}
           }
          #endregion
         #region timeStamp
          public DateTime TimeStamp
           {
           get {return timeStamp;}
           set {timeStamp=value;}
           }
          #endregion

     #region sampleIndex
          public int SampleIndex
           {
           get {return sampleIndex;}
           set {sampleIndex=value;}
           }
          #endregion
          #region clickedValue
          public double ClickedValue
           {
           get {return clickedValue;}
           set {clickedValue=value;}
           }
          #endregion
          #region clickedChart
          public int ClickedChart
           {
           get {return clickedChart;}
           set {clickedChart=value;}
           }
          #endregion
        #endregion   
    } // SPCDataToolTipEventArgs
}
