/*
 * Computes process capability indices (Cp, Cpk, Cpm, Pp, Ppk and their one-sided forms) and
 * parts-per-million out-of-spec figures against a lower and upper spec limit for one control
 * chart's data. Sample groups go to a mean source and a spread source of calculated values, so
 * those two sources must be fed before each calculation. The short-term indices divide the spread
 * statistic by a control constant looked up for the sample size, while the long-term indices use
 * the total sample sigma over all accumulated data. Each computed value is appended to a history
 * with a matching validity flag, and that history can be cleared, trimmed from the end or copied.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Data;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	public class SPCProcessCapabilityRecord : ChartObj
	{
		/// <summary>
		/// Codes 0 to 9 double as indexes into defaultProcessCapabilityStrings and into the array
		/// from CalculateProcessCapabilityValues; the PPM codes from 101 upward are only handled by
		/// CalculateProcessCapabilityValue.
		/// </summary>
		public const int SPC_CUSTOM_PC_CALC = 0;
		public const int SPC_CP_CALC = 1;
		public const int SPC_CPL_CALC = 2;
		public const int SPC_CPU_CALC = 3;
		public const int SPC_CPK_CALC = 4;
		public const int SPC_CPM_CALC = 5;
		public const int SPC_PP_CALC = 6;
		public const int SPC_PPL_CALC = 7;
		public const int SPC_PPU_CALC = 8;
		public const int SPC_PPK_CALC = 9;
		public const int SPC_PPM_LSL_OBS_CALC = 101;
		public const int SPC_PPM_LSL_EXP_CALC = 102;
		public const int SPC_PPM_USL_OBS_CALC = 103;
		public const int SPC_PPM_USL_EXP_CALC = 104;
		public const int SPC_PPM_TOT_OBS_CALC = 105;
		public const int SPC_PPM_TOT_EXP_CALC = 106;

		internal string valueDescription = "";
		internal int calculationType = SPCProcessCapabilityRecord.SPC_CPK_CALC;
		internal double lSLValue = 0.0;
		internal double uSLValue = 1.0;
		internal int sampleSize = 1;
		/// <summary>
		/// History of computed values, kept index-aligned with validValueFlags and with the entries
		/// of both calculated sources so that Delete can remove the same last index from each.
		/// </summary>
		internal DoubleArray  currentValues = new DoubleArray();
		internal BoolArray validValueFlags=new BoolArray();
		internal double currentValue = 0.0;
		protected SPCControlChartData spcDataVar = null;

		/// <summary>
		/// Mean and spread sources are built by InitializeCalculatedValues according to the chart
		/// type; the parameterless constructor leaves them null until Copy fills them.
		/// </summary>
		internal SPCCalculatedValueRecord calculatedValueMeanSrc = null;
		internal SPCCalculatedValueRecord calculatedValueSigmaSrc = null;
		/// <summary>
		/// Optional; when set, each new value from SetProcessCapabilityValue is also saved into it.
		/// </summary>
		internal SPCCalculatedValueRecord calculatedValueWrapper = null;

		public SPCProcessCapabilityRecord(SPCControlChartData processvar, double lsl,
			double usl, int calctype, int samplesize, string description)
		{
			// processvar must be non-null because InitializeCalculatedValues reads its chart type
			// to choose the mean and spread calculations.
			InitDefaults();
			spcDataVar = processvar;
			InitializeCalculatedValues(spcDataVar);
			calculationType = calctype;
			uSLValue = usl;
			lSLValue = lsl;
			sampleSize = samplesize;
			valueDescription = description;

		}

		public SPCProcessCapabilityRecord()
		{
			InitDefaults();

		}

		// for PP, use the entire range of data that has been accumulated
		public double CalculateProcessCapabilityValue(double lsl,
			double usl, int calctype, int samplesize)
		{
			double Pcap = 0.0; 
			double Pcapl = 0.0;
			double Stdevw, Average;
			double Pcapu; 
			double sigma;
			double control_constant=SPCControlParameters.GetSPCControlParameter(samplesize,SPCControlParameters.SPC_d2);
			int sigma_index=SPCCalculatedValueRecord.SPC_MEAN_CALC;

			// Double.MaxValue is the marker for no value when the mean source holds no valid
			// result yet.
			if(calculatedValueMeanSrc.IsValueValid()==false)
				return Double.MaxValue;

			// Individuals charts read a different statistic from the spread source (a moving-range
			// calculation) to use as the short-term spread.
			if(SPCChartBase.IsIndividualRangeChartType(spcDataVar.SPCChartType)==true)
				// individuals chart
				sigma_index=SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC;


			switch(calctype)
			{
				case SPC_CP_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(usl-lsl)/(6.0*sigma);
					break;
				case SPC_CPL_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(Average-lsl)/(3.0*sigma);
					break;
				case SPC_CPU_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(usl-Average)/(3.0*sigma);
					break;
				case SPC_CPK_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
					if(Math.Abs(sigma)>1.0e-30)
					{
						Pcapl=(Average-lsl)/(3.0*sigma);
						Pcapu=(usl-Average)/(3.0*sigma);
						Pcap=Math.Min(Pcapl,Pcapu);
					}
					break;
				// Cpm shrinks Cp by how far the mean sits from the midpoint of the limits; with
				// lsl 4, usl 10, mean 8 and sigma 1, Cp = 1, z = (8-7)/1 = 1, and Cpm = 1/sqrt(2)
				// = 0.707.
				case SPC_CPM_CALC:
					{
						Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
						Stdevw=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
						if (Math.Abs(Stdevw) > 1.0e-30)
						{
							double Cp = (usl-lsl)/(6.0*Stdevw);
							double z=(Average-(usl+lsl)/2.0)/Stdevw;
							double cpm=Cp/Math.Sqrt(1.0+z*z);
							Pcap=cpm;
						}

						break;
					}
				// The P indices use the total sample sigma over as many values as the spread
				// source holds, not the spread statistic divided by the control constant.
				case SPC_PP_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(usl-lsl)/(6.0*sigma);
					break;
				case SPC_PPL_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(Average-lsl)/(3.0*sigma);
					break;
				case SPC_PPU_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
					if(Math.Abs(sigma)>1.0e-30)
						Pcap=(usl-Average)/(3.0*sigma);
					break;
				case SPC_PPK_CALC:
					Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
					sigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
					if(Math.Abs(sigma)>1.0e-30)
					{
						Pcapl=(Average-lsl)/(3.0*sigma);
						Pcapu=(usl-Average)/(3.0*sigma);
						Pcap=Math.Min(Pcapl,Pcapu);
					}
					break;
				// Observed PPM counts actual out-of-spec values; mode 0 checks the lower limit, 1
				// the upper and 2 both.
				case SPC_PPM_LSL_OBS_CALC:
					Pcap=GetPPMObsValue(calculatedValueMeanSrc.calculatedValues.Length,lsl,usl,0);
					break;
				// Expected PPM takes the normal-distribution tail beyond the limit; with the mean
				// 3 sigma above lsl, 1e6*(1-NormCDF(3)) is about 1350.
				case SPC_PPM_LSL_EXP_CALC:
					{
						double sampledMean=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
						double sampledSigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
						if(Math.Abs(sampledSigma)>1.0e-30)
						{
							Pcapl=1000000.0*(1.0-SPCArrayStatistics.NormCDF((sampledMean-lsl)/sampledSigma));
							Pcap=Pcapl;
						}
						break;
					}
				case SPC_PPM_USL_OBS_CALC:
					Pcap=GetPPMObsValue(calculatedValueMeanSrc.calculatedValues.Length,lsl,usl,1);
					break;
				case SPC_PPM_USL_EXP_CALC:
					{
						double sampledMean=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
						double sampledSigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
						if(Math.Abs(sampledSigma)>1.0e-30)
						{
							Pcapu=1000000.0*(1.0-SPCArrayStatistics.NormCDF((usl-sampledMean)/sampledSigma));
							Pcap=Pcapu;
						}
						break;
					}
				case SPC_PPM_TOT_OBS_CALC:
					Pcap=GetPPMObsValue(calculatedValueMeanSrc.calculatedValues.Length,lsl,usl,2);
					break;
				// Total expected PPM is the sum of the two one-sided tails.
				case SPC_PPM_TOT_EXP_CALC:
					{
						double sampledMean=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
						double sampledSigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
						if(Math.Abs(sampledSigma)>1.0e-30)
						{
							Pcapl=1000000.0*(1.0-SPCArrayStatistics.NormCDF((sampledMean-lsl)/sampledSigma));
							Pcapu=1000000.0*(1.0-SPCArrayStatistics.NormCDF((usl-sampledMean)/sampledSigma));
							Pcap=Pcapl+Pcapu;
						}
						break;
					}
			}
			return Pcap;
		}



		// PPM = (observed PPM under USL) + (observed PPM under LSL)
		// PPM=[(# parts out of spec)/(total parts checked)]*1,000,000.
		public double GetPPMObsValue(int n, double lsl, double usl, int mode)
		{
			int observationSize=0;
			int outOfSpecValues=0;
			int totalVals=0;
			ArrayList storedValues=spcDataVar.sampledValues;

			for(int k=0;k<storedValues.Count;k++)
			{
				SPCSampledValueRecord obj=(SPCSampledValueRecord)storedValues[k];
				observationSize=Math.Min(n,obj.sampledValues.Length);
				for(int j=0;j<observationSize;j++)
				{
					int obsIndex=obj.sampledValues.Length-j-1;
					switch(mode)
					{
						case 0:  // LSL
							if(obj.sampledValues[obsIndex]<lsl)
								outOfSpecValues++;
							break;
						case 1: // USL only
							if(obj.sampledValues[obsIndex]>usl)
								outOfSpecValues++;
							break;
						case 2: // LSL+USL
							if(obj.sampledValues[obsIndex]<lsl || obj.sampledValues[obsIndex]>usl)
								outOfSpecValues++;
							break;
					}
				}
				totalVals+=observationSize;
			}
			return (1.0e6)*((double)outOfSpecValues/(double)totalVals);
		}


		/// <summary>
		/// Returns a 10-element array indexed by the calculation codes; slots 0 (custom) and 5
		/// (Cpm) stay 0, and a near-zero sigma leaves its whole group of four at 0. The mean
		/// source's validity is not checked here.
		/// </summary>
		public double[] CalculateProcessCapabilityValues(double lsl,
			double usl, int samplesize)
		{
			double Average;
			double sigma;
			double control_constant=SPCControlParameters.GetSPCControlParameter(samplesize,SPCControlParameters.SPC_d2);
			int sigma_index=SPCCalculatedValueRecord.SPC_MEAN_CALC;
			double [] calcValues=new double[10];
			for(int i=0;i<calcValues.Length;i++)
				calcValues[i]=0.0;

			if(SPCChartBase.IsIndividualRangeChartType(spcDataVar.SPCChartType)==true)
				// individuals chart
				sigma_index=SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC; 

			Average=calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);

			// CP
			sigma=calculatedValueSigmaSrc.GetCalculatedValueStatistic(sigma_index)/control_constant;
			if(Math.Abs(sigma)>1.0e-30)
			{
				calcValues[SPC_CP_CALC]=(usl-lsl)/(6.0*sigma);
				calcValues[SPC_CPL_CALC]=(Average-lsl)/(3.0*sigma);
				calcValues[SPC_CPU_CALC]=(usl-Average)/(3.0*sigma);
				calcValues[SPC_CPK_CALC]=Math.Min(calcValues[SPC_CPL_CALC],calcValues[SPC_CPU_CALC]);
			}


			// PP
			sigma=spcDataVar.GetTotalSampleSigma(calculatedValueSigmaSrc.calculatedValues.Length);
			if(Math.Abs(sigma)>1.0e-30)
			{
				calcValues[SPC_PP_CALC]=(usl-lsl)/(6.0*sigma);
				calcValues[SPC_PPL_CALC]=(Average-lsl)/(3.0*sigma);
				calcValues[SPC_PPU_CALC]=(usl-Average)/(3.0*sigma);
				calcValues[SPC_PPK_CALC]=Math.Min(calcValues[SPC_PPL_CALC],calcValues[SPC_PPU_CALC]);			
			}
			return calcValues;
		}

		private void InitializeCalculatedValues(SPCControlChartData processvar)
		{
			if(SPCChartBase.IsIndividualRangeChartType(processvar.SPCChartType)==true)
			{   // individuals chart
				calculatedValueMeanSrc=new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_COPY_VALUE,"PC Mean");
				calculatedValueSigmaSrc=new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_ABS_RANGE_CALC,"PC_RANGE");
			}
			else
			{
				calculatedValueMeanSrc=new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC,"PC Mean");
				calculatedValueSigmaSrc=new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC,"PC_RANGE");
			}
		}

		/// <summary>
		/// The samples must reach both sources before the calculation, since it reads their
		/// results; the stored limits, type and sample size are used and the result is recorded as
		/// valid.
		/// </summary>
		public double SetProcessCapabilityValue(DoubleArray samples)
		{
			calculatedValueMeanSrc.SetCalculatedValue(samples,samples.Length);
			calculatedValueSigmaSrc.SetCalculatedValue(samples,samples.Length);					
			double Pcap=CalculateProcessCapabilityValue(lSLValue,uSLValue,calculationType,sampleSize);
			currentValue=Pcap;

			currentValues.Add(currentValue);
			validValueFlags.Add(true);

			if(calculatedValueWrapper!=null)
				calculatedValueWrapper.SaveCalculatedValue(currentValue);
			return Pcap;
		}

		public void SetProcessCapabilitySamples(DoubleArray samples)
		{
			calculatedValueMeanSrc.SetCalculatedValue(samples,samples.Length);
			calculatedValueSigmaSrc.SetCalculatedValue(samples,samples.Length);	
		}
		/// <summary>
		/// Overwrites entries 1 to 9 of the shared static name table with localized strings, so
		/// every construction rewrites them for all instances.
		/// </summary>
		private void InitDefaults()
		{
			defaultProcessCapabilityStrings[SPC_CP_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCp);
			defaultProcessCapabilityStrings[SPC_CPL_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpl);
			defaultProcessCapabilityStrings[SPC_CPU_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpu);
			defaultProcessCapabilityStrings[SPC_CPK_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpk);
			defaultProcessCapabilityStrings[SPC_CPM_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpm);
			defaultProcessCapabilityStrings[SPC_PP_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPp);
			defaultProcessCapabilityStrings[SPC_PPL_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPl);
			defaultProcessCapabilityStrings[SPC_PPU_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPu);
			defaultProcessCapabilityStrings[SPC_PPK_CALC]=SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPpk);
		}


		/// <summary>
		/// History arrays are cloned, but the chart data and the two calculated sources are
		/// assigned by reference and so are shared with the source record; the wrapper is not
		/// copied.
		/// </summary>
		public void Copy(SPCProcessCapabilityRecord source)
		{
			if(source!=null)
			{
				valueDescription=source.valueDescription; 
				calculationType=source.calculationType; 
				lSLValue=source.lSLValue; 
				uSLValue=source.uSLValue; 
				sampleSize=source.sampleSize; 
				currentValues=(DoubleArray)source.currentValues.Clone(); 
				validValueFlags=(BoolArray)source.validValueFlags.Clone();
				currentValue=source.currentValue; 

				if(source.spcDataVar!=null)
					spcDataVar=source.spcDataVar; 
				if(source.calculatedValueMeanSrc!=null)
					calculatedValueMeanSrc=source.calculatedValueMeanSrc;
				if(source.calculatedValueSigmaSrc!=null)
					calculatedValueSigmaSrc=source.calculatedValueSigmaSrc;
			}
		}

		public override object Clone()
		{
			SPCProcessCapabilityRecord obj=new SPCProcessCapabilityRecord();
			obj.Copy(this);
			return (object)obj;
		}

		public void Reset()
		{
			if(currentValues!=null)
				currentValues.Clear();
			if(validValueFlags!=null)
				validValueFlags.Clear();
			if(calculatedValueMeanSrc!=null)
				calculatedValueMeanSrc.Reset();
			if(calculatedValueSigmaSrc!=null)
				calculatedValueSigmaSrc.Reset();

		}

		/// <summary>
		/// Removes the last history entry and the value at that same index in both sources; returns
		/// the removed index, or 0 when the history is empty.
		/// </summary>
		public int Delete()
		{
			if(currentValues.Length>0)
			{
				int lastIndex=currentValues.Length-1;
				calculatedValueMeanSrc.calculatedValues.Delete(lastIndex);
				calculatedValueSigmaSrc.calculatedValues.Delete(lastIndex);
				currentValues.Delete(lastIndex);
				validValueFlags.Delete(lastIndex);
				return lastIndex;
			}
			return 0;
		}

		/// <summary>
		/// An index outside the flag array counts as valid.
		/// </summary>
		public bool IsValueValid(int index)
		{
			bool isValid=true;
			if(index>=0 && index<validValueFlags.Length)
				isValid=validValueFlags[index];
			return isValid;
		}

		#region Properties
		public string ValueDescription
		{
			get {return valueDescription;}
			set {valueDescription=value;}
		}
		public int CalculationType
		{
			get {return calculationType;}
			set {calculationType=value;}
		}

		public double CurrentValue
		{
			get {return currentValue;}
			// Appends to the history without adding a validity flag.
			set
			{
				currentValue=value;
				currentValues.Add(currentValue);
			}
		}

		public double[] CurrentValues
		{
			get{return currentValues.GetElements();}
			// Only overwrites positions that already exist; input values beyond the current
			// history length are ignored.
			set
			{
				for(int i=0;i<value.Length;i++)
				{
					if(i<currentValues.Length)
					{
						currentValues[i]=value[i];
					}
				}
			}
		}

		public BoolArray ValidValueFlags
		{
			get {return validValueFlags;}
		}

		public double LSLValue
		{
			get {return lSLValue;}
			set {lSLValue=value;}
		}

		public double USLValue
		{
			get {return uSLValue;}
			set {uSLValue=value;}
		}
		internal static string [] defaultProcessCapabilityStrings= 
												{"",
												 "Cp",
												 "Cpl",
												 "Cpu",
												 "Cpk",
												 "Cpm",
												 "Pp",
												 "Pl",
												 "Pu",
												 "Ppk"};
		public static string[] DefaultProcessCapabilityStrings
		{
			get{return defaultProcessCapabilityStrings;}
		}
		#endregion Properties

	}
}
