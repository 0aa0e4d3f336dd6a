/*
 * Reports alarm details for a data column when the user clicks inside that column's area on an SPC
 * chart table. Each stored rectangle is shifted and converted to mouse coordinates, then compared
 * with a small box around the click. For the first column whose area fully contains that box, the
 * code looks up the point's control-limit record. It re-checks the alarm on a clone of that record
 * and raises the chart data's column-alarm tooltip event. Rectangles are registered through
 * AddColumnRectangleItem.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    public class ColumnAlarmToolTip : MouseListener
    {
        internal Point2D startMouseLocation = new Point2D();
        internal Point2D endMouseLocation = new Point2D();
        internal int toolTipMode = COLUMN_TOOLTIP;
        /// <summary>
        /// Entry l maps to data point datatableStartIndex + l, so the list must follow the table's
        /// column order from that start index.
        /// </summary>
        internal ArrayList columnRectangleList = new ArrayList();

        public const int COLUMNALARM_TOOLTIP = 1;
        public const int COLUMN_TOOLTIP = 2;

        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults()
        {
            TempGraphics = null;
            PositionType = 3;
        }

        /// <summary>
        /// Only the base state, ButtonMask and ObjEnable are copied; the rectangle list of a Clone
        /// starts empty.
        /// </summary>
        public void Copy(ColumnAlarmToolTip source)
        {
            if (source != null)
            {
                base.Copy(source);  // Copy the parent components
                this.ButtonMask = source.ButtonMask;
                this.ObjEnable = source.ObjEnable;
            }
        }

        public override System.Object Clone()
        {
            ColumnAlarmToolTip obj = new ColumnAlarmToolTip();
            obj.Copy(this);
            return obj;
        }

        public ColumnAlarmToolTip()
        {
            InitDefaults();
        }

        public ColumnAlarmToolTip(SPCChartBase component)
        {
            ChartObjComponent = component;
            InitDefaults();
        }

        public ColumnAlarmToolTip(SPCChartBase component, MouseButtons buttonmask)
        {
            ChartObjComponent = component;
            ButtonMask = buttonmask;
            InitDefaults();
        }

        public void ShowColumnAlarmToolTip(MouseEventArgs mouseevent)
        {
            Point2D loc = new Point2D();
            SPCChartBase spcchart = (SPCChartBase)ChartObjComponent;
            double columnwidth = ((SPCChartBase)ChartObjComponent).ChartTable.NumericColumnSpacing / 2.0;
            loc.SetLocation(mouseevent.X, mouseevent.Y);

            if (ObjEnable) if ((mouseevent.Button & ButtonMask) != 0)
                {
                    for (int l = 0; l < columnRectangleList.Count; l++)
                    {
                        Rectangle2D rect = (Rectangle2D)columnRectangleList[l];
                        rect = (Rectangle2D)rect.Clone();
                        // The shift left by half the numeric column spacing is applied to the
                        // clone, so the stored rectangle is never changed by repeated clicks.
                        rect.X -= spcchart.ChartTable.NumericColumnSpacing / 2.0;
                        // The result is in the same coordinate space as the mouse location, so it
                        // can be compared directly with the click box.
                        Rectangle2D dispRect = ((PhysicalCoordinates)((SPCChartBase)ChartObjComponent).ChartTable.defaultCoordinates).ConvertRect(0, rect, 3);
                        // A 3-by-3 box is built around the cursor, e.g. a click at (50, 20) spans
                        // 49–52 by 19–22. Contains needs the whole box inside, so clicks within
                        // about a pixel of the column edge do not count.
                        Rectangle2D checkRect = new Rectangle2D(loc.X - 1.0, loc.Y - 1.0, 3.0, 3.0);

                        if (dispRect.Contains(checkRect))
                        {
                            int pointindex = spcchart.chartData.datatableStartIndex + l;
                            int acindex = spcchart.chartData.primaryControlLimitAlarms[pointindex];
                            int wcindex = spcchart.chartData.secondaryControlLimitAlarms[pointindex];
                            // A primary alarm index takes precedence over a secondary one; when
                            // both are 0, record 0 is used.
                            int tempacindex = 0;
                            if (acindex != 0)
                                tempacindex = acindex;
                            else if (wcindex != 0)
                                tempacindex = wcindex;
                            SPCControlLimitRecord refreshrecord = (SPCControlLimitRecord)spcchart.chartData.controlLimitValues[tempacindex];
                            refreshrecord = (SPCControlLimitRecord)refreshrecord.Clone();
                            // Points beyond the calculated values are skipped, so the search moves
                            // on to the next rectangle.
                            if (pointindex < refreshrecord.calculatedValueSrc.CalculatedValues.Length)
                            {
                                refreshrecord.CheckAlarm(refreshrecord.calculatedValueSrc.CalculatedValues[pointindex], pointindex);
                                // The event fires only when CheckAlarm leaves a limit type other
                                // than SPC_NOTA_LIMIT, and that ends the search.
                                if (refreshrecord.controlLimitType != SPCControlLimitRecord.SPC_NOTA_LIMIT)
                                {
                                    spcchart.ChartData.OnColumnAlarmToolTipEvent(refreshrecord, pointindex);
                                    break;
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Each press runs the column lookup; release, move and click do nothing.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs mouseevent)
        {
            ShowColumnAlarmToolTip(mouseevent);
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

        public override void OnMouseUp(MouseEventArgs mouseevent)
        {
        }

        /// <summary>
        /// Returns the ArrayList index, which is the column's offset from datatableStartIndex.
        /// </summary>
        public int AddColumnRectangleItem(Rectangle2D rect)
        {
            return columnRectangleList.Add(rect);
        }

        public ArrayList ColumnRectangleList
        {
            get
            {
                return columnRectangleList;
            }
            set
            {
                columnRectangleList = value;
            }
        }
    }
} // end namespace
