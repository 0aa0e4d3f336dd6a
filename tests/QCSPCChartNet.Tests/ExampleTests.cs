/*
 * Checks each example chart of the examples program against statistics that the test recomputes
 * from the chart's own sampled or calculated values. Examples are built through a lazily created
 * MainForm that all tests share, and the dynamic examples are advanced by invoking their private
 * timer1_Tick by reflection. Small helpers read one record's samples or one row of calculated
 * values, compute the range, the median and the n - 1 standard deviation, and compare within a
 * relative tolerance. Each test can thus set the textbook formula for its chart type beside the
 * library's result.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using SellaNo;
using Xunit;

namespace QCSPCChartNet.Tests
{
	/// <summary>
	/// One test per example chart of the examples program: the example is built as the main form builds it
	/// (MainForm.ShowExample), and what the library computed from the example's own data is checked.
	/// </summary>
	public class ExampleTests
	{
		/// <summary>
		/// Null until the first call to Show; created there and reused by every later call.
		/// </summary>
		static MainForm form;

		/// <summary>Creates the example like the main form does, on one main form shared by the tests.</summary>
		static T Show<T>() where T : Control
		{
			if (form == null)
				form = new MainForm(null);
			// ShowExample returns the built control as an object; the cast throws
			// InvalidCastException if that control isn't a T.
			return (T)form.ShowExample(typeof(T));
		}

		/// <summary>Runs the example's timer handler once, as one tick of its running timer would.</summary>
		static void TimerTick(Control example)
		{
			// The handler is private, so it is looked up by name with NonPublic and Instance
			// binding; GetMethod returns null if the example lacks it, and the call then throws.
			example.GetType().GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(example, new object[] { null, EventArgs.Empty });
		}

		/// <summary>The sampled values of a record (the valid ones of a variable subgroup, all categories of an attribute record).</summary>
		static double[] Samples(SPCControlChartData d, int rec)
		{
			// Attribute records hold one value per category, so they give NumSampleCategories
			// values; variable records give their own subgroup size, so a ragged subgroup yields
			// only its own values.
			int n = d.IsAttributeControlChart(d.SPCChartType) ? d.NumSampleCategories : (int)d.GetNumberOfSamplesPerSubgroup(rec);
			return Enumerable.Range(0, n).Select(i => d.GetSampledValue(i, rec)).ToArray();
		}

		/// <summary>The calculated values of one kind (row) for every record.</summary>
		static double[] Calculated(SPCControlChartData d, int row)
		{
			// Row picks the kind of calculated value, such as 0 for means, 1 for ranges or sigmas
			// and 2 for sums in the tests below, with one entry for each current record.
			return Enumerable.Range(0, d.CurrentNumberRecords).Select(j => d.GetCalculatedValue(row, j)).ToArray();
		}

		static double Range(double[] v) { return v.Max() - v.Min(); }

		static double Median(double[] v)
		{
			double[] s = v.OrderBy(x => x).ToArray();
			// An even count averages the two middle values, so {1, 3, 5, 7} gives (3 + 5) / 2 = 4.
			return s.Length % 2 == 1 ? s[s.Length / 2] : (s[s.Length / 2 - 1] + s[s.Length / 2]) / 2.0;
		}

		/// <summary>Sample standard deviation (n - 1).</summary>
		static double StdDev(double[] v)
		{
			double m = v.Average();
			// For {1, 2, 3} the mean is 2 and the result is sqrt(2 / 2) = 1; a single value gives
			// 0 / 0, which is NaN.
			return Math.Sqrt(v.Sum(x => (x - m) * (x - m)) / (v.Length - 1));
		}

		/// <summary>Asserts a value equal to the expected one within a relative tolerance.</summary>
		static void Near(double expected, double actual, double relative = 1e-9)
		{
			// The band is expected ± |expected| * relative, widened by 1e-12 so that an expected 0
			// still has a little room; for 100 at 1e-3 it accepts 99.9 to 100.1.
			Assert.InRange(actual, expected - Math.Abs(expected) * relative - 1e-12, expected + Math.Abs(expected) * relative + 1e-12);
		}

		/// <summary>Asserts two arrays of the same length with equal elements, within a relative tolerance.</summary>
		static void AllNear(double[] expected, double[] actual)
		{
			// The lengths are checked first, so the loop never indexes past the end of actual.
			Assert.Equal(expected.Length, actual.Length);
			for (int i = 0; i < expected.Length; i++)
				Near(expected[i], actual[i]);
		}

		// Control limit record indices: target, LCL, UCL of the primary chart, then of the secondary chart.
		const int CL = 0, LCL = 1, UCL = 2, CL2 = 3, LCL2 = 4, UCL2 = 5;

		[Fact]
		public void IntroductionChartCenterLineAndUclFromGrandMeanAndMeanRange()
		{
			SPCControlChartData d = Show<IntroductionChart>().ChartData;
			Assert.Equal(200, d.CurrentNumberRecords);
			double[][] s = Enumerable.Range(0, 200).Select(j => Samples(d, j)).ToArray();
			// grand is the mean of all samples, which for equal subgroup sizes equals the mean of
			// the subgroup means; rbar is the mean subgroup range.
			double grand = s.SelectMany(x => x).Average(), rbar = s.Average(x => Range(x));
			Near(grand, d.GetControlLimitValue(CL));
			// A2 is rounded to three places, hence a tolerance of 1e-3 instead of the default
			// 1e-9.
			Near(grand + 0.577 * rbar, d.GetControlLimitValue(UCL), 1e-3); // A2(5) = 0.577
		}

		[Fact]
		public void XBarSigmaChartSigmasAndSigmaChartUcl()
		{
			SPCControlChartData d = Show<XBarSigmaChart>().ChartData;
			// Row 1 holds the subgroup sigmas, each checked against the n - 1 standard deviation
			// of that record's own samples.
			double[] sigmas = Calculated(d, 1);
			for (int j = 0; j < d.CurrentNumberRecords; j++)
				Near(StdDev(Samples(d, j)), sigmas[j]);
			// The sigma chart's centre line is the mean sigma, and its UCL is B4 times that mean.
			Near(sigmas.Average(), d.GetControlLimitValue(CL2));
			Near(2.568 * sigmas.Average(), d.GetControlLimitValue(UCL2), 1e-3); // B4(3) = 2.568
		}

		[Fact]
		public void XBarSigmaChartVSSMeansOfRaggedSubgroupsAndWeightedGrandMean()
		{
			SPCControlChartData d = Show<XBarSigmaChartVSS>().ChartData;
			double[][] s = Enumerable.Range(0, d.CurrentNumberRecords).Select(j => Samples(d, j)).ToArray();
			// Subgroups hold 4 to 15 values, so the grand mean over all samples weights each
			// subgroup by its size and can differ from the plain mean of the means.
			Assert.All(s, x => Assert.InRange(x.Length, 4, 15));
			AllNear(s.Select(x => x.Average()).ToArray(), Calculated(d, 0));
			Near(s.SelectMany(x => x).Average(), d.GetControlLimitValue(CL));
		}

		[Fact]
		public void IndividualRangeChartLimitsComeFromTheFirstFiftyValues()
		{
			SPCControlChartData d = Show<IndividualRangeChart>().ChartData;
			Assert.Equal(100, d.CurrentNumberRecords);
			// Only the first 50 of the 100 values set the limits; the moving ranges are the 49
			// absolute differences of neighbouring values.
			double[] x = Calculated(d, 0).Take(50).ToArray();
			double mrbar = Enumerable.Range(1, 49).Average(i => Math.Abs(x[i] - x[i - 1]));
			Near(x.Average(), d.GetControlLimitValue(CL));
			Near(mrbar, d.GetControlLimitValue(CL2));
			// 2.66 is 3 divided by d2 for n = 2; it is rounded, hence the 1e-3 tolerance.
			Near(x.Average() + 2.66 * mrbar, d.GetControlLimitValue(UCL), 1e-3); // 3/d2(2) = 2.66
		}

		[Fact]
		public void IndividualRangeChartKeepsItsDesignerContainerWhenInitializedAgain()
		{
			using (IndividualRangeChart chart = new IndividualRangeChart())
			{
				// components is the private designer container, read by reflection; a second
				// InitializeChart call has to leave the same instance in it.
				FieldInfo components = typeof(IndividualRangeChart).GetField("components", BindingFlags.NonPublic | BindingFlags.Instance);
				object first = components.GetValue(chart);
				chart.InitializeChart();
				Assert.Same(first, components.GetValue(chart));
			}
		}

		[Fact]
		public void MedianRangeChartKeepsItsFixedLimitsAndComputesMedians()
		{
			SPCControlChartData d = Show<MedianRangeChart>().ChartData;
			// These are the example's fixed values in the order CL, LCL, UCL, CL2, LCL2, UCL2,
			// compared exactly rather than recomputed from the data.
			Assert.Equal(new double[] { 30, 24, 36, 10, 0, 22 }, Enumerable.Range(0, 6).Select(i => d.GetControlLimitValue(i)).ToArray());
			AllNear(Enumerable.Range(0, 200).Select(j => Median(Samples(d, j))).ToArray(), Calculated(d, 0));
		}

		[Fact]
		public void MAChartMovingAverageOverNineValuesAroundTheProcessMean()
		{
			SPCControlChartData d = Show<MAChart>().ChartData;
			double[] x = Enumerable.Range(0, 30).Select(j => d.GetSampledValue(0, j)).ToArray();
			// Each average covers at most nine values ending at record j: j = 3 averages x[0..3],
			// and j = 10 averages x[2..10].
			double[] ma = Enumerable.Range(0, 30).Select(j => x.Skip(Math.Max(0, j - 8)).Take(Math.Min(9, j + 1)).Average()).ToArray();
			AllNear(ma, Calculated(d, 0));
			Assert.Equal(10.0, d.GetControlLimitValue(CL), 9);
		}

		[Fact]
		public void EWMAChartFollowsMontgomeryExample()
		{
			SPCControlChartData d = Show<EWMAChart>().ChartData;
			double[] x = Enumerable.Range(0, 30).Select(j => d.GetSampledValue(0, j)).ToArray();
			double z = 10.0;
			// Starts at 10 with weight 0.1, so the first value 9.945 means the first sample is
			// 9.45.
			double[] ewma = x.Select(v => z = 0.1 * v + 0.9 * z).ToArray();
			AllNear(ewma, Calculated(d, 0));
			Assert.Equal(9.945, ewma[0], 9);
			// The centre line comes from the first 20 values, not from all 30.
			Near(x.Take(20).Average(), d.GetControlLimitValue(CL));
		}

		[Fact]
		public void CusumChartCPlusExceedsHAtSample29()
		{
			SPCControlChartData d = Show<CusumChart>().ChartData;
			double[] cplus = Calculated(d, 0);
			double c = 0;
			// C+ is max(0, x - 10.5 + previous C+), starting from 0, with 10.5 as the reference
			// value.
			AllNear(Enumerable.Range(0, 30).Select(j => c = Math.Max(0, d.GetSampledValue(0, j) - 10.5 + c)).ToArray(), cplus);
			Assert.Equal(5.0, d.GetControlLimitValue(UCL), 9);
			// Index 28 is the 29th sample, the first at which C+ goes above H = 5.
			Assert.Equal(28, Array.FindIndex(cplus, v => v > 5.0));
		}

		[Fact]
		public void LeveyJenningsChartLimitsAreThreeStandardDeviations()
		{
			SPCControlChartData d = Show<LeveyJenningsChart>().ChartData;
			double[] x = Calculated(d, 0);
			Assert.Equal(200, x.Length);
			Near(x.Average(), d.GetControlLimitValue(CL));
			// These limits use the standard deviation of all 200 individual values, not a moving
			// range.
			Near(x.Average() + 3 * StdDev(x), d.GetControlLimitValue(UCL), 1e-9);
		}

		[Fact]
		public void MultiLimitXBarRChartAdditionalLimitsAtTwoAndOneSigma()
		{
			SPCControlChartData d = Show<MultiLimitXBarRChart>().ChartData;
			double cl = d.GetControlLimitValue(CL), ucl = d.GetControlLimitValue(UCL), lcl = d.GetControlLimitValue(LCL);
			// Records 6 to 9 sit two thirds and one third of the way from the centre to each
			// 3-sigma limit; with cl 10 and ucl 13, record 7 is 12 and record 9 is 11.
			Near(cl - (cl - lcl) * 2 / 3, d.GetControlLimitValue(6));
			Near(cl + (ucl - cl) * 2 / 3, d.GetControlLimitValue(7));
			Near(cl - (cl - lcl) / 3, d.GetControlLimitValue(8));
			Near(cl + (ucl - cl) / 3, d.GetControlLimitValue(9));
		}

		[Fact]
		public void MultipleControlLimitsChartAdditionalUclsAreRecalculatedFromPBar()
		{
			SPCControlChartData d = Show<MultipleControlLimitsChart>().ChartData;
			// Category 5 is summed over 200 samples of 50 parts, so pbar is total defectives over
			// 10000 parts.
			double pbar = Enumerable.Range(0, 200).Sum(j => d.GetSampledValue(5, j)) / (200 * 50.0);
			double sp = Math.Sqrt(pbar * (1 - pbar) / 50);
			Near(pbar, d.GetControlLimitValue(CL));
			// Records 3 and 4 are the 2-sigma and 1-sigma lines above pbar, with a sigma of
			// sqrt(pbar (1 - pbar) / 50).
			Near(pbar + 2 * sp, d.GetControlLimitValue(3));
			Near(pbar + 1 * sp, d.GetControlLimitValue(4));
		}

		[Fact]
		public void DynamicXBarRChartStartsEmptyAndTimerTickAddsARecord()
		{
			using (DynamicXBarRChart c = Show<DynamicXBarRChart>())
			{
				// The example starts with no records; one tick adds a five-value subgroup, and
				// with a single subgroup the centre lines are its mean and its range.
				Assert.Equal(0, c.ChartData.CurrentNumberRecords);
				TimerTick(c);
				double[] s = Samples(c.ChartData, 0);
				Assert.Equal(5, s.Length);
				Near(s.Average(), c.ChartData.GetControlLimitValue(CL));
				Near(Range(s), c.ChartData.GetControlLimitValue(CL2));
			}
		}

		[Fact]
		public void DynamicXBarRChartVariableUclLineKeepsTheLimitOfEachTick()
		{
			using (DynamicXBarRChart c = Show<DynamicXBarRChart>())
			{
				TimerTick(c);
				double first = c.ChartData.GetControlLimitValue(UCL);
				TimerTick(c);
				// The UCL line keeps one point per tick, so its first point stays at the first
				// tick's limit after the second tick recomputes it.
				SimpleDataset line = c.PrimaryChart.GetControlLimitData(UCL).PlotEventSimpleDataset;
				Assert.Equal(new[] { first, c.ChartData.GetControlLimitValue(UCL) }, new[] { line.GetYDataValue(0), line.GetYDataValue(1) });
			}
		}

		[Fact]
		public void IgnoreSampleIntervalKeepsLimitsOfFirstRunAndExcludesEveryTenthRecord()
		{
			IgnoreSampleInterval c = Show<IgnoreSampleInterval>();
			SPCControlChartData d = c.ChartData;
			Assert.Equal(100, d.CurrentNumberRecords);
			// Records 0, 10, 20 and so on up to 90 are reported as bad intervals, and no others.
			Assert.All(Enumerable.Range(0, 100), j => Assert.Equal(j % 10 == 0, c.IsSampleIntervalBad(j)));
			// The centre line lies more than 1.5 below the mean of all 100 values, so it was not
			// recomputed over these records.
			Assert.True(d.GetControlLimitValue(CL) < Calculated(d, 0).Average() - 1.5);
		}

		[Fact]
		public void IgnoreSampleIntervalCpkRowHasItsHeadingThreeDecimalsAndNoValueForAnExcludedRecord()
		{
			IgnoreSampleInterval c = Show<IgnoreSampleInterval>();
			ChartText[] texts = c.GetChartObjectsArrayList().OfType<ChartText>().ToArray();
			// The two texts after the Cpk heading are the values shown for records 0 and 1.
			int row = Array.FindIndex(texts, t => t.TextString == "Cpk");
			// record 0 is excluded from the limits; ProcessCapabilityDecimalPrecision -1 shows 3 decimals
			Assert.Equal(new[] { "", c.ChartData.GetProcessCapabilityValue(0, 1).ToString("F3") }, texts.Skip(row + 1).Take(2).Select(t => t.TextString));
		}

		[Fact]
		public void AnnotationsAlarmStateOfLastRecordMatchesLimits()
		{
			SPCControlChartData d = Show<Annotations>().ChartData;
			Assert.Equal(150, d.CurrentNumberRecords);
			// Limits come from the first 50 of 150 records; the last record's alarm states have to
			// match direct comparisons with the UCL and LCL.
			Near(Calculated(d, 0).Take(50).Average(), d.GetControlLimitValue(CL));
			double last = d.GetCalculatedValue(0, 149);
			Assert.Equal(last > d.GetControlLimitValue(UCL), d.GetControlLimitRecord(UCL).AlarmState);
			Assert.Equal(last < d.GetControlLimitValue(LCL), d.GetControlLimitRecord(LCL).AlarmState);
			Assert.False(d.GetControlLimitRecord(LCL2).AlarmEnable); // range LCL is 0 for n = 5, auto deleted
		}

		[Fact]
		public void CollapsibleRowsSumsAndMeansOfSixSampleSubgroups()
		{
			SPCControlChartData d = Show<CollapsibleRows>().ChartData;
			double[][] s = Enumerable.Range(0, d.CurrentNumberRecords).Select(j => Samples(d, j)).ToArray();
			Assert.All(s, x => Assert.Equal(6, x.Length));
			// Row 2 holds the subgroup sums and row 0 the means, six values each.
			AllNear(s.Select(x => x.Sum()).ToArray(), Calculated(d, 2));
			AllNear(s.Select(x => x.Average()).ToArray(), Calculated(d, 0));
		}

		[Fact]
		public void ZoomFeatureOnlyXBarLimitsFromMeanSigma()
		{
			SPCControlChartData d = Show<ZoomFeatureOnly>().ChartData;
			double xbar = Calculated(d, 0).Average(), sbar = Calculated(d, 1).Average();
			// A3 and B3 are rounded to three places; at B3 = 0.030 that rounding can shift the
			// product by almost 2%, hence the 2e-2 tolerance.
			Near(xbar + 1.287 * sbar, d.GetControlLimitValue(UCL), 1e-3); // A3(6) = 1.287
			Near(0.030 * sbar, d.GetControlLimitValue(LCL2), 2e-2); // B3(6) = 0.030
		}

		[Fact]
		public void EnhancedLimitSymbolsMeansAndRangesUseOnlyTheSamplesOfRaggedSubgroups()
		{
			SPCControlChartData d = Show<EnhancedLimitSymbols>().ChartData;
			Assert.Equal(120, d.CurrentNumberRecords);
			double[][] s = Enumerable.Range(0, 120).Select(j => Samples(d, j)).ToArray();
			// Subgroups hold 3 to 5 values, and means and ranges are recomputed from each record's
			// own values.
			Assert.All(s, x => Assert.InRange(x.Length, 3, 5));
			AllNear(s.Select(x => x.Average()).ToArray(), Calculated(d, 0));
			AllNear(s.Select(x => Range(x)).ToArray(), Calculated(d, 1));
		}

		[Fact]
		public void FractionDefectivePartsControlChartPBarAndUcl()
		{
			SPCControlChartData d = Show<FractionDefectivePartsControlChart>().ChartData;
			// p divides the count in category 5 by the fixed sample size of 50.
			double[] p = Enumerable.Range(0, 200).Select(j => d.GetSampledValue(5, j) / 50).ToArray();
			AllNear(p, Calculated(d, 0));
			Near(p.Average(), d.GetControlLimitValue(CL));
			// For pbar 0.1 the UCL would be 0.1 + 3 * sqrt(0.0018) = 0.1 + 3 * 0.0424, about
			// 0.227.
			Near(p.Average() + 3 * Math.Sqrt(p.Average() * (1 - p.Average()) / 50), d.GetControlLimitValue(UCL));
		}

		[Fact]
		public void FractionDefectivePartsControlChartVSSLimitHistoryPerRecord()
		{
			SPCControlChartData d = Show<FractionDefectivePartsControlChartVSS>().ChartData;
			double defective = Enumerable.Range(0, 200).Sum(j => d.GetSampledValue(5, j));
			double n = Enumerable.Range(0, 200).Sum(j => d.GetNumberOfSamplesPerSubgroup(j));
			// pbar pools all defectives over all parts rather than averaging fractions per record;
			// each record then gets its own UCL from its own n, read back from the limit history.
			double pbar = defective / n;
			Near(pbar, d.GetControlLimitValue(CL));
			for (int j = 0; j < 200; j++)
				Near(pbar + 3 * Math.Sqrt(pbar * (1 - pbar) / d.GetNumberOfSamplesPerSubgroup(j)), d.GetControlLimitValue(UCL, j));
		}

		[Fact]
		public void NumberDefectivePartsControlChartNpLimits()
		{
			SPCControlChartData d = Show<NumberDefectivePartsControlChart>().ChartData;
			double[] np = Enumerable.Range(0, 200).Select(j => d.GetSampledValue(4, j)).ToArray();
			AllNear(np, Calculated(d, 0));
			double npbar = np.Average();
			// np chart UCL: the binomial spread of a count out of 50 parts around npbar.
			Near(npbar + 3 * Math.Sqrt(npbar * (1 - npbar / 50)), d.GetControlLimitValue(UCL));
		}

		[Fact]
		public void NumberDefectsControlChartCLimits()
		{
			SPCControlChartData d = Show<NumberDefectsControlChart>().ChartData;
			// c totals all categories of a record.
			double[] c = Enumerable.Range(0, 200).Select(j => Samples(d, j).Sum()).ToArray();
			AllNear(c, Calculated(d, 0));
			// The limits are cbar ∓ 3 sqrt(cbar); for cbar 9 they would be 0 and 18.
			Near(c.Average() - 3 * Math.Sqrt(c.Average()), d.GetControlLimitValue(LCL));
			Near(c.Average() + 3 * Math.Sqrt(c.Average()), d.GetControlLimitValue(UCL));
		}

		[Fact]
		public void NumberDefectsPerUnitControlChartULimits()
		{
			SPCControlChartData d = Show<NumberDefectsPerUnitControlChart>().ChartData;
			// u divides each record's defects by the 50 units inspected, and the UCL is ubar + 3
			// sqrt(ubar / 50).
			double[] u = Enumerable.Range(0, 200).Select(j => Samples(d, j).Sum() / 50).ToArray();
			AllNear(u, Calculated(d, 0));
			Near(u.Average() + 3 * Math.Sqrt(u.Average() / 50), d.GetControlLimitValue(UCL));
		}

		[Fact]
		public void NumberDefectsPerUnitControlChartVSSUBarIsTotalDefectsPerTotalUnits()
		{
			SPCControlChartData d = Show<NumberDefectsPerUnitControlChartVSS>().ChartData;
			double defects = Enumerable.Range(0, 200).Sum(j => Samples(d, j).Sum());
			double units = Enumerable.Range(0, 200).Sum(j => d.GetNumberOfSamplesPerSubgroup(j));
			// Each record's u uses its own unit count, while the centre line divides total defects
			// by total units.
			AllNear(Enumerable.Range(0, 200).Select(j => Samples(d, j).Sum() / d.GetNumberOfSamplesPerSubgroup(j)).ToArray(), Calculated(d, 0));
			Near(defects / units, d.GetControlLimitValue(CL));
		}

		[Fact]
		public void DynamicAttributeControlChartLclIsClampedAtZero()
		{
			using (DynamicAttributeControlChart c = Show<DynamicAttributeControlChart>())
			{
				SPCControlChartData d = c.ChartData;
				Assert.Equal(200, d.CurrentNumberRecords);
				// Here category 4 is summed over 200 samples of 50 parts to give pbar.
				double pbar = Enumerable.Range(0, 200).Sum(j => d.GetSampledValue(4, j)) / (200 * 50.0);
				Near(pbar, d.GetControlLimitValue(CL));
				Near(Math.Max(0.0, pbar - 3 * Math.Sqrt(pbar * (1 - pbar) / 50)), d.GetControlLimitValue(LCL)); // negative for pbar near 0.134
			}
		}

		[Fact]
		public void ParetoPlotSortsCategoriesAndAccumulatesPercentages()
		{
			ParetoPlotUserControl1 c = Show<ParetoPlotUserControl1>();
			// Category counts come out sorted largest first, totalling 60.
			Assert.Equal(new double[] { 27, 11, 8, 7, 5, 2 }, Enumerable.Range(0, 6).Select(i => c.FrequencyDataset.GetYDataValue(i)).ToArray());
			// The cumulative line holds running totals as fractions of 60: 27/60 = 0.45, then
			// 38/60, and so on up to 60/60 = 1.
			AllNear(new double[] { 27, 38, 46, 53, 58, 60 }.Select(v => v / 60).ToArray(),
				Enumerable.Range(0, 6).Select(i => c.CumulativeFreqDataset.GetYDataValue(i)).ToArray());
		}

		[Fact]
		public void FrequencyHistogramBinCountsSumToTheNumberOfValues()
		{
			FrequencyHistogramUserControl1 c = Show<FrequencyHistogramUserControl1>();
			double[] edges = c.FrequencyLimits.GetElements(), values = c.FrequencyValues.GetElements();
			// n edges bound n - 1 bins; the counts must total all 50 values and match a count of
			// edges[i] <= v < edges[i + 1] for each bin.
			double[] counts = Enumerable.Range(0, edges.Length - 1).Select(i => c.HistogramDataset.GetYDataValue(0, i)).ToArray();
			Assert.Equal(50.0, counts.Sum());
			Assert.Equal(Enumerable.Range(0, edges.Length - 1).Select(i => (double)values.Count(v => v >= edges[i] && v < edges[i + 1])).ToArray(), counts);
		}
	}
}
