/*
 * Covers the data log file, total-sigma process performance values, clone and copy methods, and a
 * mouse-up with nothing pressed. It also checks the shared string table and the rebuilding of
 * Pareto and probability charts with new data. The helpers build an empty mean-range chart of
 * subgroups of three and add records 15 minutes apart with notes "note i". Tests that change
 * process-wide state, the thread culture or the string table, restore it in finally, since later
 * tests read it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class MiscTests
	{
		static SPCTimeVariableControlChart XBarRChart()
		{
			SPCTimeVariableControlChart chart = new SPCTimeVariableControlChart();
			chart.InitSPCTimeVariableControlChart(SPCControlChartData.MEAN_RANGE_CHART, 3, 10, 15);
			return chart;
		}

		static void AddSamples(SPCTimeVariableControlChart chart, double[][] subgroups)
		{
			ChartCalendar time = new ChartCalendar();
			for (int i = 0; i < subgroups.Length; i++)
			{
				chart.ChartData.AddNewSampleRecord(time, new DoubleArray(subgroups[i]), "note " + i);
				time.Add(ChartCalendar.MINUTE, 15);
			}
		}

		/// <summary>
		/// The file name and flag are set before the records are added, so each record is appended
		/// as it is added.
		/// </summary>
		static string[] LoggedRecords(SPCTimeVariableControlChart chart, string file, double[][] subgroups)
		{
			chart.ChartData.DataLogFilename = file;
			chart.ChartData.DatalLogEnable = true;
			AddSamples(chart, subgroups);
			return File.ReadAllLines(file);
		}

		[Fact]
		public void DataLogWritesNumbersInvariantUnderCommaDecimalCulture()
		{
			string file = Path.GetTempFileName();
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			try
			{
				SPCTimeVariableControlChart chart = XBarRChart();
				// German formatting writes 1.5 as 1,5, which would split into extra fields of the
				// comma-separated log; the culture is restored right after logging so the asserts
				// run under the old one.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				string[] lines = LoggedRecords(chart, file, new[] { new double[] { 1.5, 2.5, 3.25 }, new double[] { 2, 3, 4 } });
				Thread.CurrentThread.CurrentCulture = old;
				// header: user string line, title line, column headings; then one line per record
				Assert.Equal(5, lines.Length);
				// Each record must split into as many fields as the heading line.
				int columns = lines[2].Split(',').Length;
				string[] first = lines[3].Split(',');
				Assert.Equal(columns, first.Length);
				Assert.Equal(columns, lines[4].Split(',').Length);
				// time stamp, batch number, then the samples
				Assert.Equal(new[] { "1.5", "2.5", "3.25" }, new[] { first[2], first[3], first[4] });
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
				File.Delete(file);
			}
		}

		[Fact]
		public void DataLogKeepsEarlierRecordsAfterAFailedAppend()
		{
			string file = Path.GetTempFileName();
			try
			{
				SPCTimeVariableControlChart chart = XBarRChart();
				// Four records give 3 header lines plus 4 record lines.
				LoggedRecords(chart, file, LibraryTests.SUBGROUPS);
				// the file briefly locked by another writer: this record cannot be appended
				using (FileStream locked = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
					chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 7, 8, 9 }));
				// The add during the lock must not throw, and once the stream is closed the next
				// add appends normally: 3 + 4 + 1 = 8 lines, the last holding 5, 6, 7 between
				// commas.
				chart.ChartData.AddNewSampleRecord(new ChartCalendar(), new DoubleArray(new double[] { 5, 6, 7 }));
				string[] lines = File.ReadAllLines(file);
				// header, the four records logged before, and the record after the lock
				Assert.Equal(8, lines.Length);
				Assert.Contains(",5,6,7,", lines[7]);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void PpValuesUseTotalSampleSigma()
		{
			SPCTimeVariableControlChart chart = XBarRChart();
			// Only Pp is requested, yet the returned array, indexed by the SPC_..._CALC constants,
			// holds Cp and the P values too; 0 and 10 act as LSL and USL.
			chart.ChartData.AddProcessCapabilityValue(SPCProcessCapabilityRecord.SPC_PP_CALC);
			AddSamples(chart, LibraryTests.SUBGROUPS);
			SPCProcessCapabilityRecord pc = chart.ChartData.GetProcessCapabilityRecord(0);
			double[] values = pc.CalculateProcessCapabilityValues(0, 10, 3);
			double total = chart.ChartData.GetTotalSampleSigma();
			Assert.Equal(10 / (6 * total), values[SPCProcessCapabilityRecord.SPC_PP_CALC], 9);
			// The mean 3.5 is nearer the lower limit, so Ppk equals Ppl, while Ppu = 6.5 / (3
			// total) is larger.
			Assert.Equal((3.5 - 0) / (3 * total), values[SPCProcessCapabilityRecord.SPC_PPL_CALC], 9);
			Assert.Equal((10 - 3.5) / (3 * total), values[SPCProcessCapabilityRecord.SPC_PPU_CALC], 9);
			Assert.Equal((3.5 - 0) / (3 * total), values[SPCProcessCapabilityRecord.SPC_PPK_CALC], 9);
			// the same as the single value calculation; Cp stays on the within-subgroup sigma
			Assert.Equal(pc.CalculateProcessCapabilityValue(0, 10, SPCProcessCapabilityRecord.SPC_PP_CALC, 3), values[SPCProcessCapabilityRecord.SPC_PP_CALC], 9);
			// The twelve values have squared deviations summing to 23 about 3.5, a larger sigma
			// than R-bar / d2 = 1.181, so Cp and Pp differ at three decimals.
			Assert.NotEqual(values[SPCProcessCapabilityRecord.SPC_CP_CALC], values[SPCProcessCapabilityRecord.SPC_PP_CALC], 3);
		}

		[Fact]
		public void CopiesKeepTheSettingsOfTheSource()
		{
			SPCDataToolTip tip = new SPCDataToolTip();
			tip.EnableNotesString = true;
			Assert.True(((SPCDataToolTip)tip.Clone()).EnableNotesString);

			SPCDataToolTipEventArgs args = new SPCDataToolTipEventArgs(null, new DateTime(2020, 1, 2), 3);
			args.ClickedValue = 4.5;
			args.ClickedChart = 1;
			SPCDataToolTipEventArgs copy = new SPCDataToolTipEventArgs();
			copy.Copy(args);
			Assert.Equal(new object[] { args.TimeStamp, 4.5, 1 }, new object[] { copy.TimeStamp, copy.ClickedValue, copy.ClickedChart });

			SPCGeneralizedTableDisplay table = new SPCGeneralizedTableDisplay();
			Font font = new Font(FontFamily.GenericSerif, 12);
			table.ProcessCapabilityLabelFont = font;
			table.TableBackgroundMode = SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL;
			SPCGeneralizedTableDisplay tablecopy = (SPCGeneralizedTableDisplay)table.Clone();
			// The clone holds the same Font object as the source, not a new one.
			Assert.Same(font, tablecopy.ProcessCapabilityLabelFont);
			Assert.Equal(SPCGeneralizedTableDisplay.TABLE_SINGLE_COLOR_BACKGROUND_GRIDCELL, tablecopy.TableBackgroundMode);
		}

		[Fact]
		public void SampledValuesAssignedToAnEmptyRecordAreKept()
		{
			SPCSampledValueRecord record = new SPCSampledValueRecord("x");
			record.SampledValues = new double[] { 1, 2, 3 };
			Assert.Equal(new double[] { 1, 2, 3 }, record.SampledValues);
		}

		[Fact]
		public void ChartObjectsResetPlotObjectsWithoutALimit()
		{
			SPCTimeVariableControlChart chart = XBarRChart();
			AddSamples(chart, LibraryTests.SUBGROUPS);
			// the process variable plot objects have no control limit record
			chart.PrimaryChart.Reset();
			Assert.Null(chart.PrimaryChart.ProcessVariableData.ControlLimitRecord);
		}

		[Fact]
		public void NotesToolTipMouseUpBeforeAnyHitKeepsTheNotes()
		{
			using (Form form = new Form())
			{
				SPCTimeVariableControlChart chart = XBarRChart();
				AddSamples(chart, LibraryTests.SUBGROUPS);
				chart.AutoCalculateControlLimits();
				chart.RebuildChartUsingCurrentData();
				form.Size = new Size(1000, 800);
				chart.Dock = DockStyle.Fill;
				form.Controls.Add(chart);
				form.Show();
				InteractionTests.Paint(chart);
				// The mode is set after the paint; a mouse-up at (2, 2) with no press before it
				// must leave record 0's notes unchanged.
				chart.ChartData.NotesToolTips.ToolTipMode = NotesToolTip.MOUSEDOWN_TOOLTIP;
				InteractionTests.Mouse(chart, "OnMouseUp", 2, 2);
				Assert.Equal("note 0", chart.ChartData.GetNotesString(0));
			}
		}

		[Fact]
		public void SetStringThenInitRestoresTheDefaultStrings()
		{
			string old = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule);
			try
			{
				// SetString changes the static string table, and InitSPCChartStrings(0) must put
				// the default back; running the pair twice checks that the first reset left the
				// defaults intact.
				SPCChartStrings.SetString(SPCChartStrings.SPCStringEnum.rule, "X");
				SPCChartStrings.InitSPCChartStrings(0);
				Assert.Equal(old, SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule));
				SPCChartStrings.SetString(SPCChartStrings.SPCStringEnum.rule, "X");
				SPCChartStrings.InitSPCChartStrings(0);
				Assert.Equal(old, SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule));
			}
			finally
			{
				// Restores the string even when an assert fails, since later tests read the same
				// table.
				SPCChartStrings.SetString(SPCChartStrings.SPCStringEnum.rule, old);
			}
		}

		[Fact]
		public void ParetoChartRebuildsWithNewData()
		{
			using (ParetoChart chart = new ParetoChart())
			{
				chart.AddCategoryItem(5, "A");
				chart.AddCategoryItem(9, "B");
				chart.BuildChart();
				// InitParetoChart replaces A and B: three points remain, sorted E 7, D 2, C 1 of
				// 10, so E's cumulative fraction is 0.7.
				chart.InitParetoChart(new double[] { 1, 2, 7 }, new string[] { "C", "D", "E" });
				chart.BuildChart();
				Assert.Equal(new[] { "E", "D", "C" }, chart.sortedCategoryStrings.GetElements());
				Assert.Equal(3, chart.frequencyDataset.NumberDatapoints);
				Assert.Equal(0.7, chart.cumulativeFreqDataset.GetYDataValue(0), 9);
				// Adding F 10 makes the total 20; F sorts first with 10 / 20 = 0.5.
				chart.AddCategoryItem(10, "F");
				chart.BuildChart();
				Assert.Equal("F", chart.sortedCategoryStrings[0]);
				Assert.Equal(0.5, chart.cumulativeFreqDataset.GetYDataValue(0), 9);
			}
		}

		[Fact]
		public void ProbabilityChartRebuildsWithNewData()
		{
			using (ProbabilityChart chart = new ProbabilityChart(new double[] { 1, 2 }, new double[] { 30, 70 }))
			{
				chart.BuildChart();
				// After Init the dataset holds the three new points, the first y being 20 read as
				// a percentage, 0.2.
				chart.InitProbabilityChart(new double[] { 1, 2, 3 }, new double[] { 20, 50, 80 });
				chart.BuildChart();
				Assert.Equal(3, chart.ProbabilityDataset.NumberDatapoints);
				Assert.Equal(0.2, chart.ProbabilityDataset.GetYDataValue(0), 9);
			}
		}

		[Fact]
		public void ProbabilityCoordinatesFromBoundsUseTheProbabilityScale()
		{
			ProbabilityCoordinates coords = new ProbabilityCoordinates(0, 0.01, 10, 0.99);
			Assert.Equal(ChartConstants.PROBABILITY_COORDS, coords.ChartObjType);
			Assert.IsType<ProbabilityScale>(coords.YScale);
			// The working scale is the standard normal quantile: 0.5 maps to z = 0, and 0.8413,
			// the normal probability one standard deviation above the mean, maps to z ≈ 1.
			Assert.Equal(0.0, coords.YScale.PhysToWorkingScale(0.5), 3);
			Assert.Equal(1.0, coords.YScale.PhysToWorkingScale(0.8413), 2);
			Assert.Equal(0.99, coords.ScaleStopY, 9);
		}
	}
}
