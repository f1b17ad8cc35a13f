using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extracts the contour of the image.
    /// </summary>
    /// <remarks>
    /// Extracts the contour of the image by smoothing the image and dilating the difference between
    /// both.
    /// 
    /// Formula:
    /// <br>
    /// 		<blockquote>source - (smooth &gt; dilate)</blockquote><br>
    /// You could scale the resulting difference by divisor to get smoother and more detailed results.
    /// </remarks>
    public class Contour : BaseImageFilter
    {
        protected Smooth m_Smooth = new Smooth();
        protected Dilate m_Dilate = new Dilate();
        protected ITwoSourceFilter m_Sub = new Sub();

        public Contour()
        {
        }

        internal Contour(Contour _contour)
        {
            m_Smooth = _contour.m_Smooth;
            m_Dilate = _contour.m_Dilate;
        }

        /// <summary>
        /// Gets or sets the smooth.
        /// </summary>
        /// <value>The smooth.</value>
        public Smooth Smooth
        {
            get { return m_Smooth; }
            set { m_Smooth = value; }
        }

        /// <summary>
        /// Gets or sets the dilate.
        /// </summary>
        /// <value>The dilate.</value>
        public Dilate Dilate
        {
            get { return m_Dilate; }
            set { m_Dilate = value; }
        }


        /// <summary>
        /// Execut the Contour filter on the given bitmap
        /// </summary>
        /// <param name="_bitmap">The bitmap to be filtered.</param>
        /// <returns>The unsafe bitmap converted by this filter.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Smooth and dilate run on a clone so the source pixels stay available for the
            // subtraction.
            UnsafeBitmap _tempBitmap = (UnsafeBitmap)_bitmap.Clone();
            m_Smooth.Execute(_tempBitmap);
            m_Dilate.Execute(_tempBitmap);

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;

            int j = 0;
            int i = 0;
            Color colsrc;
            Color coltemp;

            for (j = 0; j < nHeight; j++)
            {
                for (i = 0; i < nWidth; i++)
                {
                    colsrc = _bitmap.GetPixel(i, j);
                    coltemp = _tempBitmap.GetPixel(i, j);
                    // Source minus smoothed and dilated copy per channel, clamped at 0; where the
                    // copy is brighter the result is black.
                    _bitmap.SetPixelDirect(i, j, (byte)ImageMath.Clamp(colsrc.R - coltemp.R, 0, 255), (byte)ImageMath.Clamp(colsrc.G - coltemp.G, 0, 255), (byte)ImageMath.Clamp(colsrc.B - coltemp.B, 0, 255));
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new Contour(this);
        }
    }
}
