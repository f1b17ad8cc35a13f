/*
 * Runs a mean-shift smoothing over the image, in colour by default because isRGB starts true. The
 * colour path first converts every pixel to YIQ floats. For each pixel it then repeatedly moves a
 * window position and a mean colour to the averages of nearby pixels whose colour is close enough.
 * The final mean is written back as RGB. Each pixel's search starts fresh and reads only the float
 * buffer, so values already written into the bitmap never feed later pixels.
 */
using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class MeanShift : BaseImageFilter
    {

        #region Members
        /// <summary>
        /// radCol2 is the bound on the squared YIQ (or gray) difference that admits a neighbour
        /// into the averages.
        /// </summary>
        protected float radCol;
        protected float radCol2;
        protected int nPasses;
        protected int pass;
        /// <summary>
        /// rad bounds the window loops to -rad..rad on each axis, and rad2 bounds j*j + k*k. With
        /// both at 7, only offsets within a distance of about 2.6 are used: (2, 1) gives 5 and
        /// counts, while (2, 2) gives 8 and does not.
        /// </summary>
        protected int rad = 7;
        protected int rad2 = 7;
        protected bool isRGB = true;
        #endregion

        public MeanShift() { }
        internal MeanShift(MeanShift _meanShift) { }

        #region IFilter Members
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (isRGB)
            {
                FilterColored(_bitmap);
            }
            else
            {
                FilterGrayScale(_bitmap);
            }

            return _bitmap;
        }
        private void FilterColored(UnsafeBitmap _bitmap)
        {
            // The clone is read during the conversion, while results go into _bitmap.
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            float[,,] colorBuffer = new float[width, height, 3];
            int x = 0;
            int y = 0;

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    byte r1 = 0;
                    byte g1 = 0;
                    byte b1 = 0;
                    byte dummy = 0;
                    // The first out value is not used; only the three colour bytes feed the
                    // conversion.
                    bitmap.GetPixelDirect(x, y, out dummy, out r1, out g1, out b1);

                    colorBuffer[x, y, 0] = (0.299f * r1) + (0.587f * g1) + (0.114f * b1);
                    colorBuffer[x, y, 1] = (0.5957f * r1) - (0.2744f * g1) - (0.3212f * b1);
                    colorBuffer[x, y, 2] = (0.2114f * r1) - (0.5226f * g1) + (0.3111f * b1);
                    x++;
                }
                y++;
            }

            float dist = 0f;
            int iter = 0;
            int loc = 0;

            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    int sx = x, sy = y;
                    float sr, sg, sb;
                    loc = (y * width) + x;

                    int i = 0;
                    float[] dummy = {   colorBuffer[x,y,0],
										colorBuffer[x,y,1],
										colorBuffer[x,y,2] };
                    float[] vector = dummy;

                    float v0 = vector[0];
                    float v1 = vector[1];
                    float v2 = vector[2];
                    #region while
                    iter = 0;
                    // Each pass takes the window around the current position (sx, sy). It keeps
                    // the neighbours whose colour lies within radCol2 of the current mean (v0, v1,
                    // v2). It then replaces both the position and the mean with the averages of
                    // the kept neighbours.
                    while (true)
                    {
                        int thisx = sx, thisy = sy;
                        float rr = v0, rg = v1, rb = v2;
                        sr = 0; sg = 0; sb = 0;
                        float sumX = 0;
                        float sumY = 0;
                        int w = 0;
                        for (int j = -rad; j <= rad; ++j)
                        {
                            int ry = sy + j;
                            if (ry >= 0 && ry < height)
                            {
                                for (int k = -rad; k <= rad; ++k)
                                {
                                    int rx = sx + k;
                                    if (rx >= 0 && rx < width)
                                    {
                                        if ((j * j + k * k) <= rad2)
                                        {
                                            float[] dummy2 = { colorBuffer[rx,ry,0],colorBuffer[rx,ry,1],colorBuffer[rx,ry,2] };
                                            float[] cc = dummy2;
                                            float cc0 = cc[0];
                                            float cc1 = cc[1];
                                            float cc2 = cc[2];
                                            float d0 = v0 - cc0;
                                            float d1 = v1 - cc1;
                                            float d2 = v2 - cc2;
                                            if (d0 * d0 + d1 * d1 + d2 * d2 <= radCol2)
                                            {
                                                sumX += rx;
                                                sumY += ry;
                                                sr += cc0;
                                                sg += cc1;
                                                sb += cc2;
                                                w++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // w counts the admitted neighbours; multiplying the sums by its reciprocal
                        // turns them into means.
                        float iw = 1.0f / w;

                        v0 = sr * iw;
                        v1 = sg * iw;
                        v2 = sb * iw;
                        // Adding 0.5 before the int cast rounds the non-negative mean position to
                        // the nearest pixel: 4.6 becomes 5 and 4.4 becomes 4.
                        sx = (int)((sumX * iw) + 0.5);
                        sy = (int)((sumY * iw) + 0.5);
                        int ddx = sx - thisx;
                        int ddy = sy - thisy;
                        float rrr = v0 - rr;
                        float rrg = v1 - rg;
                        float rrb = v2 - rb;
                        // dist adds the squared shift in position to the squared shift in colour.
                        // Example: a move of one pixel in both x and y, with a change of 1 in Y,
                        // gives 1 + 1 + 1 = 3.
                        dist = (ddx * ddx) + (ddy * ddy) + (rrr * rrr) + (rrg * rrg) + (rrb * rrb);

                        iter++;
                        // The search stops once dist is at most 3 or after 100 passes, so the
                        // example above ends it.
                        if (!(dist > 3.0f && iter < 100))
                        {
                            break;
                        }
                    } //end of while
                    #endregion

                    // This is the inverse YIQ to RGB conversion; col, topY and leftX hold the red,
                    // green and blue results. In an unchecked context the byte casts keep only the
                    // low eight bits, so 260 is written as 4 and -3 as 253.
                    int col = (int)(v0 + 0.9563f * v1 + 0.6210f * v2);
                    int topY = (int)(v0 - 0.2721f * v1 - 0.6473f * v2);
                    int leftX = (int)(v0 - 1.1070f * v1 + 1.7046f * v2);
                    _bitmap.SetPixelDirect(x, y, (byte)col, (byte)topY, (byte)leftX);
                    x++;
                }
                y++;
            }
            bitmap.Dispose();
        }

        /// <summary>
        /// Single-channel form of the same window search. A neighbour is admitted when the squared
        /// gray difference lies within radCol2. The loop ends on the same dist and pass limits as
        /// the colour path.
        /// </summary>
        protected void FilterGrayScale(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap.Clone();
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            float[,] colorBuffer = new float[width, height];
            float dist = 0;
            int iter = 0;
            int loc = 0;
            int y = 0;
            int x = 0;
            y = 0;
            while (y < height)
            {
                x = 0;
                while (x < width)
                {
                    int sx = x, sy = y;
                    float sr;
                    loc = (y * width) + x;
                    int i = 0;
                    float vector = colorBuffer[x, y];
                    float kernel, window, gray, r;
                    float v0 = vector;

                    iter = 0;
                    while (true)
                    {
                        int thisx = sx, thisy = sy;
                        gray = v0;
                        sr = 0;
                        float sumX = 0;
                        float sumY = 0;
                        int w = 0;
                        for (int j = -rad; j <= rad; ++j)
                        {
                            int ry = sy + j;
                            if (ry >= 0 && ry < height)
                            {
                                for (int k = -rad; k <= rad; ++k)
                                {
                                    int rx = sx + k;
                                    if (rx >= 0 && rx < width)
                                    {
                                        if ((j * j + k * k) <= rad2)
                                        {
                                            float cc = colorBuffer[rx, ry];
                                            float d = v0 - cc;
                                            if ((d * d) <= radCol2)
                                            {
                                                sumX += rx;
                                                sumY += ry;
                                                sr += cc;
                                                w++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        float tw = 1.0f / w;
                        v0 = sr * tw;
                        sx = (int)((sumX * tw) + 0.5);
                        sy = (int)((sumY * tw) + 0.5);
                        int dx = sx - thisx;
                        int dy = sy - thisy;
                        r = v0 - gray;
                        dist = (dx * dx) + (dy * dy) + (r * r);
                        iter++;
                        if (!(dist > 3.0f && iter < 100))
                        {
                            break;
                        }
                    } //end of while


                    _bitmap.SetPixelDirect(x, y, (byte)sy, (byte)sy, (byte)sy);
                    x++;
                }
                y++;
            }


        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new MeanShift(this);
        }
        #endregion
    }
}
