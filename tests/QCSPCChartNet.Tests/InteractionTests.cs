/*
 * Drives SPC charts with simulated mouse presses, drags and scrollbar changes, then checks the
 * chart state that results. Each test puts a chart in its own form and disposes the form at the
 * end. The chart is either the 40-record mean-range chart from ShownChart or an example opened in
 * the examples program's MainForm. Click targets are read from bounding boxes laid out by the last
 * paint, so every test paints before aiming and Click repaints after each press. Mouse reaches the
 * protected Control handlers by reflection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using SellaNo;
using Xunit;

// Windows Forms under Mono is not safe to use from several threads at once: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QCSPCChartNet.Tests
{
	/// <summary>What the mouse and the scrollbar do to a chart shown in a form and painted once.</summary>
	public class InteractionTests
	{
		/// <summary>
		/// Record i holds {i % 7, i % 5, 3} and the note "note i", 15 minutes after record i − 1,
		/// so record 4 is {4, 4, 3} with mean 11/3; the tests expect ten records in view. Limits
		/// and both y ranges are set before the rebuild, and the single paint gives every chart
		/// object a device position before the caller aims the mouse.
		/// </summary>
		static SPCTimeVariableControlChart ShownChart(Form form, bool toggles = false)
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			ChartCalendar time = new ChartCalendar();
			for (int i = 0; i < 40; i++)
			{
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(new double[] { i % 7, i % 5, 3 }), "note " + i);
				time.Add(ChartCalendar.MINUTE, 15);
			}
			chart.EnableScrollBar = true;
			chart.EnableDisplayOptionToggles = toggles;
			chart.EnableTableRowToggles = toggles;
			chart.AutoCalculateControlLimits();
			chart.AutoScalePrimaryChartYRange();
			chart.AutoScaleSecondaryChartYRange();
			chart.RebuildChartUsingCurrentData();
			form.Size = new Size(1000, 800);
			chart.Dock = DockStyle.Fill;
			form.Controls.Add(chart);
			form.Show();
			Paint(chart);
			return chart;
		}

		/// <summary>Opens the example in the examples program's main form and paints it once.</summary>
		static T ShownExample<T>(MainForm form) where T : Control
		{
			T chart = (T)form.ShowExample(typeof(T));
			form.Show();
			Paint(chart);
			return chart;
		}

		/// <summary>
		/// Drawing into a throwaway bitmap of the control's size runs a full paint; the bitmap
		/// constructor throws on a zero width or height.
		/// </summary>
		internal static void Paint(Control c)
		{
			using (Bitmap b = new Bitmap(c.Width, c.Height))
				c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
		}

		/// <summary>
		/// x and y are truncated to whole pixels, so 12.9 becomes 12; the handler runs at once,
		/// without the message loop.
		/// </summary>
		internal static void Mouse(Control c, string handler, double x, double y)
		{
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0) });
		}

		static void MouseDown(Control c, double x, double y) { Mouse(c, "OnMouseDown", x, y); }

		/// <summary>Clicks the toggle button that shows the string, as drawn on the chart's last paint; paints again.</summary>
		static void Click(SPCChartBase chart, SPCChartStrings.SPCStringEnum toggle)
		{
			ToggleTextButton button = null;
			// The last visible button whose label matches wins; with no match, button stays null
			// and the next line throws.
			foreach (object o in chart.GetChartObjectsArrayList())
				if (o is ToggleTextButton && ((ToggleTextButton)o).Visible && ((ToggleTextButton)o).GetButtonStringLabel().TextString == SPCChartStrings.GetString(toggle))
					button = (ToggleTextButton)o;
			Rectangle2D box = button.GetButtonStringLabel().BoundingBoxRect;
			// The repaint lets the next lookup see the layout the toggle produced.
			MouseDown(chart, box.X + box.Width / 2, box.Y + box.Height / 2);
			Paint(chart);
		}

		[Fact]
		public void TooltipFindsTheDataPointNearestTheMouse()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				SPCDataToolTip tooltip = chart.PrimaryChart.Datatooltip;
				// sample 4 of the view: mean of {4, 4, 3}; the mouse a few pixels beside it
				double mean = chart.ChartData.GetCalculatedValue(0, 4);
				// The press lands 3 pixels right of and 2 pixels above sample 4, and index 4 with
				// its exact mean must still be chosen.
				Point2D p = chart.PrimaryChart.PEventTransform1.PhysToDevice(4, mean);
				MouseDown(chart, p.X + 3, p.Y - 2);
				Assert.True(tooltip.GetNearestPoint().NearestPointValid);
				Assert.Equal(4, tooltip.GetNearestPoint().NearestPointIndex);
				Assert.Equal(mean, tooltip.GetNearestPoint().NearestPoint.Y, 9);
			}
		}

		[Fact]
		public void DataTooltipShowsItsSampleAtTheMouse()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				SPCDataToolTip tooltip = chart.PrimaryChart.Datatooltip;
				tooltip.EnableCalculatedValues = true;
				Point2D p = chart.PrimaryChart.PEventTransform1.PhysToDevice(4, chart.ChartData.GetCalculatedValue(0, 4));
				MouseDown(chart, p.X, p.Y);
				// the time stamp and value of the point, then one line per calculated value, just above the mouse
				string[] lines = tooltip.TextTemplate.GetTextString().Split('\n');
				// The calculated value lines come last, so first is where they start; first >= 1
				// requires at least one line before them.
				int first = lines.Length - chart.ChartData.NumCalculatedValues;
				Assert.True(first >= 1);
				Assert.StartsWith("MEAN = ", lines[first]);
				Rectangle2D box = tooltip.TextTemplate.BoundingBoxRect;
				// The tooltip's left edge sits at the mouse x and its bottom at the mouse y,
				// compared after rounding to whole pixels.
				Assert.Equal((int)p.X, box.X, 0);
				Assert.Equal((int)p.Y, box.Bottom, 0);
			}
		}

		[Fact]
		public void NotesToolTipShowsTheNotesOfTheClickedCell()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				NotesToolTip notes = chart.ChartData.NotesToolTips;
				// Item 4 of NotesList is the notes cell of record 4, since the view starts at
				// record 0.
				Rectangle2D box = ((NotesLabel)notes.NotesList[4]).BoundingBoxRect;
				MouseDown(chart, box.X + box.Width / 2, box.Y + box.Height / 2);
				Assert.True(notes.NotesRichTextBox.Visible);
				Assert.Equal("note 4", notes.NotesRichTextBox.Text);
			}
		}

		[Fact]
		public void AlarmStatusToolTipPressedAgainReleasesItsFirstGraphics()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				AlarmStatusToolTip alarms = chart.ChartData.AlarmStatusToolTips;
				alarms.ToolTipMode = AlarmStatusToolTip.MOUSEDOWN_TOOLTIP;
				Rectangle2D box = ((NotesLabel)alarms.AlarmList[4]).BoundingBoxRect;
				MouseDown(chart, box.X + box.Width / 2, box.Y + box.Height / 2);
				Graphics first = alarms.TempGraphics;
				MouseDown(chart, box.X + box.Width / 2, box.Y + box.Height / 2);
				Assert.NotSame(first, alarms.TempGraphics);
				// The second press replaces the Graphics and disposes the first; reading a
				// property of a disposed Graphics throws ArgumentException.
				Assert.Throws<ArgumentException>(() => first.DpiX);
			}
		}

		[Fact]
		public void ToggleButtonSwitchesItsTableRowsOff()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form, true);
				Assert.True(chart.EnableNotes);
				Click(chart, SPCChartStrings.SPCStringEnum.notesToggle);
				Assert.False(chart.EnableNotes);
				Assert.True(chart.EnableCalculatedValues);
			}
		}

		[Fact]
		public void ScrollbarPositionPutsItsSamplesInView()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				// No paint is needed: setting Value alone moves the ten-record window and the x
				// scale.
				chart.HScrollBar1.Value = 25;
				Assert.Equal(25, chart.ChartData.datatableStartIndex);
				Assert.Equal(35, chart.ChartData.datatableStopIndex);
				Assert.Equal(25.0, chart.PrimaryChart.PEventTransform1.ScaleStartX, 9);
			}
		}

		[Fact]
		public void CollapsibleRowsOpensWithItsTableHiddenAndItsTogglesShowItAgain()
		{
			using (MainForm form = new MainForm(null))
			{
				// the example's last call turns the entire table off without a rebuild
				CollapsibleRows chart = ShownExample<CollapsibleRows>(form);
				Assert.False(chart.EnableCalculatedValues || chart.EnableTimeValues || chart.EnableNotes);
				Click(chart, SPCChartStrings.SPCStringEnum.calculatedValuesToggle);
				Assert.True(chart.EnableCalculatedValues);
				Assert.False(chart.EnableTimeValues);
				Click(chart, SPCChartStrings.SPCStringEnum.calculatedValuesToggle);
				Assert.False(chart.EnableCalculatedValues);
				// The entire table toggle brings back the three rows together, and a second click
				// hides them again.
				Click(chart, SPCChartStrings.SPCStringEnum.entireTableToggle);
				Assert.True(chart.EnableCalculatedValues && chart.EnableTimeValues && chart.EnableNotes);
				// rows the example left off stay off
				Assert.False(chart.EnableAlarmStatusValues || chart.EnableCategoryValues);
				Click(chart, SPCChartStrings.SPCStringEnum.entireTableToggle);
				Assert.False(chart.EnableCalculatedValues || chart.EnableTimeValues || chart.EnableNotes);
			}
		}

		[Fact]
		public void ZoomToggleShowsTheOverviewWhereADragSetsTheSamplesInView()
		{
			using (MainForm form = new MainForm(null))
			{
				ZoomFeatureOnly chart = ShownExample<ZoomFeatureOnly>(form);
				Assert.True(chart.HScrollBar1.Visible);
				// Zoom on hides the scrollbar, makes the zoom object the mouse listener and adds
				// its overview plot to the chart objects.
				Click(chart, SPCChartStrings.SPCStringEnum.zoomToggle);
				Assert.False(chart.HScrollBar1.Visible);
				SPCChartZoom zoom = (SPCChartZoom)chart.GetCurrentMouseListener();
				Assert.Contains(zoom.zoomPlot, chart.GetChartObjectsArrayList().ToArray());
				EventCoordinates overview = zoom.zoomTransforms[0];
				// Mid-height keeps the drag inside the overview; x values half a sample past 60
				// and 90 keep the result within [60, 61] and [90, 91] after pixel truncation.
				double y = (overview.ScaleMinY + overview.ScaleMaxY) / 2;
				Point2D from = overview.PhysToDevice(60.5, y), to = overview.PhysToDevice(90.5, y);
				Mouse(chart, "OnMouseDown", from.X, from.Y);
				Mouse(chart, "OnMouseMove", to.X, to.Y);
				Mouse(chart, "OnMouseUp", to.X, to.Y);
				Assert.Equal(60, chart.ChartData.datatableStartIndex);
				Assert.InRange(chart.PrimaryChart.PEventTransform1.ScaleStartX, 60, 61);
				Assert.InRange(chart.SecondaryChart.PEventTransform1.ScaleStopX, 90, 91);
				Paint(chart);
				// the button is released past the last move: the release point ends the range
				from = overview.PhysToDevice(20.5, y);
				Mouse(chart, "OnMouseDown", from.X, from.Y);
				Mouse(chart, "OnMouseMove", to.X, to.Y);
				to = overview.PhysToDevice(40.5, y);
				Mouse(chart, "OnMouseUp", to.X, to.Y);
				Assert.InRange(chart.PrimaryChart.PEventTransform1.ScaleStopX, 40, 41);
				Paint(chart);
				// Zoom off restores the scrollbar and removes the overview plot.
				Click(chart, SPCChartStrings.SPCStringEnum.zoomToggle);
				Assert.True(chart.HScrollBar1.Visible);
				Assert.DoesNotContain(zoom.zoomPlot, chart.GetChartObjectsArrayList().ToArray());
			}
		}

		[Fact]
		public void ZoomToggledOffLeavesADisabledScrollbarOff()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form, true);
				// The rebuild and repaint place the toggle buttons for the new layout before they
				// are clicked; zoom on then off must leave the hidden scrollbar hidden.
				chart.EnableScrollBar = false;
				chart.RebuildChartUsingCurrentData();
				Paint(chart);
				Click(chart, SPCChartStrings.SPCStringEnum.zoomToggle);
				Click(chart, SPCChartStrings.SPCStringEnum.zoomToggle);
				Assert.False(chart.HScrollBar1.Visible);
			}
		}

		[Fact]
		public void TimeStampsOfTheTableFitTheirColumns()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				// Column width in pixels: the spacing is a fraction of the client width.
				double column = chart.ChartTable.TimeColumnSpacing * chart.ClientSize.Width;
				TimeLabel[] stamps = chart.GetChartObjectsArrayList().OfType<TimeLabel>().ToArray();
				Assert.Equal(10, stamps.Length);
				// Each stamp, measured in its own font, must be between 1 pixel and one column
				// wide.
				using (Graphics g = chart.CreateGraphics())
					Assert.All(stamps, t => Assert.InRange(g.MeasureString(t.GetTextString(), t.TextFont).Width, 1, column));
			}
		}
	}
}
