/*
 * Marks colour edges in place: each pixel is compared with one neighbour further along the
 * traversal. When the squared RGB distance exceeds the squared threshold, the pixel is set to the
 * edge colour. Pixels are read from a clone, while writes go into the bitmap passed in, which is
 * also returned. The Threshold setter keeps m_nSquaredThreshold in step, so thresholds must be
 * assigned through it rather than by writing m_nThreshold directly.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// ColorEdgeDetectionFilter
  /// </summary>
  public class ColorEdgeDetection : BaseForeBackgroundColorFilter
  {
    /// <summary>
    /// Distance limit in RGB units. The default 25 becomes 625 once squared, so a difference of
    /// (10, 20, 20) gives 100 + 400 + 400 = 900 and counts as an edge.
    /// </summary>
    protected int m_nThreshold = 25;
    protected Color m_EdgeColor = Color.White;
    /// <summary>
    /// -1 until Threshold is set; the constructors set it through the property.
    /// </summary>
    protected int m_nSquaredThreshold = -1;

    /// <summary>
    /// When true, every visited pixel is first painted with the inherited background colour, so
    /// non-edge pixels end up as background. When false, they keep their own colour.
    /// </summary>
    protected bool m_bSetBackgroundColor = false;

    #region Properties
    public bool SetBackgroundColor {
      get { return m_bSetBackgroundColor; }
      set { m_bSetBackgroundColor = value; }
    }

    public int Threshold {
      get { return m_nThreshold; }
      // Squaring here lets Execute compare sums of squared channel differences without taking a
      // root.
      set { m_nThreshold = value; m_nSquaredThreshold = m_nThreshold * m_nThreshold; }
    }
    #endregion

    #region Constructors
    public ColorEdgeDetection() {
      // Assigning through the property computes the squared value, 625 for the default.
      Threshold = m_nThreshold;
    }
    public ColorEdgeDetection(int _nThreshold, Color _detectionColor) {
      Threshold = _nThreshold;
      m_EdgeColor = _detectionColor;
    }
    /// <summary>
    /// Copies the threshold, edge colour and background option of the given filter.
    /// </summary>
    internal ColorEdgeDetection(ColorEdgeDetection _colorEdgeDetection) {
      // Goes through the property so the copy's squared threshold is recomputed.
      Threshold = _colorEdgeDetection.m_nThreshold;
      m_EdgeColor = _colorEdgeDetection.m_EdgeColor;
      m_bSetBackgroundColor = _colorEdgeDetection.m_bSetBackgroundColor;

    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      UnsafeBitmap sourceImage = (UnsafeBitmap)_bitmap.Clone();
      UnsafeBitmap destinationImage = _bitmap;

      int width = _bitmap.Width;
      int height = _bitmap.Height;

      Color pixelColor = Color.Transparent;
      Color environmentColor = Color.Transparent;

      bool boolean = false;

      // Column-major traversal. The pixel is read from the untouched copy; the neighbours tested
      // lie later in the traversal, so they are not yet written.
      for (int nx = 0; nx < width; nx++) {
        for (int ny = 0; ny < height; ny++) {
          boolean = false;
          if (m_bSetBackgroundColor) {
            destinationImage.SetPixel(nx, ny, m_ColorBackground);
          }
          pixelColor = sourceImage.GetPixel(nx, ny);

          // Interior pixels use the diagonal neighbour only. Setting the flag stops the later
          // checks, so each pixel is tested against at most one neighbour.
          if (ny < height - 1 && nx < width - 1) {
            environmentColor = destinationImage.GetPixel(nx + 1, ny + 1);
            if (((pixelColor.R - environmentColor.R) * (pixelColor.R - environmentColor.R) +
                (pixelColor.G - environmentColor.G) * (pixelColor.G - environmentColor.G) +
                (pixelColor.B - environmentColor.B) * (pixelColor.B - environmentColor.B)) > m_nSquaredThreshold) {
              destinationImage.SetPixel(nx, ny, m_EdgeColor);
            }

            boolean = true;
          }

          // Reached only in the last column, where the pixel below is used instead.
          if (ny < height - 1 && !boolean) {
            environmentColor = destinationImage.GetPixel(nx, ny + 1);
            if (((pixelColor.R - environmentColor.R) * (pixelColor.R - environmentColor.R) +
                (pixelColor.G - environmentColor.G) * (pixelColor.G - environmentColor.G) +
                (pixelColor.B - environmentColor.B) * (pixelColor.B - environmentColor.B)) > m_nSquaredThreshold) {
              destinationImage.SetPixel(nx, ny, m_EdgeColor);
            }

            boolean = true;
          }

          // Reached only in the last row. The bottom-right pixel meets none of the three cases and
          // is never marked.
          if (nx < width - 1 && !boolean) {
            environmentColor = destinationImage.GetPixel(nx + 1, ny);
            if (((pixelColor.R - environmentColor.R) * (pixelColor.R - environmentColor.R) +
                (pixelColor.G - environmentColor.G) * (pixelColor.G - environmentColor.G) +
                (pixelColor.B - environmentColor.B) * (pixelColor.B - environmentColor.B)) > m_nSquaredThreshold) {
              destinationImage.SetPixel(nx, ny, m_EdgeColor);
            }

            boolean = true;
          }
        }
      }
      sourceImage.Dispose();
      return _bitmap;
    }

    public override object Clone()
    {
        return new ColorEdgeDetection(this);
    }
}
}
