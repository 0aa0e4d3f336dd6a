using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	/// <summary>What the mouse and the scrollbar do to a chart shown in a form and painted once.</summary>
	public class InteractionTests
	{
		static SPCTimeVariableControlChart ShownChart(Form form, bool toggles = false)
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			ChartCalendar time = new ChartCalendar();
			for (int i = 0; i < 40; i++)
			{
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(new double[] { i % 7, i % 5, 3 }));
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
			using (Bitmap b = new Bitmap(chart.Width, chart.Height))
				chart.DrawToBitmap(b, new Rectangle(0, 0, chart.Width, chart.Height));
			return chart;
		}

		static void MouseDown(Control c, double x, double y)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0) });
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
				Point2D p = chart.PrimaryChart.PEventTransform1.PhysToDevice(4, mean);
				MouseDown(chart, p.X + 3, p.Y - 2);
				Assert.True(tooltip.GetNearestPoint().NearestPointValid);
				Assert.Equal(4, tooltip.GetNearestPoint().NearestPointIndex);
				Assert.Equal(mean, tooltip.GetNearestPoint().NearestPoint.Y, 9);
			}
		}

		[Fact]
		public void ToggleButtonSwitchesItsTableRowsOff()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form, true);
				Assert.True(chart.EnableNotes);
				ToggleTextButton notes = null;
				foreach (object o in chart.GetChartObjectsArrayList())
					if (o is ToggleTextButton && ((ToggleTextButton)o).GetButtonStringLabel().TextString == SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.notesToggle))
						notes = (ToggleTextButton)o;
				Rectangle2D box = notes.GetButtonStringLabel().BoundingBoxRect;
				MouseDown(chart, box.X + box.Width / 2, box.Y + box.Height / 2);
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
				chart.HScrollBar1.Value = 25;
				Assert.Equal(25, chart.ChartData.datatableStartIndex);
				Assert.Equal(35, chart.ChartData.datatableStopIndex);
				Assert.Equal(25.0, chart.PrimaryChart.PEventTransform1.ScaleStartX, 9);
			}
		}

		[Fact]
		public void TimeStampsOfTheTableFitTheirColumns()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = ShownChart(form);
				double column = chart.ChartTable.TimeColumnSpacing * chart.ClientSize.Width;
				TimeLabel[] stamps = chart.GetChartObjectsArrayList().OfType<TimeLabel>().ToArray();
				Assert.Equal(10, stamps.Length);
				using (Graphics g = chart.CreateGraphics())
					Assert.All(stamps, t => Assert.InRange(g.MeasureString(t.GetTextString(), t.TextFont).Width, 1, column));
			}
		}
	}
}
