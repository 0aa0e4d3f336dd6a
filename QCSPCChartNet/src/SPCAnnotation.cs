/*
 * Draws a text annotation tied to a point, with an optional marker at that point. The text's final
 * location is worked out at draw time from the chosen justification code. The text goes against
 * the top or bottom of the coordinate range, or beside the point itself, with a small nudge away
 * from it. The marker shares the text's coordinate system and drawing component.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
public class SPCAnnotation:ChartText
{
  public const int ANNOTATION_UPPER_RIGHT = 0;
  public const int ANNOTATION_UPPER_LEFT = 1;
  public const int ANNOTATION_LOWER_RIGHT = 2;
  public const int ANNOTATION_LOWER_LEFT = 3;
  public const int ANNOTATION_UPPER_CENTER = 4;
  public const int ANNOTATION_LOWER_CENTER = 5;
  public const int ANNOTATION_DATAPOINT_RIGHT = 6;
  public const int ANNOTATION_DATAPOINT_LEFT = 7;

  /// <summary>
  /// Marker drawn at the annotation point; each constructor creates it, and SetChartObjScale keeps
  /// it on the same coordinates as the text.
  /// </summary>
  internal Marker lineObj;
  internal int textJustify=ANNOTATION_UPPER_RIGHT;
  internal bool showLine=true;
  internal Point2D textPosition= new Point2D();
  /// <summary>
  /// Nudge used by JustifyTextToLine. Its X part is applied with a sign that moves the text away
  /// from the point, and its Y part only for the upper placements.
  /// </summary>
  internal Point2D textOffset = new Point2D(2.0,2.0);

  public SPCAnnotation(PhysicalCoordinates transform, Font tfont, String tstring,
    double x,double y,int textjust, bool showline):base(transform,tfont,tstring,x,y,ChartConstants.PHYSICAL_COORDINATES)
  {
    this.textJustify=textjust;
    this.showLine=showline;
    this.textPosition=new Point2D(x,y);
    this.lineObj=new Marker(transform,ChartConstants.X,x,y,1.0,ChartConstants.PHYSICAL_COORDINATES);
    this.lineObj.ChartObjAttributes=new ChartAttribute(Color.Blue,3.0);
    this.lineObj.ChartObjEnable=showLine?ChartConstants.ENABLED:ChartConstants.DISABLED;
  }


  /// <summary>
  /// Without a transform, the marker is built on a fresh EventCoordinates and only gets the text's
  /// transform if SetChartObjScale is called later.
  /// </summary>
  public SPCAnnotation(Font tfont, String tstring,
    double x,double y,int textjust, bool showline):base(tfont,tstring)
  {
    this.textJustify=textjust;
    this.showLine=showline;
    this.textPosition=new Point2D(x,y);
    EventCoordinates ec=new EventCoordinates();
    this.lineObj=new Marker(ec,ChartConstants.X,x,y,1.0,ChartConstants.PHYSICAL_COORDINATES);
    this.lineObj.ChartObjEnable=showLine?ChartConstants.ENABLED:ChartConstants.DISABLED;
    this.lineObj.ChartObjAttributes=new ChartAttribute(Color.Blue,3.0);
  }

  /// <summary>
  /// Upper codes anchor the text at ScaleMaxY with bottom justification, lower codes at ScaleMinY
  /// with top justification, and the two datapoint codes at the point's own Y, centred vertically.
  /// Right codes left-justify the text at X and left codes right-justify it. An unknown code
  /// matches no case and leaves location and justification unchanged.
  /// </summary>
  private void JustifyTextToLine()
  {
    switch(textJustify)
    {
        case ANNOTATION_UPPER_RIGHT:
            XJust=GlobalConstants.LEFT;
            YJust=GlobalConstants.BOTTOM;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMaxY);
            this.SetTextNudge(textOffset.X,textOffset.Y);
        break;
        case ANNOTATION_UPPER_LEFT:
            XJust=GlobalConstants.RIGHT;
            YJust=GlobalConstants.BOTTOM;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMaxY);
            this.SetTextNudge(-textOffset.X,textOffset.Y);
        break;
        case ANNOTATION_LOWER_RIGHT:
            XJust=GlobalConstants.LEFT;
            YJust=GlobalConstants.TOP;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMinY);
            this.SetTextNudge(textOffset.X,0.0);
        break;
        case ANNOTATION_LOWER_LEFT:
            XJust=GlobalConstants.RIGHT;
            YJust=GlobalConstants.TOP;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMinY);
            this.SetTextNudge(-textOffset.X,0.0);
        break;
        case ANNOTATION_UPPER_CENTER:
            XJust=GlobalConstants.CENTER;
            YJust=GlobalConstants.BOTTOM;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMaxY);
            this.SetTextNudge(0.0,textOffset.Y);
        break;
        case ANNOTATION_LOWER_CENTER:
            XJust=GlobalConstants.CENTER;
            YJust=GlobalConstants.TOP;
            this.SetLocation(textPosition.X,ChartObjScale.ScaleMinY);
            this.SetTextNudge(0.0,0.0);
        break;
        case ANNOTATION_DATAPOINT_RIGHT:
            XJust=GlobalConstants.LEFT;
            YJust=GlobalConstants.CENTER;
            this.SetLocation(textPosition.X,textPosition.Y);
            this.SetTextNudge(textOffset.X,0.0);
        break;
        case ANNOTATION_DATAPOINT_LEFT:
            XJust=GlobalConstants.RIGHT;
            YJust=GlobalConstants.CENTER;
            this.SetLocation(textPosition.X,textPosition.Y);
            this.SetTextNudge(-textOffset.X,0.0);
        break;
    }
  }

  public override void Draw(Graphics g2)
  {
    if(ErrorCheck(ChartConstants.CHECK_ALL) !=ChartConstants.NO_ERROR) return;
    PrePlot(g2); // setup the graphics contexts

    // The marker is drawn before the text, so the text paints over it, and it takes this object's
    // component so both draw to the same place.
    if(showLine)
    {
       lineObj.ChartObjComponent=ChartObjComponent;
       lineObj.Draw(g2);
    }

    JustifyTextToLine();
    DrawText(g2);  //draw the text
  }

  public override void SetChartObjScale( PhysicalCoordinates transform)
  {
    base.SetChartObjScale(transform);
    // lineObj is null until the constructor body assigns it, so the test covers any call made
    // while the base constructor runs.
    if(lineObj != null) lineObj.SetChartObjScale(transform);
  }

}
}
