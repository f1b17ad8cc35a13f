using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// "Inverse multiply" (screen): both pictures are inverted, multiplied and the product inverted
    /// again, 255 - (255 - s) * (255 - d) / 255 per channel. The result is
    /// never darker than either source; one source gives a brighter picture.
    /// </summary>
    public class UmgekehrtMultiplizieren : BaseImageFilter, ITwoSourceFilter
    {
        public UmgekehrtMultiplizieren()
        {
        }

        internal UmgekehrtMultiplizieren(UmgekehrtMultiplizieren _umgekehrtMultiplizieren)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        /// Writes the result into _bitmapDest and returns it.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            Color cSource = Color.Transparent;
            Color cDest = Color.Transparent;

            int nHeight = _bitmapSource.Height;
            int nWidth = _bitmapSource.Width;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    cSource = _bitmapSource.GetPixel(x, y);
                    cDest = _bitmapDest.GetPixel(x, y);

                    int nR = 255 - ((255 - cSource.R) * (255 - cDest.R) / 255);
                    int nG = 255 - ((255 - cSource.G) * (255 - cDest.G) / 255);
                    int nB = 255 - ((255 - cSource.B) * (255 - cDest.B) / 255);

                    _bitmapDest.SetPixel(x, y, Color.FromArgb(nR, nG, nB));
                }
            }
            return _bitmapDest;
        }

        public override object Clone()
        {
            return new UmgekehrtMultiplizieren(this);
        }
    }
}
