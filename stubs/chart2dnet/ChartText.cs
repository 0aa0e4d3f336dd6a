// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: text, labels and titles.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Time label formats.</summary>
	public class ChartTime : ChartObj
	{
		public const int TIME_HHMMSS = 0, MINUTE_MSEC_FORMAT = 5, DATE_TIME = 6, DATE = 7;

		/// <summary>.NET format string of a time label format.</summary>
		public static string FormatString(int format)
		{
			switch (format)
			{
				case MINUTE_MSEC_FORMAT: return "mm:ss.fff";
				case DATE_TIME: return "M/d\nH:mm";
				case DATE: return "M/d/yyyy";
				default: return "H:mm:ss";
			}
		}
	}

	/// <summary>Text drawn at a location of a coordinate system.</summary>
	public class ChartText : GraphObj
	{
		/// <summary>Position type of text placed at a data (physical) location.</summary>
		public const int MODE_DATA = PHYSICAL_COORDINATES;

		internal Font textFont = new Font(FontFamily.GenericSansSerif, 10);
		internal string textString = "";
		internal double x, y;
		internal int xJust = LEFT, yJust = BOTTOM;
		internal double textRotation = 0.0;
		internal Point2D textNudge = new Point2D();
		internal bool textBgMode = false, textBoxMode = false;
		internal Color textBgColor = Color.White, textBoxColor = Color.Black;
		internal int inflateTextBoxDev = 0;
		internal Rectangle2D boundingBoxRect = new Rectangle2D();

		public ChartText() { }

		public ChartText(Font tfont, string tstring)
		{
			textFont = tfont;
			textString = tstring;
		}

		public ChartText(PhysicalCoordinates transform, Font tfont, string tstring, double x, double y, int postype)
		{
			InitChartText(transform, tfont, tstring, x, y, postype, LEFT, BOTTOM, 0.0);
		}

		public ChartText(PhysicalCoordinates transform, Font tfont, string tstring, double x, double y, int postype, int xjust, int yjust, double rotation)
		{
			InitChartText(transform, tfont, tstring, x, y, postype, xjust, yjust, rotation);
		}

		public void InitChartText(PhysicalCoordinates transform, Font tfont, string tstring, double x, double y, int postype, int xjust, int yjust, double rotation)
		{
			chartObjScale = transform;
			if (tfont != null) textFont = tfont;
			textString = tstring;
			this.x = x;
			this.y = y;
			positionType = postype;
			xJust = xjust;
			yJust = yjust;
			textRotation = rotation;
		}

		public Font TextFont { get { return textFont; } set { textFont = value; } }
		public Font GetTextFont() { return textFont; }
		public void SetTextFont(Font f) { textFont = f; }
		public string TextString { get { return GetTextString(); } set { textString = value; } }
		public void SetTextString(string s) { textString = s; }
		public virtual string GetTextString() { return textString; }
		public int XJust { get { return xJust; } set { xJust = value; } }
		public int YJust { get { return yJust; } set { yJust = value; } }
		public double TextRotation { get { return textRotation; } set { textRotation = value; } }
		public void SetTextRotation(double r) { textRotation = r; }
		public Point2D TextNudge { get { return textNudge; } set { textNudge = value; } }
		public void SetTextNudge(double dx, double dy) { textNudge = new Point2D(dx, dy); }
		public bool TextBgMode { get { return textBgMode; } set { textBgMode = value; } }
		public void SetTextBgMode(bool m) { textBgMode = m; }
		public Color TextBgColor { get { return textBgColor; } set { textBgColor = value; } }
		public void SetTextBgColor(Color c) { textBgColor = c; }
		public void SetTextBoxMode(bool m) { textBoxMode = m; }
		public void SetTextBoxColor(Color c) { textBoxColor = c; }
		public int InflateTextBoxDev { get { return inflateTextBoxDev; } set { inflateTextBoxDev = value; } }
		public Rectangle2D BoundingBoxRect { get { return boundingBoxRect; } }

		public void SetLocation(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public void SetLocation(double x, double y, int postype)
		{
			SetLocation(x, y);
			positionType = postype;
		}

		/// <summary>Location converted to the coordinate system postype.</summary>
		public Point2D GetLocation(int postype)
		{
			PhysicalCoordinates t = chartObjScale ?? new CartesianCoordinates();
			return t.ConvertCoord(postype, new Point2D(x, y), positionType);
		}

		/// <summary>New font of the same family and style, of the given size.</summary>
		public static Font DeriveFont(Font basefont, float size)
		{
			return new Font(basefont.FontFamily, Math.Max(1f, size), basefont.Style);
		}

		/// <summary>Computes the device bounding box of the text.</summary>
		public void PreCalcTextBoundingBox(Graphics g2)
		{
			if (g2 == null) return;
			string s = GetTextString() ?? "";
			SizeF size = g2.MeasureString(s, textFont);
			PointF p = ToDevice(x, y, positionType);
			p.X += (float)textNudge.X;
			p.Y -= (float)textNudge.Y;
			float left = xJust == CENTER ? p.X - size.Width / 2 : xJust == RIGHT ? p.X - size.Width : p.X;
			float top = yJust == CENTER ? p.Y - size.Height / 2 : yJust == TOP ? p.Y : p.Y - size.Height;
			boundingBoxRect = new Rectangle2D(left, top, size.Width, size.Height);
		}

		/// <summary>Draws the text with its background and box.</summary>
		public void DrawText(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			string s = GetTextString();
			if (string.IsNullOrEmpty(s)) return;
			PreCalcTextBoundingBox(g2);
			RectangleF r = boundingBoxRect.GetRectangleF();
			r.Inflate(inflateTextBoxDev, inflateTextBoxDev);
			thePath = new GraphicsPath();
			thePath.AddRectangle(r);
			if (textBgMode)
				using (Brush b = new SolidBrush(textBgColor)) g2.FillRectangle(b, r);
			if (textBoxMode)
				using (Pen p = new Pen(textBoxColor)) g2.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
			using (Brush b = new SolidBrush(chartObjAttributes.PrimaryColor))
			{
				if (textRotation != 0.0)
				{
					GraphicsState st = g2.Save();
					g2.TranslateTransform(r.X + inflateTextBoxDev, r.Y + inflateTextBoxDev);
					g2.RotateTransform(-(float)textRotation);
					g2.DrawString(s, textFont, b, 0, 0);
					g2.Restore(st);
				}
				else
					g2.DrawString(s, textFont, b, r.X + inflateTextBoxDev, r.Y + inflateTextBoxDev);
			}
		}

		public override void Draw(Graphics g2)
		{
			if (ErrorCheck(CHECK_ALL) != NO_ERROR) return;
			PrePlot(g2);
			DrawText(g2);
		}

		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
			return chartObjEnable == ENABLED && boundingBoxRect.Contains(testpoint);
		}
	}

	/// <summary>Base of the single labels.</summary>
	public class ChartLabel : ChartText
	{
		public ChartLabel() { }
	}

	/// <summary>A text label.</summary>
	public class StringLabel : ChartLabel
	{
		public StringLabel() { }
	}

	/// <summary>A label showing a number.</summary>
	public class NumericLabel : ChartLabel
	{
		internal double numericValue = 0.0;
		internal int numericFormat = 1, decimalPos = 0;

		public NumericLabel() { }

		public NumericLabel(int numericformat, int decimalpos)
		{
			numericFormat = numericformat;
			decimalPos = decimalpos;
		}

		public NumericLabel(Font tfont, int numericformat, int decimalpos) : this(numericformat, decimalpos)
		{
			textFont = tfont;
		}

		public NumericLabel(PhysicalCoordinates transform, Font tfont, double value, double x, double y, int postype, int numericformat, int decimalpos)
			: this(numericformat, decimalpos)
		{
			InitChartText(transform, tfont, "", x, y, postype, LEFT, BOTTOM, 0.0);
			numericValue = value;
		}

		public double NumericValue { get { return numericValue; } set { numericValue = value; } }
		public void SetNumericValue(double v) { numericValue = v; }
		public int NumericFormat { get { return numericFormat; } set { numericFormat = value; } }
		public void SetNumericFormat(int f) { numericFormat = f; }
		public int DecimalPos { get { return decimalPos; } set { decimalPos = value; } }

		/// <summary>The value as text: format 0 scientific, 5 percent, otherwise fixed point; a negative count of decimals picks a short form;
		/// no text for a missing value (double.MaxValue, as the datasets hold it).</summary>
		public override string GetTextString()
		{
			if (Math.Abs(numericValue) == double.MaxValue) return "";
			if (numericFormat == 0) return numericValue.ToString("E" + Math.Max(0, decimalPos));
			if (decimalPos < 0) return numericValue.ToString("G6");
			if (numericFormat == 5) return (numericValue * 100.0).ToString("F" + decimalPos) + "%";
			return numericValue.ToString("F" + decimalPos);
		}
	}

	/// <summary>A label showing a date and time.</summary>
	public class TimeLabel : ChartLabel
	{
		internal ChartCalendar timeValue = new ChartCalendar();
		internal int timeFormat = ChartTime.DATE_TIME;

		public TimeLabel() { }

		public TimeLabel(int timeformat)
		{
			timeFormat = timeformat;
		}

		public ChartCalendar TimeValue { get { return timeValue; } set { timeValue = value; } }
		public int TimeFormat { get { return timeFormat; } set { timeFormat = value; } }

		public override string GetTextString()
		{
			return timeValue == null ? "" : timeValue.GetDateTimeValue().ToString(ChartTime.FormatString(timeFormat));
		}
	}

	/// <summary>Title of the chart: a header (0), subhead (1) or footer (2).</summary>
	public class ChartTitle : ChartText
	{
		internal int titleType = 0;

		public ChartTitle() { }

		public ChartTitle(PhysicalCoordinates transform, Font tfont, string tstring) : this(transform, tfont, tstring, 0, 0) { }

		public ChartTitle(PhysicalCoordinates transform, Font tfont, string tstring, int titletype, int titleposition)
		{
			InitChartText(transform, tfont, tstring, 0, 0, NORM_PLOT_POS, CENTER, TOP, 0.0);
			titleType = titletype;
		}

		public int TitleType { get { return titleType; } set { titleType = value; } }

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null || chartObjComponent == null) return;
			PrePlot(g2);
			float h = textFont.GetHeight(g2);
			// a subhead stands under the view's header, whose font may be larger
			if (titleType == 1)
				foreach (object o in chartObjComponent.GetChartObjectsArrayList())
				{
					ChartTitle t = o as ChartTitle;
					if (t != null && t.titleType == 0 && t.chartObjEnable == ENABLED && !string.IsNullOrEmpty(t.textString)) h = t.textFont.GetHeight(g2);
				}
			y = titleType == 0 ? 0.01 : titleType == 1 ? 0.01 + 1.2 * h / Math.Max(1, chartObjComponent.Height) : 0.99 - h / Math.Max(1, chartObjComponent.Height);
			x = 0.5;
			xJust = CENTER;
			yJust = TOP;
			positionType = NORM_PLOT_POS;
			DrawText(g2);
		}
	}

	/// <summary>Title of an axis.</summary>
	public class AxisTitle : ChartText
	{
		internal Axis titleAxis;

		public AxisTitle() { }

		public AxisTitle(Axis axis, Font tfont, string tstring)
		{
			textFont = tfont;
			textString = tstring;
			SetTitleAxis(axis);
		}

		public void SetTitleAxis(Axis axis)
		{
			titleAxis = axis;
			if (axis != null) chartObjScale = axis.ChartObjScale;
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null || titleAxis == null || titleAxis.ChartObjScale == null) return;
			chartObjScale = titleAxis.ChartObjScale;
			PrePlot(g2);
			RectangleF plot = chartObjScale.GetPlotRect().GetRectangleF();
			positionType = PIXEL_COORDS;
			if (titleAxis.AxisType == X_AXIS)
			{
				x = plot.Left + plot.Width / 2;
				y = plot.Bottom + 2.2 * textFont.GetHeight(g2);
				xJust = CENTER;
				yJust = TOP;
				textRotation = 0;
			}
			else
			{
				// a second y axis, away from the x scale's start, takes its title on its outer side
				double ax = chartObjScale.PhysToDevice(titleAxis.AxisIntercept, chartObjScale.ScaleStartY).X;
				double sx = chartObjScale.PhysToDevice(chartObjScale.ScaleStartX, chartObjScale.ScaleStartY).X;
				x = Math.Abs(ax - sx) > plot.Width / 2 ? ax + 4 * textFont.GetHeight(g2) : plot.Left - 5 * textFont.GetHeight(g2);
				y = plot.Top + plot.Height / 2 + g2.MeasureString(textString ?? "", textFont).Width / 2;
				xJust = LEFT;
				yJust = TOP;
				textRotation = 90;
			}
			DrawText(g2);
		}
	}
}
