/*
 * Blurs a copy of the bitmap three times in a row with Gaussian weights 1, 3 and 7, each pass
 * working on the already blurred result. It then runs a per-pixel filter over the original that
 * builds each colour from the absolute channel differences between that pixel and the same pixel
 * of the blurred copy, optionally normalised.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter {
  
  /// <summary>
  /// Difference of Gaussian filter between 2 different Gaussian blurs
  /// </summary>
  public class DifferenceOfGaussian : BaseImageFilter {

    protected bool m_bNormalize = false;

    protected GaussianBlur m_GaussianBlur = new GaussianBlur();

    #region Properties
    public bool Normalize {
      get { return m_bNormalize; }
      set { m_bNormalize = value; }
    }
    #endregion

    #region Constructors
    public DifferenceOfGaussian() {

    }
    internal DifferenceOfGaussian(DifferenceOfGaussian _differenceOfGaussian) {
    
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      UnsafeBitmap bitmapCloned = (UnsafeBitmap)_bitmap.Clone();
      // The blur instance is reused, so each pass overrides the weight left by the previous one.
      m_GaussianBlur.Weight = 1;
      m_GaussianBlur.Execute(bitmapCloned);
      m_GaussianBlur.Weight = 3;
      m_GaussianBlur.Execute(bitmapCloned);
      m_GaussianBlur.Weight = 7;
      m_GaussianBlur.Execute(bitmapCloned);

      Color color = Color.Transparent;
      new PerPixelFilterCoordinates(delegate(int x, int y, Color _color) {
      Color pixColor = bitmapCloned.GetPixel(x, y);
      // The difference of two byte channels lies in 0..255, so FromArgb accepts it. For example,
      // 200 and 150 give 50.
      int red = Math.Abs(_color.R - pixColor.R);
      int green = Math.Abs(_color.G - pixColor.G);
      int blue = Math.Abs(_color.B - pixColor.B);

      if (m_bNormalize) {
        color = ColorFunctions.NormalizeToColor(Color.FromArgb(red, green, blue));
      }
      else {
        color = Color.FromArgb(red, green, blue);
      }

      return color;
      }).Execute(_bitmap);

      return _bitmap;
    }

    public override object Clone() {
      return new DifferenceOfGaussian(this);
    }
  }
}
