// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: the drawable chart objects. Drawing is plain System.Drawing
// through each object's coordinate transform.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Base of the drawable chart objects.</summary>
	public class GraphObj : ChartObj
	{
		internal PhysicalCoordinates chartObjScale;
		internal ChartAttribute chartObjAttributes = new ChartAttribute();
		internal int chartObjEnable = ENABLED;
		internal int chartObjClipping = NO_CLIPPING;
		internal ChartView chartObjComponent;
		internal int zOrder = 0;
		internal int positionType = PHYSICAL_COORDINATES;
		internal int moveableType = MOVEABLE_NONE;
		internal GraphicsPath thePath = new GraphicsPath();

		public PhysicalCoordinates ChartObjScale { get { return chartObjScale; } set { SetChartObjScale(value); } }
		public ChartAttribute ChartObjAttributes { get { return chartObjAttributes; } set { chartObjAttributes = value; } }
		public int ChartObjEnable { get { return chartObjEnable; } set { chartObjEnable = value; } }
		public int ChartObjClipping { get { return chartObjClipping; } set { chartObjClipping = value; } }
		public ChartView ChartObjComponent { get { return chartObjComponent; } set { chartObjComponent = value; } }
		public int ZOrder { get { return zOrder; } set { zOrder = value; } }
		public int PositionType { get { return positionType; } set { positionType = value; } }
		public int MoveableType { get { return moveableType; } set { moveableType = value; } }
		public GraphicsPath ThePath { get { return thePath; } set { thePath = value; } }
		public Color LineColor { get { return chartObjAttributes.PrimaryColor; } set { chartObjAttributes.PrimaryColor = value; } }
		public double LineWidth { get { return chartObjAttributes.LineWidth; } set { chartObjAttributes.LineWidth = value; } }
		public Color FillColor { get { return chartObjAttributes.FillColor; } set { chartObjAttributes.FillColor = value; } }

		public virtual void SetChartObjScale(PhysicalCoordinates transform) { chartObjScale = transform; }
		public PhysicalCoordinates GetChartObjScale() { return chartObjScale; }
		public void SetChartObjAttributes(ChartAttribute attrib) { chartObjAttributes = attrib; }
		public ChartAttribute GetChartObjAttributes() { return chartObjAttributes; }
		public int GetChartObjEnable() { return chartObjEnable; }
		public void SetChartObjEnable(int e) { chartObjEnable = e; }
		public void SetChartObjComponent(ChartView c) { chartObjComponent = c; }
		public int GetPositionType() { return positionType; }
		public void SetColor(Color c) { chartObjAttributes.PrimaryColor = c; }

		/// <summary>Prepares drawing: binds the transform to the component's size and starts a new path;
		/// an object without clipping of its own keeps the clip of the object drawing it.</summary>
		public void PrePlot(Graphics g2)
		{
			if (chartObjScale != null && chartObjComponent != null)
				chartObjScale.DeviceRect = chartObjComponent.ClientRectangle;
			thePath = new GraphicsPath();
			if (g2 != null && chartObjClipping != NO_CLIPPING && chartObjScale != null)
				g2.SetClip(chartObjScale.GetClipRect());
		}

		public virtual void Draw(Graphics g2) { }

		public virtual bool CheckIntersection(Point2D testpoint, NearestPointData np) { return DefaultCheckIntersection(testpoint, np); }

		/// <summary>True when the device point lies inside the bounds of the object's last drawn path.</summary>
		public bool DefaultCheckIntersection(Point2D testpoint, NearestPointData np)
		{
			if (thePath == null || thePath.PointCount == 0) return false;
			RectangleF r = thePath.GetBounds();
			r.Inflate(3, 3);
			return r.Contains((float)testpoint.X, (float)testpoint.Y);
		}

		/// <summary>Device position of (x, y) given in the object's position type.</summary>
		internal PointF ToDevice(double x, double y, int postype)
		{
			PhysicalCoordinates t = chartObjScale ?? new CartesianCoordinates();
			Point2D p = t.ToDevice(x, y, postype);
			return new PointF((float)p.X, (float)p.Y);
		}
	}

	/// <summary>Solid background of the whole view (0) or of the graph area (1).</summary>
	public class Background : GraphObj
	{
		internal int backgroundType = 0;

		public Background() { }

		public Background(PhysicalCoordinates transform, int bgtype, Color color)
		{
			InitBackground(transform, bgtype, color);
		}

		public void InitBackground(PhysicalCoordinates transform, int bgtype, Color color)
		{
			chartObjScale = transform;
			backgroundType = bgtype;
			chartObjAttributes = new ChartAttribute(color, 0, DashStyle.Solid, color);
		}

		public void InitBackground(PhysicalCoordinates transform, int bgtype, Color color1, Color color2, int gradient)
		{
			InitBackground(transform, bgtype, color1);
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			PrePlot(g2);
			RectangleF r = chartObjComponent != null ? (RectangleF)chartObjComponent.ClientRectangle : g2.VisibleClipBounds;
			if (chartObjScale != null && chartObjComponent != null)
			{
				// the graph background (0) takes in the axis labels and titles around the plot area (1)
				RectangleF plot = chartObjScale.GetPlotRect().GetRectangleF();
				if (backgroundType == 0) plot = RectangleF.Intersect(r, RectangleF.FromLTRB(plot.Left - 75, plot.Top - 12, plot.Right + 75, plot.Bottom + 30));
				r = plot;
			}
			using (Brush b = new SolidBrush(chartObjAttributes.FillColor)) g2.FillRectangle(b, r);
		}
	}

	/// <summary>Symbol drawn at data points.</summary>
	public class ChartSymbol : GraphObj
	{
		/// <summary>Symbol shapes.</summary>
		public const int NOSYMBOL = 0, SQUARE = 1, TRIANGLE = 2, DIAMOND = 3, CROSS = 4, PLUS = 5, STAR = 6, LINE = 7, HBAR = 8, VBAR = 9, BAR3D = 10, CIRCLE = 11;

		internal int symbolNumber = CIRCLE;

		public ChartSymbol() { }

		public ChartSymbol(PhysicalCoordinates transform, int symbolnumber, ChartAttribute attrib)
		{
			chartObjScale = transform;
			symbolNumber = symbolnumber;
			chartObjAttributes = attrib;
		}

		public int SymbolNumber { get { return symbolNumber; } set { symbolNumber = value; } }
		public void SetSymbolNumber(int n) { symbolNumber = n; }
		public void SetSymbolSize(double s) { chartObjAttributes.SymbolSize = s; }

		/// <summary>Draws the symbol centered on a device point.</summary>
		public static void DrawSymbol(Graphics g2, int symbol, PointF p, ChartAttribute attrib)
		{
			if (symbol == NOSYMBOL || g2 == null) return;
			float s = (float)attrib.SymbolSize / 2f;
			RectangleF r = new RectangleF(p.X - s, p.Y - s, 2 * s, 2 * s);
			using (Pen pen = attrib.GetCurrentPen())
			using (Brush brush = new SolidBrush(attrib.FillFlag ? attrib.FillColor : attrib.PrimaryColor))
			{
				switch (symbol)
				{
					case SQUARE: g2.FillRectangle(brush, r); g2.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height); break;
					case TRIANGLE:
						PointF[] t = { new PointF(p.X, p.Y - s), new PointF(p.X + s, p.Y + s), new PointF(p.X - s, p.Y + s) };
						g2.FillPolygon(brush, t);
						break;
					case DIAMOND:
						PointF[] d = { new PointF(p.X, p.Y - s), new PointF(p.X + s, p.Y), new PointF(p.X, p.Y + s), new PointF(p.X - s, p.Y) };
						g2.FillPolygon(brush, d);
						break;
					case CROSS: g2.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom); g2.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top); break;
					case PLUS: case STAR: g2.DrawLine(pen, r.Left, p.Y, r.Right, p.Y); g2.DrawLine(pen, p.X, r.Top, p.X, r.Bottom); break;
					default: g2.FillEllipse(brush, r); g2.DrawEllipse(pen, r); break;
				}
			}
		}

		public override void Draw(Graphics g2) { }
	}

	/// <summary>Symbols that mark data points in alarm.</summary>
	public class ChartDataMarker : GraphObj
	{
		public const int ALARM_TICK = ChartSymbol.PLUS, ALARM_DIAMOND = ChartSymbol.DIAMOND;
	}

	/// <summary>Marker at a point: a vertical line across the graph (X), a horizontal one (Y) or a cross.</summary>
	public class Marker : GraphObj
	{
		internal int markerType = X;
		internal double x, y, markerSize = 1.0;

		public Marker() { }

		public Marker(PhysicalCoordinates transform, int markertype, double x, double y, double size, int postype)
		{
			chartObjScale = transform;
			markerType = markertype;
			this.x = x;
			this.y = y;
			markerSize = size;
			positionType = postype;
		}

		public void SetLocation(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || chartObjScale == null || g2 == null) return;
			PrePlot(g2);
			PointF p = ToDevice(x, y, positionType);
			RectangleF plot = chartObjScale.GetPlotRect().GetRectangleF();
			using (Pen pen = chartObjAttributes.GetCurrentPen())
			{
				if (markerType == X) g2.DrawLine(pen, p.X, plot.Top, p.X, plot.Bottom);
				else g2.DrawLine(pen, plot.Left, p.Y, plot.Right, p.Y);
			}
		}
	}

	/// <summary>A filled and stroked path.</summary>
	public class ChartShape : GraphObj
	{
		internal GraphicsPath shapePath;
		internal double x, y;

		public ChartShape(PhysicalCoordinates transform, GraphicsPath path, int postype, double x, double y, int shapepostype, int rotation)
		{
			chartObjScale = transform;
			shapePath = path;
			positionType = postype;
			this.x = x;
			this.y = y;
		}

		/// <summary>Draws the path, whose points are in the position type of the shape, offset by (x, y).</summary>
		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || shapePath == null || g2 == null) return;
			PrePlot(g2);
			PointF[] pts = shapePath.PathPoints;
			for (int i = 0; i < pts.Length; i++) pts[i] = ToDevice(pts[i].X + x, pts[i].Y + y, positionType);
			thePath = new GraphicsPath(pts, shapePath.PathTypes);
			if (chartObjAttributes.FillFlag)
				using (Brush b = new SolidBrush(chartObjAttributes.FillColor)) g2.FillPath(b, thePath);
			if (chartObjAttributes.LineWidth > 0)
				using (Pen pen = chartObjAttributes.GetCurrentPen()) g2.DrawPath(pen, thePath);
		}
	}
}
