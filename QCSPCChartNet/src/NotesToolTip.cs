/*
 * Mouse handling that opens an editable rich text box over a chart to show and edit the long text
 * of registered NotesLabel objects. On a qualifying press, ShowNotesToolTip tests the labels in
 * list order and opens the box for the first hit, placed near the click. CloseNotesToolTip writes
 * the edited text back into that label, sets its short string to the yes or no default, stores the
 * text in notesString at the label's StringIndex, removes the box and redraws. In
 * MOUSEDOWN_TOOLTIP mode the box opens on press and closes on release; in MOUSETOGGLE_TOOLTIP mode
 * each press alternates, using the box's Enabled flag as the open state. selectedObj and
 * TempGraphics carry state from show to close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    public class NotesToolTip : MouseListener
    {
        
        public const int MOUSEDOWN_TOOLTIP = 1;
        public const int MOUSETOGGLE_TOOLTIP = 2;
        /// <summary>
        /// Static, and applied only in InitDefaults, so changing it later affects only instances
        /// created afterwards.
        /// </summary>
        internal static Size defaultTextBoxSize = new Size(150, 100);
        /// <summary>
        /// Static and shared by all instances; assigned to a label's ShortString when its note is
        /// closed empty or non-empty.
        /// </summary>
        internal static String defaultShortStringNo = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringNo); 
        internal static String defaultShortStringYes = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringYes);

        internal Point2D startMouseLocation = new Point2D(); // object handle will start at this value
        internal Point2D endMouseLocation = new Point2D(); // object handle will stop at this value
        
        internal NotesLabel selectedObj = null;

        /// <summary>
        /// Hit tests run in this list's order, so earlier labels win where labels overlap.
        /// </summary>
        internal ArrayList notesList = new ArrayList();
        internal RichTextBox notesRichTextBox = new RichTextBox();
        internal int toolTipMode = MOUSETOGGLE_TOOLTIP;
        internal StringArray notesString = null;
        /// <summary>
        /// Pixel offset added to the box position; the default lifts the box four more pixels above
        /// the click.
        /// </summary>
        internal Point2D tooTipNudge = new Point2D(0.0, -4.0);

        override public int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }
        
        private void InitDefaults()
        {
            TempGraphics = null;

            notesRichTextBox.Visible = false;
            notesRichTextBox.Enabled = false;
            notesRichTextBox.Text = "";
            notesRichTextBox.Size = defaultTextBoxSize;
            notesRichTextBox.WordWrap = true;
            PositionType = 3;
        }

        /// <summary>
        /// Copies only base state, ButtonMask and ObjEnable; the notes list, text box, mode and
        /// notesString are not copied.
        /// </summary>
        public void Copy(NotesToolTip source)
        {
            if (source != null)
            {
                base.Copy(source);
                ButtonMask = source.ButtonMask;
                ObjEnable = source.ObjEnable;
            }
        }

        override public Object Clone()
        {
            NotesToolTip d = new NotesToolTip();
            d.Copy(this);
            return d;
        }
        
        public NotesToolTip()
        {
            InitDefaults();
        }
     
        public NotesToolTip(ChartView component) 
        {
            ChartObjComponent = component;
            InitDefaults();
        }
        
        public NotesToolTip(ChartView component, MouseButtons buttonmask)
        {
            ChartObjComponent = component;
            ButtonMask = buttonmask;
            InitDefaults();
        }

        public void ShowNotesToolTip(MouseEventArgs mouseevent)
        {
            Point2D a = new Point2D();
            a.SetLocation(mouseevent.X, mouseevent.Y);
            if(ObjEnable) {
                if((mouseevent.Button & ButtonMask) != 0) {
                    NearestPointData n = new NearestPointData();
                    for (int k = 0; k < notesList.Count; k++)
                    {
                        NotesLabel lbl = (NotesLabel) notesList[k];
                        if(lbl.CheckIntersection(a, n)) {
                            // Any graphics left from an earlier open is released before a new one
                            // is created; it is held until CloseNotesToolTip disposes it.
                            if (TempGraphics != null) TempGraphics.Dispose();
                            TempGraphics = ChartObjComponent.CreateGraphics();
                            selectedObj = lbl;
                            notesRichTextBox.Visible = true;
                            notesRichTextBox.Enabled = true;
                            notesRichTextBox.Text = lbl.LongString;

                            // Example: click at (500, 50), box 150x100, nudge (0, -4), chart width
                            // 600: y = 50 - 100 - 4 = -54, which is below 1, so it becomes 46 and
                            // the box sits under the click; x + 150 = 650 exceeds 599, so x
                            // becomes 350 and the box opens to the left.
                            int boxlocx = mouseevent.X + (int) tooTipNudge.X;    
                            int boxlocy = mouseevent.Y - notesRichTextBox.Size.Height + (int) tooTipNudge.Y;  // put box just above click location

                            if (boxlocy <1)  // box is above view apperature, and should be put just below click location
                                boxlocy +=  notesRichTextBox.Size.Height;
                 
                            if(boxlocx + notesRichTextBox.Size.Width > ChartObjComponent.Width -1)
                                boxlocx -= notesRichTextBox.Size.Width;             

                            notesRichTextBox.Location = new Point(boxlocx, boxlocy);
                            // The box is added to the chart's controls on each open and removed
                            // again in CloseNotesToolTip.
                            ChartObjComponent.Controls.Add(notesRichTextBox);

                            // Only the first label hit in list order is opened.
                            break;
                        }
                    } // for k
                } // if we have pressed an appropriate button
            } // if this object is enabled
        }
    
        public override void OnMouseDown(MouseEventArgs mouseevent)
        {
            if (toolTipMode == MOUSEDOWN_TOOLTIP)
                ShowNotesToolTip(mouseevent);
            else if (toolTipMode == MOUSETOGGLE_TOOLTIP)
            {
                // A second press closes the box wherever it lands, with no hit test.
                if (notesRichTextBox.Enabled == false)
                    ShowNotesToolTip(mouseevent);
                else
                    CloseNotesToolTip(mouseevent);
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

        public void CloseNotesToolTip(MouseEventArgs mouseevent)
        {
            Point2D a = new Point2D();
            a.SetLocation(mouseevent.X, mouseevent.Y);
            NotesLabel lbl = selectedObj;
            if(notesRichTextBox != null) {
                if(lbl != null) {
                    // The edited box text becomes the label's long string, and its short string
                    // marks whether the note is now empty.
                    lbl.LongString = notesRichTextBox.Text;

                    if (notesRichTextBox.Text.Length > 0)
                        lbl.ShortString = defaultShortStringYes;
                    else
                        lbl.ShortString = defaultShortStringNo;

                    // Requires NotesString to be set and to hold the label's StringIndex.
                    notesString[lbl.StringIndex] = notesRichTextBox.Text;
                }

                ChartObjComponent.Controls.Remove(notesRichTextBox);
                notesRichTextBox.Visible = false;
                notesRichTextBox.Enabled = false;
            }
  
            if (ObjEnable)
	        {
                if (selectedObj != null)
		        {
                    // Only a press or release with a matching button clears LongStringEnable and
                    // invalidates the chart to redraw it.
                    if((mouseevent.Button & ButtonMask) != 0) 
                    {
                            // Find out where the user has clicked/released the mouse button and record it
                            endMouseLocation.SetLocation(a.GetX(), a.GetY());

                            selectedObj.LongStringEnable = false; 

                            ChartObjComponent.Invalidate();
 
                    }
 
                }
            }
               
            // Releasing the graphics and clearing the selection here lets the next open start
            // fresh.
            if (TempGraphics != null)
                TempGraphics.Dispose();

            TempGraphics = null;
            selectedObj = null;
        }

		/// <summary>
		/// In toggle mode the release is ignored, since the press that follows does the closing.
		/// </summary>
		public override void OnMouseUp(MouseEventArgs mouseevent)
		{
            if (toolTipMode == MOUSEDOWN_TOOLTIP)
                CloseNotesToolTip(mouseevent);
        }

		public static Size DefaultTextBoxSize
		{
			set
			{
				defaultTextBoxSize = value;
			}
			get
			{
				return defaultTextBoxSize;
			}
		}
		
		/// <summary>
		/// Returns the index ArrayList.Add gives the new label.
		/// </summary>
		public int AddNotesObject(NotesLabel notes)
		{
			return (notesList.Add(notes));
		}

		/// <summary>
		/// The setter replaces the list object, so labels added earlier through AddNotesObject are
		/// dropped with the old list.
		/// </summary>
		public ArrayList NotesList
		{
			set
			{
				notesList = value;
			}
			get
			{
				return notesList;
			}
		}
		
		/// <summary>
		/// Read-only, but the returned box itself can be restyled or resized by callers.
		/// </summary>
		public RichTextBox NotesRichTextBox
		{
			get
			{
				return notesRichTextBox;
			}
		}
		
		public int ToolTipMode
		{
			set
			{
				toolTipMode = value;
			}
			get
			{
				return toolTipMode;
			}
		}


        public StringArray NotesString
        {
            set
            {
                this.notesString = value;
            }
            get
            {
                return notesString;
            }
        }


        public Point2D TooTipNudge
        {
            set
            {
                tooTipNudge = value;
            }
            get
            {
                return tooTipNudge;
            }
        }

        

        
        public static String DefaultShortStringNo
        {
            set
            {
                defaultShortStringNo = value;
            }
            get
            {
                return defaultShortStringNo;
            }
        }

        public static String DefaultShortStringYes
        {
            set
            {
                defaultShortStringYes = value;
            }
            get
            {
                return defaultShortStringYes;
            }
        }
    }
}
