/*
 * Replaces pixels of a bitmap in place by one of two rules, chosen at each Execute. If all three
 * channel intervals are set, a pixel is replaced when its red, green and blue each fall in their
 * ByteInterval; otherwise a pixel is replaced when its ARGB value matches none of the colours in
 * ColorList. The rules work in opposite senses: the intervals select what is changed, the list
 * selects what is kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
    public class FindOnly : BaseImageFilter
    {
        protected IEnumerable<Color> m_aColor = null;
        protected Color m_ColorToReplaceWith = Color.Transparent;

        protected ByteInterval m_ByteIntervalR = null;
        protected ByteInterval m_ByteIntervalG = null;
        protected ByteInterval m_ByteIntervalB = null;

        /// <summary>
        /// Leaves the colour list null and the replacement colour transparent, so matching pixels
        /// become Color.Transparent unless ColorToReplaceWith is set.
        /// </summary>
        public FindOnly(ByteInterval _byteIntervalR, ByteInterval _byteIntervalG, ByteInterval _byteIntervalB)
        {
            m_ByteIntervalR = _byteIntervalR;
            m_ByteIntervalG = _byteIntervalG;
            m_ByteIntervalB = _byteIntervalB;
        }

        /// <summary>
        /// By default black and white are kept and everything else turns red.
        /// </summary>
        public FindOnly() : this(new List<Color> { Color.Black, Color.White }, Color.Red) { }

        public FindOnly(IEnumerable<Color> aColor, Color colorToReplaceWith)
        {
            m_aColor = aColor;
            m_ColorToReplaceWith = colorToReplaceWith;
        }

        internal FindOnly(FindOnly _findOnly)
        {
            // Intervals and list are shared by reference with the original.
            m_aColor = _findOnly.m_aColor;
            m_ByteIntervalR = _findOnly.m_ByteIntervalR;
            m_ByteIntervalG = _findOnly.m_ByteIntervalG;
            m_ByteIntervalB = _findOnly.m_ByteIntervalB;
            m_ColorToReplaceWith = _findOnly.m_ColorToReplaceWith;
        }
        public ByteInterval R
        {
            get { return m_ByteIntervalR; }
            set { m_ByteIntervalR = value; }
        }

        public ByteInterval G
        {
            get { return m_ByteIntervalG; }
            set { m_ByteIntervalG = value; }
        }

        public ByteInterval B
        {
            get { return m_ByteIntervalB; }
            set { m_ByteIntervalB = value; }
        }

        public IEnumerable<Color> ColorList
        {
            get { return m_aColor; }
            set { m_aColor = value; }
        }

        public Color ColorToReplaceWith
        {
            get { return m_ColorToReplaceWith; }
            set { m_ColorToReplaceWith = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tmp = _bitmap;

            int nHeigth = _bitmap.Height;
            int nWidth = _bitmap.Width;

            Color curColor = Color.Transparent;

            int x = 0, y = 0;

            // A single null interval makes Execute fall back to the colour list, which then has to
            // be non-null for Any to run.
            if (m_ByteIntervalR != null && m_ByteIntervalG != null && m_ByteIntervalB != null)
            {
                for (y = 0; y < nHeigth; y++)
                    for (x = 0; x < nWidth; x++)
                    {
                        curColor = tmp.GetPixel(x, y);

                        if (m_ByteIntervalR.Contains(curColor.R) && m_ByteIntervalG.Contains(curColor.G) && m_ByteIntervalB.Contains(curColor.B))
                        {
                            tmp.SetPixel(x, y, m_ColorToReplaceWith);
                        }
                    }
            }
            else
            {
                for (y = 0; y < nHeigth; y++)
                    for (x = 0; x < nWidth; x++)
                    {
                        curColor = tmp.GetPixel(x, y);

                        // With the default list a pixel of 255, 0, 0 is neither black nor white,
                        // so it becomes red.
                        if (!m_aColor.Any(c => c.ToArgb() == curColor.ToArgb()))
                        {
                            tmp.SetPixel(x, y, m_ColorToReplaceWith);
                        }
                    }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new FindOnly(this);
        }
    }
}
