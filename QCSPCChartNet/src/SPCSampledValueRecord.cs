/*
 * Holds one described stream of sampled values: the latest value plus the history of every value
 * set. The capability record's observed-PPM count reads these histories from the end, and
 * statistics over the history are delegated to a static calculation on a fresh copy of the values.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	public class SPCSampledValueRecord : ChartObj
	{

		internal string valueDescription="";
		internal DoubleArray  sampledValues=new DoubleArray();
		internal double sampledValue=0.0;

		public SPCSampledValueRecord(double initialvalue, string description)
		{
			valueDescription=description;
			sampledValue=initialvalue;
		}

		public SPCSampledValueRecord(string description)
		{
			valueDescription=description;
		}

		public SPCSampledValueRecord()
		{
		}

		#region Methods
		/// <summary>
		/// Removes the newest value and returns its index, or 0 when the history is already empty.
		/// </summary>
		public int Delete()
		{
			if(sampledValues.Length>0)
			{
				int lastIndex=sampledValues.Length-1;
				sampledValues.Delete(lastIndex);
				return lastIndex;
			}
			return 0;
		}

		public void Copy(SPCSampledValueRecord source)
		{
			if(source!=null)
			{
				base.Copy(source);
				valueDescription=source.valueDescription;
				sampledValues=(DoubleArray)source.sampledValues.Clone(); 
				sampledValue=source.sampledValue;
			}
		}

		public override object Clone()
		{
			SPCSampledValueRecord obj=new SPCSampledValueRecord();
			obj.Copy(this);
			return (object)obj;
		}

		public void Reset()
		{
			if(sampledValues!=null)
				sampledValues.Clear();
		}

		public void SetSampledValue(double value)
		{
			sampledValue=value;
			sampledValues.Add(sampledValue);
		}

		public double [] SampledValues
		{
			get{return sampledValues.GetElements();}
			// Overwrites existing positions in order and appends any values beyond the current
			// length, so the history never shrinks here.
			set
			{
				for(int i=0;i<value.Length;i++)
				{
					if(i<sampledValues.Length)
						sampledValues[i]=value[i];
					else
						sampledValues.Add(value[i]);
				}
			}
		}

		/// <summary>
		/// The history is copied into a new array first, so the static calculation works on the
		/// copy rather than on the stored values.
		/// </summary>
		public double GetCalculatedValueStatistic(int stattype)
		{
			double value=0.0;
			DoubleArray sa=new DoubleArray();
			for(int i=0;i<sampledValues.Length;i++) 
				sa.Add(sampledValues[i]);
			value=SPCCalculatedValueRecord.CalculateHistoryStatisticStatic(sa,stattype);
			return value;
		}

		#endregion Methods

		#region Properties

		public double SampledValue
		{
			get{return sampledValue;}
			set
			{
				sampledValue=value;
				sampledValues.Add(sampledValue);
			}
		}

		public void SetSampledValueHistoryItem(int index, double value)
		{
			sampledValues[index]=value;
		}

		public string ValueDescription
		{
			get {return valueDescription;}
			set {valueDescription=value;}
		}
		#endregion Properties
	}
}
