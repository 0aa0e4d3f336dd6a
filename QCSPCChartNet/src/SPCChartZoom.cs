using System;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
	/// <summary>
	/// Zoom controller of an SPC chart: an overview plot of every sample under the charts, on which the user
	/// drags across the range of samples that the charts then show.
	/// </summary>
	public class SPCChartZoom : MouseListener
	{
		/// <summary>
		/// Element 0 of zoomTransforms is the overview, so the zoomed charts start at index 1.
		/// </summary>
		internal SPCChartBase spcChart = null;
		/// <summary>Element 0 is the overview plot's coordinate system, the others those of the zoomed charts.</summary>
		internal EventCoordinates[] zoomTransforms = null;
		internal EventSimpleDataset zoomDataset = null;
		internal SimpleLinePlot zoomPlot = null;
		internal ChartShape zoomFillRect = null;
		internal double zoomStartX = 0;
		internal double zoomStopX = 0;
		internal bool zoomXEnable = true;
		internal bool zoomYEnable = false;
		internal bool internalZoomStackProcesssing = false;
		internal bool zoomActive = false;
		internal double dragStartX = 0;
		internal bool dragging = false;
		/// <summary>The chart's RescaleOnUpdatePosition from before the zoom; the chart takes it back on rebuild.</summary>
		internal int preRescaleOnUpdatePosition = 1;

		/// <summary>
		/// Creates the zoom controller of the chart.
		/// </summary>
		/// <param name="chart">The chart that is zoomed.</param>
		/// <param name="transforms">The overview plot's coordinate system, followed by those of the zoomed charts.</param>
		/// <param name="dataset">The data shown in the overview plot.</param>
		/// <param name="active">True to start with the zoom on.</param>
		public SPCChartZoom(SPCChartBase chart, EventCoordinates[] transforms, EventSimpleDataset dataset, bool active)
		{
			spcChart = chart;
			zoomTransforms = transforms;
			zoomDataset = dataset;
			ChartObjComponent = chart;
			preRescaleOnUpdatePosition = chart.RescaleOnUpdatePosition;
			// With only the overview transform the range stays 0 to 0, and UpdateZoomScale ignores
			// it until a drag sets a wider one.
			if (transforms.Length > 1)
			{
				zoomStartX = transforms[1].ScaleStartX;
				zoomStopX = transforms[1].ScaleStopX;
			}
			ZoomButtonPressed(active);
		}

		/// <summary>
		/// Turns the zoom on or off.
		/// </summary>
		public void ZoomButtonPressed(bool state)
		{
			zoomActive = state;
			SetEnable(state);
			dragging = false;
		}

		/// <summary>
		/// Adds the overview plot and the selected range to the chart, or removes them.
		/// </summary>
		public void DefineZoomPlot(bool add)
		{
			// Removing the previous plot and rectangle first keeps repeated calls from stacking
			// copies on the chart.
			if (zoomPlot != null)
			{
				spcChart.GetChartObjectsArrayList().Remove(zoomPlot);
				spcChart.GetChartObjectsArrayList().Remove(zoomFillRect);
			}
			if (!add || zoomDataset == null)
				return;
			EventCoordinates overview = zoomTransforms[0];
			// An empty dataset leaves the overview scale as it was; otherwise x runs from 0 to the
			// last event, so the whole history fits.
			if (zoomDataset.NumberDatapoints > 0)
			{
				overview.AutoScale(zoomDataset, 0, 1);
				overview.ScaleStartX = 0;
				overview.ScaleStopX = zoomDataset.LastEvent.Position;
			}
			zoomPlot = new SimpleLinePlot(overview, zoomDataset, new ChartAttribute(Color.Blue, 1.0));
			zoomPlot.ChartObjClipping = ChartConstants.CLIPPING_COORDINATES;
			spcChart.AddChartObject(zoomPlot);
			DrawFillRect();
		}

		/// <summary>
		/// Shows the selected range of samples as a filled rectangle on the overview plot.
		/// </summary>
		public void DrawFillRect()
		{
			if (zoomPlot == null)
				return;
			spcChart.GetChartObjectsArrayList().Remove(zoomFillRect);
			EventCoordinates overview = zoomTransforms[0];
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			// The rectangle spans the full y range of the overview and the selected x range.
			path.AddRectangle(RectangleF.FromLTRB((float)zoomStartX, (float)overview.ScaleMinY, (float)zoomStopX, (float)overview.ScaleMaxY));
			zoomFillRect = new ChartShape(overview, path, ChartConstants.PHYSICAL_COORDINATES, 0, 0, ChartConstants.PHYSICAL_COORDINATES, 0);
			zoomFillRect.SetChartObjAttributes(new ChartAttribute(Color.Gray, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.FromArgb(80, Color.LightBlue)));
			spcChart.AddChartObject(zoomFillRect);
		}

		/// <summary>
		/// Sets the x-scale of the zoomed charts to the selected range of samples.
		/// </summary>
		public void UpdateZoomScale()
		{
			// A click without movement gives equal start and stop, e.g. 12 to 12, and leaves the
			// chart scales unchanged.
			if (!zoomXEnable || zoomStopX <= zoomStartX)
				return;
			// Index 0 is skipped so the overview keeps showing every sample.
			for (int i = 1; i < zoomTransforms.Length; i++)
			{
				if (zoomTransforms[i] == null)
					continue;
				zoomTransforms[i].SetScaleStartX(zoomStartX);
				zoomTransforms[i].SetScaleStopX(zoomStopX);
			}
		}

		/// <summary>
		/// Takes the chart's current rescale mode after the display option item changed.
		/// </summary>
		public void UpdateZoomPreParameter(int item)
		{
			preRescaleOnUpdatePosition = spcChart.RescaleOnUpdatePosition;
		}

		/// <summary>
		/// Sample position (x) on the overview plot under a mouse position, or NaN outside the overview plot.
		/// </summary>
		internal double OverviewPosition(MouseEventArgs mouseevent)
		{
			EventCoordinates overview = zoomTransforms[0];
			// The device rectangle is refreshed from the control on each call, so the hit test
			// follows resizes.
			overview.DeviceRect = spcChart.ClientRectangle;
			Point2D p = new Point2D(mouseevent.X, mouseevent.Y);
			if (!overview.GetPlotRect().Contains(p))
				return double.NaN;
			return overview.DeviceToPhys(p.X, p.Y).X;
		}

		public override void OnMouseDown(MouseEventArgs mouseevent)
		{
			// Only buttons in ButtonMask start a drag, and only inside the overview plot.
			if (!zoomActive || (mouseevent.Button & ButtonMask) == 0)
				return;
			double x = OverviewPosition(mouseevent);
			if (double.IsNaN(x))
				return;
			dragStartX = x;
			dragging = true;
		}

		public override void OnMouseMove(MouseEventArgs mouseevent)
		{
			if (!dragging)
				return;
			double x = OverviewPosition(mouseevent);
			// Moving outside the overview keeps the last selected range.
			if (double.IsNaN(x))
				return;
			// Min and Max let the drag go either way: dragging from 40 back to 25 selects 25 to
			// 40.
			zoomStartX = Math.Min(dragStartX, x);
			zoomStopX = Math.Max(dragStartX, x);
			DrawFillRect();
			spcChart.Invalidate();
		}

		public override void OnMouseUp(MouseEventArgs mouseevent)
		{
			if (!dragging)
				return;
			// The release point updates the range once more; the scales change and the chart
			// rebuilds only after that.
			OnMouseMove(mouseevent);
			dragging = false;
			UpdateZoomScale();
			spcChart.RebuildChartUsingCurrentData();
		}

		/// <summary>
		/// Gets or sets whether the zoom changes the x-scale.
		/// </summary>
		public bool ZoomXEnable
		{
			get { return zoomXEnable; }
			set { zoomXEnable = value; }
		}

		/// <summary>
		/// Gets or sets whether the zoom changes the y-scale.
		/// </summary>
		public bool ZoomYEnable
		{
			get { return zoomYEnable; }
			set { zoomYEnable = value; }
		}

		/// <summary>
		/// Gets or sets whether the zoom keeps its own stack of ranges.
		/// </summary>
		public bool InternalZoomStackProcesssing
		{
			get { return internalZoomStackProcesssing; }
			set { internalZoomStackProcesssing = value; }
		}
	}
}
