/*
 * Classifies image points by comparing brightness within a disc-shaped mask. For each pixel,
 * Execute visits the 37 mask offsets and scores each neighbour with an exponential of its
 * brightness difference from the centre. It records the neighbour in a dictionary as white when
 * the score is low and as black otherwise. After the scan, the recorded colours are written into
 * the passed bitmap and the white points are appended to Points.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Susan : BaseImageFilter, ICornerFinder
    {
        protected List<Point> m_aPoint = new List<Point>();
        /// <summary>
        /// Offsets (dx, dy) of a disc around the centre, with rows of 3, 5, 7, 7, 7, 5 and 3
        /// entries, 37 in all including (0, 0), which is why Execute loops to 37.
        /// </summary>
        protected int[,] m_aMask = new int[,] { { -1, -3 }, { 0, -3 }, { 1, -3 }, { -2, -2 }, { -1, -2 }, { 0, -2 }, { 1, -2 }, { 2, -2 }, { -3, -1 }, { -2, -1 }, { -1, -1 }, { 0, -1 }, { 1, -1 }, { 2, -1 }, { 3, -1 }, { -3, 0 }, { -2, 0 }, { -1, 0 }, { 0, 0 }, { 1, 0 }, { 2, 0 }, { 3, 0 }, { -3, 1 }, { -2, 1 }, { -1, 1 }, { 0, 1 }, { 1, 1 }, { 2, 1 }, { 3, 1 }, { -2, 2 }, { -1, 2 }, { 0, 2 }, { 1, 2 }, { 2, 2 }, { -1, 3 }, { 0, 3 }, { 1, 3 } };


        public Susan()
        {
        }

        internal Susan(Susan _susan)
        {
            // Shares the same mask array with the source; the collected points are not copied.
            m_aMask = _susan.m_aMask;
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
            double t = 0.37f;
            Dictionary<Point, Color> dictionary = new Dictionary<Point, Color>();
            UnsafeBitmap gMod = _bitmap;
            Color cMid = Color.Transparent;
            Color cColor = Color.Transparent;
            int n = 0;
            double s = 27.75;
            int cnt = 0;
            double R = 0;



            int width = gMod.Width;
            int height = gMod.Height;
            int x = 0, y = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    cMid = gMod.GetPixel(x, y);
                    s = 0;
                    cnt = 0;
                    for (int i = 0; i < 37; i++)
                    {
                        int uX = x + m_aMask[i, 0];
                        int uY = y + m_aMask[i, 1];

                        // Offsets falling outside the image are skipped; the strict > 0 tests also
                        // leave out row 0 and column 0.
                        if (uX < width && uY < height && uX > 0 && uY > 0)
                        {
                            Point p = new Point(uX, uY);
                            cColor = gMod.GetGrayPixel(uX, uY);
                            double absVal = Math.Abs(cColor.GetBrightness() - cMid.GetBrightness());
                            // The exponent is minus the brightness difference in units of t, so
                            // powVal is 1 for equal brightness and at most about 0.37 from a
                            // difference of t on.
                            double powVal = Math.Pow(Math.E, -absVal / t);

                            // A point keeps the colour from the first centre whose mask reaches
                            // it, and later centres do not reclassify it. With t = 0.37, a
                            // brightness difference of 0.5 scores about 0.26, at most t, so white;
                            // a difference of 0.1 scores about 0.76, so black.
                            if (!dictionary.ContainsKey(p))
                            {
                                if (powVal <= t) // n_r == 1 and below a threshold t
                                {
                                    dictionary.Add(p, Definitions.White);
                                    s = s + powVal;
                                    cnt++;
                                }
                                else // n_r == 0 and above a threshold t
                                {
                                    dictionary.Add(p, Definitions.Black);
                                }
                            }
                        }
                    }



                    
                    // s sums the scores of the neighbours newly marked white for this centre and
                    // cnt counts them; both are reset for every centre.
                    R = s - cnt;
                    
                }
            }

            // Results are written only after the scan, so reading pixels is never affected by
            // earlier writes.
            // The points marked white are the ones found; Points collects them across calls.
            foreach (KeyValuePair<Point, Color> entry in dictionary)
            {
                gMod.SetPixel(entry.Key.X, entry.Key.Y, entry.Value);
                if (entry.Value == Definitions.White) m_aPoint.Add(entry.Key);
            }


            return _bitmap;
        }

        public override object Clone()
        {
            return new Susan(this);
        }

        #endregion

    }
}
