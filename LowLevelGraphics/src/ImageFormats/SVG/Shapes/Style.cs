/*
 * Holds the presentation settings a shape is drawn with: fill and stroke colours (transparent
 * until set), stroke width, miter limit, dash offset and opacities (-1 until set), the fill rule
 * (NonZero) and line join and cap (Round and Custom). TypeFactory fills it from style or
 * presentation attributes. Each shape's Draw reads the colours and width, and Line also copies the
 * join, cap and miter limit onto its pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  [System.Diagnostics.DebuggerDisplay("FillColor: {m_FillColor}, StrokeColor: {m_StrokeColor}")]
  public class Style
  {
    /// <summary>
    /// Transparent is the unset value: Circle.Draw fills only when FillColor differs from it, and
    /// GetColor returns it for "none".
    /// </summary>
    protected Color m_FillColor = Color.Transparent;
    protected float m_nFillOpacity = -1.0f;
    protected FillRule m_FillRule = LowLevelGraphics.ImageFormats.SVG.Shapes.FillRule.NonZero;
    protected Color m_StrokeColor = Color.Transparent;
    protected float m_fStrokeWidth = -1.0f;
    protected int m_nStrokeOpacity = -1;
    protected int m_nStrokeDashOffset = -1;
    protected float m_fMiterLimit = -1.0f;
    protected LineJoin m_LineJoin = LineJoin.Round;
    /// <summary>
    /// Custom is the default cap; Line.Draw puts it on the pen as the start cap unless a
    /// stroke-linecap entry has replaced it.
    /// </summary>
    protected LineCap m_LineCap = LineCap.Custom;

    public Style()
    {
    }

    public int StrokeDashOffset
    {
      get { return m_nStrokeDashOffset; }
      set { m_nStrokeDashOffset = value; }
    }

    public Color FillColor
    {
      get { return m_FillColor; }
      set { m_FillColor = value; }
    }

    public Color StrokeColor
    {
      get { return m_StrokeColor; }
      set { m_StrokeColor = value; }
    }

    public float StrokeWidth
    {
      get { return m_fStrokeWidth; }
      set { m_fStrokeWidth = value; }
    }

    public int StrokeOpacity
    {
      get { return m_nStrokeOpacity; }
      set { m_nStrokeOpacity = value; }
    }

    public object StrokeDashArray
    {
      get { return null; }
      set { }
    }

    public float FillOpacity
    {
      get { return m_nFillOpacity; }
      set { m_nFillOpacity = value; }
    }

    public FillRule FillRule
    {
      get { return m_FillRule; }
      set { m_FillRule = value; }
    }

    /// <summary>
    /// Line.Draw copies this value straight onto the pen's MiterLimit.
    /// </summary>
    public float Miterlimit
    {
      get { return m_fMiterLimit; }
      set { m_fMiterLimit = value; }
    }

    public LineJoin LineJoin
    {
      get { return m_LineJoin; }
      set { m_LineJoin = value; }
    }

    public LineCap LineCap
    {
      get { return m_LineCap; }
      set { m_LineCap = value; }
    }
  }
}
