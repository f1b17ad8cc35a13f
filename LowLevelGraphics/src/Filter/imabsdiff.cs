/*
 * Computes the absolute difference of two bitmaps pixel by pixel, either per RGB channel or on
 * gray values, and writes the result into the first bitmap. The constructor picks the gray-value
 * mode. Process chooses the matching per-pixel function once through a delegate and then applies
 * it at every position. Execute pairs the input with its own clone, stores the result in the clone
 * and returns that, leaving the input's pixels unchanged.
 */
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    ///
    /// </summary>
    public class imabsdiff : BaseImageFilter, ITwoSourceFilter
    {
        #region Construction
        public imabsdiff()
        {
            M_PROCESSING_MODE = PROCESSING_MODE.GrayValue;
        }

        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_anaglyph"></param>
        internal imabsdiff(imabsdiff _anaglyph)
            : base()
        {
            M_PROCESSING_MODE = _anaglyph.M_PROCESSING_MODE;
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bmpSourceLeft"></param>
        /// <param name="_bmpSourceRight"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bmpSourceLeft, UnsafeBitmap _bmpSourceRight)
        {
            int nImageRowIndex = 0;
            int nImageColIndex = 0;
            // Height comes from the left bitmap and width from the right one, so each bitmap must
            // cover both sizes.
            int nHeight = _bmpSourceLeft.Height;
            int nWidth = _bmpSourceRight.Width;

            ColorCalculationDelegate CCD = null;

            // Both gray modes share one function. Any other mode value leaves CCD null, and the
            // first pixel call then throws a NullReferenceException.
            switch (M_PROCESSING_MODE)
            {
                case PROCESSING_MODE.GrayColor:
                case PROCESSING_MODE.GrayValue:
                    CCD = GrayAbsDiff;
                    break;
                case PROCESSING_MODE.Color:
                    CCD = ColorAbsDiff;
                    break;
            }

            System.Drawing.Color cSourceLeft = System.Drawing.Color.Transparent;
            System.Drawing.Color cSourceRight = System.Drawing.Color.Transparent;

            for (nImageRowIndex = 0; nImageRowIndex < nHeight; nImageRowIndex++)
            {
                for (nImageColIndex = 0; nImageColIndex < nWidth; nImageColIndex++)
                {
                    cSourceLeft = _bmpSourceLeft.GetPixel(nImageColIndex, nImageRowIndex);
                    cSourceRight = _bmpSourceRight.GetPixel(nImageColIndex, nImageRowIndex);
                    // Overwriting the left pixel is fine here because it has already been read and
                    // no later position reads it again.
                    _bmpSourceLeft.SetPixel(nImageColIndex, nImageRowIndex, CCD(cSourceLeft, cSourceRight));
                }
            }

            return _bmpSourceLeft;
        }

        protected delegate System.Drawing.Color ColorCalculationDelegate(System.Drawing.Color color1, System.Drawing.Color color2);

        protected System.Drawing.Color ColorAbsDiff(System.Drawing.Color _color1, System.Drawing.Color _color2)
        {
            // Works per channel: (200, 50, 10) against (100, 80, 10) gives (100, 30, 0), always
            // fully opaque.
            return System.Drawing.Color.FromArgb(System.Math.Abs(_color1.R - _color2.R), System.Math.Abs(_color1.G - _color2.G), System.Math.Abs(_color1.B - _color2.B));
        }

        protected System.Drawing.Color GrayAbsDiff(System.Drawing.Color _color1, System.Drawing.Color _color2)
        {
            // One absolute gray difference is copied into all three channels, so the result is
            // always a shade of gray.
            int nResultAbsDiff = System.Math.Abs(ColorFunctions.Gray(_color1) - ColorFunctions.Gray(_color2));
            return System.Drawing.Color.FromArgb(nResultAbsDiff, nResultAbsDiff, nResultAbsDiff);
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new imabsdiff(this);
        }
    }
}
