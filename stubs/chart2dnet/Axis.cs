// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: axes, their tick marks, labels and grids.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>One tick of an axis: its two device end points, its value and, on an event axis, its event.</summary>
	public class TickMark : ChartObj
	{
		internal Point2D p1, p2;
		internal double tickValue;
		internal int tickType;
		internal ChartEvent tickEvent;

		public TickMark(Point2D p1, Point2D p2, double value, int ticktype)
		{
			this.p1 = p1;
			this.p2 = p2;
			tickValue = value;
			tickType = ticktype;
		}

		public double TickValue { get { return tickValue; } }
		public int TickType { get { return tickType; } }
		public ChartEvent TickEvent { get { return tickEvent; } set { tickEvent = value; } }
		public Point2D TickStart { get { return p1; } }
	}

	/// <summary>Base of the axes.</summary>
	public class Axis : GraphObj
	{
		internal int axisType = X_AXIS;
		internal double axisMin = 0, axisMax = 1, axisTickOrigin = 0, axisTickSpace = 0.2, axisIntercept = 0;
		internal int axisMinorTicksPerMajor = 1, axisTickDir = TICK_IN;
		internal double axisMajorTickLength = 8, axisMinorTickLength = 4;
		internal AxisLabels axisLabelsObj;
		internal ArrayList axisTicksArrayList = new ArrayList();

		public int AxisType { get { return axisType; } set { axisType = value; } }
		public void SetAxisType(int t) { axisType = t; }
		public double AxisMin { get { return axisMin; } set { axisMin = value; } }
		public double AxisMax { get { return axisMax; } set { axisMax = value; } }
		public double AxisTickOrigin { get { return axisTickOrigin; } set { axisTickOrigin = value; } }
		public void SetAxisTickOrigin(double v) { axisTickOrigin = v; }
		public double AxisTickSpace { get { return axisTickSpace; } set { axisTickSpace = value; } }
		public int AxisMinorTicksPerMajor { get { return axisMinorTicksPerMajor; } set { axisMinorTicksPerMajor = value; } }
		public double AxisIntercept { get { return axisIntercept; } set { axisIntercept = value; } }
		public void SetAxisIntercept(double v) { axisIntercept = v; }
		public int AxisTickDir { get { return axisTickDir; } set { axisTickDir = value; } }
		public void SetAxisTickDir(int d) { axisTickDir = d; }
		public double AxisMajorTickLength { get { return axisMajorTickLength; } set { axisMajorTickLength = value; } }
		public double AxisMinorTickLength { get { return axisMinorTickLength; } set { axisMinorTickLength = value; } }
		public AxisLabels AxisLabelsObj { get { return axisLabelsObj; } set { axisLabelsObj = value; } }
		public ArrayList AxisTicksArrayList { get { return axisTicksArrayList; } }

		public void InitAxis(PhysicalCoordinates transform, int axtype)
		{
			chartObjScale = transform;
			axisType = axtype;
			if (transform != null) CalcAutoAxis();
		}

		public void InitAxis(PhysicalCoordinates transform, int axtype, double minval, double maxval)
		{
			chartObjScale = transform;
			axisType = axtype;
			axisMin = Math.Min(minval, maxval);
			axisMax = Math.Max(minval, maxval);
		}

		/// <summary>Axis range from the scale, intercept at the other scale's start, rounded tick spacing.</summary>
		public virtual void CalcAutoAxis()
		{
			if (chartObjScale == null) return;
			InitAxis(chartObjScale, axisType, chartObjScale.GetStart(axisType), chartObjScale.GetStop(axisType));
			axisIntercept = axisType == X_AXIS ? chartObjScale.ScaleStartY : chartObjScale.ScaleStartX;
			axisTickSpace = AutoScale.NiceTickSpace(axisMax - axisMin);
			axisTickOrigin = Math.Ceiling(axisMin / axisTickSpace - 1e-9) * axisTickSpace;
		}

		public virtual int CalcAxisLabelsDecimalPos()
		{
			return Math.Max(0, -(int)Math.Floor(Math.Log10(axisTickSpace > 0 ? axisTickSpace : 1)));
		}

		public virtual AxisLabels GetCompatibleAxisLabels() { return new NumericAxisLabels(this); }

		public void ResetAxisTicks() { axisTicksArrayList.Clear(); }

		public void AddAxisTick(Point2D p1, Point2D p2, double value, int ticktype)
		{
			axisTicksArrayList.Add(new TickMark(p1, p2, value, ticktype));
		}

		/// <summary>Device end points of a tick at value v.</summary>
		public void CalcCartesianTickPoint(double v, int ticktype, Point2D p1, Point2D p2, int tickdir)
		{
			Point2D a = axisType == X_AXIS ? chartObjScale.PhysToDevice(v, axisIntercept) : chartObjScale.PhysToDevice(axisIntercept, v);
			double len = ticktype == MAJORTICK ? axisMajorTickLength : axisMinorTickLength;
			double sgn = tickdir == TICK_OUT ? -1 : 1;
			p1.SetLocation(a.X, a.Y);
			if (axisType == X_AXIS) p2.SetLocation(a.X, a.Y - sgn * len);
			else p2.SetLocation(a.X + sgn * len, a.Y);
		}

		/// <summary>Major and minor ticks from the tick origin and spacing.</summary>
		internal virtual void DefineAxisTicks()
		{
			ResetAxisTicks();
			if (axisTickSpace <= 0 || axisMax <= axisMin) return;
			double minor = axisTickSpace / Math.Max(1, axisMinorTicksPerMajor);
			double start = axisTickOrigin - Math.Ceiling((axisTickOrigin - axisMin) / axisTickSpace) * axisTickSpace;
			int n = 0;
			for (double v = start; v <= axisMax + 1e-9 * (axisMax - axisMin) && n < 1000; v += minor, n++)
			{
				if (v < axisMin - 1e-9 * (axisMax - axisMin)) continue;
				bool major = Math.Abs(Math.IEEERemainder(v - axisTickOrigin, axisTickSpace)) < 1e-6 * axisTickSpace;
				Point2D p1 = new Point2D(), p2 = new Point2D();
				CalcCartesianTickPoint(v, major ? MAJORTICK : MINORTICK, p1, p2, axisTickDir);
				AddAxisTick(p1, p2, v, major ? MAJORTICK : MINORTICK);
			}
		}

		/// <summary>Adds the axis line and its ticks to the path.</summary>
		public void DrawAxis(GraphicsPath path)
		{
			if (chartObjScale == null) return;
			Point2D a, b;
			if (axisType == X_AXIS)
			{
				a = chartObjScale.PhysToDevice(axisMin, axisIntercept);
				b = chartObjScale.PhysToDevice(axisMax, axisIntercept);
			}
			else
			{
				a = chartObjScale.PhysToDevice(axisIntercept, axisMin);
				b = chartObjScale.PhysToDevice(axisIntercept, axisMax);
			}
			path.AddLine((float)a.X, (float)a.Y, (float)b.X, (float)b.Y);
			foreach (TickMark t in axisTicksArrayList)
			{
				path.StartFigure();
				path.AddLine((float)t.p1.X, (float)t.p1.Y, (float)t.p2.X, (float)t.p2.Y);
			}
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || chartObjScale == null || g2 == null) return;
			PrePlot(g2);
			DefineAxisTicks();
			DrawAxis(thePath);
			using (Pen pen = chartObjAttributes.GetCurrentPen()) chartObjScale.DrawPath(g2, pen, thePath);
		}
	}

	/// <summary>Linear axis.</summary>
	public class LinearAxis : Axis
	{
		public LinearAxis() { }

		public LinearAxis(PhysicalCoordinates transform, int axtype)
		{
			InitAxis(transform, axtype);
		}
	}

	/// <summary>X-axis of an event coordinate system: a tick at each event of the dataset it labels.</summary>
	public class EventAxis : Axis
	{
		internal ChartObj.TICK_RULE tickRule = TICK_RULE.HALFSPACE;
		internal EventSimpleDataset eventDataset;

		public EventAxis() { }

		public ChartObj.TICK_RULE TickRule { get { return tickRule; } set { tickRule = value; } }
		public EventSimpleDataset EventDataset { get { return eventDataset; } set { eventDataset = value; } }

		internal override void DefineAxisTicks()
		{
			EventCoordinates ec = chartObjScale as EventCoordinates;
			EventSimpleDataset ds = eventDataset ?? (ec == null ? null : ec.EventDataset);
			if (ds == null) { base.DefineAxisTicks(); return; }
			ResetAxisTicks();
			int n = ds.NumberDatapoints;
			int step = Math.Max(1, (int)Math.Ceiling(n / 20.0));
			for (int i = 0; i < n; i += step)
			{
				ChartEvent ev = ds.GetChartEvent(i);
				if (ev.Position < axisMin || ev.Position > axisMax) continue;
				Point2D p1 = new Point2D(), p2 = new Point2D();
				CalcCartesianTickPoint(ev.Position, MAJORTICK, p1, p2, axisTickDir);
				TickMark t = new TickMark(p1, p2, ev.Position, MAJORTICK);
				t.TickEvent = ev;
				axisTicksArrayList.Add(t);
			}
		}
	}

	/// <summary>Base of the axis labels: a label at each major tick of the base axis.</summary>
	public class AxisLabels : ChartText
	{
		internal Axis baseAxis;
		internal int axisLabelsDecimalPos = 0, axisLabelsFormat = 1, axisLabelsDir = 0, overlapLabelMode = 0;

		public AxisLabels() { }

		public AxisLabels(Axis axis)
		{
			SetBaseAxis(axis);
		}

		public Axis BaseAxis { get { return baseAxis; } set { SetBaseAxis(value); } }

		public void SetBaseAxis(Axis axis)
		{
			baseAxis = axis;
			if (axis != null)
			{
				axis.AxisLabelsObj = this;
				chartObjScale = axis.ChartObjScale;
			}
		}

		public int AxisLabelsDecimalPos { get { return axisLabelsDecimalPos; } set { axisLabelsDecimalPos = value; } }
		public void SetAxisLabelsDecimalPos(int d) { axisLabelsDecimalPos = d; }
		public int AxisLabelsFormat { get { return axisLabelsFormat; } set { axisLabelsFormat = value; } }
		public void SetAxisLabelsFormat(int f) { axisLabelsFormat = f; }
		public int AxisLabelsDir { get { return axisLabelsDir; } set { axisLabelsDir = value; } }
		public void SetOverlapLabelMode(int m) { overlapLabelMode = m; }

		public void CalcAutoAxisLabels()
		{
			if (baseAxis != null) axisLabelsDecimalPos = baseAxis.CalcAxisLabelsDecimalPos();
		}

		/// <summary>Text of the label at a tick.</summary>
		internal virtual string LabelString(TickMark t, int index)
		{
			// format 10 shows the value as a percentage without the sign
			NumericLabel n = new NumericLabel(axisLabelsFormat == 5 ? 5 : 1, axisLabelsDecimalPos);
			n.NumericValue = axisLabelsFormat == 10 ? 100.0 * t.TickValue : t.TickValue;
			return n.GetTextString();
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || baseAxis == null || baseAxis.ChartObjScale == null || g2 == null) return;
			chartObjScale = baseAxis.ChartObjScale;
			PrePlot(g2);
			if (baseAxis.AxisTicksArrayList.Count == 0) baseAxis.DefineAxisTicks();
			positionType = PIXEL_COORDS;
			int i = 0;
			foreach (TickMark t in baseAxis.AxisTicksArrayList)
			{
				if (t.TickType != MAJORTICK) continue;
				textString = LabelString(t, i++);
				if (baseAxis.AxisType == X_AXIS)
				{
					x = t.p1.X;
					y = t.p1.Y + 3;
					xJust = textRotation != 0 ? RIGHT : CENTER;
					yJust = TOP;
				}
				else
				{
					x = t.p1.X - 4;
					y = t.p1.Y;
					xJust = RIGHT;
					yJust = CENTER;
				}
				DrawText(g2);
			}
		}
	}

	/// <summary>Numeric labels of an axis.</summary>
	public class NumericAxisLabels : AxisLabels
	{
		public NumericAxisLabels() { }
		public NumericAxisLabels(Axis axis) : base(axis) { }
	}

	/// <summary>String labels of an axis, one a major tick.</summary>
	public class StringAxisLabels : AxisLabels
	{
		internal string[] axisLabelsStrings = new string[0];

		public StringAxisLabels() { }
		public StringAxisLabels(Axis axis) : base(axis) { }

		public void SetAxisLabelsStrings(string[] strings, int count)
		{
			axisLabelsStrings = new string[Math.Min(count, strings.Length)];
			Array.Copy(strings, axisLabelsStrings, axisLabelsStrings.Length);
		}

		internal override string LabelString(TickMark t, int index)
		{
			return index < axisLabelsStrings.Length ? axisLabelsStrings[index] : "";
		}
	}

	/// <summary>Labels of an event axis: the event's time (mode 2), its own label (4) or its display number (5).</summary>
	public class EventAxisLabels : AxisLabels
	{
		internal int eventLabelMode = 2;
		internal string customTimeFormatString = "";
		internal int crossoverAppendMode = 0;

		public EventAxisLabels() { }

		public int EventLabelMode { get { return eventLabelMode; } set { eventLabelMode = value; } }
		public string CustomTimeFormatString { get { return customTimeFormatString; } set { customTimeFormatString = value; } }
		public int CrossoverAppendMode { get { return crossoverAppendMode; } set { crossoverAppendMode = value; } }

		internal override string LabelString(TickMark t, int index)
		{
			ChartEvent ev = t.TickEvent;
			if (ev == null) return base.LabelString(t, index);
			switch (eventLabelMode)
			{
				case 4: return ev.AxisLabel ?? "";
				case 5: return ev.XNumericDisplayValue.ToString("F0");
				default:
					if (ev.TimeStamp == null) return ev.Position.ToString("F0");
					string f = string.IsNullOrEmpty(customTimeFormatString) ? "H:mm" : customTimeFormatString;
					return ev.TimeStamp.GetDateTimeValue().ToString(f);
			}
		}
	}

	/// <summary>Grid lines at the ticks of an axis: horizontal lines at the y-axis ticks, vertical at the x-axis ticks.</summary>
	public class Grid : GraphObj
	{
		internal Axis xAxis, yAxis;
		internal int gridAxis = HORIZONTAL, gridType = 0;

		public Grid() { }

		public Grid(Axis xaxis, Axis yaxis, int gridaxis, int gridtype)
		{
			InitGrid(xaxis, yaxis, gridaxis, gridtype);
		}

		public void InitGrid(Axis xaxis, Axis yaxis, int gridaxis, int gridtype)
		{
			xAxis = xaxis;
			yAxis = yaxis;
			gridAxis = gridaxis;
			gridType = gridtype;
			if (xaxis != null) chartObjScale = xaxis.ChartObjScale;
			chartObjAttributes = new ChartAttribute(Color.LightGray, 1.0, DashStyle.Dot);
		}

		public override void Draw(Graphics g2)
		{
			Axis a = gridAxis == HORIZONTAL ? yAxis : xAxis;
			if (chartObjEnable != ENABLED || a == null || a.ChartObjScale == null || g2 == null) return;
			chartObjScale = a.ChartObjScale;
			PrePlot(g2);
			a.DefineAxisTicks();
			RectangleF plot = chartObjScale.GetPlotRect().GetRectangleF();
			using (Pen pen = chartObjAttributes.GetCurrentPen())
				foreach (TickMark t in a.AxisTicksArrayList)
				{
					if (gridType == 0 && t.TickType != MAJORTICK) continue;
					if (gridAxis == HORIZONTAL) g2.DrawLine(pen, plot.Left, (float)t.p1.Y, plot.Right, (float)t.p1.Y);
					else g2.DrawLine(pen, (float)t.p1.X, plot.Top, (float)t.p1.X, plot.Bottom);
				}
		}
	}
}
