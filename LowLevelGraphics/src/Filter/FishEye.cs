/*
 * Warps a bitmap like a fish-eye lens inside a centered circle whose radius is half the shorter
 * side. Each output pixel at distance r and angle a from the center takes the source pixel at
 * distance (exp(r/B)-1)/Curvature along the same angle. Pixels outside the circle are copied
 * unchanged. The result is built in a second bitmap and then copied back into the input, which
 * Execute returns. 8bpp indexed images first go through GrayScale and are handled one byte per
 * pixel; other formats are stepped three bytes per pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// The Filter FishEye distorts the image like a fish eye lens.
    /// </summary>
    ///
    /// <remarks>8 Bit images are converted into GrayScale. The more curvature
    /// you define here, the bigger the Fish Eye gets.</remarks>
    ///
    public class FishEye : BaseImageFilter
    {
        /// <summary>curvature</summary>
        protected float m_fCurvature = 0.5f;

        /// <summary>grayscale filter</summary>
        protected GrayScale m_Grayscale = new GrayScale();
        /// <summary>Standard Constructor</summary>
        public FishEye() { }

        /// <summary>Consturctor by setting the curvature.</summary>
        public FishEye(float inCurvature)
        {
            m_fCurvature = inCurvature;
        }

        /// <summary>
        /// Copy constructor for Clone; only the curvature is carried over, and the GrayScale helper
        /// comes from its field initializer.
        /// </summary>
        internal FishEye(FishEye _fishEye)
        {
            m_fCurvature = _fishEye.m_fCurvature;
        }

        /// <summary>The Curvature, must be greater than 0.</summary>
        public float Curvature
        {
            get
            {
                return m_fCurvature;
            }
            set
            {
                m_fCurvature = value;
            }
        }

        /// <summary>Applies the filter to target bitmap.</summary>
        ///
        /// <param name="_bitmap">The bitmap that should be filtered.</param>
        /// <returns>Returns the Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Apply writes into the given bitmap, so the caller's image is changed in place and
            // the same instance is returned.
            Apply(_bitmap);
            return _bitmap;
        }

        /// <summary>Applies the filter.</summary>
        ///
        /// <param name="_bitmap">The bitmap that should be filtered.</param>
        /// <returns>Returns the Bitmap.</returns>
        protected virtual unsafe UnsafeBitmap Apply(UnsafeBitmap _bitmap)
        {
            // Curvature must be positive: at 0 the log in B is log(1) = 0, and the mapping divides
            // by the curvature.
            if (m_fCurvature <= 0)
                throw new ArgumentException("Curvature Must Be Set and It Must Be > 0.0f");

            int inWidth = _bitmap.Width;
            int inHeight = _bitmap.Height;
            int inMiddleX = inWidth / 2;
            int inMiddleY = inHeight / 2;
            // Half the shorter side, using integer division, so the circle fits inside the image;
            // for example, 200x100 gives 50.
            int radius = Math.Min(inWidth, inHeight) / 2;
            // B makes the edge map to itself: at r = radius, exp(radius/B) = Curvature*radius+1,
            // so the source distance equals radius. With radius 50 and curvature 0.5, B =
            // 50/ln(26) ≈ 15.35, and r = 25 reads from (exp(1.63)-1)/0.5 ≈ 8.2, which magnifies
            // the middle.
            double B = radius / (Math.Log(m_fCurvature * radius + 1));

            PixelFormat fPixelFormat = _bitmap.BitmapData.PixelFormat;
            BitmapData fSrcBitmapData = _bitmap.BitmapData;


            Bitmap outBmp = null;
            // For 8bpp input, the output starts as a copy of the input taken before the GrayScale
            // pass runs on the input.
            if (fPixelFormat == PixelFormat.Format8bppIndexed)
            {
                outBmp = (Bitmap)_bitmap.InternalBitmap.Clone();
                m_Grayscale.Execute(_bitmap);
            }
            else
            {
                //create the output Image
                outBmp = new Bitmap(inWidth, inHeight, fPixelFormat);
            }


            // Locked with the source's size and format because both pointers below are offset with
            // the source stride.
            BitmapData outBitmapData = outBmp.LockBits(
                new Rectangle(0, 0, inWidth, inHeight),
                ImageLockMode.ReadWrite,
                fPixelFormat);

            int nSrcStride = fSrcBitmapData.Stride;
            Color fPixel = Color.Transparent;

            byte* pSrc = (byte*)fSrcBitmapData.Scan0.ToPointer();
            byte* pOut = (byte*)outBitmapData.Scan0.ToPointer();

            if (fPixelFormat == PixelFormat.Format8bppIndexed)
            {
                // j and i are offsets from the center; for a width of 200, i runs from -100 to 99.
                for (int j = -1 * inMiddleY; j < inHeight - inMiddleY; ++j)
                {
                    for (int i = -1 * inMiddleX; i < inWidth - inMiddleX; ++i)
                    {
                        byte r = Marshal.ReadByte(fSrcBitmapData.Scan0, *pOut + 2);
                        byte g = Marshal.ReadByte(fSrcBitmapData.Scan0, *pOut + 1);
                        byte b = Marshal.ReadByte(fSrcBitmapData.Scan0, (*pOut + 0));
                        fPixel = Color.FromArgb(r, g, b);

                        double xtmpx = Math.Sqrt(i * i + j * j);
                        double xtmpy = Math.Atan2(j, i);
                        if (xtmpx <= radius)
                        {
                            // The source distance grows exponentially from 0, reaching radius at
                            // the edge, so it stays below r everywhere in between.
                            double xtmpx2 = (Math.Exp(xtmpx / B) - 1) / m_fCurvature;
                            // The cast truncates toward zero; adding the center then gives image
                            // coordinates.
                            int xx = (int)(xtmpx2 * Math.Cos(xtmpy));
                            int yy = (int)(xtmpx2 * Math.Sin(xtmpy));
                            xx += inMiddleX;
                            yy += inMiddleY;
                            byte* idxs = pSrc + yy * nSrcStride + xx;
                            byte* idxd = pOut + (j + inMiddleY) * nSrcStride + (i + inMiddleX);
                            *idxd = *idxs;
                        }
                        else
                        {
                            *(pOut + (j + inMiddleY) * nSrcStride + (i + inMiddleX)) = *(pSrc + (j + inMiddleY) * nSrcStride + (i + inMiddleX));
                        }
                    }
                }
            }
            else
            {
                for (int j = -1 * inMiddleY; j < inHeight - inMiddleY; ++j)
                {
                    for (int i = -1 * inMiddleX; i < inWidth - inMiddleX; ++i)
                    {
                        byte r = Marshal.ReadByte(fSrcBitmapData.Scan0, *pOut + 2);
                        byte g = Marshal.ReadByte(fSrcBitmapData.Scan0, *pOut + 1);
                        byte b = Marshal.ReadByte(fSrcBitmapData.Scan0, (*pOut + 0));
                        fPixel = Color.FromArgb(r, g, b);

                        double xtmpx = Math.Sqrt(i * i + j * j);
                        double xtmpy = Math.Atan2(j, i);
                        if (xtmpx <= radius)
                        {
                            double xtmpx2 = (Math.Exp(xtmpx / B) - 1) / m_fCurvature;
                            int xx = (int)(xtmpx2 * Math.Cos(xtmpy));
                            int yy = (int)(xtmpx2 * Math.Sin(xtmpy));
                            xx += inMiddleX;
                            yy += inMiddleY;
                            // Three bytes per pixel, so the column is scaled by 3 and all three
                            // bytes are copied.
                            byte* idxs = pSrc + yy * nSrcStride + xx * 3;
                            byte* idxd = pOut + (j + inMiddleY) * nSrcStride + (i + inMiddleX) * 3;
                            *(idxd + 2) = *(idxs + 2);
                            *(idxd + 1) = *(idxs + 1);
                            *(idxd + 0) = *(idxs + 0);
                        }
                        else
                        {
                            // Outside the circle the pixel keeps its position, so the corners stay
                            // unchanged.
                            byte* idxs = pSrc + (j + inMiddleY) * nSrcStride + (i + inMiddleX) * 3;
                            byte* idxd = pOut + (j + inMiddleY) * nSrcStride + (i + inMiddleX) * 3;
                            *(idxd + 2) = *(idxs + 2);
                            *(idxd + 1) = *(idxs + 1);
                            *(idxd + 0) = *(idxs + 0);
                        }
                    }
                }
            }

            // Unlocked first, then the result is copied back into the input bitmap.
            outBmp.UnlockBits(outBitmapData);
            BitmapFunctions.Copy((UnsafeBitmap)outBmp, _bitmap);
            return _bitmap;
        }
        #region Implementation of ICloneable

        /// <summary>
        /// Clone the Class.
        /// </summary>
        ///
        /// <value>creates a new Instance containing the same Values as the original one.</value>
        ///
        /// <remarks>Use the clone function to prevent changes in the original one.</remarks>
        public override object Clone()
        {
            return new FishEye(this);
        }

        #endregion
    }
}
