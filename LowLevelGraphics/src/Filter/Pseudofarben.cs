/*
 * Recolors an image through three 256-entry lookup tables, one per channel, which the
 * parameterless constructor fills: red keeps its value, green is inverted and blue becomes twice
 * its square root. Execute replaces every pixel in place with the looked-up colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
    public class Pseudofarben : BaseImageFilter
    {

        /// <summary>
        /// The chained constructor runs the field initializers, so the tables exist when this body
        /// fills them; only this constructor fills them.
        /// </summary>
        public Pseudofarben()
            : this(new IntInterval(0, 255), new IntInterval(0, 255), new IntInterval(0, 255))
        {
            for (int i = 0; i <= 255; i++)
            {
                m_Rvalue[i] = i;
                m_Gvalue[i] = 255 - i;
                // Blue stays low: 100 maps to 20 and 255 maps to (int)(15.97 * 2) = 31.
                m_Bvalue[i] = (int)(Math.Sqrt(i) * 2);
            }
        }

        protected IntInterval m_R = null;
        protected IntInterval m_G = null;
        protected IntInterval m_B = null;
        protected int[] m_Rvalue = new int[256];
        protected int[] m_Gvalue = new int[256];
        protected int[] m_Bvalue = new int[256];

        public Pseudofarben(IntInterval _r, IntInterval _g, IntInterval _b)
        {
            m_R = _r;
            m_G = _g;
            m_B = _b;
        }


        internal Pseudofarben(Pseudofarben _pseudoFarben)
        {
        }


        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            Color c = Color.Transparent;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                        c = _bitmap.GetPixel(x, y);
                        // Each channel indexes its own table, so (100, 100, 100) becomes (100,
                        // 155, 20); the three-argument Color.FromArgb sets alpha to 255.
                        _bitmap.SetPixel(x, y, Color.FromArgb(m_Rvalue[c.R], m_Gvalue[c.G], m_Bvalue[c.B]));
                }
            }

            return _bitmap;
        }


        public override object Clone()
        {
            return new Pseudofarben(this);
        }
    }
}
