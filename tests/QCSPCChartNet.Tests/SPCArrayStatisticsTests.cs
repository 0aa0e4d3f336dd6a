/*
 * Checks the static statistics helpers, the table of control-chart constants and the shared string
 * table against hand-worked results. The statistics tests reuse one sample, 2, 4, 4, 4, 5, 5, 7,
 * 9, whose results are easy to verify by hand. The constant tests compare against the usual
 * published table values for X-bar charts. The string tests change a static table, so they put
 * back every value they alter.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class SPCArrayStatisticsTests
	{
		/// <summary>
		/// Wraps a params array in a DoubleArray so each test can write its sample inline.
		/// </summary>
		static DoubleArray Values(params double[] v) { return new DoubleArray(v); }

		[Fact]
		public void SumMeanRangeOfSmallSample()
		{
			// Sum 40 over 8 values gives mean 5, and the range is 9 - 2 = 7.
			DoubleArray r = Values(2, 4, 4, 4, 5, 5, 7, 9);
			Assert.Equal(40.0, SPCArrayStatistics.GetSum(r), 9);
			Assert.Equal(5.0, SPCArrayStatistics.GetMean(r), 9);
			Assert.Equal(7.0, SPCArrayStatistics.GetRange(r), 9);
		}

		[Fact]
		public void StandardDeviationAndVarianceWithNAndNMinusOne()
		{
			DoubleArray r = Values(2, 4, 4, 4, 5, 5, 7, 9);
			// squared deviations sum to 32
			Assert.Equal(2.0, SPCArrayStatistics.GetStandardDeviation(r, true), 9);
			// The flag picks the divisor: true divides 32 by n (32/8 = 4, standard deviation 2),
			// false divides by n - 1 (32/7).
			Assert.Equal(System.Math.Sqrt(32.0 / 7.0), SPCArrayStatistics.GetStandardDeviation(r, false), 9);
			Assert.Equal(4.0, SPCArrayStatistics.GetVariance(r, true), 9);
			Assert.Equal(32.0 / 7.0, SPCArrayStatistics.GetVariance(r, false), 9);
		}

		[Fact]
		public void MedianOfOddAndEvenCounts()
		{
			// With an odd count the median is the middle value after sorting (1, 3, 5 gives 3).
			// With an even count it is the mean of the two middle values (1, 2, 3, 4 gives 2.5).
			Assert.Equal(3.0, SPCArrayStatistics.GetMedian(Values(5, 1, 3)), 9);
			Assert.Equal(2.5, SPCArrayStatistics.GetMedian(Values(4, 1, 3, 2)), 9);
		}

		[Fact]
		public void SortAscendingAndDescending()
		{
			DoubleArray up = Values(3, 1, 2, 5, 4);
			// Sort changes the array in place, and the flag picks the order: true for ascending,
			// false for descending.
			SPCArrayStatistics.Sort(up, true);
			Assert.Equal(new double[] { 1, 2, 3, 4, 5 }, up.GetElements());
			DoubleArray down = Values(3, 1, 2, 5, 4);
			SPCArrayStatistics.Sort(down, false);
			Assert.Equal(new double[] { 5, 4, 3, 2, 1 }, down.GetElements());
		}

		[Fact]
		public void NormalDistributionAndItsInverse()
		{
			// NormP is the standard normal cumulative distribution, and InverseNormP undoes it;
			// the last argument of each assertion is the number of decimal digits compared.
			Assert.Equal(0.5, SPCArrayStatistics.NormP(0.0), 4);
			Assert.Equal(0.8413, SPCArrayStatistics.NormP(1.0), 3);
			Assert.Equal(0.0, SPCArrayStatistics.InverseNormP(0.5), 3);
			Assert.Equal(1.0, SPCArrayStatistics.InverseNormP(0.8413), 2);
			Assert.Equal(-1.96, SPCArrayStatistics.InverseNormP(0.025), 2);
		}

		[Fact]
		public void FrequencyBinsCountValuesInHalfOpenIntervals()
		{
			DoubleArray bins = new DoubleArray();
			// Four boundaries give three counts, which are written into the caller's bins array
			// instead of being returned.
			SPCArrayStatistics.CalcFrequencyBins(Values(0.5, 1.0, 1.5, 2.9, 3.0, 7.0), Values(0, 1, 2, 3), bins);
			// [0,1): 0.5   [1,2): 1.0 1.5   [2,3): 2.9   3.0 and 7.0 fall outside
			Assert.Equal(new double[] { 1, 2, 1 }, bins.GetElements());
		}

		[Fact]
		public void LinearRegressionOfExactLine()
		{
			double m = 0, b = 0, rsqr = 0;
			// Results come back through the ref parameters. The points lie exactly on y = 2x + 1,
			// so the slope is 2, the intercept is 1 and R squared is 1.
			SPCArrayStatistics.SimpleLinearRegression(Values(1, 2, 3, 4), Values(3, 5, 7, 9), ref m, ref b, ref rsqr);
			Assert.Equal(2.0, m, 9);
			Assert.Equal(1.0, b, 9);
			Assert.Equal(1.0, rsqr, 9);
		}
	}

	/// <summary>
	/// Looks up constants by subgroup size and a selector for the constant, and derives control
	/// limits from them.
	/// </summary>
	public class SPCControlParametersTests
	{
		[Fact]
		public void XBarRConstantsForSubgroupOfFive()
		{
			// For n = 5 the expected values are the usual table entries: A2 0.577, d2 2.326, D3 0
			// and D4 2.114.
			Assert.Equal(0.577, SPCControlParameters.GetSPCControlParameter(5, SPCControlParameters.SPC_A2), 9);
			Assert.Equal(2.326, SPCControlParameters.GetSPCControlParameter(5, SPCControlParameters.SPC_d2), 9);
			Assert.Equal(0.0, SPCControlParameters.GetSPCControlParameter(5, SPCControlParameters.SPC_D3), 9);
			Assert.Equal(2.114, SPCControlParameters.GetSPCControlParameter(5, SPCControlParameters.SPC_D4), 9);
		}

		[Fact]
		public void XBarSigmaConstantForSubgroupOfTwentyThree()
		{
			Assert.Equal(0.633, SPCControlParameters.GetSPCControlParameter(23, SPCControlParameters.SPC_A3), 9);
		}

		[Fact]
		public void SubgroupSizeIsClampedToTheTable()
		{
			// The assertions require size 1 to give the same value as size 2, and size 40 the same
			// value as size 25.
			Assert.Equal(SPCControlParameters.GetSPCControlParameter(2, SPCControlParameters.SPC_A2),
				SPCControlParameters.GetSPCControlParameter(1, SPCControlParameters.SPC_A2), 9);
			Assert.Equal(SPCControlParameters.GetSPCControlParameter(25, SPCControlParameters.SPC_D4),
				SPCControlParameters.GetSPCControlParameter(40, SPCControlParameters.SPC_D4), 9);
		}

		[Fact]
		public void XBarRangeLimitsFromGrandMeanAndMeanRange()
		{
			// n = 5, A2 = 0.577, D4 = 2.114: xbar 10, rbar 2
			Assert.Equal(10 + 2 * 0.577, SPCControlParameters.XBarRangeCalculateXBarUCL(5, 10, 2), 9);
			Assert.Equal(10 - 2 * 0.577, SPCControlParameters.XBarRangeCalculateXBarLCL(5, 10, 2), 9);
			// The range UCL is D4 times the mean range: 2.114 * 2 = 4.228.
			Assert.Equal(2 * 2.114, SPCControlParameters.XBarRangeCalculateRangeUCL(5, 2), 9);
			// two sigma limits are two thirds of the distance of the three sigma ones
			Assert.Equal(10 + 2 * 0.577 * 2.0 / 3.0, SPCControlParameters.XBarRangeCalculateXBarUCL(5, 10, 2, 2.0), 9);
		}
	}

	public class SPCChartStringsTests
	{
		[Fact]
		public void LookupByEnumNameAndIndexAgree()
		{
			// Looking up a name returns its enum position, and an unknown name returns -1.
			int i = SPCChartStrings.GetStringIndex("shortStringYes");
			Assert.Equal((int)SPCChartStrings.SPCStringEnum.shortStringYes, i);
			Assert.Equal(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringYes), SPCChartStrings.GetString(i));
			// An all-caps name still counts as valid, so name matching ignores case.
			Assert.True(SPCChartStrings.IsValidString("SHORTSTRINGNO"));
			Assert.False(SPCChartStrings.IsValidString("noSuchString"));
			Assert.Equal(-1, SPCChartStrings.GetStringIndex("noSuchString"));
		}

		[Fact]
		public void SetStringReturnsPreviousAndOutOfRangeIsEmpty()
		{
			string old = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);
			// SetString returns the value it replaces.
			Assert.Equal(old, SPCChartStrings.SetString(SPCChartStrings.SPCStringEnum.chartFont, "X"));
			Assert.Equal("X", SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont));
			// The table is static and shared, so the original value is put back for the other
			// tests.
			SPCChartStrings.SetString(SPCChartStrings.SPCStringEnum.chartFont, old);
			// Indexes out of range give an empty string rather than throwing.
			Assert.Equal("", SPCChartStrings.GetString(-1));
			Assert.Equal("", SPCChartStrings.GetString(100000));
		}
	}
}
