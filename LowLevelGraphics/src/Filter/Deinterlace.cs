using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Deinterlaces the passed bitmap.
    /// </summary>
    /// <summary>
    /// Deinterlaces the passed bitmap.
    /// <para>
    /// In case of interlaced fields we have two fields within only one frame. Deinterlacing puts
    /// these fields to its right position.
    /// </para>
    /// </summary>
    public class Deinterlace : BaseImageFilter
    {
        protected DEINTERLACE M_DEINTERLACE = DEINTERLACE.INTERPOLATE;
        protected int m_nPixelHorizontalShift = 1;
        protected UnsafeBitmap m_BitmapEven = null;
        protected UnsafeBitmap m_BitmapOdd = null;
      
        /// <summary>
        /// Creates a default instance of deinterlace.
        /// </summary>
        /// <remarks>
        /// DeinterlaceMode HORIZONTAL
        /// <br>
        /// 		<blockquote>
        /// DEINTERLACE.HORIZONTAL #
        /// </blockquote><br>
        /// </remarks>
        public Deinterlace()
            : this(DEINTERLACE.HORIZONTAL, 0)
        {
        }
        
        /// <summary>
        /// Construct a deinterlace operator.
        /// </summary>
        /// <param name="_DEINTERLACE">Interlace Routine</param>
        /// <remarks>
        /// If this Constructor is for instance used, HorizotnalPixelShift will be set to 0.
        /// </remarks>
        public Deinterlace(DEINTERLACE _DEINTERLACE)
            : this(_DEINTERLACE, 0)
        {
        }

        /// <summary>
        /// Construct a deinterlace operator.
        /// </summary>
        /// <param name="_DEINTERLACE">Interlace Mode.</param>
        /// <param name="nPixelHorizontal">If you use 'repositioning', you can define the amount of pixels used to reposition within one field.</param>
        public Deinterlace(DEINTERLACE _DEINTERLACE, int nPixelHorizontal)
        {
            M_DEINTERLACE = _DEINTERLACE;
            m_nPixelHorizontalShift = nPixelHorizontal;
        }

        internal Deinterlace(Deinterlace _deinterlace)
        {
            M_DEINTERLACE = _deinterlace.M_DEINTERLACE;
            m_nPixelHorizontalShift = _deinterlace.m_nPixelHorizontalShift;
        }


        /// <summary>
        /// Gets the bitmap with the even rows.
        /// </summary>
        public UnsafeBitmap BitmapEven
        {
            get { return m_BitmapEven; }
        }

        /// <summary>
        /// Gets the bitmap with the odd rows.
        /// </summary>
        public UnsafeBitmap BitmapOdd
        {
            get { return m_BitmapOdd; }
        }

        /// <summary>
        /// Gets or sets the deinterlace mode.
        /// </summary>
        public DEINTERLACE DeinterlaceMode
        {
            get { return M_DEINTERLACE; }
            set { M_DEINTERLACE = value; }
        }

        /// <summary>
        /// Executes the filter on a given bitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to deinterlace.</param>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap UnsafeInputImage = _bitmap;
            // The clone receives the rows taken from the previous line and is exposed as
            // BitmapOdd.
            UnsafeBitmap evenRows = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap sourceRows = M_DEINTERLACE == DEINTERLACE.INTERPOLATE ? (UnsafeBitmap)_bitmap.Clone() : null;
            List<Color> colsEven = new List<Color>();
            List<Color> colsOdd = new List<Color>();
            Color[] aColor = new Color[8];
            List<Point> pEnvironment = new List<Point> { new Point(-1, -1), new Point(-1, 0), new Point(-1, 1), new Point(0, 1), new Point(1, 0), new Point(1, -1), new Point(1, 1), new Point(0, -1) };

            // The mode field itself is changed, so AUTO_REPOSITIONING stays REPOSITIONING for
            // later runs and clones.
            if (M_DEINTERLACE == DEINTERLACE.AUTO_REPOSITIONING)
            {
                M_DEINTERLACE = DEINTERLACE.REPOSITIONING;
            }

            int nHeight = UnsafeInputImage.Height;
            int nWidth = UnsafeInputImage.Width;
            // Start row and row parity derive from the Even enum value.
            int i = (int)((((int)DeinterlaceLine.Even + 1) % 2));
            int x = 0;
            int y = 0;
            int nPreviousRow = 0;
            int m = 0;
            if (M_DEINTERLACE == DEINTERLACE.EVENODD)
            {
                // The even field keeps the even rows (each odd row repeats the row above), the odd
                // field the odd rows (each even row repeats the row below).
                for (y = 0; y < nHeight; y++)
                    for (x = 0; x < nWidth; x++)
                        if (y % 2 == 1) UnsafeInputImage.SetPixel(x, y, UnsafeInputImage.GetPixel(x, y - 1));
                        else if (y + 1 < nHeight) evenRows.SetPixel(x, y, evenRows.GetPixel(x, y + 1));
            }
            for (y = i; y < nHeight - i; y++)
            {
                // m alternates 0 and 1 per row, selecting whether a row collects pixels or writes
                // them.
                m = (y + i) % 2;

                // Row 0 uses itself as its previous row.
                nPreviousRow = y > 0 ? y - 1 : y;
                if (m == (int)DeinterlaceLine.Even)
                {
                    // Lists are reset at each collecting row so the writing row indexes them by x
                    // from 0.
                    colsEven.Clear();
                    colsOdd.Clear();
                }

                for (x = 0; x < nWidth; x++)
                {
                    if (M_DEINTERLACE == DEINTERLACE.HORIZONTAL)
                    {
                        if (m == (int)DeinterlaceLine.Even)
                        {
                            colsOdd.Add(UnsafeInputImage.GetPixel(x, nPreviousRow));
                            colsEven.Add(UnsafeInputImage.GetPixel(x, y));
                        }
                        else
                        {
                            // The writing row puts the colors gathered one row before into the
                            // clone and the current bitmap.
                            evenRows.SetPixel(x, nPreviousRow, colsOdd[x]);
                            UnsafeInputImage.SetPixel(x, y, colsEven[x]);
                        }
                    }
                    else if (M_DEINTERLACE == DEINTERLACE.INTERPOLATE)
                    {
                        if (m == (int)DeinterlaceLine.Even)
                        {

                            // Interpolation sets each pixel of collecting rows to the average of
                            // its 8 neighbours in the row above and in its own row.
                            Color colOdd = ColorFunctions.AverageColor(Segmentation.GetEnvironmentPixelColorArray(sourceRows, x, y - 1, pEnvironment, aColor));
                            Color colEven = ColorFunctions.AverageColor(Segmentation.GetEnvironmentPixelColorArray(sourceRows, x, y, pEnvironment, aColor));
                            evenRows.SetPixel(x, nPreviousRow, colOdd);
                            UnsafeInputImage.SetPixel(x, y, colEven);

                        }
                    }
                    else if (M_DEINTERLACE == DEINTERLACE.REPOSITIONING)
                    {
                        if (m == (int)DeinterlaceLine.Even)
                        {
                            colsEven.Add(UnsafeInputImage.GetPixel(x, y));
                        }
                        else
                        {
                            // Takes the pixel from the collected row shifted by
                            // m_nPixelHorizontalShift, wrapping at the ends. Example: 10 wide,
                            // shift 1, x = 9 gives 10 % 9 = 1; x + shift = -1 gives index 9.
                            int nPixel = x + m_nPixelHorizontalShift;
                            if (nPixel > colsEven.Count - 1)
                            {
                                nPixel = nPixel % (colsEven.Count - 1);
                            }
                            else if (nPixel < 0)
                            {
                                nPixel = colsEven.Count + nPixel;
                            }

                            UnsafeInputImage.SetPixel(x, y, colsEven[nPixel]);

                        }
                    }
                }
            }

            // Both result bitmaps are kept for the BitmapOdd and BitmapEven properties; the even
            // one is the input itself.
            m_BitmapOdd = evenRows;
            m_BitmapEven = UnsafeInputImage;
            return UnsafeInputImage;
        }

        public override object Clone()
        {
            return new Deinterlace(this);
        }
    }
}
