/*
 * Replaces pixels of a bitmap with one colour depending on ColorFunctions.IsMultipleOfGray tested
 * against white with a tolerance of 0. With Remove set, the default, pixels that fail the test are
 * replaced; with Remove cleared, pixels that pass are replaced. The last column is never visited,
 * because the inner loop stops at nWidth - 1.
 */
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class FilterMultiples : BaseImageFilter
    {
        protected Color m_ColorReplace = Color.Transparent;
        protected bool m_bRemove = true;

        /// <summary>
        /// Uses black as the replacement colour; both public constructors leave Remove true.
        /// </summary>
        public FilterMultiples()
        {
            m_ColorReplace = Color.Black;
        }

        public FilterMultiples(Color _colorReplace)
        {
            m_ColorReplace = _colorReplace;
        }

        internal FilterMultiples(FilterMultiples _filterMultiples)
        {
            m_ColorReplace = _filterMultiples.m_ColorReplace;
            m_bRemove = _filterMultiples.m_bRemove;
        }

        public Color ReplaceColor
        {
            get { return m_ColorReplace; }
            set { m_ColorReplace = value; }
        }

        public bool Remove
        {
            get { return m_bRemove; }
            set { m_bRemove = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            FilterMultiplesOfWhite(_bitmap, m_ColorReplace);

            return _bitmap;
        }

        /// <summary>
        /// This overload replaces with black regardless of ReplaceColor.
        /// </summary>
        private void FilterMultiplesOfWhite(UnsafeBitmap bitmap)
        {
            FilterMultiplesOfWhite(bitmap, Color.Black);
        }

        private void FilterMultiplesOfWhite(UnsafeBitmap _bitmap, Color _colorReplace)
        {
            UnsafeBitmap tmp = _bitmap;

            Color whiteColor = Color.FromArgb(255, 255, 255);

            bool bool1 = false;
            bool bool2 = false;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            int y = 0, x = 0;

            for (y = 0; y < nHeigth; y++)
            {
                for (x = 0; x < nWidth - 1; x++)
                {
                    bool1 = false;
                    if (ColorFunctions.IsMultipleOfGray(whiteColor, _bitmap.GetPixel(x, y), 0f))
                        bool1 = true;

                    bool2 = bool1;

                    // Remove only inverts the test result, so just one of the two pixel groups is
                    // changed in any run.
                    if (m_bRemove)
                        bool2 = !bool1;

                    if (bool2)
                    {
                        _bitmap.SetPixel(x, y, _colorReplace);
                    }
                }
            }
        }

        public override object Clone()
        {
            return new FilterMultiples(this);
        }
    }
}
