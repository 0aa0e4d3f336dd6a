using System;
using System.Linq;
using System.Windows.Forms;

namespace SellaNo
{
	/// <summary>
	/// Main form of the examples program: the list of example charts on the left, the chosen one filling the rest.
	/// </summary>
	public class MainForm : Form
	{
		internal ListBox exampleList = new ListBox();
		internal Panel chartPanel = new Panel();

		/// <summary>
		/// Every example chart of the program: the UserControls of namespace SellaNo, by name.
		/// </summary>
		public static Type[] ExampleTypes
		{
			get
			{
				// This is rebuilt on every read. Sorting by name gives each call the same order,
				// so an index found in one call matches the items added from another.
				return typeof(MainForm).Assembly.GetTypes()
					.Where(t => t.Namespace == "SellaNo" && typeof(UserControl).IsAssignableFrom(t) && !t.IsAbstract)
					.OrderBy(t => t.Name).ToArray();
			}
		}

		public MainForm(string first)
		{
			Text = "QCSPCChartNet examples";
			Width = 1200;
			Height = 850;
			exampleList.Dock = DockStyle.Left;
			exampleList.Width = 260;
			exampleList.DisplayMember = "Name";
			exampleList.Items.AddRange(ExampleTypes);
			chartPanel.Dock = DockStyle.Fill;
			Controls.Add(chartPanel);
			// This is added after the Fill panel. Docking lays out the last-added control first,
			// so the list takes the left edge and the panel fills the rest.
			Controls.Add(exampleList);
			// The handler is attached before the index is set below, so that assignment shows the
			// first example.
			exampleList.SelectedIndexChanged += (s, e) => ShowExample((Type)exampleList.SelectedItem);
			int index = Array.FindIndex(ExampleTypes, t => t.Name == first);
			// A null or unknown name falls back to the first example in name order.
			exampleList.SelectedIndex = index >= 0 ? index : 0;
		}

		/// <summary>
		/// Replaces the shown example with a new instance of the example type.
		/// </summary>
		public Control ShowExample(Type example)
		{
			// Copied first because disposing a control removes it from chartPanel.Controls during
			// the loop.
			foreach (Control c in chartPanel.Controls.Cast<Control>().ToArray())
				c.Dispose();
			// The type needs a public parameterless constructor. Each selection builds a new chart
			// with new random data.
			Control chart = (Control)Activator.CreateInstance(example);
			chart.Dock = DockStyle.Fill;
			chartPanel.Controls.Add(chart);
			return chart;
		}
	}

	/// <summary>
	/// Start of the examples program; the optional argument names the example to show first.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
		}
	}
}
