#region using
using System.Drawing;
using System.Linq;
using LowLevelGraphics.Extensions;
#endregion

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Removes any matching value from a second image
    /// You have to pass two bitmaps
    /// </summary>
    public class Ausschluss : BaseImageFilter, ITwoSourceFilter
    {
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Ausschluss ()
        {
        }

        internal Ausschluss ( Ausschluss _ausschluss )
        {
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // With one source, the bitmap is combined with its own clone.
            Process ( (UnsafeBitmap) _bitmap.Clone(), _bitmap );
            return _bitmap;
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmapSource"></param>
        /// <param name="_bitmapDest"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap source = _bitmapSource;
            UnsafeBitmap dest = _bitmapDest;
            Color colorSource = Color.Transparent;
            Color colorDest = Color.Transparent;
            int x = 0;
            int y = 0;
            int pixelY = source.Height;
            int pixelX = source.Width;

            for ( y = 0 ; y < pixelY; y++ )
            {
                for ( x = 0 ; x < pixelX; x++ )
                {
                    colorSource = source.GetPixel ( x, y );
                    colorDest = dest.GetPixel ( x, y );

                    float red = colorSource.R;
                    float green = colorSource.G;
                    float blue = colorSource.B;
                    float redColor = colorDest.R;
                    float greenColor = colorDest.G;
                    float blueColor = colorDest.B;
                    // For example, 255 and 255 give 510 - 510 = 0, and 0 and 255 give 255.
                    red = red + redColor - 2 * red * redColor / 255;
                    green = green + greenColor - 2 * green * greenColor / 255;
                    blue = blue + blueColor - 2 * blue * blueColor / 255;

                    colorSource = Color.FromArgb ( (int) red, (int) green, (int) blue );
                    dest.SetPixel ( x, y,colorSource);
                }
            }

            // Both inputs are disposed here, including _bitmapDest, which is still returned.
            source.Dispose ();
            dest.Dispose ();

            return _bitmapDest;
            
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new Ausschluss ( this );
        }
        #endregion
    }
}
