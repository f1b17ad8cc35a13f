/*
 * Builds a gradient-magnitude image. For each pixel it takes per-channel differences between the
 * neighbours on either side, vertically and horizontally, and sums their squares. It takes the
 * root, clamps to 255 and writes the value into three bytes of a new bitmap of the same size. The
 * source is walked with raw pointers row by row, skipping the stride padding after each row. The
 * result is then copied into the bitmap passed in, which is returned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter {
  

  /// <summary>
  /// EdgeEnergyMap
  /// </summary>
  public class EdgeEnergyMap : BaseImageFilter {

    #region Constructors
    public EdgeEnergyMap() {

    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      _bitmap = CalculateEnergyMatrix(_bitmap);
      return _bitmap;
    }

    /// <summary>
    /// The first three bytes of each pixel are read as channels, so the pixel format needs at least
    /// three bytes per pixel.
    /// </summary>
    public unsafe UnsafeBitmap CalculateEnergyMatrix(UnsafeBitmap _bitmap) {
      BitmapData srcData = _bitmap.BitmapData;
      IntPtr Scan0Source = srcData.Scan0;
      int strideSource = srcData.Stride;

      UnsafeBitmap energyMatrix = new Bitmap(_bitmap.Width, _bitmap.Height);

      BitmapData dstData = energyMatrix.BitmapData;
      IntPtr Scan0Dest = dstData.Scan0;
      int strideDest = dstData.Stride;

      int bitsPerPixel = _bitmap.BytesPerPixelCount;

      byte* src = (byte*)(void*)Scan0Source;
      // Bytes of pixel data in one row. The remainder of the stride is padding, skipped after each
      // row.
      int nOffsetSource = _bitmap.Width * bitsPerPixel;
      int nOffsetSourcePixelStride = strideSource - nOffsetSource;

      byte* dst = (byte*)(void*)Scan0Dest;
      int nOffsetDest = energyMatrix.Width * bitsPerPixel;
      int nOffsetDestPixelStride = strideDest - nOffsetDest;

      int nx = 0;
      int ny = 0;
      int r = 0;
      int g = 0;
      int b = 0;
      int blue = 0;
      int green = 0;
      int red = 0;
      byte sumValue;

      double vertValue1 = 0;
      double horiValue2 = 0;


      int bitmapHeight = _bitmap.Height;
      int bitmapWidth = _bitmap.Width;


      // Here nx counts rows and ny columns. Both pointers advance one pixel per inner step.
      for (nx = 0; nx < bitmapHeight; nx++) {
        for (ny = 0; ny < bitmapWidth; ny++) {
          
          #region Vertical Values
          int xVert = 0;
          int yVert = 0;
          
          // On the top row the pair shifts one row down (this pixel minus the one below). On the
          // bottom row it shifts one row up (the one above minus this pixel).
          if (nx == 0) {
          xVert = strideSource;
          }
          else if (nx == bitmapHeight - 1) {
          yVert = -strideSource;
          }

          // The vertical difference is held in b, g and r, apart from the horizontal values below.
          b = src[-strideSource + xVert] - src[strideSource + yVert];
          g = src[-strideSource + 1 + xVert] - src[strideSource + 1 + yVert];
          r = src[-strideSource + 2 + xVert] - src[strideSource + 2 + yVert];
          #endregion

          #region Horizontal Values

          int xHoriz = 0;
          int yHoriz = 0;

          if (ny == 0) {
            xHoriz = bitsPerPixel;
          }
          else if (ny == bitmapWidth - 1) {
            yHoriz = -bitsPerPixel;
          }

          // Offsets follow the pixel step. At ny == 0 the pixel is shifted by one step,
          // giving src[0] - src[bitsPerPixel].
          blue = src[-bitsPerPixel + xHoriz] - src[bitsPerPixel + yHoriz];
          red = src[-bitsPerPixel + 1 + xHoriz] - src[bitsPerPixel + 1 + yHoriz];
          green = src[-bitsPerPixel + 2 + xHoriz] - src[bitsPerPixel + 2 + yHoriz];

          #endregion

          // For example, vertical differences (30, 40, 0) with no horizontal difference give √2500
          // = 50. Any total above 65025 clamps to 255.
          vertValue1 = PythagoreanAdd(blue, red, green);
          horiValue2 = PythagoreanAdd(b,g, r);
          // The square root of the summed squares is clamped to 255 and cast to byte.
          sumValue = (byte)Math.Min(255.0, Math.Sqrt(vertValue1+horiValue2));
          *dst = sumValue;
          *(dst + 1) = sumValue;
          *(dst + 2) = sumValue;

          src += bitsPerPixel;
          dst += bitsPerPixel;
        }
        src += nOffsetSourcePixelStride;
        dst += nOffsetDestPixelStride;
      }

      // Copying back keeps _bitmap as the returned object; the temporary bitmap is unlocked
      // afterwards.
      BitmapFunctions.Copy(energyMatrix, _bitmap);
      energyMatrix.UnlockImage();
      return _bitmap;
    }

    /// <summary>
    /// Returns the sum of squares without a root. The root is taken once over both sums.
    /// </summary>
    private double PythagoreanAdd(int a, int b, int c) {
      return a * a + b * b + c * c;
    }

    public override object Clone() {
      return new EdgeEnergyMap();
    }
  }
}
