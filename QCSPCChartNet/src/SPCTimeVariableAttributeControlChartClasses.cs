using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using com.ixnerel.chart2dnet;  

namespace com.ixnerel.spcchartnet 
{
	/// <summary>
	/// Time-based form of the event attribute chart. Every constructor ends by switching the x axis
	/// to time labels with linear ticks.
	/// </summary>
	public class SPCTimeAttributeControlChart : SPCEventAttributeControlChart
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SPCTimeAttributeControlChart() :base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// These settings run after the base constructor and InitializeComponent, so they
			// replace whatever the base configured for the x axis.
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		/// <summary>
		/// This overload leaves timeIncrementMinutes at whatever the base constructor set.
		/// </summary>
		public SPCTimeAttributeControlChart(int charttype) : base(charttype)
		{
			InitializeComponent();
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}
		/// <summary>
		/// The time increment is stored only after the base constructor returns, so nothing the
		/// base does during construction can see it.
		/// </summary>
		public SPCTimeAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes)
			: base(charttype,numcategories,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		/// <summary>
		/// The parent overloads (Form, Control, Panel, TabPage) differ only in the parent type the
		/// compiler picks. Each one must repeat the same three trailing settings, or charts built
		/// with that parent lose the time axis.
		/// </summary>
		public SPCTimeAttributeControlChart(Rectangle positionRect, Form parent, int charttype,int numcategories, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numcategories,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeAttributeControlChart(Rectangle positionRect, Control parent, int charttype,int numcategories, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numcategories,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeAttributeControlChart(Rectangle positionRect, Panel parent, int charttype,int numcategories, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) : 
			base(positionRect,parent,charttype,numcategories,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeAttributeControlChart(Rectangle positionRect, TabPage parent, int charttype,int numcategories, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numcategories,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}



		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless designer-added components are placed in it. The base
			// class is disposed in every case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SPCTimeAttributeControlChart
			// 
			this.Name = "SPCTimeAttributeControlChart";
			this.Size = new System.Drawing.Size(680, 320);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Time-based form of the event variable chart. Like the attribute chart, every constructor
	/// forces time labels and linear x-axis ticks after base setup.
	/// </summary>
	public class SPCTimeVariableControlChart : SPCEventVariableControlChart
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SPCTimeVariableControlChart() :base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeVariableControlChart(int charttype) : base(charttype)
		{
			InitializeComponent();
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		/// <summary>
		/// Unlike the attribute chart, variable charts take no category count.
		/// </summary>
		public SPCTimeVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes)
			: base(charttype,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeVariableControlChart(Rectangle positionRect, Form parent, int charttype, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeVariableControlChart(Rectangle positionRect, Control parent, int charttype, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeVariableControlChart(Rectangle positionRect, Panel parent, int charttype,int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) : 
			base(positionRect,parent,charttype,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		public SPCTimeVariableControlChart(Rectangle positionRect, TabPage parent, int charttype,int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes) :
			base(positionRect,parent,charttype,numsamplespersubgroup,numdatapointsinview)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}

		// Cusum chart constructors
		public void InitSPCTimeCusumControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview,
			double timeincrementminutes, double mean, double kvalue, double hvalue)
		{
			// This is a method, not a constructor, so it can run on an existing chart. The event
			// CUSUM setup goes first, so the time increment and axis settings below are applied on
			// top of it.
			InitSPCEventCusumControlChart(charttype,numsamplespersubgroup,numdatapointsinview,
				 mean,kvalue,hvalue);
			chartData.timeIncrementMinutes = timeincrementminutes;
			xAxisStringLabelMode=SPCChartObjects.AXIS_LABEL_MODE_TIME;
			this.XAxisTickMode=ChartObj.LINEAR_TICKS;
		}



		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SPCTimeVariableControlChart
			// 
			this.Name = "SPCTimeVariableControlChart";
			this.Size = new System.Drawing.Size(888, 624);
			this.ResumeLayout(false);

		}
		#endregion
	}

}
