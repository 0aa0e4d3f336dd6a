/*
 * A chart text label that carries two strings, a short one drawn by default and a long one drawn
 * when longStringEnable is set, and that stores the index of a slot in an outside string array.
 * Draw copies whichever string is active into the inherited TextString before running the base
 * error check and drawing. NotesToolTip reads and rewrites these fields when a note is opened and
 * closed, and Copy and Clone carry all four fields along with the base label state.
 */
using System;
using System.Drawing;
using System.Text;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    public class  NotesLabel : StringLabel
    {
        /// <summary>
        /// Starts as the same resource string that NotesToolTip uses by default for a label whose
        /// note is empty, so a new label and a cleared one read alike.
        /// </summary>
        internal String shortString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringNo);
        internal String longString = "";
        /// <summary>
        /// When true, Draw shows longString instead of shortString.
        /// </summary>
        internal bool longStringEnable = false;
        /// <summary>
        /// Slot in NotesToolTip.notesString that receives this label's note text when the note box
        /// is closed.
        /// </summary>
        internal int stringIndex = 0;

        public NotesLabel()
        {
            InitDefaults();
        }

        override public int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        /// <summary>
        /// SetChartObjScale runs before InitDefaults here, which sets position, clipping and move
        /// settings but leaves the scale alone.
        /// </summary>
        public NotesLabel(PhysicalCoordinates transform)
        {      
            SetChartObjScale(transform);
            InitDefaults();
        }
        
        /// <summary>
        /// InitDefaults runs first so the caller's strings and position override the defaults; the
        /// label's initial text is the short string.
        /// </summary>
        public NotesLabel(PhysicalCoordinates transform, System.Drawing.Font tfont, String shortstring, String longstring, double x, double y, int npostype, int xjust, int yjust, double rotation)
        {
            InitDefaults();
            shortString = shortstring;
            longString = longstring;
            InitChartText(transform, tfont, shortstring, x, y, npostype, xjust, yjust, rotation);
        }
        
        /// <summary>
        /// Same as the full constructor with zero justification and no rotation.
        /// </summary>
        public NotesLabel(PhysicalCoordinates transform, System.Drawing.Font tfont, String shortstring, String longstring, double x, double y, int npostype) 
        {
            InitDefaults();
            shortString = shortstring;
            longString = longstring;
            InitChartText(transform, tfont, shortString, x, y, npostype, 0, 0, 0.0);
        }
        
        public NotesLabel(System.Drawing.Font tfont, String shortstring, String longstring)
        {
            InitDefaults();
            shortString = shortstring;
            longString = longstring;
            InitChartText((PhysicalCoordinates) null, tfont, shortstring, 0.0, 0.0, 1, 0, 0, 0.0);
        }
        
        /// <summary>
        /// Shared by every constructor and called before any caller-supplied settings.
        /// </summary>
        private void InitDefaults()
        {
            ChartObjType = 608;
            ChartObjClipping = ChartConstants.CLIPPING_COORDINATES;
            MoveableType = GlobalConstants.MOVEABLE_RELATIVE;
            PositionType = ChartConstants.PHYSICAL_COORDINATES;
        }
        
        /// <summary>
        /// A null source is ignored; otherwise the inherited state is copied before the note
        /// fields.
        /// </summary>
        public void Copy(NotesLabel source)
        {
            if (source != null)
            {
                base.Copy(source);
                shortString = source.shortString;
                longString = source.longString;
                longStringEnable = source.longStringEnable;
                stringIndex = source.stringIndex;
            }
        }

        override public Object Clone()
        {       
            NotesLabel d = new NotesLabel();
            d.Copy(this);
            return d;
        }

        /// <summary>
        /// TextString is reassigned on every draw, so text set directly through the base TextString
        /// is replaced by the short or long string. The check runs after the choice so it sees the
        /// text actually drawn; on any error nothing is drawn.
        /// </summary>
        override public void Draw(Graphics g2)
        {
            if(longStringEnable)
                base.TextString = longString;           
            else 
                base.TextString = shortString;
            if (ErrorCheck(ChartConstants.CHECK_ALL) != ChartConstants.NO_ERROR)
                return;
            base.Draw(g2);
        }

        public String ShortString
        {
            get
            {
                return shortString;
            }
            set
            {
                shortString = value;
            }
        }

        public String LongString
        {
            get
            {
                return longString;
            }
            set
            {
                longString = value;
            }
        }

        public bool LongStringEnable
        {
            get
            {
                return longStringEnable;
            }
            set
            {
                longStringEnable = value;
            }
        }

        public int StringIndex
        {
            get
            {
                return stringIndex;
            }
            set
            {
                stringIndex =  value;
            }
        }

    }
}
