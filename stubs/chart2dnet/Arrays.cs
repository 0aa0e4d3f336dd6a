// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: the growable arrays the library keeps its data in.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Growable array of values; the typed arrays below derive from it.</summary>
	public class ChartArray<T> : ChartObj
	{
		internal List<T> items = new List<T>();
		/// <summary>Value of elements that were never set.</summary>
		internal T defaultValue = default(T);

		public ChartArray() { }

		public ChartArray(int n)
		{
			Resize(n);
		}

		public ChartArray(IEnumerable<T> values)
		{
			items.AddRange(values);
		}

		/// <summary>Element i; reading past the end gives the default value, writing past it grows the array.</summary>
		public T this[int i]
		{
			get { return i >= 0 && i < items.Count ? items[i] : defaultValue; }
			set
			{
				if (i >= items.Count) Resize(i + 1);
				items[i] = value;
			}
		}

		public int Length { get { return items.Count; } }

		public void Add(T v) { items.Add(v); }

		public void AddRange(IEnumerable<T> values) { items.AddRange(values); }

		public void Clear() { items.Clear(); }

		/// <summary>Same as Clear: empties the array.</summary>
		public void Reset() { items.Clear(); }

		/// <summary>Removes the element at index i; an index out of range is ignored.</summary>
		public void Delete(int i)
		{
			if (i >= 0 && i < items.Count) items.RemoveAt(i);
		}

		/// <summary>Grows (with default values) or shrinks the array to n elements.</summary>
		public void Resize(int n)
		{
			if (n < items.Count) items.RemoveRange(n, items.Count - n);
			while (items.Count < n) items.Add(defaultValue);
		}

		/// <summary>Sets every element to v.</summary>
		public void InitializeArray(T v)
		{
			for (int i = 0; i < items.Count; i++) items[i] = v;
		}

		public T[] GetElements() { return items.ToArray(); }

		public void SetElements(T[] values)
		{
			items = new List<T>(values);
		}

		public override object Clone()
		{
			ChartArray<T> r = (ChartArray<T>)MemberwiseClone();
			r.items = new List<T>(items);
			return r;
		}
	}

	/// <summary>Growable array of doubles.</summary>
	public class DoubleArray : ChartArray<double>
	{
		public DoubleArray() { }
		public DoubleArray(int n) : base(n) { }
		public DoubleArray(double[] values) : base(values) { }
		public DoubleArray(DoubleArray source) : base(source.items) { }
	}

	/// <summary>Growable array of integers.</summary>
	public class IntArray : ChartArray<int>
	{
		public IntArray() { }
		public IntArray(int n) : base(n) { }
	}

	/// <summary>Growable array of flags.</summary>
	public class BoolArray : ChartArray<bool>
	{
		public BoolArray() { }
		public BoolArray(int n) : base(n) { }
	}

	/// <summary>Growable array of strings.</summary>
	public class StringArray : ChartArray<string>
	{
		public StringArray() { defaultValue = ""; }
		public StringArray(int n) { defaultValue = ""; Resize(n); }
	}

	/// <summary>Growable array of calendar dates.</summary>
	public class TimeArray : ChartArray<ChartCalendar>
	{
		public TimeArray() { }
		public TimeArray(int n) : base(n) { }
	}

	/// <summary>Two-dimensional array of doubles, [row, column].</summary>
	public class DoubleArray2D : ChartObj
	{
		double[,] values;

		public DoubleArray2D(int rows, int columns)
		{
			values = new double[rows, columns];
		}

		public double this[int row, int column]
		{
			get { return values[row, column]; }
			set { values[row, column] = value; }
		}

		public int NumRows { get { return values.GetLength(0); } }
		public int NumColumns { get { return values.GetLength(1); } }

		public double[] GetRow(int row)
		{
			double[] r = new double[NumColumns];
			for (int j = 0; j < r.Length; j++) r[j] = values[row, j];
			return r;
		}

		public double[] GetColumn(int column)
		{
			double[] r = new double[NumRows];
			for (int i = 0; i < r.Length; i++) r[i] = values[i, column];
			return r;
		}

		public DoubleArray GetRowObject(int row)
		{
			return new DoubleArray(GetRow(row));
		}
	}
}
