using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ImageRecognition2.MouseImageTools
{
 // Mouse tool that lets the user drag a selection rectangle over a view
 [Serializable]
 public class Selector : MouseImageToolBase
 {
  // data

  // flag specifying whether or not we should draw the selection rectangle
  // as a filled rectangle, or just draw an outline
  bool m_bFilledRectangleMode = false;


  // the selection rectangle
  Rectangle m_Rectangle = Rectangle.Empty;
  // flag telling whether or not we have captured the mouse via a MouseDown
  bool m_bHaveMouse  = false;
  // the two points collected on the MouseDown-->MouseUp -- true sizing values
  Point ptOriginal = Point.Empty;
  Point ptLast     = Point.Empty;
  // the window in which the mouse goes down
  Control    m_View = null;
  // The opacity + color of the drawn rectangle
  int m_nOpacity = 0;
  Color m_Color = Color.FromArgb(50,255,255,255);
  // The frame style of the rectangle when not filled
  FrameStyle M_FRAMESTYLE  = FrameStyle.Thick;


  // constructor
  public Selector(Control _view) : base(_view)
  {
   // remember my parent
   m_View = _view;
   m_bHaveMouse = false;
  }

  // wether we are in the mouse down state or not
  public bool HaveMouse
  {
   get { return m_bHaveMouse; }
  }

  // accessor for the current selected window
  public Control View
  {
   get { return m_View; }
   set { m_View = value; }
  }

  // got to have opacity and color for the drawing
  public int Opacity
  {
   get { return m_nOpacity; }
   set { m_nOpacity = value; }
  }
  public Color Color
  {
   get { return m_Color; }
   // The alpha always comes from Opacity, so set Opacity before Color. Changing Opacity later does
   // not alter the colour already stored.
   set { m_Color = Color.FromArgb(Opacity,value.R, value.G, value.B); }
  }

  public System.Drawing.Rectangle Rectangle
  {
   get { return m_Rectangle; }
   set { m_Rectangle = value; }
  }

  public FrameStyle FrameStyle
  {
   get { return M_FRAMESTYLE; }
   set { M_FRAMESTYLE = value; }
  }

  // Set if we are in filled mode or not
  public bool FillRectangleMode
  {
   get { return m_bFilledRectangleMode; }
   set { m_bFilledRectangleMode = value; }
  }

  // drawing helpers
  Rectangle CalcRectangle(Point p1, Point p2, bool _bConvertToScreen)
  {
   Rectangle rtn = new Rectangle();

   // convert the points to screen coordinates if necersary
   if (_bConvertToScreen)
   {
    // This needs m_View to be non-null whenever screen conversion is requested.
    p1 = m_View.PointToScreen(p1);
    p2 = m_View.PointToScreen(p2);
   }

   // Normalise so Width and Height never go negative whatever the drag direction; p1=(50,40),
   // p2=(10,70) gives X=10, Y=40, Width=40, Height=30.
   if (p1.X < p2.X)
   { 
    rtn.X     = p1.X;
    rtn.Width = p2.X - p1.X;
   }
   else
   {
    rtn.X     = p2.X;
    rtn.Width = p1.X - p2.X;
   }

   if (p1.Y < p2.Y)
   {
    rtn.Y      = p1.Y;
    rtn.Height = p2.Y - p1.Y;
   }
   else
   {
    rtn.Y      = p2.Y;
    rtn.Height = p1.Y - p2.Y;
   }

   return rtn;
  }



  // interface implementations for the tool
  public override void OnPaint(object sender, PaintEventArgs e)
  {
   // Painting uses the raw view points without any screen conversion.
   Rectangle rectWork = CalcRectangle(ptOriginal, ptLast, false);
   if (m_bFilledRectangleMode)
    e.Graphics.FillRectangle(new SolidBrush(m_Color), rectWork);
   else
    e.Graphics.DrawRectangle(new Pen(m_Color,7f), rectWork);
  }
  public override void OnMouseDown(object sender, MouseEventArgs e)
  {
   // The flag allows drawing in OnMouseMove until OnMouseUp clears it.
   m_bHaveMouse = true;

   ptOriginal = new Point(e.X, e.Y);
   // Start with a zero-size rectangle rather than the marker, so the first move treats it as the
   // frame already drawn.
   ptLast     = ptOriginal;
  }
  public override void OnMouseUp(object sender, MouseEventArgs e)
  {
   m_bHaveMouse = false;

   // Skip building the rectangle when the points are still at the (-1,-1) marker.
   if ( ptLast.X != -1)
   {
    // Always create a rectangle bvased on screen coordinates
    // we then treat it as client window coordinates as we paint
    // and erase.
    m_Rectangle = CalcRectangle(ptOriginal, ptLast, true);
    // Final DrawReversibleRectangle call -- we are really only using this one
    // to get the translated selection rectangle....
    m_Rectangle = DrawReversibleRectangle(ptOriginal, ptLast,
                                          m_Color, 
                                          FrameStyle.Thick);
   }

   // Call the render method if we want to process the selection
   SelectionFinished(sender, e);

   // reset the points collection
   ptLast     = new Point(-1,-1);
   // Put both points back on the marker so the next move does not redraw a frame from this
   // selection.
   ptOriginal = new Point(-1,-1);
  }
  public override void OnMouseMove(object sender, MouseEventArgs e)
  {
   Point pt = new Point(e.X, e.Y);

   // only draw when we have a mosue -- our view handles this for us --
   // we draw the ractangle but do not change the m_Rectangle yet...
   if (m_bHaveMouse)
   {
    // A point of (-1,-1) marks that no outline is on screen yet. The previous outline is drawn
    // again only when one exists, so the old reversible frame goes away before the new one is
    // drawn.
    if (ptLast.X != -1)
     DrawReversibleRectangle(ptOriginal, ptLast,
                             m_Color, 
                             FrameStyle.Thick);
    // Store the new corner before drawing so the next move draws over exactly this frame.
    ptLast = pt;
    DrawReversibleRectangle(ptOriginal, pt,
                            m_Color, 
                            FrameStyle.Thick);
   }
  }

  private void SelectionFinished(object sender, MouseEventArgs evt)
  {
   // we want to adapt the window rectangle to the DstView
   // which is presumably in client coordinates of the view
   Point WorkPoint        = m_View.PointToClient(m_Rectangle.Location);
   m_Rectangle = new Rectangle(WorkPoint, m_Rectangle.Size) ;
  }

  #region IDisposable Members

  public override void Dispose()
  {
   throw new Exception("The method or operation is not implemented.");
  }

  #endregion

 }
}
