/*
 * Holds the data model behind an SPC control chart: header text, per-record histories, calculated
 * values, control limits, alarm lists and logging settings. It also builds the record structure
 * that fits a numeric chart type. Each constructor goes through InitializeSPCChart, which switches
 * on the type to InitializeRangeChart, InitializeMiscCharts or InitializeDefectiveChart. Those
 * methods append sampled, calculated and control-limit records to the shared ArrayLists and set
 * the matching count fields. ResetSPCChartData empties the collected history but keeps that
 * structure, and the Simulate methods build random measurement or defect vectors and feed them to
 * AddNewSampleRecord with advancing times and group numbers.
 */
using System;
using System.Collections;
using System.Windows;
using System.Resources;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet

{
	public partial class SPCControlChartData : ChartObj
	{

	  internal int dataLogFlags = 0x0FFFFFFF;
	  internal int fileRevisionLevel = 18;
	  /// <summary>
	  /// The string defaults here and below are looked up through SPCChartStrings in instance field
	  /// initializers, so each new object reads them when it is constructed.
	  /// </summary>
	  internal String dataLogUserString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.dataLogUserString);


	public event SPCControlLimitAlarmEventDelegate AlarmStateEventHandler;
	public event SPCControlLimitAlarmEventDelegate AlarmTransitionEventHandler;
	public event SPCControlLimitAlarmEventDelegate ColumnAlarmToolTipEventHandler;

  	/// <summary>
  	/// ResetSPCChartData sets currentNumberRecords back to zero. The default constructor keeps the
  	/// sizes here (16 records, subgroup 5, 5 categories), and the sizing constructors overwrite
  	/// them through InitializeSPCChart.
  	/// </summary>
  	internal int currentNumberRecords = 0;
	internal int numRecordsPerChart = 16;
	internal int sampleSubgroupSize = 5;
	/// <summary>
	/// Starts equal to sampleSubgroupSize and is set together with it in InitializeSPCChart.
	/// SimulateSPCData changes it per record through SampleSubgroupSize_VSS for the
	/// variable-sample-size defect charts.
	/// </summary>
	internal int sampleSubgroupSize_VSS = 5;
	internal int numSampleCategories = 5;

	/// <summary>
	/// The Initialize methods overwrite these counts to match the records they add; for example,
	/// the tabular CUSUM chart sets 6 control limits.
	/// </summary>
	internal int numCalculatedValues = 3;
	internal int numProcessCapabilityValues = 0;
	internal int numControlLimitValues = 3;
	internal int numControlCharts = 2;
	internal double timeIncrementMinutes = 30;
	internal int datatableStartIndex = 0;
	internal int datatableStopIndex = 0;
 	internal ChartCalendar chartStartTime = new ChartCalendar();

	internal String title = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sPCControlChartDataTitle);
	internal String partNumber = "";
	internal String chartNumber = "";
	internal String partName = "";
	internal String operation = "";
	internal String theOperator = "";
	internal String machine = "";
	internal String specificationLimits = "";
	internal String gage = "";
	internal String unitOfMeasure = "";
	internal String zeroEquals = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.zeroEqualsZero);
	internal String dateString = DateTime.Now.ToString();
	internal String notesMessage = "";
	internal String notesHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.notesColumn);

	internal StringArray sampleRowHeaderStrings = new StringArray();
	internal String timeValueRowHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.timeValueRowHeader);
	internal String alarmStatusValueRowHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alarmStatusValueRowHeader);
	internal String numberSamplesValueRowHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.numberSamplesValueRowHeader);

	/// <summary>
	/// InitializeDefectiveChart sets defectiveDecimalPrecision to 0; the other two are not changed
	/// in this file.
	/// </summary>
	internal int defectiveDecimalPrecision = -1;
	internal int processCapabilityDecimalPrecision = -1;
	internal int calculatedValueDecimalPrecision = -1;

	internal StringArray notesString = new StringArray();
	internal StringArray axisUserDefinedStrings = new StringArray();
	internal TimeArray timeStampValues = new TimeArray();
	internal DoubleArray groupNumberValues = new DoubleArray();
	internal IntArray numberSamplesPerSubgroup = new IntArray();
	/// <summary>
	/// These collections are untyped ArrayLists, and the code casts their entries back to
	/// SPCSampledValueRecord, SPCCalculatedValueRecord, SPCControlLimitRecord and
	/// SPCProcessCapabilityRecord. Only those types may be added, or the casts will fail.
	/// </summary>
	internal ArrayList sampledValues = new ArrayList();
	internal ArrayList calculatedValues = new ArrayList();

	internal ArrayList processCapabilityValues = new ArrayList();
	/// <summary>
	/// There is one switch per index of SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings.
	/// InitializeMiscCharts creates a capability record for each true slot, so with every slot
	/// false it creates none.
	/// </summary>
	internal bool[] enableProcessCapabilityValue = new bool[10] {false,false,false,false,false,false,false,false,false,false};
	internal ArrayList controlLimitValues = new ArrayList();
	internal ArrayList controlLimitForcingValues = new ArrayList();
 	internal ChartCalendar timeStamp = new ChartCalendar();
	internal bool alarmStateEventEnable = false;
	internal bool alarmTransitionEventEnable = true;
	internal bool columnAlarmToolTipEventEnable = true;

	internal int spcChartType = MEAN_RANGE_CHART;
	internal String spcChartTypeString = "MEAN_RANGE_CHART";

	/// <summary>
	/// These are indices into calculatedValues. The Initialize methods read the primary record to
	/// attach control limits, and the CUSUM chart also reads the secondary one. The
	/// defects-per-million chart moves the primary index to 1, and the field keeps that value.
	/// </summary>
	internal int primaryCalculatedVariableIndex = 0;
	internal int secondaryCalculatedVariableIndex = 1;
	internal int thirdCalculatedVariableIndex = 2;

	internal String titleHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.titleHeader);
	internal String partNumberHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.partNumberHeader);
	internal String chartNumberHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartNumberHeader);
	internal String partNameHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.partNameHeader);
	internal String operationHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.operationHeader);
	internal String operatorHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.operatorHeader);
	internal String machineHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.machineHeader);
	internal String dateHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.dateHeader);
	internal String specificationLimitsHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.specificationLimitsHeader);
	internal String gageHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.gageHeader);
	internal String unitOfMeasureHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.unitOfMeasureHeader);
	internal String zeroEqualsHeader = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.zeroEqualsHeader);
	internal NotesToolTip notesToolTips = new NotesToolTip(null,System.Windows.Forms.MouseButtons.Left);
	internal AlarmStatusToolTip alarmStatusToolTips = new AlarmStatusToolTip(null,System.Windows.Forms.MouseButtons.Left);
	internal ColumnAlarmToolTip columnAlarmToolTips = new ColumnAlarmToolTip(null,System.Windows.Forms.MouseButtons.Left);
 
	internal bool dataLogEnable = false;
	internal bool dataLogInitialized = false;
	internal String dataLogFilename = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.dataLogFilename);
	internal CSV dataLogCSV = new CSV();
	/// <summary>
	/// Lower and upper specification values handed to each SPCProcessCapabilityRecord that
	/// InitializeMiscCharts builds.
	/// </summary>
	internal double processCapabilityLSLValue = 0.0;
	internal double processCapabilityUSLValue = 1.0;

	internal double ewma_Lambda = 0.2;
	internal bool ewma_UseSSLimits = false;
	internal double ewma_StartingValue = 1;
	internal int updateIndex = 10000;

	internal int ma_w = 5;

	internal double processMean = 10.0;
	internal bool processMeanOverride = false;
	internal double processSigma = 1.0;
	internal double processSigmaSigma = 1.0;
	internal bool processSigmaOverride = false;

	internal int alarmReportMode = 1;

	/// <summary>
	/// cusumKValue and processMean are copied into the two CUSUM calculated records when
	/// InitializeMiscCharts builds them, so they must be set before that call. cusumHValue places
	/// the CUSUM decision limits at -H and +H, which is -5.0 and 5.0 by default.
	/// </summary>
	internal double cusumKValue = 0.5;
	internal double cusumHValue = 5.0;

	/// <summary>
	/// There is one alarm list per calculated-variable index. ResetSPCChartData calls Reset on each
	/// list rather than replacing it.
	/// </summary>
	internal IntArray primaryControlLimitAlarms = new IntArray();
	internal IntArray secondaryControlLimitAlarms = new IntArray();
	internal IntArray thirdControlLimitAlarms = new IntArray();
	internal bool autoLogAlarmsAsNotes = false;
	internal bool trainingMode = false;
	internal int defectOpportunitiesPerUnit = 1;

	internal int autoDeleteControlLimitsZero = 0;

	/// <summary>
	/// Simulation continuation state, holding the next time stamp and group number for
	/// SimulateSPCData. ResetSPCChartData leaves both untouched, so a later simulation keeps
	/// counting from where the last one stopped.
	/// </summary>
	ChartCalendar simulationStartTime = null;
	int simulationStartBatchCount = 0;

	/// <summary>
	/// Unlike the other constructors, this one runs InitDefaults before building the chart. It also
	/// passes numsamplecategories as the subgroup size as well as the category count, and the int
	/// time increment widens to double.
	/// </summary>
	public SPCControlChartData(int charttype,int numsamplecategories,int numrecordsperchart,int timeincrementminutes)
	{
		InitDefaults();
		InitializeSPCChart(charttype,numsamplecategories,numrecordsperchart,numsamplecategories,timeincrementminutes);
	}

	/// <summary>
	/// Clones the header strings before building, because the Initialize methods read
	/// sampleRowHeaderStrings to label each sample row.
	/// </summary>
	public SPCControlChartData(int charttype,int numsamplecategories,int numrecordsperchart,StringArray samplerowheadstrings,int samplesize,double timeincrementminutes)
	{
		sampleRowHeaderStrings = (StringArray) samplerowheadstrings.Clone();
		InitializeSPCChart(charttype,numsamplecategories, numrecordsperchart, samplesize, timeincrementminutes);
		InitDefaults();
	}

	public SPCControlChartData(int charttype,int numsamplecategories,int numrecordsperchart,int samplesize,double timeincrementminutes)
	{
		InitializeSPCChart(charttype,numsamplecategories, numrecordsperchart, samplesize, timeincrementminutes);
		InitDefaults();
	}

	/// <summary>
	/// The one-argument InitializeSPCChart does not touch the sizing fields, so this constructor
	/// builds a mean-range chart from the field defaults.
	/// </summary>
	public SPCControlChartData()
	{
		InitializeSPCChart(MEAN_RANGE_CHART);
		InitDefaults();
	}

	/// <summary>
	/// Builds the records for the EWMA, moving-average, tabular CUSUM and type 8 charts. It adds
	/// one sampled row per category, then the calculated records for the type, then a
	/// target/low/high control-limit triple on the primary calculated value (two triples for
	/// CUSUM). It appends to the lists and never clears them, so it expects them to be empty.
	/// </summary>
	void InitializeMiscCharts(int charttype)
	{
	int i;
	String headerstring="";
	String varstring="";
	String limitstring="";
	SPCCalculatedValueRecord v1;
	SPCSampledValueRecord s1;
	SPCProcessCapabilityRecord p1;
	SPCControlLimitRecord cl;

		numCalculatedValues = 1;

		// sampleRowHeaderStrings must hold at least numSampleCategories entries. An empty entry
		// becomes defaultSampleRowHeaderPrefix plus the index, so an empty third entry gets the
		// prefix followed by 2.
		for(i=0; i< numSampleCategories; i++)
		{
			if(sampleRowHeaderStrings[i].Length == 0)
				headerstring = defaultSampleRowHeaderPrefix + i.ToString();
			else
				headerstring = sampleRowHeaderStrings[i];
				
			s1 = new SPCSampledValueRecord(headerstring);
			sampledValues.Add(s1);
		}

		numCalculatedValues = 1;

	// EWMA keeps two calculated values, EWMA at index 0 and mean at index 1. With
	// primaryCalculatedVariableIndex at 0, the limits watch the EWMA series.
	if(charttype == EWMA_CHART)
	{ 
		numCalculatedValues = 2;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_EWMA_CALC,defaultEWMAString);
		calculatedValues.Add(v1); // exponential weighted moving average
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC,defaultMeanString);
		calculatedValues.Add(v1); // mean
		varstring = defaultXString;
		SPCCalculatedValueRecord calval = (SPCCalculatedValueRecord) calculatedValues[primaryCalculatedVariableIndex]; 
		// The first record of each triple is an SPC_NOTA_LIMIT with a target message. The low and
		// high records start at 0.0 and differ in the second SetControlRule argument, 1 versus 2.
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_NOTA_LIMIT,0.0,varstring,varstring + " " + defaultTargetString); 
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,0.0,defaultLowControlLimitString,varstring + " " + defaultLowAlarmMessageString); 
		cl.SetControlRule(0,1,true,0);
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,0.0,defaultUpperControlLimitString,varstring + " " + defaultHighAlarmMessageString); 
		cl.SetControlRule(0,2,true,0);
		controlLimitValues.Add(cl);
		// numControlCharts is 1 for every chart built in this method.
		numControlLimitValues = 3;
		numControlCharts = 1;
	
	}
	else if(charttype == MA_CHART)
	{
		// The moving-average chart has a single calculated MA record, and the triple watches it.
		numCalculatedValues = 1;
 
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC,defaultMovingAverageString);
		calculatedValues.Add(v1);
  		varstring = defaultXString;
		SPCCalculatedValueRecord calval = (SPCCalculatedValueRecord) calculatedValues[primaryCalculatedVariableIndex]; 
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_NOTA_LIMIT,0.0,varstring,varstring + " " + defaultTargetString); 
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,0.0,defaultLowControlLimitString,varstring + " " + defaultLowAlarmMessageString); 
		cl.SetControlRule(0,1,true,0);
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,0.0,defaultUpperControlLimitString,varstring + " " + defaultHighAlarmMessageString); 
		cl.SetControlRule(0,2,true,0);
		controlLimitValues.Add(cl);
		numControlLimitValues = 3;
		numControlCharts = 1;
	}	
	else if(charttype == TABCUSUM_CHART)
	{
		// Calculated values are C+ at index 0, C- at index 1 and mean at index 2. Each CUSUM
		// record gets its own copy of processMean and cusumKValue at this point.
		numCalculatedValues = 3;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CPLUS_CALC,defaultCusumCPlusString);
		v1.processMean = processMean;
		v1.cusumKValue = cusumKValue;
		calculatedValues.Add(v1); // CUSUM c+
 
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CMINUS_CALC,defaultCusumCMinusString);
		v1.processMean = processMean;
		v1.cusumKValue = cusumKValue;	
		calculatedValues.Add(v1); // CUSUM c-
 
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC,defaultMeanString);
		calculatedValues.Add(v1); // Mean
 
		varstring = defaultXString;
		SPCCalculatedValueRecord calval = (SPCCalculatedValueRecord) calculatedValues[primaryCalculatedVariableIndex]; 
		SPCCalculatedValueRecord calval1 = (SPCCalculatedValueRecord) calculatedValues[secondaryCalculatedVariableIndex]; 
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_NOTA_LIMIT,0.0,varstring,varstring + " " + defaultTargetString); 
		cl.AlarmDisplay = false; // special case for the CUSUM Limits, so the primairy limits do not show
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,0.0,defaultLowControlLimitString,varstring + " " + defaultLowAlarmMessageString);
		cl.SetControlRule(0,1,true,0);  
		cl.AlarmDisplay = false; // special case for the CUSUM Limits, so the primairy limits do not show
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,0.0,defaultUpperControlLimitString,varstring + " " + defaultHighAlarmMessageString); 
		cl.SetControlRule(0,2,true,0);
		controlLimitValues.Add(cl);
		// The second triple watches calval1, the secondary (C-) record. limitstring is still empty
		// here, so these limits' names and messages carry no variable prefix.
		cl = new SPCControlLimitRecord(this,calval1,SPCControlLimitRecord.SPC_NOTA_LIMIT,0.0,limitstring,limitstring + " " + defaultTargetString); 
		cl.AlarmDisplay = false;
		controlLimitValues.Add(cl);
		// The low decision limit sits at -cusumHValue, which is -5.0 with the default H. It is the
		// only record in this triple that shows its alarm and has ComparisonOperator false. It
		// uses 1 as the last SetControlRule argument, as the high limit below does.
		cl = new SPCControlLimitRecord(this,calval1,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,-cusumHValue,defaultLowControlLimitString,limitstring + " " + defaultLowAlarmMessageString); 
		cl.SetControlRule(0,1,true,1);  
		cl.AlarmDisplay = true; // special case for the CUSUM Limits, so the alarm shows in status.
		cl.ComparisonOperator = false;
		controlLimitValues.Add(cl);
		// The high limit sits at +cusumHValue, 5.0 by default. Its control rule is set after it is
		// added, which still reaches this object because the ArrayList holds a reference to it.
		cl = new SPCControlLimitRecord(this,calval1,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,cusumHValue,defaultUpperControlLimitString,limitstring + " " + defaultHighAlarmMessageString); 
		cl.AlarmDisplay = false;
		controlLimitValues.Add(cl);
		numControlLimitValues = 6;
		numControlCharts = 1;
		cl.SetControlRule(0,2,true,1);
	}
	else
	if(charttype == 8)
	{
		numCalculatedValues = 1;
 
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_COPY_VALUE,defaultSampleValueString);
		calculatedValues.Add(v1);

		varstring = defaultXString;
		SPCCalculatedValueRecord calval = (SPCCalculatedValueRecord) calculatedValues[primaryCalculatedVariableIndex]; 
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_NOTA_LIMIT,0.0,varstring,varstring + " " + defaultTargetString); 
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,0.0,defaultLowControlLimitString,varstring + " " + defaultLowAlarmMessageString); 
		cl.SetControlRule(0,1,true,0);
		controlLimitValues.Add(cl);
		cl = new SPCControlLimitRecord(this,calval,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,0.0,defaultUpperControlLimitString,varstring + " " + defaultHighAlarmMessageString); 
		cl.SetControlRule(0,2,true,0);
		controlLimitValues.Add(cl);
		numControlLimitValues = 3;
		numControlCharts = 1;
	}

 
	// Numbers each limit by its list position, so for CUSUM the indices run from 0 through 5.
	for(i=0; i< controlLimitValues.Count;i++)
	{
		cl = (SPCControlLimitRecord) controlLimitValues[i];
		cl.SPCControlLimitIndex = i;
	} 


	// Appends one SPCProcessCapabilityRecord per enabled slot, passing the slot index and the
	// current subgroup size and LSL/USL values. numProcessCapabilityValues is incremented here and
	// is not reset first.
	for(i=0; i< enableProcessCapabilityValue.Length;i++)
	{ 
			if(enableProcessCapabilityValue[i])
			{
			numProcessCapabilityValues ++;
			p1 = new SPCProcessCapabilityRecord(this,processCapabilityLSLValue,processCapabilityUSLValue, i, sampleSubgroupSize, SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings[i]); 
			processCapabilityValues.Add(p1);
			}    
 	} 
	}

	/// <summary>
	/// Builds the defect and defective attribute charts. It adds one sampled row per category, then
	/// one or two calculated records chosen by type, then a single target/LCL/UCL triple on the
	/// primary calculated record.
	/// </summary>
	void InitializeDefectiveChart(int charttype)
	{
	int i;
	String headerstring = "";
	defectiveDecimalPrecision = 0; 
	SPCCalculatedValueRecord v1;
	SPCControlLimitRecord cl;
	SPCCalculatedValueRecord cv;
	
		// Labels rows the same way as InitializeMiscCharts, but empty entries get
		// defaultDefectRowHeaderPrefix.
		for(i=0; i< numSampleCategories; i++)
		{
			if(sampleRowHeaderStrings[i].Length == 0)
				headerstring = defaultDefectRowHeaderPrefix + i.ToString();
			else
				headerstring = sampleRowHeaderStrings[i];
				
			SPCSampledValueRecord s1 = new SPCSampledValueRecord(headerstring);
			sampledValues.Add(s1);
		}

	// Starts at 3 and each branch overwrites it. Chart type 20 is sent here but matches no branch,
	// so for that type the count stays 3 and no calculated record is added.
	numCalculatedValues = 3;

	if(charttype == PERCENT_DEFECTIVE_PARTS_CHART)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_CALC,defaultPercentDefectiveString);
		calculatedValues.Add(v1); // percent defective
	}
	else
	if(charttype == FRACTION_DEFECTIVE_PARTS_CHART)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_CALC,defaultFractionDefectiveString);
		calculatedValues.Add(v1);
	}
	else
	if(charttype == FRACTION_DEFECTIVE_PARTS_CHART_VSS) // variable sample size version
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC,defaultFractionDefectiveString);
		calculatedValues.Add(v1);
	}
	else
	if(charttype == NUMBER_DEFECTIVE_PARTS_CHART)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC,defaultNumberDefectiveString);
		calculatedValues.Add(v1); // number defective
	}
	else
	if(charttype == NUMBER_DEFECTS_CHART)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC,defaultNumberDefectsString);
		calculatedValues.Add(v1);
	}
	else
	if(charttype == NUMBER_DEFECTS_PERUNIT_CHART)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_CALC,defaultNumberDefectsPerUnitString);
		calculatedValues.Add(v1);
	}
	else
	if(charttype == NUMBER_DEFECTS_PERUNIT_CHART_VSS)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_VSS_CALC,defaultNumberDefectsPerUnitString);
		calculatedValues.Add(v1);
	}
	else
	if(charttype == PERCENT_DEFECTIVE_PARTS_CHART_VSS)
	{
		numCalculatedValues = 1;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC,defaultPercentDefectiveString);
		calculatedValues.Add(v1); // percent defective
	}
	else
	if(charttype == NUMBER_DEFECTS_PER_MILLION_CHART)
	{
		// Defects per million keeps total defects at index 0 and the per-million value at index 1.
		// It moves the primary index to 1 so the limits below attach to the per-million series.
		numCalculatedValues = 2;
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC,defaultNumberDefectsString);
		calculatedValues.Add(v1);
		v1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_NUMBER_DEFECTS_PER_MILLION_CALC,defaultNumberDefectsPerMillionString);
		calculatedValues.Add(v1);
		primaryCalculatedVariableIndex = 1;
	}
  
	// For every type except defects per million this is index 0.
	cv = (SPCCalculatedValueRecord) calculatedValues[primaryCalculatedVariableIndex]; 
	
	cl = new SPCControlLimitRecord(this,cv ,SPCControlLimitRecord.SPC_NOTA_LIMIT ,0.0, defaultPBarString, defaultPBarString);
	controlLimitValues.Add(cl);
	cl = new SPCControlLimitRecord(this,cv ,SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT,0.0,defaultAttributeLCLString,defaultAttributeLCLString);
	// Only the LCL record has comparisonOperator false, matching the CUSUM low decision limit.
	cl.comparisonOperator = false;
	cl.SetControlRule(0,1,true,0);
	controlLimitValues.Add(cl); 
	cl = new SPCControlLimitRecord(this,cv ,SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT,0.0,defaultAttributeUCLString,defaultAttributeUCLString);
	cl.SetControlRule(0,2,true,0);
	controlLimitValues.Add(cl);

	for(i=0; i< controlLimitValues.Count;i++)
	{
		cl = (SPCControlLimitRecord) controlLimitValues[i];
		cl.SPCControlLimitIndex = i;
	} 

	numControlLimitValues = 3;
	numControlCharts = 1;
	}

	/// <summary>
	/// Dispatches on chart type using the sizing fields as they stand, and does not store charttype
	/// in spcChartType. Any unlisted type gets a mean-range structure.
	/// </summary>
	void InitializeSPCChart(int charttype)
	{
		switch(charttype)
		{
			case 0:
			InitializeRangeChart(charttype);
			break;
			case MEAN_RANGE_CHART: // Mean and Range Charts
			InitializeRangeChart(charttype);
			break;
			case 2:
			InitializeRangeChart(charttype);
			break;
			case 3:
			InitializeRangeChart(charttype);
			break;
			case 6:
			InitializeRangeChart(charttype);
			break;
			case 4:
			InitializeRangeChart(charttype);
			break;
			case 5:
			InitializeRangeChart(charttype);
			break;
			case 8:
			InitializeMiscCharts(charttype);
			break;
			case EWMA_CHART: // Exponentially Weighted Moving Average Chart
			InitializeMiscCharts(charttype);
			break;
			case TABCUSUM_CHART: // Tabular CUSUM Chart
			InitializeMiscCharts(charttype);
			break;
			case MA_CHART: // Moving Average Chart
			InitializeMiscCharts(charttype);
			break; 
			case 13:
			InitializeRangeChart(charttype);
			break;
			case 14:
			InitializeRangeChart(charttype);
			break;
			case 16:
			InitializeRangeChart(charttype);
			break;
			case 20:
			InitializeDefectiveChart(charttype);
			break;
			case PERCENT_DEFECTIVE_PARTS_CHART: // Percent defective
			InitializeDefectiveChart(charttype);
			break;
			case FRACTION_DEFECTIVE_PARTS_CHART: // Fraction defective
			InitializeDefectiveChart(charttype);
			break;
			case FRACTION_DEFECTIVE_PARTS_CHART_VSS:  // Fraction defective, variable sample size charts
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTIVE_PARTS_CHART: // Number Defective
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_CHART: // Number of Defects
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PERUNIT_CHART: // Number of Defects per Unit
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PERUNIT_CHART_VSS:  // Number of Defects per Unit
			InitializeDefectiveChart(charttype);
			break;
			case PERCENT_DEFECTIVE_PARTS_CHART_VSS:  // Percent defective, variable sample size
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PER_MILLION_CHART: // Number of defects, equivalent to Parts per Million
			InitializeDefectiveChart(charttype);
			break;
			default:
			InitializeRangeChart(MEAN_RANGE_CHART);
			break;
		}
	}

	/// <summary>
	/// Stores the type and sizes before dispatching, because InitializeMiscCharts and
	/// InitializeDefectiveChart read numSampleCategories, and the former also reads
	/// sampleSubgroupSize. For an unlisted type the structure is mean-range, while spcChartType
	/// keeps the passed value.
	/// </summary>
	void InitializeSPCChart(int charttype,int numsamplecategories,int numrecordsperchart,int samplesize,double timeincrementminutes)
	{
		spcChartType = charttype;
		numRecordsPerChart = numrecordsperchart;
		// The subgroup size and its VSS copy start equal; a samplesize of 5 sets both to 5.
		sampleSubgroupSize = sampleSubgroupSize_VSS = samplesize;
		numSampleCategories = numsamplecategories;
		timeIncrementMinutes = timeincrementminutes;
		switch(charttype)
		{
			case 0:
			InitializeRangeChart(charttype);
			break;
			case MEAN_RANGE_CHART: // Mean and Range Charts
			InitializeRangeChart(charttype);
			break;
			case 2:
			InitializeRangeChart(charttype);
			break;
			case 3:
			InitializeRangeChart(charttype);
			break;
			case 6:
			InitializeRangeChart(charttype);
			break;
			case 4:
			InitializeRangeChart(charttype);
			break;
			case 5:
			InitializeRangeChart(charttype);
			break;
			case 8:
			InitializeMiscCharts(charttype);
			break;
			case EWMA_CHART: // Exponentially Weighted Moving Average Chart
			InitializeMiscCharts(charttype);
			break;
			case TABCUSUM_CHART: // Tabular CUSUM Chart
			InitializeMiscCharts(charttype);
			break;
			case MA_CHART: // Moving Average Chart
			InitializeMiscCharts(charttype);
			break;
			case 13:
			InitializeRangeChart(charttype);
			break;
			case 14:
			InitializeRangeChart(charttype);
			break;
			case 16:
			InitializeRangeChart(charttype);
			break;
			case 20:
			InitializeDefectiveChart(charttype);
			break;
			case PERCENT_DEFECTIVE_PARTS_CHART: // Percent defective parts
			InitializeDefectiveChart(charttype);
			break;
			case FRACTION_DEFECTIVE_PARTS_CHART: // Fraction defective
			InitializeDefectiveChart(charttype);
			break;
			case FRACTION_DEFECTIVE_PARTS_CHART_VSS: // Fraction defective, variable sample size charts
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTIVE_PARTS_CHART: // Number Defective
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_CHART: // Number of Defects
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PERUNIT_CHART: // Number of Defects per Unit
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PERUNIT_CHART_VSS: // Number of Defects per Unit
			InitializeDefectiveChart(charttype);
			break;
			case PERCENT_DEFECTIVE_PARTS_CHART_VSS: // percent defective, variable sample size
			InitializeDefectiveChart(charttype);
			break;
			case NUMBER_DEFECTS_PER_MILLION_CHART: // number of defects, equivalent to parts per million
			InitializeDefectiveChart(charttype);
			break;
			default:
			InitializeRangeChart(MEAN_RANGE_CHART);
			break;
		}
	}


	/// <summary>
	/// Clears the per-record history (times, group numbers, notes, axis strings, sample counts and
	/// alarms) and resets every record object. It keeps the record lists, chart type and settings,
	/// so new data goes into the same structure.
	/// </summary>
	public void ResetSPCChartData()
	{
		currentNumberRecords = 0;
		datatableStartIndex = 0;
		datatableStopIndex = 0;
		notesString.Clear();
		timeStampValues.Clear();
		groupNumberValues.Clear(); 
		numberSamplesPerSubgroup.Clear();
		axisUserDefinedStrings.Clear(); 
		primaryControlLimitAlarms.Reset();
		secondaryControlLimitAlarms.Reset();
		thirdControlLimitAlarms.Reset();
		int i;
		for(i=0; i< sampledValues.Count; i++)
			((SPCSampledValueRecord) sampledValues[i]).Reset();
		for(i=0; i< calculatedValues.Count; i++)
			((SPCCalculatedValueRecord) calculatedValues[i]).Reset(); 
		for(i=0; i< controlLimitValues.Count; i++)
			((SPCControlLimitRecord) controlLimitValues[i]).Reset(); 
		for(i=0; i< processCapabilityValues.Count; i++)
			((SPCProcessCapabilityRecord) processCapabilityValues[i]).Reset(); 
 	}

	/// <summary>
	/// Keeps only the newest count records. It copies their sample values, time stamps and group
	/// numbers into local arrays, resets everything, then re-adds them in order. With 20 records
	/// and count 5, it copies indices 15 through 19. Time and group entries whose index falls
	/// outside the stored arrays keep the new arrays' defaults.
	/// </summary>
	void ResetSPCChartDataToCount(int count)
	{
	int ssize = SampleSubgroupSize;
	int index = CurrentNumberRecords;
	DoubleArray2D v = new DoubleArray2D(ssize,count);
	TimeArray time = new TimeArray(count); 
	DoubleArray bn = new DoubleArray(count);
		for(int i=0; i<ssize; i++)
		{
			for(int j=0; j<count; j++)
			{
				v[i,j] = GetSampledValue(i,index-count+j);
			} 
		}
		for(int j=0; j<count; j++)
		{
		int t = index-count+j;
			if(t >= 0 && t < timeStampValues.Length) time[j] = timeStampValues[t];   
			if(t >= 0 && t < groupNumberValues.Length) bn[j] = groupNumberValues[t];   
		}
		// The reset must come after the copies above, because it clears the arrays they were read
		// from.
		ResetSPCChartData();
		for(int j=0; j<count; j++)
		{
		// Column j holds record j's subgroup values, one value per row i.
		double [] vec = v.GetColumn(j);
		DoubleArray dvec = new DoubleArray(vec);
			AddNewSampleRecord(bn[j],time[j],dvec);
		}
	}

	/// <summary>
	/// Returns sampleSubgroupSize values whose spread scales with the mean itself: meanvalue +
	/// meanvalue*(0.5 - r). For a mean of 10, r = 0.2 gives 13 and r = 0.8 gives 7.
	/// </summary>
	public DoubleArray SimulateMeasurementRecord(double meanvalue)
	{
	DoubleArray result = new DoubleArray(sampleSubgroupSize);
		for(int i=0; i< sampleSubgroupSize; i++)
		{
			result[i] = meanvalue + meanvalue * (0.5 - ChartSupport.GetRandomDouble());
		}
		return result;
	}

	/// <summary>
	/// Here the range sets the spread: value = mean + 1.5*range*(0.5 - r). With mean 10 and range
	/// 2, r = 0 gives 11.5 and r = 1 gives 8.5, a span of 1.5 times the range.
	/// </summary>
	public DoubleArray SimulateMeasurementRecord(double meanvalue, double range)
	{
	DoubleArray result = new DoubleArray(sampleSubgroupSize);
		for(int i=0; i< sampleSubgroupSize; i++)
		{
			result[i] = meanvalue + range * 1.5 * (0.5 - ChartSupport.GetRandomDouble());
		}
		return result;
	}

	/// <summary>
	/// Returns one whole-number count per category, stored as a double: (int)(0.5 + meanvalue*2*r).
	/// For a mean of 3 and r = 0.4, that is (int)2.9 = 2.
	/// </summary>
	public DoubleArray SimulateDefectRecord(double meanvalue)
	{
	DoubleArray result = new DoubleArray(numSampleCategories);
		for(int i=0; i< numSampleCategories; i++)
		{
			result[i] = (int)(0.5 + meanvalue * 2.0 * ChartSupport.GetRandomDouble());
		}
		return result;
	}

	/// <summary>
	/// For the defective-parts types, the earlier categories get random counts and the last
	/// category holds numberdefective. Every other type falls back to the one-argument version.
	/// </summary>
	public DoubleArray SimulateDefectRecord(double meanvalue, int type)
	{
	DoubleArray result = new DoubleArray(numSampleCategories);
	bool defectivepartschart = type == PERCENT_DEFECTIVE_PARTS_CHART ||
		type == FRACTION_DEFECTIVE_PARTS_CHART ||
		type == FRACTION_DEFECTIVE_PARTS_CHART_VSS ||
		type == PERCENT_DEFECTIVE_PARTS_CHART_VSS ||
		type == NUMBER_DEFECTS_PER_MILLION_CHART ||
		type == NUMBER_DEFECTIVE_PARTS_CHART;
		if(defectivepartschart)
		{
		// For example, a mean of 4 with r = 0.5 gives (int)4.49 = 4.
		double numberdefective = (int)(0.49 + meanvalue * 2.0 * ChartSupport.GetRandomDouble());
		double sum = 0.0;
			for(int i=0; i< numSampleCategories - 1; i++)
			{
				// With 5 categories and 4 defective, each of the first four slots gets (int)(0.5 +
				// 2.5*r), which is 0 to 2 for r below 1.
				result[i] = (int)(0.5 + numberdefective / (numSampleCategories - 1) * 2.5 * ChartSupport.GetRandomDouble());
				sum += result[i];
			}
			// If the random counts fall short, the gap goes into index numSampleCategories - 2,
			// which makes those slots sum to exactly numberdefective; this needs at least two
			// categories. If they overshoot, the excess is left as it is.
			if(sum < numberdefective)
				result[numSampleCategories - 2] += (int)(numberdefective - sum + 0.1);
			result[numSampleCategories - 1] = (int)numberdefective;
		}
		else
			result = SimulateDefectRecord(meanvalue);
		return result;
	}

	/// <summary>
	/// Appends count simulated records, each built as a measurement or defect vector according to
	/// spcChartType. On the first call, times and group numbers continue from the last stored
	/// record; after that they continue from the simulation fields.
	/// </summary>
	public void SimulateSPCData(int count, double mean, double range)
	{
	DoubleArray samples = null;
		for(int i=0; i< count; i++)
		{
			switch(spcChartType)
			{
				case MEAN_RANGE_CHART:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case EWMA_CHART:
				case MA_CHART:
				case TABCUSUM_CHART:
				case 13:
				case 14:
				samples = SimulateMeasurementRecord(mean, range);
				break;
				case 20:
				case PERCENT_DEFECTIVE_PARTS_CHART:
				case FRACTION_DEFECTIVE_PARTS_CHART:
				case NUMBER_DEFECTIVE_PARTS_CHART:
				case NUMBER_DEFECTS_CHART:
				case NUMBER_DEFECTS_PERUNIT_CHART:
				case FRACTION_DEFECTIVE_PARTS_CHART_VSS:
				case NUMBER_DEFECTS_PERUNIT_CHART_VSS:
				case PERCENT_DEFECTIVE_PARTS_CHART_VSS:
				case NUMBER_DEFECTS_PER_MILLION_CHART:
				samples = SimulateDefectRecord(mean, spcChartType);
				break;
				default:
				samples = SimulateMeasurementRecord(mean, range);
				break;
			}
			// On the first call only, group numbering picks up after the last stored group, so a
			// last group of 41 starts the simulation at 42.
			if(simulationStartBatchCount == 0 && groupNumberValues.Length > 0)
				simulationStartBatchCount = (int) groupNumberValues[groupNumberValues.Length - 1] + 1;
			// The first simulated time is one increment after the last stored stamp. With no
			// stored data, it starts from a new ChartCalendar.
			if(simulationStartTime == null && timeStampValues.Length > 0)
			{
				simulationStartTime = (ChartCalendar) ((ChartObj) timeStampValues[timeStampValues.Length - 1]).Clone();
				simulationStartTime.Add(ChartCalendar.MILLISECOND, (int) (timeIncrementMinutes * 60000));
			}
			if(simulationStartTime == null)
				simulationStartTime = new ChartCalendar();
			// Each record gets its own clone of the running time, which is then advanced
			// separately.
			ChartCalendar sampletime = (ChartCalendar) ((ChartObj) simulationStartTime).Clone();
			// Chart type 6 deletes a random number of entries, up to half the vector. With 5
			// values, 5/2 = 2, and 2*r truncates to 0 or 1 for r below 1.
			if(spcChartType == 6)
			{
			double deletecount = samples.Length / 2;
				deletecount *= ChartSupport.GetRandomDouble();
				deletecount = (int) deletecount;
				if(deletecount > 0)
				{
					for(int j=0; j< (int) deletecount; j++)
						samples.Delete(j);
				}
			}
			else if(spcChartType == FRACTION_DEFECTIVE_PARTS_CHART_VSS || spcChartType == NUMBER_DEFECTS_PERUNIT_CHART_VSS || spcChartType == PERCENT_DEFECTIVE_PARTS_CHART_VSS)
			{
			// The variable-sample-size types pick a subgroup size between the full size and about
			// half of it. For size 5, 5/2 = 2 by integer division, and 5 - 2*r truncates to 5, 4
			// or 3.
			double samplesize = sampleSubgroupSize / 2;
				samplesize = sampleSubgroupSize - samplesize * ChartSupport.GetRandomDouble();
				SampleSubgroupSize_VSS = (int) samplesize;
			}
			AddNewSampleRecord((double) simulationStartBatchCount, sampletime, samples, "");
			// Advances by timeIncrementMinutes in milliseconds, so 30 minutes adds 1,800,000 ms
			// per record.
			simulationStartTime.Add(ChartCalendar.MILLISECOND, (int) (timeIncrementMinutes * 60000));
			simulationStartBatchCount++;
		}
	}

	} // end SPCControlChartData
}
