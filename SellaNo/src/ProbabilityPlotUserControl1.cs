using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;


using System.Windows.Forms; 


namespace SellaNo
{
	// ProbabilityPlotUserControl1.cs -- normal probability plot of ten measurements

	public class ProbabilityPlotUserControl1 : ProbabilityChart
	{
		public ProbabilityPlotUserControl1()
		{
			Dock = DockStyle.Fill;

			InitializeChart();
		}

		private void InitializeChart()
		{
			// sorted measurements and their cumulative probabilities in percent, (i - 0.5) / n
			double[] xvalues = { 9.1, 9.4, 9.7, 9.8, 10.0, 10.1, 10.2, 10.5, 10.7, 11.2 };
			// With (i - 0.5) / n and n = 10, the first value gives 5 and the last gives 95. Keep
			// the pairs in this order.
			double[] yvalues = { 5, 15, 25, 35, 45, 55, 65, 75, 85, 95 };
			InitProbabilityChart(xvalues, yvalues);

			BuildChart();
		}
	} // end class
}// end namespace
