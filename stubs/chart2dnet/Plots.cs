// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: line, marker, scatter, bar and histogram plots.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Base of the plots: a dataset drawn through a transform, with optional attributes per segment.</summary>
	public class ChartPlot : GraphObj
	{
		internal ChartDataset theDataset;
		internal bool segmentAttributesMode = false;
		internal List<ChartAttribute> segmentAttributes = new List<ChartAttribute>();
		internal NumericLabel plotLabelTemplate = new NumericLabel(1, 1);
		internal bool showDatapointValue = false;
		internal int barDatapointLabelPosition = 0;

		/// <summary>Plots are clipped to their plot area.</summary>
		public ChartPlot()
		{
			chartObjClipping = CLIPPING_COORDINATES;
		}

		public ChartDataset TheDataset { get { return theDataset; } set { theDataset = value; } }
		public void SetDataset(ChartDataset dataset) { theDataset = dataset; }
		public void SetSegmentAttributesMode(bool m) { segmentAttributesMode = m; }

		public void InitSegmentAttributes(ChartAttribute attrib)
		{
			InitSegmentAttributes(attrib, theDataset == null ? 0 : theDataset.NumberDatapoints);
		}

		/// <summary>Gives each of count segments its own copy of attrib.</summary>
		public void InitSegmentAttributes(ChartAttribute attrib, int count)
		{
			segmentAttributes.Clear();
			for (int i = 0; i < count; i++)
			{
				ChartAttribute a = new ChartAttribute();
				a.Copy(attrib);
				segmentAttributes.Add(a);
			}
		}

		public void SetSegmentAttributes(int i, ChartAttribute attrib)
		{
			while (segmentAttributes.Count <= i) segmentAttributes.Add(chartObjAttributes);
			segmentAttributes[i] = attrib;
		}

		/// <summary>Fills segment i with the color.</summary>
		public void SetSegmentFillColor(int i, Color c)
		{
			ChartAttribute a = new ChartAttribute();
			a.Copy(GetSegmentAttributes(i));
			a.FillColor = c;
			a.FillFlag = true;
			segmentAttributesMode = true;
			SetSegmentAttributes(i, a);
		}

		public ChartAttribute GetSegmentAttributes(int i)
		{
			return segmentAttributesMode && i < segmentAttributes.Count ? segmentAttributes[i] : chartObjAttributes;
		}

		public NumericLabel GetPlotLabelTemplate() { return plotLabelTemplate; }
		public void SetPlotLabelTemplate(NumericLabel template) { plotLabelTemplate = template; }
		public bool ShowDatapointValue { get { return showDatapointValue; } set { showDatapointValue = value; } }
		public void SetShowDatapointValue(bool s) { showDatapointValue = s; }
		public void SetBarDatapointLabelPosition(int p) { barDatapointLabelPosition = p; }

		/// <summary>Device points of the dataset's valid values, with their indices.</summary>
		internal List<KeyValuePair<int, PointF>> DevicePoints()
		{
			List<KeyValuePair<int, PointF>> r = new List<KeyValuePair<int, PointF>>();
			SimpleDataset d = theDataset as SimpleDataset;
			if (d == null || chartObjScale == null) return r;
			for (int i = 0; i < d.NumberDatapoints; i++)
			{
				double x = d.GetXDataValue(i), y = d.GetYDataValue(i);
				if (ChartDataset.IsMissing(x) || ChartDataset.IsMissing(y)) continue;
				Point2D p = chartObjScale.PhysToDevice(x, y);
				r.Add(new KeyValuePair<int, PointF>(i, new PointF((float)p.X, (float)p.Y)));
			}
			return r;
		}

		/// <summary>Draws the value of a data point next to it.</summary>
		internal void DrawDatapointValue(Graphics g2, double value, PointF p)
		{
			if (!showDatapointValue || plotLabelTemplate == null) return;
			plotLabelTemplate.NumericValue = value;
			plotLabelTemplate.SetChartObjScale(chartObjScale);
			plotLabelTemplate.SetLocation(p.X, p.Y - 2, PIXEL_COORDS);
			plotLabelTemplate.XJust = CENTER;
			plotLabelTemplate.YJust = BOTTOM;
			plotLabelTemplate.DrawText(g2);
		}
	}

	/// <summary>Base of the simple plots of one (x, y) dataset.</summary>
	public class SimplePlot : ChartPlot
	{
		internal int lineMarkerSymbol = ChartSymbol.CIRCLE;
		internal ChartAttribute lineAttributes = new ChartAttribute(), symbolAttributes = new ChartAttribute();
		internal double barWidth = 1.0, fillBaseValue = 0.0;
		internal int barJust = PLOT_BAR_CENTER, barOrient = VERTICAL, fastClipMode = 0;
		internal int stepMode = 0;

		public int LineMarkerSymbol { get { return lineMarkerSymbol; } set { lineMarkerSymbol = value; } }
		public ChartAttribute LineAttributes { get { return lineAttributes; } set { lineAttributes = value; } }
		public ChartAttribute SymbolAttributes { get { return symbolAttributes; } set { symbolAttributes = value; } }
		public double BarWidth { get { return barWidth; } set { barWidth = value; } }
		public double FillBaseValue { get { return fillBaseValue; } set { fillBaseValue = value; } }
		public int BarJust { get { return barJust; } set { barJust = value; } }
		public int BarOrient { get { return barOrient; } set { barOrient = value; } }
		public int FastClipMode { get { return fastClipMode; } set { fastClipMode = value; } }
		/// <summary>0 draws straight segments; otherwise each segment steps horizontally, then vertically.</summary>
		public int StepMode { get { return stepMode; } set { stepMode = value; } }

		/// <summary>Draws the line through the points, each segment with its attributes.</summary>
		internal void DrawLines(Graphics g2, ChartAttribute attrib)
		{
			List<KeyValuePair<int, PointF>> pts = DevicePoints();
			for (int k = 1; k < pts.Count; k++)
			{
				PointF a = pts[k - 1].Value, b = pts[k].Value;
				ChartAttribute sa = segmentAttributesMode ? GetSegmentAttributes(pts[k].Key) : attrib;
				using (Pen pen = sa.GetCurrentPen())
				{
					if (stepMode != 0)
					{
						g2.DrawLine(pen, a.X, a.Y, b.X, a.Y);
						g2.DrawLine(pen, b.X, a.Y, b.X, b.Y);
					}
					else g2.DrawLine(pen, a, b);
				}
				thePath.AddLine(a, b);
			}
		}

		/// <summary>Draws a symbol at each point, each with its attributes, and the values when enabled.</summary>
		internal void DrawSymbols(Graphics g2, int symbol, ChartAttribute attrib)
		{
			SimpleDataset d = (SimpleDataset)theDataset;
			foreach (KeyValuePair<int, PointF> kv in DevicePoints())
			{
				ChartSymbol.DrawSymbol(g2, symbol, kv.Value, segmentAttributesMode ? GetSegmentAttributes(kv.Key) : attrib);
				thePath.AddRectangle(new RectangleF(kv.Value.X - 1, kv.Value.Y - 1, 2, 2));
				DrawDatapointValue(g2, d.GetYDataValue(kv.Key), kv.Value);
			}
		}

		/// <summary>Draws a bar from the fill base to each value.</summary>
		internal void DrawBars(Graphics g2)
		{
			SimpleDataset d = theDataset as SimpleDataset;
			if (d == null || chartObjScale == null) return;
			for (int i = 0; i < d.NumberDatapoints; i++)
			{
				double x = d.GetXDataValue(i), y = d.GetYDataValue(i);
				if (ChartDataset.IsMissing(y)) continue;
				double x0 = barJust == PLOT_BAR_CENTER ? x - barWidth / 2 : barJust == PLOT_BAR_RIGHT ? x - barWidth : x;
				DrawBar(g2, chartObjScale.PhysToDevice(x0, fillBaseValue), chartObjScale.PhysToDevice(x0 + barWidth, y), i, y);
			}
		}

		/// <summary>Fills and strokes bar i between two device corners, with the attributes of its segment, and its value.</summary>
		internal void DrawBar(Graphics g2, Point2D a, Point2D b, int i, double value)
		{
			RectangleF r = RectangleF.FromLTRB((float)Math.Min(a.X, b.X), (float)Math.Min(a.Y, b.Y), (float)Math.Max(a.X, b.X), (float)Math.Max(a.Y, b.Y));
			ChartAttribute sa = GetSegmentAttributes(i);
			using (Brush br = new SolidBrush(sa.FillFlag ? sa.FillColor : sa.PrimaryColor)) g2.FillRectangle(br, r);
			using (Pen pen = sa.GetCurrentPen()) g2.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			thePath.AddRectangle(r);
			DrawDatapointValue(g2, value, new PointF(r.X + r.Width / 2, r.Top));
		}
	}

	/// <summary>Line plot.</summary>
	public class SimpleLinePlot : SimplePlot
	{
		public SimpleLinePlot() { }

		public SimpleLinePlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute attrib)
		{
			chartObjScale = transform;
			theDataset = dataset;
			chartObjAttributes = attrib;
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			PrePlot(g2);
			DrawLines(g2, chartObjAttributes);
		}
	}

	/// <summary>Line plot with a symbol at each point.</summary>
	public class SimpleLineMarkerPlot : SimplePlot
	{
		public SimpleLineMarkerPlot() { }

		public SimpleLineMarkerPlot(PhysicalCoordinates transform, SimpleDataset dataset, int symtype, ChartAttribute lineattrib, ChartAttribute symbolattrib, int npostype, int labelmode)
		{
			chartObjScale = transform;
			theDataset = dataset;
			lineMarkerSymbol = symtype;
			chartObjAttributes = lineattrib;
			lineAttributes = lineattrib;
			symbolAttributes = symbolattrib;
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			PrePlot(g2);
			bool mode = segmentAttributesMode;
			segmentAttributesMode = false;
			DrawLines(g2, lineAttributes);
			segmentAttributesMode = mode;
			DrawSymbols(g2, lineMarkerSymbol, symbolAttributes);
		}
	}

	/// <summary>Symbols at the points.</summary>
	public class SimpleScatterPlot : SimplePlot
	{
		public SimpleScatterPlot() { }

		public SimpleScatterPlot(PhysicalCoordinates transform, SimpleDataset dataset, int symtype, ChartAttribute attrib)
		{
			chartObjScale = transform;
			theDataset = dataset;
			lineMarkerSymbol = symtype;
			chartObjAttributes = attrib;
		}

		public int ScatterPlotSymbol { get { return lineMarkerSymbol; } set { lineMarkerSymbol = value; } }

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			PrePlot(g2);
			DrawSymbols(g2, lineMarkerSymbol, chartObjAttributes);
		}
	}

	/// <summary>Bars from a base value to each point.</summary>
	public class SimpleBarPlot : SimplePlot
	{
		public SimpleBarPlot() { }

		public SimpleBarPlot(PhysicalCoordinates transform, SimpleDataset dataset, double barwidth, double barbase, ChartAttribute attrib, int barjust)
		{
			chartObjScale = transform;
			theDataset = dataset;
			barWidth = barwidth;
			fillBaseValue = barbase;
			chartObjAttributes = attrib;
			barJust = barjust;
		}

		public override void Draw(Graphics g2)
		{
			if (chartObjEnable != ENABLED || g2 == null) return;
			PrePlot(g2);
			DrawBars(g2);
		}
	}

	/// <summary>Histogram of a group dataset: at each x a bar of height group 0 and width group 1.</summary>
	public class HistogramPlot : SimplePlot
	{
		public HistogramPlot() { }

		public HistogramPlot(PhysicalCoordinates transform, GroupDataset dataset, double barbase, ChartAttribute attrib)
		{
			chartObjScale = transform;
			theDataset = dataset;
			fillBaseValue = barbase;
			chartObjAttributes = attrib;
		}

		public override void Draw(Graphics g2)
		{
			GroupDataset d = theDataset as GroupDataset;
			if (chartObjEnable != ENABLED || g2 == null || d == null || chartObjScale == null) return;
			PrePlot(g2);
			for (int i = 0; i < d.NumberDatapoints; i++)
			{
				double x = d.GetXDataValue(i), h = d.GetYDataValue(0, i), w = d.NumberGroups > 1 ? d.GetYDataValue(1, i) : barWidth;
				double x0 = barJust == PLOT_BAR_CENTER ? x - w / 2 : x;
				Point2D a, b;
				if (barOrient == HORIZONTAL)
				{
					a = chartObjScale.PhysToDevice(fillBaseValue, x0);
					b = chartObjScale.PhysToDevice(h, x0 + w);
				}
				else
				{
					a = chartObjScale.PhysToDevice(x0, fillBaseValue);
					b = chartObjScale.PhysToDevice(x0 + w, h);
				}
				DrawBar(g2, a, b, i, h);
			}
		}
	}
}
