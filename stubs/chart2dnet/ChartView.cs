// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: the chart view control, which paints the chart objects
// added to it and hands its mouse events to its mouse listeners, and the mouse listeners themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Receives the mouse events of a chart view.</summary>
	public class MouseListener : GraphObj
	{
		internal MouseButtons buttonMask = MouseButtons.Left;
		internal bool objEnable = true;
		internal Graphics tempGraphics;

		public MouseButtons ButtonMask { get { return buttonMask; } set { buttonMask = value; } }
		public bool ObjEnable { get { return objEnable; } set { objEnable = value; } }
		public Graphics TempGraphics { get { return tempGraphics; } set { tempGraphics = value; } }
		public void SetEnable(bool e) { objEnable = e; }
		public bool GetEnable() { return objEnable; }

		public virtual void OnClick(EventArgs mouseevent) { }
		public virtual void OnDoubleClick(EventArgs mouseevent) { }
		public virtual void OnMouseDown(MouseEventArgs mouseevent) { }
		public virtual void OnMouseMove(MouseEventArgs mouseevent) { }
		public virtual void OnMouseUp(MouseEventArgs mouseevent) { }
	}

	/// <summary>A list of mouse listeners that passes each event on to every enabled one.</summary>
	public class MultiMouseListener : MouseListener
	{
		internal ArrayList mouseListeners = new ArrayList();

		public ArrayList MouseListeners { get { return mouseListeners; } }

		public void AddMouseListener(MouseListener listener)
		{
			if (listener != null && !mouseListeners.Contains(listener)) mouseListeners.Add(listener);
		}

		public void ResetArrayList() { mouseListeners.Clear(); }

		MouseListener[] Enabled()
		{
			List<MouseListener> r = new List<MouseListener>();
			foreach (MouseListener m in mouseListeners) if (m.ObjEnable) r.Add(m);
			return r.ToArray();
		}

		public override void OnClick(EventArgs e) { foreach (MouseListener m in Enabled()) m.OnClick(e); }
		public override void OnDoubleClick(EventArgs e) { foreach (MouseListener m in Enabled()) m.OnDoubleClick(e); }
		public override void OnMouseDown(MouseEventArgs e) { foreach (MouseListener m in Enabled()) m.OnMouseDown(e); }
		public override void OnMouseMove(MouseEventArgs e) { foreach (MouseListener m in Enabled()) m.OnMouseMove(e); }
		public override void OnMouseUp(MouseEventArgs e) { foreach (MouseListener m in Enabled()) m.OnMouseUp(e); }
	}

	/// <summary>Where a search for the nearest data point ended.</summary>
	public class NearestPointData : ChartObj
	{
		internal Point2D nearestPoint = new Point2D();
		internal int nearestPointIndex = -1;
		internal bool nearestPointValid = false;
		internal double nearestDistance = double.MaxValue;

		public Point2D NearestPoint { get { return nearestPoint; } set { nearestPoint = value; } }
		public int NearestPointIndex { get { return nearestPointIndex; } set { nearestPointIndex = value; } }
		public bool NearestPointValid { get { return nearestPointValid; } set { nearestPointValid = value; } }
		public int GetNearestPointIndex() { return nearestPointIndex; }
	}

	/// <summary>A button of text that a click toggles; it raises Click.</summary>
	public class ToggleTextButton : MouseListener
	{
		internal StringLabel buttonStringLabel = new StringLabel();
		internal Color backColor = Color.LightGray;
		internal Font toggleFont = new Font(FontFamily.GenericSansSerif, 8);
		internal bool visible = true;
		internal bool buttonState = false;

		/// <summary>Raised when a click lands on the visible button.</summary>
		public event EventHandler Click;

		public StringLabel GetButtonStringLabel() { return buttonStringLabel; }

		public void SetButtonStringLabel(ChartLabel template)
		{
			buttonStringLabel = new StringLabel();
			buttonStringLabel.Copy(template);
			buttonStringLabel.thePath = new System.Drawing.Drawing2D.GraphicsPath();
			buttonStringLabel.chartObjAttributes = (ChartAttribute)template.ChartObjAttributes.Clone();
			buttonStringLabel.chartObjEnable = ENABLED; // the button shows by its own state, not the template's
		}

		public void SetString(string s) { buttonStringLabel.TextString = s; }
		public Color BackColor { get { return backColor; } set { backColor = value; } }
		public void SetBackground(Color c) { backColor = c; }
		public Font ToggleFont { get { return toggleFont; } set { toggleFont = value; } }
		public bool Visible { get { return visible; } set { visible = value; } }
		public void SetVisible(bool v) { visible = v; }
		public bool ButtonState { get { return buttonState; } set { buttonState = value; } }

		/// <summary>Places the button at (x, y), fractions of the view.</summary>
		public void SetLocation(double x, double y)
		{
			buttonStringLabel.SetLocation(x, y, VIEWPORT_FRAME_COORDS);
		}

		/// <summary>Width of the button in pixels.</summary>
		public double Width { get { return Measure().Width + 4; } }

		/// <summary>Height of the button in pixels.</summary>
		public double GetHeight() { return Measure().Height + 2; }

		SizeF Measure()
		{
			using (Bitmap b = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(b))
				return g.MeasureString(buttonStringLabel.TextString ?? "", toggleFont);
		}

		public override void Draw(Graphics g2)
		{
			if (!visible || chartObjEnable != ENABLED || g2 == null) return;
			buttonStringLabel.ChartObjComponent = chartObjComponent;
			buttonStringLabel.SetChartObjScale(chartObjScale);
			buttonStringLabel.TextFont = toggleFont;
			buttonStringLabel.TextBgColor = backColor;
			buttonStringLabel.TextBgMode = true;
			buttonStringLabel.Draw(g2);
		}

		/// <summary>True when the device point lies on the visible button.</summary>
		public bool Contains(Point2D p)
		{
			return visible && buttonStringLabel.BoundingBoxRect.Width > 0 && buttonStringLabel.BoundingBoxRect.Contains(p);
		}

		public override void OnMouseDown(MouseEventArgs mouseevent)
		{
			if (!objEnable || (mouseevent.Button & buttonMask) == 0) return;
			if (!Contains(new Point2D(mouseevent.X, mouseevent.Y))) return;
			buttonState = !buttonState;
			if (Click != null) Click(this, EventArgs.Empty);
		}
	}

	/// <summary>Shows the values of the data point nearest the mouse while a button is held down.</summary>
	public class DataToolTip : MouseListener
	{
		internal int dataToolTipFormat = 3;
		internal ChartText textTemplate = new ChartText(new Font(FontFamily.GenericSansSerif, 8), "");
		internal ChartText xValueTemplate = new NumericLabel(1, 1), yValueTemplate = new NumericLabel(1, 2);
		internal ChartSymbol toolTipSymbol = new ChartSymbol();
		internal NearestPointData nearestPoint = new NearestPointData();
		internal ChartPlot selectedPlotObj;
		internal Point2D cursorDevLocation = new Point2D();
		internal bool tooltipActive = false;
		internal int tooltipMaxWidth = 40;
		internal Keys filterKey = Keys.None;

		public DataToolTip() { }

		public DataToolTip(ChartView component)
		{
			chartObjComponent = component;
			textTemplate.SetTextBgMode(true);
			textTemplate.SetTextBgColor(Color.LightYellow);
			textTemplate.SetTextBoxMode(true);
		}

		public int DataToolTipFormat { get { return dataToolTipFormat; } set { dataToolTipFormat = value; } }
		public void SetDataToolTipFormat(int f) { dataToolTipFormat = f; }
		public ChartText TextTemplate { get { return textTemplate; } set { textTemplate = value; } }
		public void SetTextTemplate(ChartText t) { textTemplate = t; }
		public ChartText XValueTemplate { get { return xValueTemplate; } set { xValueTemplate = value; } }
		public void SetXValueTemplate(ChartText t) { xValueTemplate = t; }
		public ChartText YValueTemplate { get { return yValueTemplate; } set { yValueTemplate = value; } }
		public void SetYValueTemplate(ChartText t) { yValueTemplate = t; }
		public ChartText GetYValueTemplate() { return yValueTemplate; }
		public ChartSymbol GetToolTipSymbol() { return toolTipSymbol; }
		public void SetToolTipSymbol(ChartSymbol s) { toolTipSymbol = s; }
		public NearestPointData GetNearestPoint() { return nearestPoint; }
		public Point2D CursorDevLocation { get { return cursorDevLocation; } }
		/// <summary>The cursor location in the selected plot's position type.</summary>
		public Point2D GetActualCursorPosition() { return selectedPlotObj.ChartObjScale.ConvertCoord(selectedPlotObj.GetPositionType(), cursorDevLocation, PIXEL_COORDS); }
		public bool TooltipActive { get { return tooltipActive; } set { tooltipActive = value; } }
		public int TooltipMaxWidth { get { return tooltipMaxWidth; } set { tooltipMaxWidth = value; } }
		public ChartPlot GetSelectedPlotObj() { return selectedPlotObj; }
		public ChartDataset GetSelectedDataset() { return selectedPlotObj == null ? null : selectedPlotObj.TheDataset; }
		public PhysicalCoordinates GetSelectedCoordinateSystem() { return selectedPlotObj == null ? null : selectedPlotObj.ChartObjScale; }
		public Graphics GetToolTipGraphics() { return tempGraphics; }

		/// <summary>True when no filter key is needed or it is held down.</summary>
		public bool IsFilterKeyDown()
		{
			return filterKey == Keys.None || (Control.ModifierKeys & filterKey) == filterKey;
		}

		/// <summary>Finds, among the view's plots, the data point nearest the device point (by pixel distance).</summary>
		public bool FindNearestPoint(Point2D devpoint)
		{
			nearestPoint = new NearestPointData();
			selectedPlotObj = null;
			if (chartObjComponent == null) return false;
			foreach (GraphObj g in chartObjComponent.GetChartObjectsArrayList())
			{
				ChartPlot plot = g as ChartPlot;
				if (plot == null || plot.ChartObjEnable != ENABLED || !(plot.TheDataset is SimpleDataset) || plot.ChartObjScale == null) continue;
				plot.ChartObjScale.DeviceRect = chartObjComponent.ClientRectangle;
				if (!plot.ChartObjScale.GetPlotRect().Contains(devpoint)) continue;
				foreach (KeyValuePair<int, PointF> kv in plot.DevicePoints())
				{
					double dx = kv.Value.X - devpoint.X, dy = kv.Value.Y - devpoint.Y;
					double d = dx * dx + dy * dy;
					if (d < nearestPoint.nearestDistance)
					{
						SimpleDataset ds = (SimpleDataset)plot.TheDataset;
						nearestPoint.nearestDistance = d;
						nearestPoint.NearestPointIndex = kv.Key;
						nearestPoint.NearestPoint = new Point2D(ds.GetXDataValue(kv.Key), ds.GetYDataValue(kv.Key));
						nearestPoint.NearestPointValid = true;
						selectedPlotObj = plot;
					}
				}
			}
			return nearestPoint.NearestPointValid;
		}

		/// <summary>Text of the nearest point: its x and y values through the templates.</summary>
		public string MakeDefaultDataToolTipString()
		{
			if (!nearestPoint.NearestPointValid || dataToolTipFormat == 0) return "";
			string xs, ys;
			EventSimpleDataset ev = GetSelectedDataset() as EventSimpleDataset;
			TimeLabel tl = xValueTemplate as TimeLabel;
			if (tl != null && ev != null && ev.GetChartEvent(nearestPoint.NearestPointIndex).TimeStamp != null)
				tl.TimeValue = ev.GetChartEvent(nearestPoint.NearestPointIndex).TimeStamp;
			else if (xValueTemplate is NumericLabel) ((NumericLabel)xValueTemplate).NumericValue = nearestPoint.NearestPoint.X;
			xs = xValueTemplate.GetTextString();
			if (yValueTemplate is NumericLabel) ((NumericLabel)yValueTemplate).NumericValue = nearestPoint.NearestPoint.Y;
			ys = yValueTemplate.GetTextString();
			return dataToolTipFormat == 1 ? xs : dataToolTipFormat == 2 ? ys : xs + ", " + ys;
		}

		/// <summary>Draws the tooltip text at the cursor.</summary>
		public override void Draw(Graphics g2)
		{
			string s = MakeDefaultDataToolTipString();
			if (s.Length == 0 || g2 == null || selectedPlotObj == null) return;
			textTemplate.SetTextString(s);
			textTemplate.SetChartObjScale(selectedPlotObj.ChartObjScale);
			textTemplate.SetLocation(cursorDevLocation.X, cursorDevLocation.Y, PIXEL_COORDS);
			textTemplate.SetChartObjEnable(ENABLED);
			textTemplate.Draw(g2);
			tooltipActive = true;
		}

		public override void OnMouseDown(MouseEventArgs mouseevent)
		{
			if (!objEnable || (mouseevent.Button & buttonMask) == 0) return;
			cursorDevLocation = new Point2D(mouseevent.X, mouseevent.Y);
			if (!FindNearestPoint(cursorDevLocation) || chartObjComponent == null) return;
			tempGraphics = chartObjComponent.CreateGraphics();
			Draw(tempGraphics);
		}

		public override void OnMouseUp(MouseEventArgs mouseevent)
		{
			if (tooltipActive && chartObjComponent != null) chartObjComponent.Invalidate();
			tooltipActive = false;
			if (tempGraphics != null) tempGraphics.Dispose();
			tempGraphics = null;
		}
	}

	/// <summary>Control that paints the chart objects added to it, in order, and passes its mouse events on.</summary>
	public class ChartView : UserControl, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Grid directions and clipping mode.</summary>
		public const int HORIZONTAL = ChartConstants.HORIZONTAL, VERTICAL = ChartConstants.VERTICAL, CLIP_GRAPH_AREA = ChartConstants.CLIP_GRAPH_AREA;

		static ArrayList dllList = new ArrayList();
		internal ArrayList chartObjectsArrayList = new ArrayList();
		internal MultiMouseListener mouseListeners = new MultiMouseListener();
		internal MouseListener currentMouseListener;
		internal int resizeMode = 0;

		public ChartView()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
		}

		/// <summary>Creates the view at a position inside a parent control.</summary>
		public ChartView(Rectangle positionRect, Control parent) : this()
		{
			Bounds = positionRect;
			if (parent != null) parent.Controls.Add(this);
		}

		/// <summary>Copies the view's size and position from another view.</summary>
		public void Copy(ChartView source)
		{
			if (source == null) return;
			Bounds = source.Bounds;
			resizeMode = source.resizeMode;
		}

		/// <summary>Records an assembly that uses the view.</summary>
		public static void AddDLL(string dllname) { dllList.Add(dllname); }

		public MultiMouseListener MouseListeners { get { return mouseListeners; } }

		public bool IsDesignMode { get { return DesignMode; } }

		internal Size preferredSize = Size.Empty;

		/// <summary>Size the view asks of its parent's layout; settable, unlike Control's.</summary>
		public new Size PreferredSize { get { return preferredSize.IsEmpty ? base.PreferredSize : preferredSize; } set { preferredSize = value; } }

		public ArrayList GetChartObjectsArrayList() { return chartObjectsArrayList; }

		/// <summary>Adds a chart object, drawn after those already added; it draws into this view.</summary>
		public void AddChartObject(GraphObj obj)
		{
			if (obj == null) return;
			obj.ChartObjComponent = this;
			chartObjectsArrayList.Add(obj);
		}

		public void ResetChartObjectList() { chartObjectsArrayList.Clear(); }

		public void AddMouseListener(MouseListener listener)
		{
			if (listener == null) return;
			listener.ChartObjComponent = listener.ChartObjComponent ?? this;
			mouseListeners.AddMouseListener(listener);
		}

		/// <summary>The listener that receives the mouse events before the others.</summary>
		public void SetCurrentMouseListener(MouseListener listener)
		{
			if (listener != null && listener.ChartObjComponent == null) listener.ChartObjComponent = this;
			currentMouseListener = listener;
		}

		public MouseListener GetCurrentMouseListener() { return currentMouseListener; }

		public void SetResizeMode(int mode) { resizeMode = mode; }

		/// <summary>Repaints the view.</summary>
		public void UpdateDraw() { Invalidate(); }

		public virtual void PreDraw(Graphics g) { }

		/// <summary>Draws each enabled chart object, in order.</summary>
		public virtual void Draw(Graphics g)
		{
			foreach (GraphObj obj in chartObjectsArrayList.ToArray())
			{
				if (obj.ChartObjEnable != ChartConstants.ENABLED) continue;
				if (obj.ChartObjComponent == null) obj.ChartObjComponent = this;
				if (obj.ChartObjScale != null) obj.ChartObjScale.DeviceRect = ClientRectangle;
				obj.Draw(g);
				g.ResetClip();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			PreDraw(e.Graphics);
			Draw(e.Graphics);
		}

		IEnumerable<MouseListener> Listeners()
		{
			if (currentMouseListener != null) yield return currentMouseListener;
			yield return mouseListeners;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			foreach (MouseListener m in Listeners()) if (m.ObjEnable) m.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			foreach (MouseListener m in Listeners()) if (m.ObjEnable) m.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			foreach (MouseListener m in Listeners()) if (m.ObjEnable) m.OnMouseMove(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			foreach (MouseListener m in Listeners()) if (m.ObjEnable) m.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			foreach (MouseListener m in Listeners()) if (m.ObjEnable) m.OnDoubleClick(e);
		}
	}
}
