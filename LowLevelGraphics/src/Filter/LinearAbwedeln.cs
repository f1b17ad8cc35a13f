/*
 * Combines each channel of a source and a destination bitmap as (source + destination) / Divisor
 * and writes the result into the destination. Execute passes a clone of the bitmap as source, so
 * each channel becomes 2v / Divisor; with the default 2.5 that is 0.8v, e.g. 200 becomes 160.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class LinearAbwedeln : BaseImageFilter, ITwoSourceFilter
    {
        /// <summary>
        /// Below 2, the sum of two channels can exceed 255, which Color.FromArgb rejects; 2.5 keeps
        /// the maximum at 510 / 2.5 = 204.
        /// </summary>
        protected float m_fDivisior = 2.5f;

        public LinearAbwedeln()
        {
        }

        internal LinearAbwedeln(LinearAbwedeln _linearAbwedeln)
        {
            m_fDivisior = _linearAbwedeln.m_fDivisior;
        }

        public float Divisor
        {
            get { return m_fDivisior; }
            set { m_fDivisior = value; }
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            this.Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        #region ITwoSourceFilter Members

        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            UnsafeBitmap bmpSrc = _bitmapSource;
            UnsafeBitmap bmpDst = _bitmapDest;

            Color c = Color.Transparent;
            Color d = Color.Transparent;

            int x = 0;
            int y = 0;

            int height = bmpSrc.Height;
            int width = bmpSrc.Width;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    c = bmpSrc.GetPixel(x, y);
                    d = bmpDst.GetPixel(x, y);
                    d = Color.FromArgb((int)((c.R + d.R) / m_fDivisior), (int)((c.G + d.G) / m_fDivisior), (int)((c.B + d.B) / m_fDivisior));
                    bmpDst.SetPixel(x, y, d);
                }

            }

            // Process disposes both arguments, including the destination it returns.
            bmpSrc.Dispose();
            bmpDst.Dispose();
            return _bitmapDest;
        }

        #endregion

        #endregion

        public override object Clone()
        {
            return new LinearAbwedeln(this);
        }
    }
}
