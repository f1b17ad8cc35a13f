using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Compares two pictures pixel by pixel and returns a new black and white picture: with
    /// <code>new SameColorValues(true)</code> the pixels of equal colour are white, with false the
    /// pixels that differ are white (the motion mask MotionDetection uses).
    /// </summary>
    public class SameColorValues : ITwoSourceFilter
    {
        protected bool m_bSame = true;

        public SameColorValues(bool _bSame)
        {
            m_bSame = _bSame;
        }

        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int nWidth = _bitmap1.Width;
            int nHeight = _bitmap1.Height;
            UnsafeBitmap retImage = new UnsafeBitmap(Definitions.Black, new Size(nWidth, nHeight));

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    bool bSame = _bitmap1.GetPixel(x, y).ToArgb() == _bitmap2.GetPixel(x, y).ToArgb();
                    if (bSame == m_bSame)
                    {
                        retImage.SetPixel(x, y, Definitions.White);
                    }
                }
            }
            return retImage;
        }
    }
}
