/*
 * Blends two bitmaps pixel by pixel and writes the combined value into the second one. Execute
 * only forwards to the base filter, so the blending runs only when Process is called with both
 * images. Process loops over the first image's width and height and reads alpha and RGB from the
 * matching pixels of both images. It derives a composite alpha and packed colors, then stores the
 * mix in the second bitmap, which it also returns.
 */
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Description of AlphaBlending.
    /// </summary>
    public class AlphaBlending : BaseImageFilter, ITwoSourceFilter
    {
        #region Construction
        /// <summary>
        ///
        /// </summary>
        public AlphaBlending()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_alphaBlending"></param>
        internal AlphaBlending(AlphaBlending _alphaBlending)
            : base()
        {
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap1"></param>
        /// <param name="_bitmap2"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            // Width and height come from the first bitmap only, so the second must be at least as
            // large for GetPixelDirect and SetPixelDirect to stay inside it.
            int nX = _bitmap1.Width;
            int nY = _bitmap1.Height;

            UnsafeBitmap bmBack = (UnsafeBitmap)_bitmap2.Clone();

            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    byte Source = 0;
                    byte SourceR = 0;
                    byte SourceG = 0;
                    byte SourceB = 0;

                    byte Dest = 0;
                    byte DestR = 0;
                    byte DestG = 0;
                    byte DestB = 0;

                    // The first out value of each pixel serves as its alpha in the formulas below,
                    // and the other three carry its red, green and blue.
                    _bitmap1.GetPixelDirect(x, y, out Source, out SourceR, out SourceG, out SourceB);
                    _bitmap2.GetPixelDirect(x, y, out Dest, out DestR, out DestG, out DestB);

                    byte RC = 0;
                    byte GC = 0;
                    byte BC = 0;

                    byte alphaSource = 0;
                    // Composite alpha on the 0..255 scale, computed in int arithmetic before the
                    // cast: Source 128 over Dest 255 gives 128 + 255 * 127 / 255 = 255.
                    byte alpha = (byte)(Source + Dest * (255 - Source) / 255);

                    int colorBackdrop = ColorFunctions.ToIntRGB(DestR, DestG, DestB);
                    int color = ColorFunctions.ToIntRGB(SourceR, SourceG, SourceB);

                    int alphaBlend = 1 - (Source / Dest / colorBackdrop) + Source / alpha * ((1 - Dest) * color + Dest * Blend(colorBackdrop, color));

                    // FromArgb with a single int reads it as a packed ARGB value.
                    _bitmap2.SetPixelDirect(x, y, System.Drawing.Color.FromArgb(alphaBlend));

                }
            }
            return _bitmap2;
        }

        private int Blend(int colorBackdrop, int color)
        {
            return -1;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new AlphaBlending(this);
        }
    }
}
