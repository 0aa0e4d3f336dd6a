using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;

using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;

namespace  SellaNo
{
	/// <summary>
	///  Shows how to exclude samples from the control limit calculations. In this
	///  example every 10th sample is excluded, and control limit alarms are
	///  appended to the notes of the chart.
	/// </summary>
	public class IgnoreSampleInterval:SPCBatchVariableControlChart
	{
	private System.ComponentModel.IContainer components;
	// store the time and date of the first sample in the chart
	private ChartCalendar startTime = new ChartCalendar();
	int charttype = SPCControlChartData.MEAN_RANGE_CHART;
	int numsamplespersubgroup=5;   // number of measurements of the critical dimension per subgroup
	int numdatapointsinview=15;  // number of data groups (subgroups) displayed on each screen
	int timeincrementminutes=15; // elapsed time between parts being measured   

    public IgnoreSampleInterval()
    {
    InitializeComponent();
    Dock = DockStyle.Fill;
    // The designer constructs this control without running the chart; returning here keeps the
    // simulation and alarm wiring out of design time.
    if(IsDesignMode) return;
    InitializeChart();
    }
//  Initialize interactive variable control chart
public void InitializeChart()
	{
	// Initialization must come first, because every property set below overrides the defaults it
	// installs.
	InitSPCBatchVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
    GraphStartPosX=0.20;
	GraphStopPosX=0.875;
    ChartData.Title="Variable Control Chart (X-Bar & R)";
    ChartData.PartNumber =    "283501"  ;
    ChartData.ChartNumber  =  "17";
    ChartData.PartName     =  "Transmission Casing Bolt";
    ChartData.Operation     =  "Threading";
    ChartData.SpecificationLimits =  "";
    ChartData.TheOperator=            "R. Holloway";
    ChartData.Machine=            "#11";
    ChartData.Gage=            "#8645";
    ChartData.UnitOfMeasure=   "0.0001 inch";
    ChartData.ZeroEquals=     "zero";
    ChartData.DateString=      DateTime.Now.ToString();
// set notes message for the overview
    ChartData.NotesMessage= "Control limits prepared May 10";
    ChartData.NotesHeader="NOTES";
    HeaderStringsLevel=3;

	// Specification limits for the Cpk entry that the data tooltip shows, with a spec midpoint of
	// 31.
	ChartData.ProcessCapabilityLSLValue=27.0;
	ChartData.ProcessCapabilityUSLValue=35.0;
	ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_CPK_CALC);

// fix vertical axis range
	PrimaryChart.MinY=0.0;
	PrimaryChart.MaxY=40.0;
	SecondaryChart.MinY=0.0;
	SecondaryChart.MaxY=10.0;

// enable options
	EnableInputStringsDisplay=true;
	EnableCategoryValues = false;
	EnableCalculatedValues = false;
	EnableTotalSamplesValues = false;
	EnableNotes=true;
	EnableTimeValues = true;
	EnableDataToolTip=true;
	EnableNotesToolTip=true;
	EnableDisplayOptionToggles = true;
	// The notes tooltip opens only on the right mouse button.
	ChartData.NotesToolTips.ButtonMask = MouseButtons.Right;
	PrimaryChart.Datatooltip.EnableCategoryValues=true;
	PrimaryChart.Datatooltip.EnableProcessCapabilityValues=true;
	PrimaryChart.Datatooltip.EnableCalculatedValues=true;
	PrimaryChart.Datatooltip.EnableNotesString=true;
	EnableScrollBar=true;
    PrimaryChart.DisplayFrequencyHistogram = true;
	SecondaryChart.DisplayFrequencyHistogram = true;

	GraphBottomPos = 0.89; // leave room for chart title and notes strings

// register the event handler for managing control limit alarms
	ChartData.AlarmStateEventHandler+=new SPCControlLimitAlarmEventDelegate(SPCControlLimitAlarm);
	// Alarms stay off while the baseline batch is added, so those samples write no notes into the
	// chart.
	ChartData.AlarmStateEventEnable=false; // turn off alarms until we have data

// we don't want the control limit labels to appear on the chart.
	PrimaryChart.UseNamedRuleSet(SPCControlLimitRecord.NELSON_RULES);
	// The named rule set is chosen before these limit records are fetched by index, because the
	// records come from that set.
	PrimaryChart.GetControlLimitData(6).LabelLimit = false;
	PrimaryChart.GetControlLimitData(5).LabelLimit = false;
	PrimaryChart.GetControlLimitData(4).LabelLimit = false;
	PrimaryChart.GetControlLimitData(3).LabelLimit = false;
	// Baseline of 100 subgroups centered on 20. The limits computed next come from these, less the
	// samples excluded in SimulateData.
	SimulateData(100, 20.0); 	

	AutoCalculateControlLimits();
	// Clearing the counters here means only alarms from the second batch are counted.
	ChartData.ResetSPCChartData(); // clear the alarm counters
	ChartData.AlarmStateEventEnable=true; // now enable alarms

    // The next 100 subgroups center on 23 and are judged against limits from the mean-20 baseline.
    // Each alarm appends a note.
    SimulateData(100, 23.0);   // simulate data with new mean
              
	// Scaling runs after both batches, so it covers all 200 subgroups (200 x 15 minutes = 50
	// hours).
	AutoScalePrimaryChartYRange();
    AutoScaleSecondaryChartYRange();
	RebuildChartUsingCurrentData();
	}
	void SimulateData(int num, double mean)
		{
		if(IsDesignMode) return;
		string captionmessage="";
		for(int i=0;i<num;i++) // number is set by user
		  {
		  // The clone gives each record its own timestamp, which stays fixed when startTime is
		  // advanced below.
		  ChartCalendar startDate= (ChartCalendar) startTime.Clone();
		  DoubleArray simlot = ChartData.SimulateMeasurementRecord(mean, 10);
		  ChartData.AddNewSampleRecord(startDate, simlot,  captionmessage);
		  // step start time up for next simulated data point    
		  startTime.Add(ChartCalendar.MINUTE,timeincrementminutes);
		  // exclude every 10th sample from the control limit calculations
		  if( (i%10) == 0)
			{
			// This runs after AddNewSampleRecord, so the last index is the record just added. i%10
			// == 0 matches i = 0, 10, ..., 90, which excludes 10 of each 100-sample call.
			int index = ChartData.CurrentNumberRecords-1;
			ChartData.ExcludeRecordFromControlLimitCalculations(index, true);
			}
		  }
		}
	/// <summary>
	/// Alarm handler. The note goes on the newest record, so it assumes the event fires while that
	/// record is being added.
	/// </summary>
	void SPCControlLimitAlarm(object sender, SPCControlLimitAlarmArgs e)
	{
    SPCControlLimitRecord alarm=e.EventAlarm;
	double val = alarm.ControlLimitValue;
    string tempstr1=val.ToString();
    SPCControlChartData pv=alarm.SPCProcessVar;
	string tempstr2=e.SPCSource.CalculatedValue.ToString();	// the value of the variable
	string tempstr4=alarm.AlarmMessage;
	string tempstr3=pv.TimeStamp.ToString();	// when this alarm was detected
    // Layout: newline, timestamp, alarm message and "=", newline, limit value, " Current Value=",
    // then the calculated value.
    string alarmmessage="\n"+ tempstr3+" "  +  tempstr4 + "=\n"  +  tempstr1   +    " Current Value=" +   tempstr2;
	// Only entries into an alarm state are written. Events with AlarmState false add nothing.
	if( alarm.AlarmState) ChartData.AppendNotesString(ChartData.CurrentNumberRecords-1, alarmmessage, true);
	}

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
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
	}
}
