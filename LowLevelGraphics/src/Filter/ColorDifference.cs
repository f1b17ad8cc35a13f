/*
 * Turns a bitmap into an edge-like map. Each pixel is compared with the pixel before it in
 * row-major order, and the per-channel difference is scaled and clamped. Execute stores every
 * original pixel in a list before overwriting it, so differences are taken between original colors
 * even though results go into the same bitmap. The bitmap passed in is changed in place and
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class ColorDifference : BaseImageFilter
    {
        #region Constructor
        public ColorDifference(){}
        public ColorDifference(int _nScale)
        {
            m_nScale = _nScale;
        }

        /// <summary>
        /// Library internal constructor for copying the object with out cloning the bitmap. 
        /// But to copy the bitmap with the object use the objects public clone method. 
        /// </summary>
        /// <param name="_colorDifference"></param>
        internal ColorDifference(ColorDifference _colorDifference)
        {
            m_nScale = _colorDifference.m_nScale;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Multiplier applied to each channel difference before clamping; the default of 3 turns a
        /// difference of 20 into 60.
        /// </summary>
        protected int m_nScale = 3;
        public int Scale
        {
            get { return m_nScale; }
            set { m_nScale = value; }
        }
        #endregion

        #region Method
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmSrc = _bitmap;

            // Seeded with the original pixel at (0,0), so the first pixel is compared with itself
            // and comes out black. After that, index i-1 is always the original of the previous
            // pixel, which at x = 0 is the last pixel of the row above.
            List<Color> lcolor = new List<Color>();
            lcolor.Add(bmSrc.GetPixel(0, 0));
            int i = 1;
            int height = bmSrc.Height;
            int width = bmSrc.Width;

            int y = 0, x = 0;

            Color cl = Color.Transparent;
            Color m1 = Color.Transparent;
            Color m2 = Color.Transparent;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    lcolor.Add(bmSrc.GetPixel(x, y));
                    m1 = lcolor[(i - 1)];
                    m2 = lcolor[i];
                    // Example with scale 3: red 100 before and 130 now gives 30 * 3 = 90, while a
                    // difference of 100 gives 300, clamped to 255.
                    cl = Color.FromArgb(Math.Min((Math.Abs(m1.R - m2.R)) * m_nScale, 255),
                        Math.Min((Math.Abs(m1.G - m2.G)) * m_nScale, 255),
                        Math.Min((Math.Abs(m1.B - m2.B)) * m_nScale, 255));
                    bmSrc.SetPixel(x, y, cl);
                    i++;
                }
            }
            return _bitmap;
        }
        #endregion

        #region Private Properties

        protected AbstractColorSpace m_AbstractColorSpace = null;
        public AbstractColorSpace AbstractColorSpace
        {
            get { return m_AbstractColorSpace; }
            set { m_AbstractColorSpace = value; }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ColorDifference(this);
        }
        #endregion
    }
}
