/*
 * Shows a pop-up label with an alarm's long text when the user clicks on one of the registered
 * alarm labels on a chart view. A mouse press goes to OnMouseDown, which calls
 * ShowAlarmStatusToolTip or CloseAlarmStatusToolTip depending on toolTipMode. Show finds the first
 * registered NotesLabel that intersects the click and fills the shared Label with its LongString.
 * It then positions that label beside the cursor and adds it to the chart's controls. Close
 * removes the label again and releases the temporary Graphics that Show created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;
using System.Collections;

namespace com.ixnerel.spcchartnet
{
    public class AlarmStatusToolTip : MouseListener
    {
        /// <summary>
        /// Static, so it is shared by every instance, and it is applied only in InitDefaults; a new
        /// value affects only tooltips constructed afterwards.
        /// </summary>
        internal static Size defaultTextBoxSize = new Size(150, 100);
        internal Point2D startMouseLocation = new Point2D();
        internal Point2D endMouseLocation = new Point2D();
        internal NotesLabel selectedObj = new NotesLabel();
        internal ArrayList alarmList = new ArrayList();
		internal Label alarmStringTextBox = new Label();
		/// <summary>
		/// With MOUSEDOWN_TOOLTIP the label shows on press and closes on release; with
		/// MOUSETOGGLE_TOOLTIP successive presses alternate between showing and closing.
		/// </summary>
		internal int toolTipMode = MOUSETOGGLE_TOOLTIP;
        internal StringArray alarmString = null;
        /// <summary>
        /// Pixel offset added to the computed label position; the default lifts the label 4 pixels
        /// higher.
        /// </summary>
        internal Point2D tooTipNudge = new Point2D(0.0, -4.0);

		public override int ErrorCheck(int nerror)
		{
			return base.ErrorCheck(nerror);
		}

		
		/// <summary>
		/// The label starts hidden and disabled; toggle mode reads its Enabled flag to decide
		/// whether the next press shows or closes it.
		/// </summary>
		private void InitDefaults()
		{
            TempGraphics = null;
			alarmStringTextBox.Visible = false;
			alarmStringTextBox.Enabled = false;
			alarmStringTextBox.Text = "";
			alarmStringTextBox.Size = defaultTextBoxSize;
			alarmStringTextBox.BackColor = Color.FromArgb(255, 255, 204);
			alarmStringTextBox.AutoSize = true;
            PositionType = 3;
		}
		
		/// <summary>
		/// Only the base state, ButtonMask and ObjEnable are copied, so a Clone keeps its own
		/// default alarm list, mode and nudge.
		/// </summary>
		public void Copy (AlarmStatusToolTip source)
		{
			if (source != null)
			{
				base.Copy (source);  // Copy the parent components
				this.ButtonMask = source.ButtonMask;
                this.ObjEnable = source.ObjEnable;
			}
		} 
		
		public override System.Object Clone ()
		{
			AlarmStatusToolTip obj = new AlarmStatusToolTip ();
			obj.Copy (this);
			return obj;
		}

        public const int MOUSEDOWN_TOOLTIP = 1;
		public const int MOUSETOGGLE_TOOLTIP = 2;

        public AlarmStatusToolTip()
		{
			InitDefaults ();
		}

        public AlarmStatusToolTip(ChartView component)
		{
			ChartObjComponent = component;
			InitDefaults ();
		}

        public AlarmStatusToolTip(ChartView component, MouseButtons buttonmask)
		{
			ChartObjComponent = component;
			ButtonMask = buttonmask;
			InitDefaults ();
		}
		
		public void ShowAlarmStatusToolTip(MouseEventArgs mouseevent)
		{
			Point2D loc = new Point2D();
			loc.SetLocation (mouseevent.X, mouseevent.Y);
			if(ObjEnable) if((mouseevent.Button & ButtonMask) != 0)
			{
				NearestPointData nearestpoint = new NearestPointData();
				// The break below stops at the first hit, so labels added earlier take priority
				// where labels overlap.
				for(int l=0; l < alarmList.Count; l++)
				{
                    NotesLabel al = (NotesLabel)alarmList[l];
                    if (al.CheckIntersection(loc, nearestpoint))
                    {
						// Any Graphics left from an earlier show is disposed before a new one is
						// created.
						if(TempGraphics != null) TempGraphics.Dispose();
						TempGraphics = ChartObjComponent.CreateGraphics ();
						selectedObj = al;
						alarmStringTextBox.Visible = true;
						alarmStringTextBox.Enabled = true;
						alarmStringTextBox.BackColor = Color.FromArgb(255, 255, 204);
						alarmStringTextBox.Text = al.LongString;
						
						// The label goes above the cursor; e.g. a click at (100, 30) with height
						// 40 gives yloc = 30 - 40 - 4 = -14, which the next line moves down to 26.
						int xloc = mouseevent.X + (int) tooTipNudge.X;
						int yloc = (mouseevent.Y - alarmStringTextBox.Size.Height) + (int) tooTipNudge.Y;
						if (yloc < 1) yloc += alarmStringTextBox.Size.Height;
						// If the label would run past the right edge it is flipped to the cursor's
						// left; with width 150 on a 200-wide chart, xloc 100 becomes -50.
						if((xloc + alarmStringTextBox.Size.Width) > (ChartObjComponent.Width-1)) xloc -= alarmStringTextBox.Size.Width;

						alarmStringTextBox.Location = new System.Drawing.Point(xloc,yloc);
						ChartObjComponent.Controls.Add(alarmStringTextBox);

						break;
					}
				}
			}
		}

		public override void OnMouseDown(MouseEventArgs mouseevent)
		{
			if (toolTipMode == MOUSEDOWN_TOOLTIP)
                ShowAlarmStatusToolTip(mouseevent);
			else if (toolTipMode == MOUSETOGGLE_TOOLTIP)
			{
				// Enabled acts as the shown/hidden state, since only Show sets it true and Close
				// sets it false.
				if (!alarmStringTextBox.Enabled)
                    ShowAlarmStatusToolTip(mouseevent);
				else
                    CloseAlarmStatusToolTip(mouseevent);
			}
		}

		public override void OnClick(System.EventArgs mouseevent)
		{
		}

		public override void OnDoubleClick(System.EventArgs mouseevent)
		{
		}

		public override void OnMouseMove(MouseEventArgs mouseevent)
		{
		}
		
		/// <summary>
		/// The label is removed and hidden whatever button was used; the chart is redrawn only when
		/// the object is enabled, a label was selected and the button matches the mask.
		/// </summary>
		public void CloseAlarmStatusToolTip(MouseEventArgs mouseevent)
		{
			Point2D loc = new Point2D();
			loc.SetLocation (mouseevent.X, mouseevent.Y);
			if(alarmStringTextBox != null)
			{
				ChartObjComponent.Controls.Remove(alarmStringTextBox);
				alarmStringTextBox.Visible = false;
				alarmStringTextBox.Enabled = false;
			}
			if(ObjEnable) if(selectedObj != null) if((mouseevent.Button & ButtonMask) != 0)
			{
				endMouseLocation.SetLocation ( loc.GetX(), loc.GetY());
				ChartObjComponent.Invalidate();
			}
			if(TempGraphics != null) TempGraphics.Dispose();
			TempGraphics = null;
			selectedObj =  null;
		}
	

		public override void OnMouseUp(MouseEventArgs mouseevent)
		{
			if (toolTipMode == MOUSEDOWN_TOOLTIP)
                CloseAlarmStatusToolTip(mouseevent);
		}

        /// <summary>
        /// Returns the ArrayList index of the new entry; Show later casts every entry to
        /// NotesLabel.
        /// </summary>
        public int AddAlarmStatusObject(ChartLabel notes)
		{
			return alarmList.Add(notes);
		}

		public ArrayList AlarmList
		{
			get 
			{
				return alarmList;
			}
			set 
			{
				alarmList = value;
			}
		}
		
		public Label AlarmStringTextBox
		{
			get 
			{
				return alarmStringTextBox;
			}
		}


		public static Size DefaultTextBoxSize
		{
			get 
			{
				return defaultTextBoxSize;
			}
			set 
			{
				defaultTextBoxSize = value;
			}
		}
		
		public Point2D TooTipNudge
		{
			get 
			{
				return tooTipNudge;
			}
			set 
			{
				tooTipNudge = value;
			}
		}
		
		public int ToolTipMode
		{
			get 
			{
				return toolTipMode;
			}
			set 
			{
				toolTipMode = value;
			}
		}
		
		public StringArray AlarmString
		{
			get 
			{
				return alarmString;
			}
			set 
			{
				alarmString = value;
			}
		}

		/// <summary>
		/// Localized yes/no strings, read once from SPCChartStrings when the type is initialized.
		/// </summary>
		internal static string defaultShortStringNo = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringNo);
		internal static string defaultShortStringYes =  SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringYes);

        public static string DefaultShortStringNo
        {
            get
            {
                return (defaultShortStringNo);
            }
            set
            {
                defaultShortStringNo = value;
            }
        }

        public static string DefaultShortStringYes
        {
            get
            {
                return (defaultShortStringYes);
            }
            set
            {
                defaultShortStringYes = value;
            }
        }

	} // class AlarmStatusToolTip
}
