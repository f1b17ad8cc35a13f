/*
 * Smooths while keeping edges. For each pixel it examines four overlapping square blocks that meet
 * at the pixel, picks the block with the smallest colour spread and writes that block's mean
 * colour. Reads come from a clone, and writes go through a wrapper around the bitmap passed in,
 * which is returned.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter {
  /// <summary>
  /// Kuwahara
  /// </summary>
  public class Kuwahara : BaseImageFilter {

    /// <summary>
    /// Window size. Each quadrant spans Size/2 + 1 pixels per side, so 3 gives 2×2 blocks, 5 gives
    /// 3×3 and 4 behaves like 5. At 1 or less only the centre remains, so the pixel keeps its
    /// colour.
    /// </summary>
    protected int m_nSize = 3;

    #region Constructors
    public Kuwahara() {
      
    }
    public Kuwahara(int _nSize) {
      m_nSize = _nSize;
    }
    internal Kuwahara(Kuwahara _kuwahara) {
      m_nSize = _kuwahara.m_nSize;
    }
    #endregion

    #region Properties
    public int Size {
      get { return m_nSize; }
      set { m_nSize = value; }
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      UnsafeBitmap sourceImage = (UnsafeBitmap)_bitmap.Clone();

      UnsafeBitmap source = new UnsafeBitmap(sourceImage);
      UnsafeBitmap destination = new UnsafeBitmap(_bitmap);
      
      int height = source.Height;
      int width = source.Width;

      int[] offsetXQuadrant;
      int[] offsetXQuadrant_2;
      int[] offsetYQuadrant;
      int[] offsetYQuadrant_2;

      // Quadrant 0 reaches up-left, 1 up-right, 2 down-left and 3 down-right. Entries not set stay
      // 0.
      offsetXQuadrant = new int[4];
      offsetXQuadrant[0] = -(m_nSize / 2);
      offsetXQuadrant[2] = -(m_nSize / 2);

      offsetXQuadrant_2 = new int[4];
      // The upper bounds are inclusive, so for size 3 each quadrant covers offsets -1 to 0 or
      // 0 to 1, a block that includes the centre pixel.
      offsetXQuadrant_2[1] = (m_nSize / 2);
      offsetXQuadrant_2[3] = (m_nSize / 2);

      offsetYQuadrant = new int[4];
      offsetYQuadrant[0] = -(m_nSize / 2);
      offsetYQuadrant[1] = -(m_nSize / 2);

      offsetYQuadrant_2 = new int[4];
      offsetYQuadrant_2[2] = (m_nSize / 2);
      offsetYQuadrant_2[3] = (m_nSize / 2);

      int nx = 0;
      int ny = 0;

      int[] red; 
      int[] green; 
      int[] blue;
      int[] counter;

      int[] topR; 
      int[] topG; 
      int[] topB;

      int[] botR; 
      int[] botG; 
      int[] botB;
      
      int quadrant;
      int ox, oy;
      int newx, newy;
      Color pixel = Color.Transparent;
      int dev;
      int minDev = 10000;
      int q = 0;


      for (nx = 0; nx < width; nx++) {
        for (ny = 0; ny < height; ny++) {

          // Sums, counts and extremes are fresh for every pixel, so nothing carries over from the
          // previous one.
          red = new int[4];
          green = new int[4];
          blue = new int[4];
          counter = new int[4];

          topR = new int[4];
          topG = new int[4];
          topB = new int[4];
          // Minimums start at 255 and maximums at 0, so the first sample sets both.
          botR = new int[] { 255, 255, 255, 255 };
          botG = new int[] { 255, 255, 255, 255 };
          botB = new int[] { 255, 255, 255, 255 };

          for (quadrant = 0; quadrant < 4; quadrant++) {
            for (ox = offsetXQuadrant[quadrant]; ox <= offsetXQuadrant_2[quadrant]; ox++) {
              newx = nx + ox;
              // Samples outside the image are skipped, so border quadrants average fewer pixels.
              if (newx >= 0 && newx < width) {
                for (oy = offsetYQuadrant[quadrant]; oy <= offsetYQuadrant_2[quadrant]; oy++) {
                  newy = ny + oy;
                  if (newy >= 0 && newy < height) {
                  pixel = source.GetPixel(newx, newy);

                  red[quadrant] += pixel.R;
                  green[quadrant] += pixel.G;
                  blue[quadrant] += pixel.B;

                  // Each sample is compared against both the maximum and the minimum.
                  if (pixel.R > topR[quadrant])
                    topR[quadrant] = pixel.R;
                  if (pixel.R < botR[quadrant])
                    botR[quadrant] = pixel.R;

                  if (pixel.G > topG[quadrant])
                    topG[quadrant] = pixel.G;
                  if (pixel.G < botG[quadrant])
                    botG[quadrant] = pixel.G;

                  if (pixel.B > topB[quadrant])
                    topB[quadrant] = pixel.B;
                  if (pixel.B < botB[quadrant])
                    botB[quadrant] = pixel.B;

                  counter[quadrant]++;
                  }
                }
              }
            }
          }

          q = 0;
          minDev = 10000;

          for (quadrant = 0; quadrant < 4; quadrant++) {
            // Spread is the sum of the max−min ranges of the three channels, at most 765.
            dev = topR[quadrant] - botR[quadrant] + (topG[quadrant] - botG[quadrant]) + (topB[quadrant] - botB[quadrant]);
            // Strict less-than keeps the lower quadrant on a tie. Since minDev starts above 765
            // and every quadrant contains the centre pixel, a quadrant is always chosen and
            // counter[q] is never 0.
            if (dev < minDev && counter[quadrant] > 0) {
              q = quadrant;
              minDev = dev;
            }
          }

          // Integer division truncates the mean; a red sum of 11 over 4 samples gives 2.
          Color pixelColor = Color.FromArgb(red[q] / counter[q], green[q] / counter[q], blue[q] / counter[q]);
          destination.SetPixel(nx, ny, pixelColor);
        }
      }
      destination.Dispose();
      source.Dispose();

      return _bitmap;
    }

    public override object Clone() {
      return new Kuwahara(this);
    }
  }
}
