/*
 * Combines a low-energy and a high-energy image pixel by pixel. For each image it takes the log of
 * a reference intensity over the pixel value, then mixes the two logs with coefficients set by the
 * attenuation constants and an angle. The result goes into the static Image array and is written
 * back as packed ARGB integers. All parameters are static and shared by every instance, and each
 * Process call overwrites dR and Image.
 */
using System.Drawing;
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// DualEnergy
    /// </summary>
    public class DualEnergy : BaseImageFilter, ITwoSourceFilter
    {
        /// <summary>
        /// Reference intensities, attenuation constants, thickness and angle read by Process. Being
        /// static, a change here affects every instance.
        /// </summary>
        protected static double di0l = 100.0;
        protected static double di0h  = 100.0;
        protected static double dmual = 0.741;
        protected static double dmuah = 0.388;
        protected static double dmubl = 0.423;
        protected static double dmubh = 0.262;
        protected static double dt = 5.0;
        protected static double dangle = 45.0;
        protected static double dR = 1.0;
        protected static double drad = 0.0;
        
        #region Fields
        protected static double[] Image = null;
        #endregion

        #region Constructors
        public DualEnergy() {

        }
        internal DualEnergy(DualEnergy _dualEnergy) {
        
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            // The clone is passed as the source and receives the result; _bitmap is returned as it
            // was.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

    public UnsafeBitmap Process(UnsafeBitmap _bitmap, UnsafeBitmap bmp)
    {        
      int width = _bitmap.Width;
      int height = _bitmap.Height;
      int length = width * height;

      // With the defaults, IOL = 100·e^(0.741·5) ≈ 4066 and IOH = 100·e^1.94 ≈ 696.
      double IOL = di0l * Math.Exp(dmual * dt);
      double IOH = di0h * Math.Exp(dmuah * dt);
      // 0.388·0.423 − 0.262·0.741 ≈ −0.030, the determinant that divides both mixing coefficients.
      dR = dmuah * dmubl - dmubh * dmual;

      double angle = dangle * Math.PI / 180.0;
      
      UnsafeBitmap b = new UnsafeBitmap(_bitmap);
      object[] o = b.GetPixels(x => x);
      double[] pixelsDouble = Array.ConvertAll(o, Convert.ToDouble);
      Image = pixelsDouble;

      // The low energy comes from the first picture, the high energy from the second.
      double[] il = (double[])pixelsDouble.Clone();
      double[] ih = Array.ConvertAll(bmp.GetPixels(x => x), Convert.ToDouble);

      double[] pl = new double[length];
      double[] ph = new double[length];

      int nx = 0;
      int ny = 0;

      //gets values for (*)
      for (ny=0; ny < length; ny++) {
        // A zero pixel value makes the quotient infinite, and its log infinite as well.
        pl[ny] = Math.Log(IOL / il[ny]);
        ph[ny] = Math.Log(IOH / ih[ny]);        
      }

      for (ny = 0; ny < length; ny++) {        
        // At 45° the coefficients come to about 7.49 for the high-energy log and −2.97 for the
        // low-energy log. The sum is narrowed to float before being stored.
        Image[ny] = (float)(((dmubl * Math.Cos(angle) - dmual * Math.Sin(angle)) / dR) * ph[ny] + ((dmuah * Math.Sin(angle) - dmubh * Math.Cos(angle)) / dR) * pl[ny]);
        
      }
      

      int nHeight = b.Height;
      int nWidth = b.Width;
      int counter = 0;

      // counter advances in row-major order, so Image must hold the pixels row by row.
      for (ny = 0; ny < nHeight; ny++) {
        for (nx = 0; nx < nWidth; nx++) {
          // FromArgb(int) reads the value as a packed 32-bit ARGB colour, not as a grey level.
          b.SetPixel(nx, ny, Color.FromArgb((int)Image[counter]));
          counter++;
        }
      }

      // b wraps _bitmap: disposing it writes the pixels back into the bitmap returned.
      b.Dispose();

      return _bitmap;
    }

    public override object Clone() {
      return new DualEnergy(this);
    }
  }
}
