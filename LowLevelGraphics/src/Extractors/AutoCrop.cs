/*
 * Finds a crop rectangle in a bitmap by one of several modes, then either outlines it on the
 * bitmap or cuts it out. The default mode takes the left and right runs of EstimateBoundingBox,
 * one mode takes the extremes of colour dependency line points, and the RGB filter mode binarizes
 * a clone against the background colour and boxes the foreground points. Any other mode only runs
 * the filter list and leaves the rectangle empty. The result is kept in CropRectangle, and
 * DrawRectangle chooses between drawing with Pen and cropping.
 */
using System;
using System.Collections.Generic;
using LowLevelGraphics.Filter;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Extractors
{
  public class AutoCrop : IBaseForeBackgroundColorFilter
  {
    #region protected Color m_ColorForeground
    protected Color m_ColorForeground = Definitions.White;
    #endregion

    #region protected Color m_ColorBackground
    protected Color m_ColorBackground = Definitions.Black;
    #endregion

    #region private List<IFilter> m_aFilter
    private List<IFilter> m_aFilter = new List<IFilter>();
    #endregion

    #region private Rectangle m_Rectangle
    private Rectangle m_Rectangle = Rectangle.Empty;
    #endregion

    #region private AUTOCROP_MODE M_AUTOCROP_MODE
    private AUTOCROP_MODE M_AUTOCROP_MODE = AUTOCROP_MODE.DEFAULT;
    #endregion

    #region private Pen m_Pen
    private Pen m_Pen = Pens.Red;
    #endregion

    #region private bool m_bDrawRectangle
    private bool m_bDrawRectangle = true;
    #endregion

    #region public List<IFilter> FilterList
    public List<IFilter> FilterList
    {
      get { return m_aFilter; }
    }
    #endregion

    #region public Rectangle CropRectangle
    public Rectangle CropRectangle
    {
      get { return m_Rectangle; }
    }
    #endregion

    #region public AutoCrop()
    public AutoCrop()
    {
    }
    #endregion

    #region public AutoCrop(List<IFilter> _aFilter)
    /// <summary>
    /// Keeps the caller's list itself, so later changes to it show in FilterList.
    /// </summary>
    public AutoCrop(List<IFilter> _aFilter)
    {
      m_aFilter = _aFilter;
    }
    #endregion

    #region public Color BackgroundColor
    public Color BackgroundColor
    {
      get { return m_ColorBackground; }
      set { m_ColorBackground = value; }
    }
    #endregion

    #region public Color Foreground
    public Color Foreground
    {
      get { return m_ColorForeground; }
      set { m_ColorForeground = value; }
    }
    #endregion

    #region public Pen Pen
    public Pen Pen
    {
      get { return m_Pen; }
      set { m_Pen = value; }
    }
    #endregion

    #region public AUTOCROP_MODE AUTOCROP_MODE
    public AUTOCROP_MODE AUTOCROP_MODE
    {
      get { return M_AUTOCROP_MODE; }
      set { M_AUTOCROP_MODE = value; }
    }
    #endregion

    #region public bool DrawRectangle
    public bool DrawRectangle
    {
      get { return m_bDrawRectangle; }
      set { m_bDrawRectangle = value; }
    }
    #endregion

    #region public UnsafeBitmap Crop(UnsafeBitmap _bitmap)
    public UnsafeBitmap Crop(UnsafeBitmap _bitmap)
    {
      Rectangle rectangleCrop = Rectangle.Empty;

      switch (M_AUTOCROP_MODE)
      {
        case AUTOCROP_MODE.DEFAULT:
          DefaultExtraction(ref _bitmap, ref rectangleCrop);

          break;
        case AUTOCROP_MODE.COLORDEPENDENCYLINES:
          rectangleCrop = ColorDependencyLinesCrop(_bitmap);

          break;
        case AUTOCROP_MODE.RGBFILTER_METHOD:
          {
            UnsafeBitmap ubmp = (UnsafeBitmap)_bitmap.Clone();
            new RGBFilter2().Execute(ubmp);

            List<Point> listPoints = new List<Point>();
            // Pixels within squared distance 100 of the background colour, a distance below 10,
            // become background and all others foreground, so the scan below sees just two
            // colours.
            PerPixelFilter.PerPixelFilterDelegate colorize = (Color _color) =>
            {
              int nDistance = ColorFunctions.DistanceSquared(_color, m_ColorBackground);
              _color = nDistance < 100 ? m_ColorBackground : m_ColorForeground;
              return _color;
            };

            new PerPixelFilter(colorize).Execute(ubmp);

            // The clone has the source's size, so the source's dimensions bound the scan.
            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            for (int y = 0; y < nHeight; y++)
              for (int x = 0; x < nWidth; x++)
              {
                if (ubmp.GetPixel(x, y) == m_ColorForeground)
                  listPoints.Add(new Point(x, y));
              }

            rectangleCrop = new BoundingBoxEstimator(listPoints).Estimate(ubmp);
            break;
          }
        default:

          // Each filter returns a new bitmap that replaces the working one, so filters chain in
          // list order; rectangleCrop stays Rectangle.Empty here.
          foreach (IFilter filter in m_aFilter)
          {
            _bitmap = filter.ExecuteCloned(_bitmap);
          }

          break;
      }

      m_Rectangle = rectangleCrop;
      _bitmap.Dispose();

      // When drawing, the rectangle is outlined on the same bitmap that is returned; otherwise the
      // result is the cut-out region from BitmapFunctions.Crop.
      if (m_bDrawRectangle)
      {
        Graphics g = Graphics.FromImage(_bitmap.InternalBitmap);
        g.DrawRectangle(m_Pen, rectangleCrop);
        g.Dispose();
      }

      if (!m_bDrawRectangle)
        _bitmap = (UnsafeBitmap)BitmapFunctions.Crop(_bitmap.InternalBitmap, rectangleCrop);

      return _bitmap;
    }
    #endregion

    #region private static Rectangle ColorDependencyLinesCrop(UnsafeBitmap _bitmap)
    private static Rectangle ColorDependencyLinesCrop(UnsafeBitmap _bitmap)
    {
      // The bitmap is unlocked before its internal bitmap is cloned, and the analysis works on the
      // clone.
      _bitmap.UnlockImage();
      Bitmap bitmap = (Bitmap)_bitmap.InternalBitmap.Clone();
      Analysis.DrawPixelColorDependencyLine pixelDependency = new Analysis.DrawPixelColorDependencyLine(bitmap);


      pixelDependency.Analyse();
      // Sentinels start beyond any coordinate so the first point sets all four bounds; with no
      // connection points they stay, giving negative width and height.
      int nLeft = int.MaxValue;
      int nRight = -1;
      int nTop = int.MaxValue;
      int nBottom = -1;
      int x, y;

      foreach (Point pt in pixelDependency.ConnectionPoints)
      {
        x = pt.X;
        y = pt.Y;

        if (x < nLeft)
          nLeft = x;

        if (x > nRight)
          nRight = x;

        if (y < nTop)
          nTop = y;

        if (y > nBottom)
          nBottom = y;
      }

      // FromLTRB takes right and bottom as exclusive, so points with x from 5 to 9 give Left 5 and
      // Width 4.
      Rectangle rectangleCrop = Rectangle.FromLTRB(nLeft, nTop, nRight, nBottom);
      return rectangleCrop;
    }
    #endregion

    #region private void DefaultExtraction(ref UnsafeBitmap _bitmap, ref Rectangle rectangleCrop)
    private void DefaultExtraction(ref UnsafeBitmap _bitmap, ref Rectangle rectangleCrop)
    {
      // Runs the estimator on a clone that replaces _bitmap, then reads the left and right runs it
      // recorded.
      EstimateBoundingBox eb = new EstimateBoundingBox(Color.Transparent);
      _bitmap = eb.ExecuteCloned(_bitmap);

      List<Range> listLeft = eb.LeftRanges;
      List<Range> listRights = eb.RightRanges;

      // After sorting with RangeComparer, the first left run's EndX gives the left edge and the
      // last right run's StartX the right edge; an empty list makes the indexing throw.
      listLeft.Sort(new RangeComparer(RANGE_COMPARER_MODE.EndX));
      listRights.Sort(new RangeComparer(RANGE_COMPARER_MODE.StartX));

      // The crop starts at row 0 and its height is the bitmap height minus one.
      int nMinX = listLeft[0].EndX;
      int nMaxX = listRights[listRights.Count - 1].StartX;

      // The third argument is a width: from nMinX to nMaxX inclusive.
      rectangleCrop = new Rectangle(nMinX, 0, nMaxX - nMinX + 1, _bitmap.Height - 1);
    }
    #endregion
  }
}
