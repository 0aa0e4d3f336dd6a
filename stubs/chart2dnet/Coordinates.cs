// Stand-in for the maker's charting library com.ixnerel.chart2dnet (not served by any registry).
// Written from this project's callers only: scales, auto-scaling and the coordinate transforms
// (physical values -> working scale -> normalized graph area -> viewport -> device pixels).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet
{
	/// <summary>Maps physical values of one axis to working values.</summary>
	public class Scale : ChartObj
	{
		double scaleStart = 0.0, scaleStop = 1.0;

		public Scale() { }

		public Scale(double start, double stop)
		{
			SetScale(start, stop);
		}

		public double ScaleStart { get { return scaleStart; } set { scaleStart = value; } }
		public double ScaleStop { get { return scaleStop; } set { scaleStop = value; } }

		public void SetScale(double start, double stop)
		{
			scaleStart = start;
			scaleStop = stop;
		}

		public virtual double PhysToWorkingScale(double v) { return v; }
		public virtual double WorkingToPhysScale(double v) { return v; }
		public virtual double CoordinateAdd(double v, double rincrement) { return v + rincrement; }
		public virtual AutoScale GetCompatibleAutoScale() { return new AutoScale(); }
		public virtual Axis GetCompatibleAxis() { return new LinearAxis(); }

		/// <summary>Position of v in [0, 1] between start and stop, in working values.</summary>
		public double Fraction(double v)
		{
			double a = PhysToWorkingScale(scaleStart), b = PhysToWorkingScale(scaleStop);
			return b == a ? 0.0 : (PhysToWorkingScale(v) - a) / (b - a);
		}

		/// <summary>Physical value at fraction f between start and stop.</summary>
		public double FractionToPhys(double f)
		{
			double a = PhysToWorkingScale(scaleStart), b = PhysToWorkingScale(scaleStop);
			return WorkingToPhysScale(a + f * (b - a));
		}
	}

	/// <summary>Linear scale.</summary>
	public class LinearScale : Scale
	{
		public LinearScale() { }
		public LinearScale(double start, double stop) : base(start, stop) { }
	}

	/// <summary>Base 10 logarithmic scale.</summary>
	public class LogScale : Scale
	{
		public LogScale() : base(1.0, 10.0) { }
		public LogScale(double start, double stop) : base(start, stop) { }
		public override double PhysToWorkingScale(double v) { return Math.Log10(Math.Max(v, 1e-300)); }
		public override double WorkingToPhysScale(double v) { return Math.Pow(10.0, v); }
		public override double CoordinateAdd(double v, double rincrement) { return v * rincrement; }
	}

	/// <summary>Finds rounded axis ranges for data.</summary>
	public class AutoScale : ChartObj
	{
		/// <summary>Rounding modes: exact data range, rounded outwards, rounded to the nearest tick.</summary>
		public const int EXACT = 0, ROUNDED_FAR = 1, ROUNDED_NEAR = 2;

		internal double initialMin = 0, initialMax = 1, minValue = 0, maxValue = 1, finalMin = 0, finalMax = 1, labelsOrigin = 0;
		internal int axisType = X_AXIS, roundMode = ROUNDED;
		internal int axisLabelsDecimalPos = 0;
		internal ChartDataset[] datasets;
		internal PhysicalCoordinates theChartCoordinates;

		public AutoScale() { }

		public double InitialMin { get { return initialMin; } set { initialMin = value; } }
		public double InitialMax { get { return initialMax; } set { initialMax = value; } }
		public double MinValue { get { return minValue; } set { minValue = value; } }
		public double MaxValue { get { return maxValue; } set { maxValue = value; } }
		public double FinalMin { get { return finalMin; } set { finalMin = value; } }
		public double FinalMax { get { return finalMax; } set { finalMax = value; } }
		public double LabelsOrigin { get { return labelsOrigin; } set { labelsOrigin = value; } }
		public PhysicalCoordinates TheChartCoordinates { get { return theChartCoordinates; } set { theChartCoordinates = value; } }

		public double GetFinalMin() { return finalMin; }
		public double GetFinalMax() { return finalMax; }
		public double GetLabelsOrigin() { return labelsOrigin; }
		public int GetAxisLabelsDecimalPos() { return axisLabelsDecimalPos; }

		public void SetChartAutoScale(ChartDataset dataset, int naxis, int nmode)
		{
			SetChartAutoScale(new ChartDataset[] { dataset }, naxis, nmode);
		}

		public void SetChartAutoScale(ChartDataset[] datasets, int naxis, int nmode)
		{
			this.datasets = datasets;
			axisType = naxis;
			roundMode = nmode;
		}

		public void SetChartAutoScale(PhysicalCoordinates transform, int naxis, int nmode)
		{
			theChartCoordinates = transform;
			axisType = naxis;
			roundMode = nmode;
		}

		public void SetChartAutoScale(double rmin, double rmax, int naxis, int nmode)
		{
			initialMin = rmin;
			initialMax = rmax;
			axisType = naxis;
			roundMode = nmode;
		}

		public void CalcChartAutoScaleDataset() { CalcChartAutoScaleDatasets(); }

		/// <summary>Rounds the range of the datasets' values along the axis.</summary>
		public void CalcChartAutoScaleDatasets()
		{
			double min = double.MaxValue, max = double.MinValue;
			foreach (ChartDataset d in datasets)
			{
				if (d == null) continue;
				min = Math.Min(min, d.GetDatasetMin(axisType));
				max = Math.Max(max, d.GetDatasetMax(axisType));
			}
			if (min > max) { min = 0; max = 1; }
			CalcRoundAxisValues(min, max, roundMode);
		}

		/// <summary>Rounds the range of the coordinate system along the axis.</summary>
		public void CalcChartAutoScaleTransform()
		{
			if (theChartCoordinates != null)
				CalcRoundAxisValues(theChartCoordinates.GetStart(axisType), theChartCoordinates.GetStop(axisType), roundMode);
			else
				CalcRoundAxisValues(initialMin, initialMax, roundMode);
		}

		public void CalcChartAutoScaleInitialValues()
		{
			CalcRoundAxisValues(initialMin, initialMax, roundMode);
		}

		/// <summary>Widens an empty range so that it has a size.</summary>
		public void AdjustForZeroEndpoints(double rmin, double rmax)
		{
			if (rmin == rmax)
			{
				double d = rmin == 0 ? 1.0 : Math.Abs(rmin) * 0.1;
				minValue = rmin - d;
				maxValue = rmax + d;
			}
		}

		/// <summary>Tick spacing of about a fifth of the range, rounded to 1, 2 or 5 times a power of ten.</summary>
		public static double NiceTickSpace(double range)
		{
			if (range <= 0) return 1.0;
			double raw = range / 5.0;
			double p = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
			double m = raw / p;
			double nice = m <= 1 ? 1 : m <= 2 ? 2 : m <= 5 ? 5 : 10;
			return nice * p;
		}

		public virtual void CalcRoundAxisValues(double raxmin, double raxmax, int nroundmode)
		{
			initialMin = minValue = Math.Min(raxmin, raxmax);
			initialMax = maxValue = Math.Max(raxmin, raxmax);
			AdjustForZeroEndpoints(minValue, maxValue);
			double space = NiceTickSpace(maxValue - minValue);
			if (nroundmode == EXACT)
			{
				finalMin = minValue;
				finalMax = maxValue;
			}
			else
			{
				finalMin = Math.Floor(minValue / space) * space;
				finalMax = Math.Ceiling(maxValue / space) * space;
				if (nroundmode == ROUNDED_FAR)
				{
					if (finalMin == minValue && minValue != 0) finalMin -= space;
					if (finalMax == maxValue) finalMax += space;
				}
			}
			labelsOrigin = finalMin;
			axisLabelsDecimalPos = Math.Max(0, -(int)Math.Floor(Math.Log10(space)));
		}
	}

	/// <summary>Maps normalized positions to the viewport and device pixels.</summary>
	public class WorkingCoordinates : ChartObj
	{
		internal Rectangle2D graphBorderFrame = new Rectangle2D(0.15, 0.15, 0.7, 0.7);
		internal Rectangle deviceRect = new Rectangle(0, 0, 600, 400);

		/// <summary>Graph area, in viewport coordinates (fractions of the chart view, y from the top).</summary>
		public Rectangle2D GraphBorderFrame { get { return graphBorderFrame; } set { graphBorderFrame = value; } }

		/// <summary>Pixel rectangle of the chart view the transform draws into.</summary>
		public Rectangle DeviceRect { get { return deviceRect; } set { deviceRect = value; } }

		public void SetGraphBorderDiagonal(double x1, double y1, double x2, double y2)
		{
			graphBorderFrame = new Rectangle2D();
			graphBorderFrame.SetFrameFromDiagonal(x1, y1, x2, y2);
		}

		/// <summary>Graph area in device pixels.</summary>
		public Rectangle2D GetPlotRect()
		{
			Point2D a = ViewportToDevice(graphBorderFrame.X, graphBorderFrame.Y);
			Point2D b = ViewportToDevice(graphBorderFrame.Right, graphBorderFrame.Bottom);
			Rectangle2D r = new Rectangle2D();
			r.SetFrameFromDiagonal(a.X, a.Y, b.X, b.Y);
			return r;
		}

		internal Point2D ViewportToDevice(double x, double y)
		{
			return new Point2D(deviceRect.X + x * deviceRect.Width, deviceRect.Y + y * deviceRect.Height);
		}

		internal Point2D DeviceToViewport(double x, double y)
		{
			return new Point2D(deviceRect.Width == 0 ? 0 : (x - deviceRect.X) / deviceRect.Width,
				deviceRect.Height == 0 ? 0 : (y - deviceRect.Y) / deviceRect.Height);
		}
	}

	/// <summary>Coordinate system of a graph: an x and a y scale mapped into the graph area.</summary>
	public class PhysicalCoordinates : WorkingCoordinates
	{
		Scale xScale = new LinearScale(0, 1), yScale = new LinearScale(0, 1);

		public PhysicalCoordinates() { }

		/// <summary>Copies source, with scales and graph area of its own.</summary>
		public override void Copy(object source)
		{
			base.Copy(source);
			xScale = (Scale)xScale.Clone();
			yScale = (Scale)yScale.Clone();
			graphBorderFrame = new Rectangle2D(graphBorderFrame);
		}

		public override object Clone()
		{
			PhysicalCoordinates r = (PhysicalCoordinates)MemberwiseClone();
			r.Copy(this);
			return r;
		}

		public Scale XScale { get { return xScale; } set { xScale = value; } }
		public Scale YScale { get { return yScale; } set { yScale = value; } }
		public void SetXScale(Scale s) { xScale = s; }
		public void SetYScale(Scale s) { yScale = s; }

		public double ScaleStartX { get { return xScale.ScaleStart; } set { xScale.ScaleStart = value; } }
		public double ScaleStopX { get { return xScale.ScaleStop; } set { xScale.ScaleStop = value; } }
		public double ScaleStartY { get { return yScale.ScaleStart; } set { yScale.ScaleStart = value; } }
		public double ScaleStopY { get { return yScale.ScaleStop; } set { yScale.ScaleStop = value; } }
		public double ScaleMinX { get { return Math.Min(ScaleStartX, ScaleStopX); } }
		public double ScaleMaxX { get { return Math.Max(ScaleStartX, ScaleStopX); } }
		public double ScaleMinY { get { return Math.Min(ScaleStartY, ScaleStopY); } }
		public double ScaleMaxY { get { return Math.Max(ScaleStartY, ScaleStopY); } }
		public double GetStartX() { return ScaleStartX; }
		public double GetStopX() { return ScaleStopX; }
		public double GetStartY() { return ScaleStartY; }
		public double GetStopY() { return ScaleStopY; }
		public double GetScaleStopX() { return ScaleStopX; }
		public void SetScaleStartX(double v) { ScaleStartX = v; }
		public void SetScaleStopX(double v) { ScaleStopX = v; }
		public void SetScaleStartY(double v) { ScaleStartY = v; }
		public void SetScaleStopY(double v) { ScaleStopY = v; }

		/// <summary>Start of the scale of the axis (X_AXIS or Y_AXIS).</summary>
		public double GetStart(int axis) { return axis == X_AXIS ? ScaleStartX : ScaleStartY; }

		/// <summary>Stop of the scale of the axis (X_AXIS or Y_AXIS).</summary>
		public double GetStop(int axis) { return axis == X_AXIS ? ScaleStopX : ScaleStopY; }

		public void SetPhysScale(double x1, double y1, double x2, double y2)
		{
			xScale.SetScale(x1, x2);
			yScale.SetScale(y1, y2);
		}

		public void SetCoordinateBounds(double x1, double y1, double x2, double y2)
		{
			SetPhysScale(x1, y1, x2, y2);
		}

		public void InvertScaleX() { xScale.SetScale(ScaleStopX, ScaleStartX); }
		public void InvertScaleY() { yScale.SetScale(ScaleStopY, ScaleStartY); }

		public virtual bool CheckValidPoint(double x, double y) { return ChartSupport.BGoodValue(x, y); }

		public virtual Axis GetCompatibleAxis(int axis)
		{
			Axis ax = (axis == X_AXIS ? xScale : yScale).GetCompatibleAxis();
			ax.SetAxisType(axis);
			return ax;
		}

		public virtual void AutoScale(ChartDataset dataset) { AutoScale(new ChartDataset[] { dataset }, ROUNDED, ROUNDED); }
		public virtual void AutoScale(ChartDataset dataset, int nroundmodex, int nroundmodey) { AutoScale(new ChartDataset[] { dataset }, nroundmodex, nroundmodey); }
		public virtual void AutoScale(ChartDataset[] datasets) { AutoScale(datasets, ROUNDED, ROUNDED); }

		/// <summary>Sets the scales to rounded ranges of the datasets.</summary>
		public virtual void AutoScale(ChartDataset[] datasets, int nroundmodex, int nroundmodey)
		{
			AutoScale axs = xScale.GetCompatibleAutoScale();
			AutoScale ays = yScale.GetCompatibleAutoScale();
			axs.SetChartAutoScale(datasets, X_AXIS, nroundmodex);
			axs.CalcChartAutoScaleDatasets();
			ays.SetChartAutoScale(datasets, Y_AXIS, nroundmodey);
			ays.CalcChartAutoScaleDatasets();
			SetPhysScale(axs.GetFinalMin(), ays.GetFinalMin(), axs.GetFinalMax(), ays.GetFinalMax());
		}

		/// <summary>Rounds the current scales.</summary>
		public virtual void AutoScale(int nroundmodeX, int nroundmodeY)
		{
			AutoScale axs = xScale.GetCompatibleAutoScale();
			AutoScale ays = yScale.GetCompatibleAutoScale();
			axs.SetChartAutoScale(this, X_AXIS, nroundmodeX);
			axs.CalcChartAutoScaleTransform();
			ays.SetChartAutoScale(this, Y_AXIS, nroundmodeY);
			ays.CalcChartAutoScaleTransform();
			SetPhysScale(axs.GetFinalMin(), ays.GetFinalMin(), axs.GetFinalMax(), ays.GetFinalMax());
		}

		/// <summary>Viewport position of a physical point.</summary>
		public Point2D PhysToViewport(double x, double y)
		{
			return new Point2D(graphBorderFrame.X + xScale.Fraction(x) * graphBorderFrame.Width,
				graphBorderFrame.Bottom - yScale.Fraction(y) * graphBorderFrame.Height);
		}

		/// <summary>Physical point at a viewport position.</summary>
		public Point2D ViewportToPhys(double x, double y)
		{
			double fx = graphBorderFrame.Width == 0 ? 0 : (x - graphBorderFrame.X) / graphBorderFrame.Width;
			double fy = graphBorderFrame.Height == 0 ? 0 : (graphBorderFrame.Bottom - y) / graphBorderFrame.Height;
			return new Point2D(xScale.FractionToPhys(fx), yScale.FractionToPhys(fy));
		}

		/// <summary>Device pixel position of a physical point.</summary>
		public Point2D PhysToDevice(double x, double y)
		{
			Point2D v = PhysToViewport(x, y);
			return ViewportToDevice(v.X, v.Y);
		}

		/// <summary>Physical point at a device pixel position.</summary>
		public Point2D DeviceToPhys(double x, double y)
		{
			Point2D v = DeviceToViewport(x, y);
			return ViewportToPhys(v.X, v.Y);
		}

		/// <summary>Converts a point given in the source coordinate system (PIXEL_COORDS, PHYSICAL_COORDINATES,
		/// VIEWPORT_FRAME_COORDS, NORMALIZED_PLOT_COORDS) to the destination one.</summary>
		public Point2D ConvertCoord(int destcoords, Point2D source, int sourcecoords)
		{
			Point2D device;
			switch (sourcecoords)
			{
				case PHYSICAL_COORDINATES: device = PhysToDevice(source.X, source.Y); break;
				case VIEWPORT_FRAME_COORDS: device = ViewportToDevice(source.X, source.Y); break;
				case NORMALIZED_PLOT_COORDS:
					device = ViewportToDevice(graphBorderFrame.X + source.X * graphBorderFrame.Width,
						graphBorderFrame.Bottom - source.Y * graphBorderFrame.Height);
					break;
				default: device = new Point2D(source.X, source.Y); break;
			}
			switch (destcoords)
			{
				case PHYSICAL_COORDINATES: return DeviceToPhys(device.X, device.Y);
				case VIEWPORT_FRAME_COORDS: return DeviceToViewport(device.X, device.Y);
				case NORMALIZED_PLOT_COORDS:
					Point2D v = DeviceToViewport(device.X, device.Y);
					return new Point2D(graphBorderFrame.Width == 0 ? 0 : (v.X - graphBorderFrame.X) / graphBorderFrame.Width,
						graphBorderFrame.Height == 0 ? 0 : (graphBorderFrame.Bottom - v.Y) / graphBorderFrame.Height);
				default: return device;
			}
		}

		/// <summary>Converts a rectangle given in the source coordinate system to the destination one.</summary>
		public Rectangle2D ConvertRect(int destcoords, Rectangle2D source, int sourcecoords)
		{
			Point2D a = ConvertCoord(destcoords, new Point2D(source.X, source.Y), sourcecoords);
			Point2D b = ConvertCoord(destcoords, new Point2D(source.Right, source.Bottom), sourcecoords);
			Rectangle2D r = new Rectangle2D();
			r.SetFrameFromDiagonal(a.X, a.Y, b.X, b.Y);
			return r;
		}

		/// <summary>Device position of a point given in the position type of a chart object.</summary>
		public Point2D ToDevice(double x, double y, int postype)
		{
			return ConvertCoord(PIXEL_COORDS, new Point2D(x, y), postype);
		}

		/// <summary>Attributes the next drawing uses.</summary>
		public void SetCurrentAttributes(ChartAttribute attrib)
		{
			currentAttributes = attrib;
		}
		internal ChartAttribute currentAttributes = new ChartAttribute();

		/// <summary>Strokes a path given in device coordinates.</summary>
		public void DrawPath(Graphics g2, Pen pen, GraphicsPath path)
		{
			if (g2 != null && path != null && path.PointCount > 0) g2.DrawPath(pen, path);
		}

		/// <summary>Clip rectangle of the graph area.</summary>
		public RectangleF GetClipRect()
		{
			return GetPlotRect().GetRectangleF();
		}
	}

	/// <summary>Cartesian coordinate system with linear scales.</summary>
	public class CartesianCoordinates : PhysicalCoordinates
	{
		public CartesianCoordinates() { }

		public CartesianCoordinates(double x1, double y1, double x2, double y2)
		{
			SetPhysScale(x1, y1, x2, y2);
		}
	}

	/// <summary>Coordinate system whose x-axis counts events (samples) of an event dataset.</summary>
	public class EventCoordinates : PhysicalCoordinates
	{
		/// <summary>Starting x value that new event coordinate systems scale from.</summary>
		public static double staticAutoScaleStartingValue = 0.0;
		internal double autoScaleStartingValue = staticAutoScaleStartingValue;

		public EventCoordinates() { }

		public EventCoordinates(EventSimpleDataset dataset)
		{
			eventDataset = dataset;
			if (dataset != null && dataset.NumberDatapoints > 0) AutoScale(dataset, EXACT_SCALE, ROUNDED);
		}

		const int EXACT_SCALE = 0;

		public double AutoScaleStartingValue { get { return autoScaleStartingValue; } set { autoScaleStartingValue = value; } }

		/// <summary>The event dataset the system was last scaled to; its events place the ticks of an event axis.</summary>
		public EventSimpleDataset EventDataset { get { return eventDataset; } set { eventDataset = value; } }
		internal EventSimpleDataset eventDataset;

		/// <summary>Scales x from the starting value to the last event position, y rounded.</summary>
		public override void AutoScale(ChartDataset[] datasets, int nroundmodex, int nroundmodey)
		{
			base.AutoScale(datasets, nroundmodex, nroundmodey);
			double stop = ScaleStopX;
			EventSimpleDataset first = null;
			foreach (ChartDataset d in datasets)
			{
				if (d != null && d.NumberDatapoints > 0) stop = Math.Max(stop, d.GetDatasetMax(X_AXIS));
				if (first == null && d is EventSimpleDataset) first = (EventSimpleDataset)d;
			}
			if (first != null) eventDataset = first;
			ScaleStartX = Math.Min(autoScaleStartingValue, ScaleStartX);
			ScaleStopX = stop;
		}
	}
}
