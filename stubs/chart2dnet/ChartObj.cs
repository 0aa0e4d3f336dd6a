// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: constants, the base object, shared helpers and small value types.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Constants shared by the chart objects.</summary>
	public class ChartConstants
	{
		/// <summary>Axis selectors.</summary>
		public const int X_AXIS = 0, Y_AXIS = 1, X = 0, Y = 1;
		/// <summary>Error checking.</summary>
		public const int CHECK_ALL = 0, NO_ERROR = 0;
		/// <summary>Object enable states.</summary>
		public const int DISABLED = 0, ENABLED = 1;
		/// <summary>Clipping modes.</summary>
		public const int NO_CLIPPING = 0, CLIPPING_COORDINATES = 1, CLIP_GRAPH_AREA = 1;
		/// <summary>Tick directions and types.</summary>
		public const int TICK_IN = 0, TICK_OUT = 1, TICK_BOTH = 2, IN = 0, MAJORTICK = 0, MINORTICK = 1;
		/// <summary>Tick spacing modes.</summary>
		public const int LINEAR_TICKS = 0;
		/// <summary>Scale types.</summary>
		public const int LINEAR = 0, LOG = 1, NORMPROB = 3;
		/// <summary>Auto-scale modes.</summary>
		public const int NO_CALC = 0, ROUNDED = 1;
		/// <summary>Coordinate systems of positions: device pixels, physical values, fractions of the graph area (y up), fractions of the view (y down).</summary>
		public const int DEV_POS = 0, PHYS_POS = 1, NORM_GRAPH_POS = 2, NORM_PLOT_POS = 3,
			PHYSICAL_COORDINATES = 1, PIXEL_COORDS = 0, NORMALIZED_PLOT_COORDS = 2, VIEWPORT_FRAME_COORDS = 3;
		/// <summary>Justification.</summary>
		public const int LEFT = 0, CENTER = 1, RIGHT = 2, BOTTOM = 0, TOP = 2;
		/// <summary>Orientation.</summary>
		public const int HORIZONTAL = 0, VERTICAL = 1;
		/// <summary>Value axes of a bar plot.</summary>
		public const int PRIMARYVALUEAXIS = 0, SECONDARYVALUEAXIS = 1;
		/// <summary>Plot types of a multi plot.</summary>
		public const int PLOT_TYPE_LINE = 0, PLOT_TYPE_LINE_MARKER = 1, PLOT_TYPE_SCATTER = 2, PLOT_TYPE_BAR = 3;
		/// <summary>Bar justification.</summary>
		public const int PLOT_BAR_LEFT = 0, PLOT_BAR_CENTER = 1, PLOT_BAR_RIGHT = 2;
		/// <summary>Object moving.</summary>
		public const int MOVEABLE_NONE = 0, MOVEABLE_RELATIVE = 1;
		/// <summary>Object type codes.</summary>
		public const int SIMPLE_PLOT = 300, PROBABILITY_SCALE = 203, PROBABILITY_COORDS = 205, PROBABILITYSIGMA_AXIS = 128;
		/// <summary>How ticks are spaced on an event axis.</summary>
		public enum TICK_RULE { HALFSPACE, AUTOMATIC_TICK, USER_POINTS_PER_TICK }
		/// <summary>How event data map onto the x-axis.</summary>
		public enum MAP_MODE { SCALE_DATA_INDEX, SCALE_DATA_VALUE }
	}

	/// <summary>Same constants under the library's global name.</summary>
	public class GlobalConstants : ChartConstants
	{
	}

	/// <summary>Base class of every chart object.</summary>
	public class ChartObj : ChartConstants
	{
		internal int chartObjType = 0;

		/// <summary>Type code of the object.</summary>
		public int ChartObjType
		{
			get { return chartObjType; }
			set { chartObjType = value; }
		}

		/// <summary>Returns a copy of the object.</summary>
		public virtual Object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>Copies, for each class of this object's hierarchy that source also is, the fields declared there.</summary>
		public virtual void Copy(object source)
		{
			if (source == null) return;
			for (Type t = GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (!t.IsInstanceOfType(source)) continue;
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					f.SetValue(this, f.GetValue(source));
			}
		}

		/// <summary>Checks the object; returns NO_ERROR when it is usable.</summary>
		public virtual int ErrorCheck(int nerror)
		{
			return NO_ERROR;
		}
	}

	/// <summary>Static helpers shared by the chart objects.</summary>
	public class ChartSupport : ChartObj
	{
		static Random random = new Random();

		/// <summary>True when every value is a finite number.</summary>
		public static bool BGoodValue(params double[] values)
		{
			foreach (double v in values)
				if (double.IsNaN(v) || double.IsInfinity(v)) return false;
			return true;
		}

		/// <summary>Clamps an integer into [min, max].</summary>
		public static int ClampInt(int v, int min, int max)
		{
			return Math.Max(min, Math.Min(max, v));
		}

		/// <summary>Largest value of the array.</summary>
		public static double GetMaximum(DoubleArray a)
		{
			double r = double.MinValue;
			for (int i = 0; i < a.Length; i++) r = Math.Max(r, a[i]);
			return r;
		}

		/// <summary>Largest value of the array.</summary>
		public static double GetMaximum(double[] a) { return GetMaximum(new DoubleArray(a)); }

		/// <summary>Smallest value of the array.</summary>
		public static double GetMinimum(double[] a) { return GetMinimum(new DoubleArray(a)); }

		/// <summary>Smallest value of the array.</summary>
		public static double GetMinimum(DoubleArray a)
		{
			double r = double.MaxValue;
			for (int i = 0; i < a.Length; i++) r = Math.Min(r, a[i]);
			return r;
		}

		/// <summary>Mean of the array.</summary>
		public static double GetMean(DoubleArray a)
		{
			double sum = 0;
			for (int i = 0; i < a.Length; i++) sum += a[i];
			return a.Length > 0 ? sum / a.Length : 0;
		}

		/// <summary>Uniform random number in [0, 1).</summary>
		public static double GetRandomDouble()
		{
			return random.NextDouble();
		}

		/// <summary>Base 10 logarithm, defined as 0 for values that are not positive.</summary>
		public static double Log10Ex(double v)
		{
			return v > 0 ? Math.Log10(v) : 0;
		}

		/// <summary>Formats a number with the given count of decimals, followed by a suffix.</summary>
		public static string NumToString(double v, int format, int decimals, string suffix)
		{
			return v.ToString("F" + Math.Max(0, decimals)) + suffix;
		}

		/// <summary>Breaks the text into lines of at most maxwidth characters, at spaces.</summary>
		public static string WordWrap(string text, int maxwidth)
		{
			if (text == null || maxwidth <= 0) return text;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int linelen = 0;
			foreach (string word in text.Split(' '))
			{
				if (linelen > 0 && linelen + 1 + word.Length > maxwidth)
				{
					sb.Append('\n');
					linelen = 0;
				}
				else if (linelen > 0)
				{
					sb.Append(' ');
					linelen++;
				}
				sb.Append(word);
				linelen += word.Length;
			}
			return sb.ToString();
		}
	}

	/// <summary>A point with double coordinates.</summary>
	public class Point2D : ChartObj
	{
		double x, y;

		public Point2D() { }

		public Point2D(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public double X { get { return x; } set { x = value; } }
		public double Y { get { return y; } set { y = value; } }
		public double GetX() { return x; }
		public double GetY() { return y; }

		public void SetLocation(double x, double y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>A rectangle with double coordinates.</summary>
	public class Rectangle2D : ChartObj
	{
		double x, y, width, height;

		public Rectangle2D() { }

		public Rectangle2D(double x, double y, double width, double height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Rectangle2D(Rectangle2D r) : this(r.x, r.y, r.width, r.height) { }

		public double X { get { return x; } set { x = value; } }
		public double Y { get { return y; } set { y = value; } }
		public double Width { get { return width; } set { width = value; } }
		public double Height { get { return height; } set { height = value; } }
		public double Left { get { return x; } }
		public double Top { get { return y; } }
		public double Right { get { return x + width; } }
		public double Bottom { get { return y + height; } }

		/// <summary>Sets the rectangle from two opposite corners.</summary>
		public void SetFrameFromDiagonal(double x1, double y1, double x2, double y2)
		{
			x = Math.Min(x1, x2);
			y = Math.Min(y1, y2);
			width = Math.Abs(x2 - x1);
			height = Math.Abs(y2 - y1);
		}

		public bool Contains(Rectangle2D r)
		{
			return Contains(r.X, r.Y) && Contains(r.Right, r.Bottom);
		}

		public bool Contains(Point2D p)
		{
			return Contains(p.X, p.Y);
		}

		public bool Contains(double px, double py)
		{
			return px >= x && px <= x + width && py >= y && py <= y + height;
		}

		public RectangleF GetRectangleF()
		{
			return new RectangleF((float)x, (float)y, (float)width, (float)height);
		}
	}

	/// <summary>Line, fill and symbol attributes of a chart object.</summary>
	public class ChartAttribute : ChartObj
	{
		Color primaryColor = Color.Black;
		Color fillColor = Color.White;
		double lineWidth = 1.0;
		DashStyle lineStyle = DashStyle.Solid;
		bool fillFlag = false;
		double symbolSize = 6.0;
		int symbolType = 0;

		public ChartAttribute() { }

		public ChartAttribute(Color color)
		{
			primaryColor = color;
		}

		public ChartAttribute(Color color, double linewidth) : this(color)
		{
			lineWidth = linewidth;
		}

		public ChartAttribute(Color color, double linewidth, DashStyle linestyle) : this(color, linewidth)
		{
			lineStyle = linestyle;
		}

		public ChartAttribute(Color color, double linewidth, DashStyle linestyle, Color fillcolor) : this(color, linewidth, linestyle)
		{
			fillColor = fillcolor;
			fillFlag = true;
		}

		public Color PrimaryColor { get { return primaryColor; } set { primaryColor = value; } }
		public Color LineColor { get { return primaryColor; } set { primaryColor = value; } }
		public Color FillColor { get { return fillColor; } set { fillColor = value; } }
		public double LineWidth { get { return lineWidth; } set { lineWidth = value; } }
		public DashStyle LineStyle { get { return lineStyle; } set { lineStyle = value; } }
		public bool FillFlag { get { return fillFlag; } set { fillFlag = value; } }
		public double SymbolSize { get { return symbolSize; } set { symbolSize = value; } }
		public int SymbolType { get { return symbolType; } set { symbolType = value; } }
		public Color GetPrimaryColor() { return primaryColor; }
		public void SetPrimaryColor(Color c) { primaryColor = c; }
		public Color GetFillColor() { return fillColor; }
		public void SetFillColor(Color c) { fillColor = c; }
		public bool GetFillFlag() { return fillFlag; }
		public void SetFillFlag(bool f) { fillFlag = f; }
		public void SetSymbolSize(double s) { symbolSize = s; }
		public Color GetLineColor() { return primaryColor; }
		public void SetLineColor(Color c) { primaryColor = c; }
		public double GetLineWidth() { return lineWidth; }
		public void SetLineWidth(double w) { lineWidth = w; }

		/// <summary>Pen drawing lines with these attributes.</summary>
		public Pen GetCurrentPen()
		{
			Pen pen = new Pen(primaryColor, (float)Math.Max(lineWidth, 0.0));
			pen.DashStyle = lineStyle;
			return pen;
		}

		/// <summary>Brush filling areas with these attributes.</summary>
		public Brush GetCurrentBrush()
		{
			return new SolidBrush(fillColor);
		}
	}

	/// <summary>A mutable calendar date and time.</summary>
	public class ChartCalendar : ChartObj
	{
		/// <summary>Calendar fields.</summary>
		public const int YEAR = 1, MONTH = 2, DAY_OF_MONTH = 5, HOUR = 10, MINUTE = 12, SECOND = 13, MILLISECOND = 14;

		DateTime value = DateTime.Now;

		public ChartCalendar() { }

		public ChartCalendar(DateTime d)
		{
			value = d;
		}

		/// <summary>Adds amount units of the field.</summary>
		public void Add(int field, int amount)
		{
			switch (field)
			{
				case YEAR: value = value.AddYears(amount); break;
				case MONTH: value = value.AddMonths(amount); break;
				case DAY_OF_MONTH: value = value.AddDays(amount); break;
				case HOUR: value = value.AddHours(amount); break;
				case MINUTE: value = value.AddMinutes(amount); break;
				case SECOND: value = value.AddSeconds(amount); break;
				case MILLISECOND: value = value.AddMilliseconds(amount); break;
			}
		}

		/// <summary>Sets the field to v, the other fields staying.</summary>
		public void Set(int field, int v)
		{
			DateTime d = value;
			switch (field)
			{
				case YEAR: value = new DateTime(v, d.Month, Math.Min(d.Day, DateTime.DaysInMonth(v, d.Month)), d.Hour, d.Minute, d.Second, d.Millisecond); break;
				case MONTH: value = new DateTime(d.Year, v, Math.Min(d.Day, DateTime.DaysInMonth(d.Year, v)), d.Hour, d.Minute, d.Second, d.Millisecond); break;
				case DAY_OF_MONTH: value = new DateTime(d.Year, d.Month, v, d.Hour, d.Minute, d.Second, d.Millisecond); break;
				case HOUR: value = new DateTime(d.Year, d.Month, d.Day, v, d.Minute, d.Second, d.Millisecond); break;
				case MINUTE: value = new DateTime(d.Year, d.Month, d.Day, d.Hour, v, d.Second, d.Millisecond); break;
				case SECOND: value = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, v, d.Millisecond); break;
				case MILLISECOND: value = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second, v); break;
			}
		}

		/// <summary>Milliseconds since 1970-01-01.</summary>
		public double GetCalendarMsecs()
		{
			return (value - new DateTime(1970, 1, 1)).TotalMilliseconds;
		}

		/// <summary>Sets the date from milliseconds since 1970-01-01.</summary>
		public void SetCalendarMsecs(double msecs)
		{
			value = new DateTime(1970, 1, 1).AddMilliseconds(msecs);
		}

		public DateTime GetDateTimeValue()
		{
			return value;
		}

		public void SetDateTimeValue(DateTime d)
		{
			value = d;
		}

		/// <summary>The date as text, in the current culture's format.</summary>
		public override string ToString()
		{
			return value.ToString();
		}

		/// <summary>The date as text in the given .NET format; the mode is not used.</summary>
		public string ToString(string format, int mode)
		{
			return value.ToString(format);
		}

		public override object Clone()
		{
			return new ChartCalendar(value);
		}
	}

	/// <summary>Comma separated value formatting of data logs.</summary>
	public class CSV : ChartObj
	{
		string timeDateFormatString = "MM/dd/yyyy HH:mm:ss";
		int timeDateFormat = 0;

		public int GetTimeDateFormat() { return timeDateFormat; }
		public string GetTimeDateFormatString() { return timeDateFormatString; }
		public void SetTimeDateFormatString(string s) { timeDateFormatString = s; }
	}
}
