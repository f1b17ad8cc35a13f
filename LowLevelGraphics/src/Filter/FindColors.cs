/*
 * Keeps or removes a set of colours in a bitmap by replacing pixels in place. In find-only mode,
 * the default, every pixel whose ARGB value is absent from the list is set to the replacement
 * colour; otherwise every pixel whose value is in the list is replaced. Both helpers end by
 * calling Dispose on the bitmap they were given, which is the same object Execute then returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LowLevelGraphics.Filter
{
    public class FindColors : BaseImageFilter
    {
        /// <summary>
        /// By default eight named colours are kept and every other pixel becomes black.
        /// </summary>
        public FindColors() : this(new List<Color> { Color.Red, Color.Green, Color.Yellow, Color.Turquoise, Color.Purple, Color.Blue, Color.Black, Color.White }, Color.Black) { }

        protected bool m_bFindOnly = true;
        protected IEnumerable<Color> m_aColor = null;
        protected Color m_colorToReplaceWith = Color.Transparent;

        public FindColors(IEnumerable<Color> _aColor, Color _colorToReplaceWith) : this(true, _aColor, _colorToReplaceWith) { }

        public FindColors(bool _bFindOnly, IEnumerable<Color> _aColor, Color _colorToReplaceWith)
        {
            m_bFindOnly = _bFindOnly;

            // The sequence is kept by reference and enumerated again by Any for every pixel, so
            // later changes to it affect the next Execute.
            m_aColor = _aColor;
            m_colorToReplaceWith = _colorToReplaceWith;
        }

        internal FindColors(FindColors _findColors)
        {
            // The clone shares the same colour sequence with the original.
            m_aColor = _findColors.m_aColor;
            m_colorToReplaceWith = _findColors.m_colorToReplaceWith;
            m_bFindOnly = _findColors.m_bFindOnly;
        }
        public bool FindOnly
        {
            get { return m_bFindOnly; }
            set { m_bFindOnly = value; }
        }

        public IEnumerable<Color> ColorList
        {
            get { return m_aColor; }
            set { m_aColor = value; }
        }

        public Color ColorToReplaceWith
        {
            get { return m_colorToReplaceWith; }
            set { m_colorToReplaceWith = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_bFindOnly)
            {
                FindOnlyInternal(_bitmap, m_aColor, m_colorToReplaceWith);
            }
            else
            {
                FindNoneOfInternal(_bitmap, m_aColor, m_colorToReplaceWith);
            }

            return _bitmap;
        }

        private static void FindOnlyInternal(UnsafeBitmap _bitmap, IEnumerable<Color> aColor, Color colorToReplaceWith)
        {
            UnsafeBitmap tmp = _bitmap;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            int y = 0, x = 0;

            Color curColor = Color.Transparent;
            for (y = 0; y < nHeigth; y++)
                for (x = 0; x < nWidth; x++)
                {
                    curColor = tmp.GetPixel(x, y);

                    // Colours are compared by their ARGB value, so a named colour matches a pixel
                    // with the same value.
                    if (!aColor.Any(c => c.ToArgb() == curColor.ToArgb()))
                    {
                        // With an empty list Any is false for every pixel, so this mode replaces
                        // the whole image, while FindNoneOfInternal then changes nothing.
                        tmp.SetPixel(x, y, colorToReplaceWith);
                    }
                }

            tmp.Dispose();
        }

        private static void FindNoneOfInternal(UnsafeBitmap _bitmap, IEnumerable<Color> aColor, Color colorToReplaceWith)
        {
            UnsafeBitmap tmp = _bitmap;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            Color curColor = Color.Transparent;

            int y = 0, x = 0;

            for (y = 0; y < nHeigth; y++)
                for (x = 0; x < nWidth; x++)
                {
                    curColor = tmp.GetPixel(x, y);

                    // Same ARGB comparison as in FindOnlyInternal, with the test inverted.
                    if (aColor.Any(c => c.ToArgb() == curColor.ToArgb()))
                    {
                        tmp.SetPixel(x, y, colorToReplaceWith);
                    }
                }

            tmp.Dispose();
        }

        public override object Clone()
        {
            return new FindColors(this);
        }
    }
}
