using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using com.ixnerel.spcchartnet;

using com.ixnerel.chart2dnet;


namespace SellaNo
{
	// VSS charts use a variable number of samples to check for a non-conformance
	// let randomize for the subgroup size to simulate checking if the samples are non-conforming.

	// NumberDefectsPerUnitControlChartVSS.cs    -- u chart class with variable subgroup size rather than constant.  Example of SPCTimeAttributeControlChart
	public class NumberDefectsPerUnitControlChartVSS : SPCTimeAttributeControlChart
	{
		/// <summary>
		/// Created by InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		ChartCalendar startTime = new ChartCalendar();
		/// <summary>
		/// In this chart numsamplespersubgroup = 50 is the largest subgroup. SimulateData gives
		/// each record a size at or below it.
		/// </summary>
		int charttype = SPCControlChartData.NUMBER_DEFECTS_PERUNIT_CHART_VSS; // u chart with variable subgroup size
		int numsamplespersubgroup = 50;
		int numcategories = 5;
		int numdatapointsinview = 17;
		int timeincrementminutes = 30;


		// Do the Designer-generated stuff here
		public NumberDefectsPerUnitControlChartVSS()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;

			InitializeChart();
		}

		private void InitializeChart()
		{

			// Initialize the chart with chart type, Subgroup size, number of samples displayed
			// The base class initialize the chart with the defaults for the chart type and these arguments
			InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
			// A start position of 0.20 leaves the left fifth of the span for the row header
			// strings.
			GraphStartPosX = .20;
			// Sample Item Row Header Strings correspond to each Row in the Chart Table that defines the category string. 
			// The SampleItemRowHeaderWidth can be used to vary the width so the column of cells starts in the same column for all rows.
			ChartData.SetSampleRowHeaderString(0, "    Scratch");
			ChartData.SetSampleRowHeaderString(1, "    Burr");
			ChartData.SetSampleRowHeaderString(2, "    Dent");
			ChartData.SetSampleRowHeaderString(3, "    Seam");
			ChartData.SetSampleRowHeaderString(4, "    Other");
			ChartData.Title = "Number Defective per Unit (u) Chart";
			ChartData.PartNumber = "321";
			ChartData.ChartNumber = "19";
			ChartData.PartName = "Pre-paint touchup";
			ChartData.TheOperator = "P. Lindqvist";
			// Display a thumb wheel scroll bar at the bottom of the chart.
			EnableScrollBar = true;

			// The records, each with its own subgroup size, must exist before the primary limits
			// are calculated from them.
			SimulateData();
			AutoCalculatePrimaryControlLimits();
			AutoScalePrimaryChartYRange();
			RebuildChartUsingCurrentData();
		}

		// DISPOSE - required method to clean up componentns if the form is closed, because this is a control and not
		// a full blown form, it MUST do this.
		protected override void Dispose(bool disposing)
		{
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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// NumberDefectsPerUnitControlChartVSS
			// 
			this.Name = "NumberDefectsPerUnitControlChartVSS";
			this.PreferredSize = new System.Drawing.Size(912, 544);
			this.Size = new System.Drawing.Size(912, 544);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private void SimulateData()
		{

			// In the designer no records are added, and SampleSubgroupSize_VSS is never set here.
			if (IsDesignMode)
				return;

			for (int i = 0; i < 200; i++)
			{
				// To build up a simulated set of data, just use the replicat method of a chart calendar object to 
				// append a new time/date each time. Use a StdNormal to generate a random value.

				ChartCalendar t = (ChartCalendar)startTime.Clone();

				// Simulate a defect record with a mean defect count of 1.93
				DoubleArray ev = ChartData.SimulateDefectRecord( 1.93);

				// In this case the defect count doesn't depend on the number of samples, so we can reduce the size the subgroup to get
				// all the samples in.
				ChartData.SampleSubgroupSize_VSS = numsamplespersubgroup - (int)(25 * ChartSupport.GetRandomDouble());

				// Add this data to the ChartData object, which will then forward it on to the Primary and Secondary charts (if there is a
				// chart table, it will forward the data there too). Later set new values can be added with the AddNewSample method.
				ChartData.AddNewSampleRecord(t, ev);

				// increment the time and date and continue
				// i is the measurement number, you can always retrieve the time and date from the ChartData Object
				// Pass it a ChartCalendar object, it has several options for initializing, it is a sub-class of a standard Calendar object
				// but with a few added features.
				startTime.Add(ChartCalendar.MINUTE, timeincrementminutes); // use different fields to change it, hours, days, months, etc.  
			}
	}
	} // end class
} // end namespace
