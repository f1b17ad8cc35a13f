/*
 * Converts the bitmap to grey, then counts how often each absolute grey difference occurs between
 * an interior pixel and its eight neighbours. It then replaces every pixel with the count stored
 * for its own grey value, clamped to 255. Border pixels are left out of the counting but are still
 * rewritten.
 */
using System;

namespace LowLevelGraphics.Filter {
  public class EnergyMap : BaseImageFilter {

    #region Constructors
    public EnergyMap() {

    }
    internal EnergyMap(EnergyMap _energyMap) {
    
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      GrayScale gray = new GrayScale();
      gray.Execute(_bitmap);

      int imageWidth = _bitmap.Width;
      int imageHeight = _bitmap.Height;

      int centerY = 0;
      int centerX = 0;
      System.Drawing.Color testColor = System.Drawing.Color.Transparent;
      int centerColor = 0;
      int surroundColor = 0;
      // Histogram indexed by the absolute grey difference between a centre pixel and one
      // neighbour.
      int[] count = new int[256];
      System.Drawing.Color[] surroundPixels = new System.Drawing.Color[8];

      for (centerY = 1; centerY < imageHeight - 1; centerY++) {
        for (centerX = 1; centerX < imageWidth - 1; centerX++) {
          testColor = _bitmap.GetPixel(centerX, centerY);
          centerColor = ColorFunctions.Gray(testColor);

          // The array is passed in and returned, so one buffer serves every centre pixel.
          surroundPixels = Segmentation.GetEnvironmentPixelColorArray(_bitmap, centerX, centerY, Definitions.EnvironmentPointListClockwise, surroundPixels);

          foreach (System.Drawing.Color surroundColors in surroundPixels) {
            surroundColor = ColorFunctions.Gray(surroundColors);

            surroundColor = Math.Abs(centerColor - surroundColor);
            count[surroundColor] = count[surroundColor] + 1;

          }
        }
      }

      int color = 0;

      for (centerY = 0; centerY < imageHeight; centerY++) {
        for (centerX = 0; centerX < imageWidth; centerX++) {
          testColor = _bitmap.GetPixel(centerX, centerY);
          color = count[ColorFunctions.Gray(testColor)];
          // A count of 1000 becomes 255. Images smaller than 3×3 produce no counts, so every pixel
          // becomes 0.
          _bitmap.SetGrayPixel(centerX, centerY, ImageMath.Clamp(color, 0, 255));
        }
      }

      return _bitmap;
    }

    public override object Clone() {
      return new EnergyMap(this);
    }
  }

}
