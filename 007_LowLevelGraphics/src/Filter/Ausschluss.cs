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
            // About 1/508. It maps the combined value back to roughly -255 to 255, and the sign is
            // flipped when building the colour.
            float f1SubValues = 0.001968504f; // 256 mid value / x  mid = + -128 = 0 ... f * x 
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
                    // For example, 255 and 255 give 510 - 130050 = -129540. Multiplied by the
                    // factor this is about -255, and after negation the result is 255.
                    red = red + redColor - 2 * red * redColor;
                    green = green + greenColor - 2 * green * greenColor;
                    blue = blue + blueColor - 2 * blue * blueColor;

                    red *= f1SubValues;
                    green *= f1SubValues;
                    blue *= f1SubValues;
                    colorSource = Color.FromArgb ( (int) -red, (int) -green, (int) -blue );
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
