/*
 * Holds one connected component from BlobExtractor: ID, spanned rectangle, pixel count and point
 * list, which the extractor fills through the internal setter and Points. Width and Height are
 * read from SpannedRectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.Extractors
{
  [DebuggerDisplay("Width: {m_nWidth}, Height: {m_nHeight}, Area: {m_RectangleSpanned}, PixelCount: {m_nPixelCount}")]
  public class Blob
  {
    #region protected int m_nWidth
    protected int m_nWidth = -1;
    #endregion

    #region protected int m_nHeight
    protected int m_nHeight = -1;
    #endregion

    #region protected int m_nPixelCount
    protected int m_nPixelCount = -1;
    #endregion

    #region internal List<Point> m_aPoint
    /// <summary>
    /// Internal so the extractor can fill it; Points returns this same list, so adding to it
    /// changes the blob.
    /// </summary>
    internal List<Point> m_aPoint = new List<Point>();
    #endregion

    #region protected Point m_ptGravityCenter
    /// <summary>
    /// Defaults to -1, -1; GravityCenter has no setter.
    /// </summary>
    protected Point m_ptGravityCenter = new Point(-1, -1);
    #endregion

    #region protected Rectangle m_RectangleSpanned
    protected Rectangle m_RectangleSpanned = Rectangle.Empty;
    #endregion

    #region protected int m_nID
    protected int m_nID = -1;
    #endregion

    #region protected int m_nCircumference
    protected int m_nCircumference = -1;
    #endregion

    #region public Blob(int _nID)
    public Blob(int _nID)
    {
      m_nID = _nID;
    }
    #endregion

    #region internal Blob(Blob _blob)
    /// <summary>
    /// Copies ID, rectangle, gravity centre and pixel count only; the new blob starts with an empty
    /// point list and default width, height and circumference.
    /// </summary>
    internal Blob(Blob _blob)
    {
      m_nID = _blob.m_nID;
      m_RectangleSpanned = _blob.m_RectangleSpanned;
      m_ptGravityCenter = _blob.m_ptGravityCenter;
      m_nPixelCount = _blob.m_nPixelCount;
    }
    #endregion

    #region public int Height
    public int Height
    {
      get
      {
        return SpannedRectangle.Height;
      }
    }
    #endregion

    #region public Rectangle SpannedRectangle
    public Rectangle SpannedRectangle
    {
      get { return m_RectangleSpanned; }
      set { m_RectangleSpanned = value; }
    }
    #endregion

    #region public int Width
    public int Width
    {
      get
      {
        return SpannedRectangle.Width;
      }
    }
    #endregion

    #region public int PixelCount
    public int PixelCount
    {
      get
      {
        return m_nPixelCount;
      }
      // Only the assembly can set the count, as BlobExtractor does from its mass table.
      internal set
      {
        m_nPixelCount = value;
      }
    }
    #endregion

    #region public int Circumference
    public int Circumference
    {
      get { return m_nCircumference; }
    }
    #endregion

    #region public Size Size
    public Size Size
    {
      get{return new Size(m_nWidth, m_nHeight);}
    }
    #endregion

    #region public List<Point> Points
    public List<Point> Points 
    {
      get{return m_aPoint;}
    }
    #endregion

    #region public Point GravityCenter
    public Point GravityCenter {get{return m_ptGravityCenter;}}
    #endregion
  }
}
