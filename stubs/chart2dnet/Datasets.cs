// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: the datasets that plots and auto-scaling read.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Base of the datasets: a name and x values.</summary>
	public class ChartDataset : ChartObj
	{
		internal string dataName = "";
		internal double[] xData = new double[0];

		public string DataName { get { return dataName; } set { dataName = value; } }

		/// <summary>Count of data points.</summary>
		public int NumberDatapoints { get { return xData.Length; } }

		public int GetNumberDatapoints() { return NumberDatapoints; }

		/// <summary>X value of point i; 0 for an index outside the dataset.</summary>
		public double GetXDataValue(int i) { return i >= 0 && i < xData.Length ? xData[i] : 0.0; }

		/// <summary>Every value along the axis (X_AXIS or Y_AXIS).</summary>
		public virtual IEnumerable<double> GetAxisValues(int axis)
		{
			return xData;
		}

		/// <summary>True for a value that the dataset holds as missing (double.MaxValue) or not a number.</summary>
		public static bool IsMissing(double v)
		{
			return !ChartSupport.BGoodValue(v) || Math.Abs(v) == double.MaxValue;
		}

		public double GetDatasetMin(int axis)
		{
			double r = double.MaxValue;
			foreach (double v in GetAxisValues(axis)) if (!IsMissing(v)) r = Math.Min(r, v);
			return r == double.MaxValue ? 0.0 : r;
		}

		public double GetDatasetMax(int axis)
		{
			double r = double.MinValue;
			foreach (double v in GetAxisValues(axis)) if (!IsMissing(v)) r = Math.Max(r, v);
			return r == double.MinValue ? 0.0 : r;
		}

		public override object Clone()
		{
			ChartDataset r = (ChartDataset)MemberwiseClone();
			r.xData = (double[])xData.Clone();
			return r;
		}
	}

	/// <summary>Dataset of (x, y) points.</summary>
	public class SimpleDataset : ChartDataset
	{
		internal double[] yData = new double[0];

		public SimpleDataset() { }

		public SimpleDataset(string name, double[] x, double[] y)
		{
			InitDataset(name, x, y);
		}

		public void InitDataset(string name, double[] x, double[] y)
		{
			dataName = name;
			int n = Math.Min(x.Length, y.Length);
			xData = new double[n];
			yData = new double[n];
			Array.Copy(x, xData, n);
			Array.Copy(y, yData, n);
		}

		/// <summary>Y value of point i; 0 for an index outside the dataset.</summary>
		public double GetYDataValue(int i) { return i >= 0 && i < yData.Length ? yData[i] : 0.0; }

		/// <summary>Point i of the dataset.</summary>
		public Point2D this[int i] { get { return new Point2D(xData[i], yData[i]); } }

		public override IEnumerable<double> GetAxisValues(int axis)
		{
			return axis == X_AXIS ? xData : yData;
		}

		/// <summary>Empties the dataset.</summary>
		public void ResetBuffer()
		{
			xData = new double[0];
			yData = new double[0];
		}

		public override object Clone()
		{
			SimpleDataset r = (SimpleDataset)base.Clone();
			r.yData = (double[])yData.Clone();
			return r;
		}
	}

	/// <summary>Dataset of (time, y) points; x holds the times in milliseconds.</summary>
	public class TimeSimpleDataset : SimpleDataset
	{
		internal ChartCalendar[] timeData = new ChartCalendar[0];

		public TimeSimpleDataset() { }

		public TimeSimpleDataset(string name, ChartCalendar[] times, double[] y)
		{
			double[] x = new double[times.Length];
			for (int i = 0; i < x.Length; i++) x[i] = times[i] == null ? 0 : times[i].GetCalendarMsecs();
			InitDataset(name, x, y);
			timeData = (ChartCalendar[])times.Clone();
		}

		public ChartCalendar GetTimeDataValue(int i) { return timeData[i]; }
	}

	/// <summary>One event (sample) of an event dataset: a position on the event axis, a value, a time and labels.</summary>
	public class ChartEvent : ChartObj
	{
		internal ChartCalendar timeStamp;
		internal double position, numericValue, xNumericDisplayValue;
		internal string axisLabel = "";

		public ChartEvent() { }

		public ChartEvent(ChartCalendar time, double position, double value)
		{
			timeStamp = time;
			this.position = position;
			numericValue = value;
			xNumericDisplayValue = position;
		}

		public ChartCalendar TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
		public double Position { get { return position; } set { position = value; } }
		public double NumericValue { get { return numericValue; } set { numericValue = value; } }
		public double XNumericDisplayValue { get { return xNumericDisplayValue; } set { xNumericDisplayValue = value; } }
		public string AxisLabel { get { return axisLabel; } set { axisLabel = value; } }
	}

	/// <summary>Dataset of events, whose x values are the event positions.</summary>
	public class EventSimpleDataset : SimpleDataset
	{
		internal ChartEvent[] events = new ChartEvent[0];

		public EventSimpleDataset() { }

		public EventSimpleDataset(string name, double[] x, double[] y)
		{
			ChartCalendar[] times = new ChartCalendar[Math.Min(x.Length, y.Length)];
			InitEvents(name, times, x, y);
		}

		public EventSimpleDataset(string name, ChartCalendar[] times, double[] x, double[] y)
		{
			InitEvents(name, times, x, y);
		}

		void InitEvents(string name, ChartCalendar[] times, double[] x, double[] y)
		{
			int n = Math.Min(times.Length, Math.Min(x.Length, y.Length));
			ChartEvent[] ev = new ChartEvent[n];
			for (int i = 0; i < n; i++) ev[i] = new ChartEvent(times[i], x[i], y[i]);
			InitDataset(name, ev);
		}

		public void InitDataset(string name, ChartEvent[] ev)
		{
			events = (ChartEvent[])ev.Clone();
			double[] x = new double[events.Length], y = new double[events.Length];
			for (int i = 0; i < events.Length; i++)
			{
				x[i] = events[i].Position;
				y[i] = events[i].NumericValue;
			}
			InitDataset(name, x, y);
		}

		public ChartEvent GetChartEvent(int i) { return events[i]; }

		/// <summary>Last event, or null for an empty dataset.</summary>
		public ChartEvent LastEvent { get { return events.Length > 0 ? events[events.Length - 1] : null; } }

		public new void ResetBuffer()
		{
			base.ResetBuffer();
			events = new ChartEvent[0];
		}

		public SimpleDataset ConvertToSimpleDataset()
		{
			return new SimpleDataset(dataName, xData, yData);
		}

		public TimeSimpleDataset ConvertToTimeSimpleDataset()
		{
			ChartCalendar[] times = new ChartCalendar[events.Length];
			for (int i = 0; i < times.Length; i++) times[i] = events[i].TimeStamp;
			return new TimeSimpleDataset(dataName, times, yData);
		}

		public override object Clone()
		{
			EventSimpleDataset r = (EventSimpleDataset)base.Clone();
			r.events = (ChartEvent[])events.Clone();
			return r;
		}
	}

	/// <summary>Dataset of x values with several y values (groups) each: yData[group, point].</summary>
	public class GroupDataset : ChartDataset
	{
		internal double[,] groupData = new double[0, 0];

		public GroupDataset() { }

		public void InitDataset(string name, double[] x, double[,] y)
		{
			dataName = name;
			xData = (double[])x.Clone();
			groupData = (double[,])y.Clone();
		}

		public int NumberGroups { get { return groupData.GetLength(0); } }

		public double GetYDataValue(int group, int i) { return groupData[group, i]; }

		public override IEnumerable<double> GetAxisValues(int axis)
		{
			if (axis == X_AXIS) return xData;
			List<double> r = new List<double>();
			for (int i = 0; i < NumberDatapoints; i++) r.Add(groupData[0, i]);
			return r;
		}
	}
}
