/*
 * Marks corner pixels by comparing each interior pixel's luminance with its neighbours in opposite
 * pairs. Execute reads from a clone, so its writes to the passed bitmap never change later
 * comparisons. It writes only the foreground colour or both colours, depending on Integrate. The
 * one-pixel border is never visited or written.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics.Filter
{

    /// <summary>
    /// This algorithm recognizes corners using all eight neighbours.
    /// In integrate mode only corners are set to the foreground color.
    /// Otherwise every other pixel is set to the background color.
    /// </summary>
    public class Trajkovic : BaseForeBackgroundColorFilter, ICornerFinder
    {
        protected List<Point> m_aPoint = new List<Point>();
        protected bool m_bIntegrate = true;

        public Trajkovic()
        {
        }

        public Trajkovic(bool _bIntegrate)
        {
            m_bIntegrate = _bIntegrate;
        }

        /// <summary>
        /// Copies the integrate flag and the neighbour option, which UseOnly4Neighbours maps to
        /// FOUR when true and EIGHT when false; collected points are not copied.
        /// </summary>
        internal Trajkovic(Trajkovic _trajkovic)
        {
            m_bIntegrate = _trajkovic.m_bIntegrate;
            UseOnly4Neighbours = _trajkovic.UseOnly4Neighbours;
        }

        public bool Integrate
        {
            get { return m_bIntegrate; }
            set { m_bIntegrate = value; }
        }

        protected bool UseOnly4Neighbours
        {
            get { return (m_NeighbourOption == NEIGHBOUR.FOUR); }
            set { m_NeighbourOption = (value ? NEIGHBOUR.FOUR : NEIGHBOUR.EIGHT); }
        }

        #region ICornerFinder Members

        public List<Point> Points
        {
            get { return m_aPoint; }
        }

        #endregion

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap gOri = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap gMod = _bitmap;
            int m_y = gOri.Height;
            int m_x = gOri.Width;
            int i = 0;
            int j = 0;
            Color cMid = Color.Transparent;

            // Holds the eight neighbour luminances as opposite pairs: top-left with bottom-right,
            // top-right with bottom-left, then right with left and below with above.
            float[] fLeft_NEG = new float[8];
            float[] d = new float[4];

            float[,] m_Values = new float[m_x, m_y];

            // i walks rows and j columns from 1 to size minus 2, so every neighbour index stays
            // inside the image; an image narrower or shorter than 3 pixels is left as it was.
            for (i = 1; i < m_y - 1; i++)
            {
                for (j = 1; j < m_x - 1; j++)
                {
                    fLeft_NEG[0] = ColorFunctions.GetLuminance(gOri.GetPixel(j - 1, i - 1));
                    fLeft_NEG[1] = ColorFunctions.GetLuminance(gOri.GetPixel(j + 1, i + 1));
                    fLeft_NEG[2] = ColorFunctions.GetLuminance(gOri.GetPixel(j + 1, i - 1));
                    fLeft_NEG[3] = ColorFunctions.GetLuminance(gOri.GetPixel(j - 1, i + 1));
                   
                    fLeft_NEG[4] = ColorFunctions.GetLuminance(gOri.GetPixel(j + 1, i));
                    fLeft_NEG[5] = ColorFunctions.GetLuminance(gOri.GetPixel(j - 1, i));
                    fLeft_NEG[6] = ColorFunctions.GetLuminance(gOri.GetPixel(j, i + 1));
                    fLeft_NEG[7] = ColorFunctions.GetLuminance(gOri.GetPixel(j, i - 1));

                    cMid = gOri.GetPixel(j, i);
                    float fCenter = ColorFunctions.GetLuminance(cMid);
                    float h = 0;
                    float v = 0;

                    h = fLeft_NEG[0] - fCenter;
                    v = fLeft_NEG[1] - fCenter;
                    // Each d entry is the sum of squared luminance differences from the centre for
                    // one opposite pair; both neighbours 3 units away give 9 + 9 = 18.
                    d[0] = (h * h) + (v * v);

                    h = fLeft_NEG[2] - fCenter;
                    v = fLeft_NEG[3] - fCenter;
                    d[1] = (h * h) + (v * v);

                    h = fLeft_NEG[4] - fCenter;
                    v = fLeft_NEG[5] - fCenter;
                    d[2] = (h * h) + (v * v);

                    h = fLeft_NEG[6] - fCenter;
                    v = fLeft_NEG[7] - fCenter;
                    d[3] = (h * h) + (v * v);

                    float fMin_R = Math.Min(d[0], d[1]);
                    float fMin_H = Math.Min(d[2], d[3]);

                    // The smaller diagonal response must equal the smaller axis response exactly
                    // and exceed 8. With all eight neighbours 3 units from the centre, every d is
                    // 18, so both minima are 18 and the pixel is a corner.
                    bool bIsCorner = (fMin_R == fMin_H) && (fMin_R > 8.0f);

                    if (m_bIntegrate)
                    {
                        if (bIsCorner)
                        {
                            gMod.SetPixel(j, i, m_ColorForeground);
                        }
                    }
                    else
                    {
                        gMod.SetPixel(j, i, (bIsCorner) ? m_ColorForeground : m_ColorBackground);
                    }
                }
            }
            gOri.Dispose();

            return _bitmap;
        }

        public override object Clone()
        {
            return new Trajkovic(this);
        }

        #endregion

    }
}
