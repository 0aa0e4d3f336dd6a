/*
 * Builds calculated-value records, or calls static statistics and limit methods directly, and
 * checks each result against numbers worked out by hand. A record takes values either as whole
 * subgroups through SetCalculatedValue or one at a time through the CalculatedValue setter. The
 * statistic read back depends on the record's calculation kind, on which values are flagged valid,
 * and on the subgroup sizes the record keeps alongside its values.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class CalculatedValueTests
	{
		/// <summary>
		/// Wraps the given numbers in a DoubleArray so each test can write its subgroups inline;
		/// called with no arguments it gives the empty array used by the sum test.
		/// </summary>
		static DoubleArray Values(params double[] v) { return new DoubleArray(v); }

		[Fact]
		public void PooledRangeOfVariableSizeSubgroupsIsInRangeUnits()
		{
			// subgroups of 3 and 5 with range 2 each: the pooled range is 2, not 4
			SPCCalculatedValueRecord record = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_VSS_CALC, "R");
			// The first subgroup spans 1 to 3 and the second 4 to 6, so each has a range of 2
			// although their sizes are 3 and 5.
			record.SetCalculatedValue(Values(1, 2, 3));
			record.SetCalculatedValue(Values(4, 5, 6, 5, 4));
			Assert.Equal(2.0, record.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_RANGE_VSS_CALC), 9);
		}

		[Fact]
		public void AssignedCalculatedValuesAreValidAndCounted()
		{
			SPCCalculatedValueRecord record = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSTOM_CALC, "X");
			// Each assignment appends a value rather than replacing the last one, and the getter
			// then returns the latest, 4.
			record.CalculatedValue = 2;
			record.CalculatedValue = 4;
			Assert.Equal(new double[] { 2, 4 }, record.CalculatedValues);
			Assert.Equal(4.0, record.CalculatedValue, 9);
			// The mean over both values, (2 + 4) / 2 = 3, shows that each assigned value was
			// flagged valid and counted.
			Assert.Equal(3.0, record.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC), 9);
		}

		[Fact]
		public void DeleteRemovesTheSubgroupSizeOfTheLastValue()
		{
			// weighted mean of subgroups (2, 2) and (8, 8, 8, 8) after the subgroup (100) is deleted: (2*2 + 8*4) / 6 = 6
			SPCCalculatedValueRecord record = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC, "X");
			record.SetCalculatedValue(Values(2, 2));
			// The one-value subgroup (100) is added only to be deleted; Delete returns 1 here.
			record.SetCalculatedValue(Values(100));
			Assert.Equal(1, record.Delete());
			record.SetCalculatedValue(Values(8, 8, 8, 8));
			// The sizes read 2 and 4 with no 1 between them, so the delete also dropped the size
			// of the (100) subgroup.
			Assert.Equal(new int[] { 2, 4 }, record.SamplesPerGroup);
			Assert.Equal(6.0, record.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC), 9);
		}

		[Fact]
		public void DeleteRestoresTheLastCalculatedValue()
		{
			// EWMA, lambda 0.5, starting value 0: 4 -> 2, then 8 -> 5 is deleted, then 6 -> 4
			SPCCalculatedValueRecord record = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_EWMA_CALC, "EWMA");
			// With lambda 0.5 each EWMA value is 0.5 * sample + 0.5 * previous, so the first is
			// 0.5 * 4 + 0.5 * 0 = 2.
			record.EWMA_Lambda = 0.5;
			record.EWMA_StartingValue = 0;
			record.SetCalculatedValue(Values(4));
			record.SetCalculatedValue(Values(8));
			record.Delete();
			// After the delete the latest value is 2 again, and the next sample builds on it: 0.5
			// * 6 + 0.5 * 2 = 4 rather than 0.5 * 6 + 0.5 * 5 = 5.5.
			Assert.Equal(2.0, record.CalculatedValue, 9);
			Assert.Equal(4.0, record.SetCalculatedValue(Values(6)), 9);
		}

		[Fact]
		public void ExcludedValueDropsItsSubgroupSizeFromTheWeights()
		{
			// subgroups of 1, 4 and 2; the middle one is excluded: (1*1 + 4*2) / 3 = 3
			SPCCalculatedValueRecord record = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC, "X");
			record.SetCalculatedValue(Values(1));
			record.SetCalculatedValue(Values(50, 50, 50, 50));
			record.SetCalculatedValue(Values(4, 4));
			// ValidValueFlags is indexed like the values, so index 1 is the subgroup of four 50s.
			record.ValidValueFlags[1] = false;
			Assert.Equal(3.0, record.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC), 9);
			// Excluding a value leaves the stored sizes unchanged; only the weighting inside the
			// statistic skips it.
			Assert.Equal(new int[] { 1, 4, 2 }, record.SamplesPerGroup);
		}

		[Fact]
		public void MissingFirstValueIsSkippedLikeTheOthers()
		{
			// double.MaxValue marks a missing value and is left out wherever it sits, so both sums
			// are 4 + 5 = 9.
			Assert.Equal(9.0, SPCArrayStatistics.GetSum(Values(double.MaxValue, 4, 5)), 9);
			Assert.Equal(9.0, SPCArrayStatistics.GetSum(Values(4, double.MaxValue, 5)), 9);
			// A lone missing value and an empty array both sum to 0.
			Assert.Equal(0.0, SPCArrayStatistics.GetSum(Values(double.MaxValue)), 9);
			Assert.Equal(0.0, SPCArrayStatistics.GetSum(Values()), 9);
		}

		[Fact]
		public void MovingAverageLimitsWidenForTheFirstPoints()
		{
			// n = 4, sigma 2, 3 sigma, window 5: the first point averages 1 subgroup, the third 3, from the fifth on 5
			Assert.Equal(10 + 3 * 2 / System.Math.Sqrt(4), SPCControlParameters.MACalculateUCL(4, 10, 2, 3, 0, 5), 9);
			// Point index 2 averages three subgroups of 4, 12 values, giving 10 - 6 / 3.464, about
			// 8.268.
			Assert.Equal(10 - 3 * 2 / System.Math.Sqrt(12), SPCControlParameters.MACalculateLCL(4, 10, 2, 3, 2, 5), 9);
			// From index 4 on, the full window of 5 is used, so indices 7 and 4 match the
			// steady-state limits.
			Assert.Equal(SPCControlParameters.MASSCalculateUCL(4, 10, 2, 3, 5), SPCControlParameters.MACalculateUCL(4, 10, 2, 3, 7, 5), 9);
			Assert.Equal(SPCControlParameters.MASSCalculateLCL(4, 10, 2, 3, 5), SPCControlParameters.MACalculateLCL(4, 10, 2, 3, 4, 5), 9);
		}
	}
}
