/*
 * Tests that the probability plot control places cumulative probabilities on a normal-quantile Y
 * scale, and that a probability axis tolerates a null coordinate system.
 */
using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;
using SellaNo;
using Xunit;

namespace QCSPCChartNet.Tests
{
	public class ProbabilityChartTests
	{
		[Fact]
		public void PointsLandOnTheNormalProbabilityScale()
		{
			using (ProbabilityPlotUserControl1 chart = new ProbabilityPlotUserControl1())
			{
				Scale y = chart.CoordinateSystem.YScale;
				// These assertions require the scale to turn a probability into its standard
				// normal z value: 0.5 becomes 0 and 0.8413 becomes about 1.
				Assert.Equal(0.0, y.PhysToWorkingScale(0.5), 3);
				Assert.Equal(1.0, y.PhysToWorkingScale(0.8413), 2);
				// the example's percentages are divided by 100: the 45% and 55% points lie symmetric about the middle of the plot
				SimpleDataset data = chart.ProbabilityDataset;
				Assert.Equal(0.45, data.GetYDataValue(4), 9);
				Point2D low = chart.CoordinateSystem.PhysToDevice(data.GetXDataValue(4), data.GetYDataValue(4));
				Point2D high = chart.CoordinateSystem.PhysToDevice(data.GetXDataValue(5), data.GetYDataValue(5));
				Point2D middle = chart.CoordinateSystem.PhysToDevice(data.GetXDataValue(4), 0.5);
				// The distances match because z(0.45) = -z(0.55).
				Assert.Equal(middle.Y - low.Y, high.Y - middle.Y, 2);
				// The larger probability must plot above the middle, so device Y falls as
				// probability rises.
				Assert.True(high.Y < middle.Y);
			}
		}

		[Fact]
		public void ProbabilityAxisWithoutCoordinatesIsLeftUninitialized()
		{
			// This test has no assertion, so it passes as long as neither call throws.
			new ProbabilityAxis(null, ChartConstants.Y_AXIS, true).InitProbabilityAxis(null, ChartConstants.Y_AXIS, false);
		}
	}
}
