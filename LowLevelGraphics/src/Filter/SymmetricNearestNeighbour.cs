/*
 * Smooths in place by symmetric nearest neighbours. For each pixel, every pair of pixels mirrored
 * through it inside the window contributes whichever member is closer in colour to the centre. The
 * pixel becomes the average of those picks. Colours are read from a clone, so already smoothed
 * pixels never feed later ones.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter {
  /// <summary>
  /// SymmetricNearestNeighbour
  /// </summary>
  public class SymmetricNearestNeighbour : BaseImageFilter {

    /// <summary>
    /// Window size; offsets run from −Size/2 to Size/2.
    /// </summary>
    protected int m_nSize = 3;

    #region Properties
    public int Size {
      get { return m_nSize; }
      set { m_nSize = value; }
    }
    #endregion

    #region Constructors
    public SymmetricNearestNeighbour() {

    }
    public SymmetricNearestNeighbour(int _nSize) {
      m_nSize = _nSize;
    }
    internal SymmetricNearestNeighbour(SymmetricNearestNeighbour _symmetricNearestNeighbour) {

    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      UnsafeBitmap sourceImage = (UnsafeBitmap)_bitmap.Clone();
      UnsafeBitmap destinationImage = _bitmap;
      int width = _bitmap.Width;
      int height = _bitmap.Height;

      int minOffsetX = -(m_nSize/2);
      int maxOffsetX = (m_nSize/2);

      int minOffsetY = -(m_nSize/2);
      int maxOffsetY = (m_nSize/2);

      for (int nx=0;nx<width;nx++) {
        for (int ny=0;ny<height;ny++) {
          
          int sumRed =0;
          int sumGreen =0;
          int sumBlue =0;
          int sumPixels = 0;

          // ox stops before maxOffsetX, and the (ox < 0 || oy < 0) test drops the mirrored half,
          // so each opposite pair is visited once. Size 3 gives 4 pairs and size 5 gives 12.
          for (int ox=minOffsetX;ox<maxOffsetX;ox++) {
            int newx1 = nx + ox;
            int newx2 = nx - ox;
            // A pair counts only when both mirrored positions lie inside the image.
            if (newx1 >=0 && newx1 < destinationImage.Width && newx2 >=0 && newx2 < destinationImage.Width) {
              for (int oy=minOffsetY;oy<=maxOffsetY;oy++) {
                int newy1 = ny + oy;
                int newy2 = ny - oy;
                if ((ox < 0 || oy < 0) && newy1 >=0 && newy1 < destinationImage.Height && newy2 >=0 && newy2 < destinationImage.Height) {
                  Color centerPixel = sourceImage.GetPixel(nx,ny);
                  Color newPixel1 = sourceImage.GetPixel(newx1, newy1);
                  Color newPixel2 = sourceImage.GetPixel(newx2, newy2);

                  // On equal distance the second member, on the opposite side, is taken.
                  if (ColorFunctions.DistanceSquared(centerPixel, newPixel1) < ColorFunctions.DistanceSquared(centerPixel, newPixel2)) {
                    sumRed +=newPixel1.R;
                    sumGreen +=newPixel1.G;
                    sumBlue +=newPixel1.B;
                  }
                  else {
                    sumRed +=newPixel2.R;
                    sumGreen +=newPixel2.G;
                    sumBlue +=newPixel2.B;
                  }
                  sumPixels ++;
                }
              }
            }
          }

          // A pixel without a valid pair inside the image (a corner, or a size below 2) keeps
          // its colour.
          if (sumPixels == 0) continue;
          // Integer averages truncate; a red sum of 11 over 4 pairs gives 2.
          Color newColor = Color.FromArgb(sumRed/sumPixels, sumGreen/sumPixels, sumBlue/sumPixels);
          destinationImage.SetPixel(nx, ny, newColor);
        }
      }

      return destinationImage;
    }

    public override object Clone() {
        return new SymmetricNearestNeighbour(this);
    }
  }
}
