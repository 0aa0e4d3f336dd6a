using com.ixnerel.chart2dnet;
using com.ixnerel.spcchartnet;


using System.Windows.Forms; 


namespace SellaNo
{
	// ParetoPlotUserControl1.cs -- Pareto chart of defects

	public class ParetoPlotUserControl1 : ParetoChart
	{
		private System.ComponentModel.Container components;

		public ParetoPlotUserControl1()
		{
			InitializeComponent();
			// Fill stretches the chart over its whole parent container.
			Dock = DockStyle.Fill;

			InitializeChart();
		}

		private void InitializeChart()
		{
			AddCategoryItem(5.0, "Torn");
			AddCategoryItem(7.0, "Not Enough\nComponent");
			AddCategoryItem(2.0, "Others");
			AddCategoryItem(11.0, "Poor Mix");
			AddCategoryItem(27.0, "Holes");
			AddCategoryItem(8.0, "Stains");

			// Runs after all six categories are added, so each is in place before building.
			BuildChart();
		}

		// DISPOSE - required method to clean up componentns if the form is closed, because this is a control and not
		// a full blown form, it MUST do this.
		protected override void Dispose(bool disposing)
		{
			// Null check covers a control whose InitializeComponent never ran.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// DON'T MODIFY THIS CODE! : found in the Designer.cs file, but is here for review so you can see what is initialized.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	} // end class
}// end namespace
