using System.Drawing;

namespace LowLevelGraphics.ImageFormats.SVG.Shapes
{
  /// <summary>
  /// Base of the drawable SVG elements. Every shape starts with its own empty Style, so the
  /// constructors of the subclasses can set colours on m_Style right away.
  /// </summary>
  public abstract class Shape : Element
  {
    #region Fields
    protected Style m_Style = new Style();
    protected PointF m_ptLocation = PointF.Empty;
    #endregion

    #region Constructors
    protected Shape()
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Paint settings of this shape
    /// </summary>
    public Style Style
    {
      get { return m_Style; }
      set { m_Style = value; }
    }

    /// <summary>
    /// Position of the shape (X, Y)
    /// </summary>
    public PointF Location
    {
      get { return m_ptLocation; }
      set { m_ptLocation = value; }
    }

    public float X
    {
      get { return m_ptLocation.X; }
      set { m_ptLocation.X = value; }
    }

    public float Y
    {
      get { return m_ptLocation.Y; }
      set { m_ptLocation.Y = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Draws the shape; a shape that does not override this draws nothing.
    /// </summary>
    public virtual void Draw(Graphics g)
    {
    }
    #endregion
  }
}
