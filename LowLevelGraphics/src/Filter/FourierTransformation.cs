/*
 * Runs a 2-D FFT over an image in either direction and paints the result's moduli back onto it as
 * grey. Execute copies the pixels into an UnsafeFourierBitmap. It applies the checkerboard sign
 * flip, FFT2 and a 1/sqrt(width*height) scale in the order the chosen direction needs, and records
 * whether the data now lies in frequency space. It then draws the converted bitmap over the input.
 */
using System;
using System.Drawing;
using FourierTools.DSP;

namespace LowLevelGraphics.Filter
{
    public class FourierTransformation : BaseImageFilter
    {
        public FourierTransformation()
            : this(FourierDirection.Forward)
        { }

        /// <summary>
        /// Chooses the branch taken in Execute; Clone carries it over through the internal
        /// constructor.
        /// </summary>
        protected FourierDirection m_FourierDirection = FourierDirection.Forward;

        public FourierTransformation(FourierDirection _fourierDirection)
        {
            m_FourierDirection = _fourierDirection;
        }

        internal FourierTransformation(FourierTransformation _fourierTransformation)
        {
            m_FourierDirection = _fourierTransformation.m_FourierDirection;
        }

        public FourierDirection Direction
        {
            get { return m_FourierDirection; }
            set { m_FourierDirection = value; }
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeFourierBitmap bitmapc = new UnsafeFourierBitmap(_bitmap);

            int width = bitmapc.Width;
            int height = bitmapc.Height;
            // Each direction applies this factor once, so a forward then backward pass scales by
            // 1/(width*height) in total; a 16 x 16 image gives 0.0625 per pass and 1/256 overall.
            float scale = 1.0f / (float)Math.Sqrt(width * height);

            int i = 0;
            int x = 0;
            int y = 0;

            switch (m_FourierDirection)
            {
                case FourierDirection.Forward:
                    {
                        for (y = 0; y < height; ++y)
                        {
                            for (x = 0; x < width; ++x)
                            {
                                // + binds tighter than &, so this tests (x + y) & 1 and negates
                                // every element where x + y is odd, e.g. (1, 2). Multiplying by
                                // (-1)^(x+y) before the transform moves the zero frequency to the
                                // centre of the spectrum; i walks Data in row-major order.
                                if ((x + y & 1) != 0)
                                {
                                    bitmapc.Data[i] *= -1;
                                }
                                i++;
                            }
                        }

                        Fourier.FFT2(bitmapc.Data, bitmapc.Width, bitmapc.Height, FourierDirection.Forward);
                        bitmapc.FrequencySpace = true;

                        for (i = 0; i < bitmapc.Data.Length; i++)
                        {
                            bitmapc.Data[i] *= scale;
                        }

                        break;
                    }
                case FourierDirection.Backward:
                    {
                        // Here the sign flip comes after the inverse transform, undoing the
                        // centring applied before the forward transform.
                        Fourier.FFT2(bitmapc.Data, bitmapc.Width, bitmapc.Height, FourierDirection.Backward);

                        for (y = 0; y < height; ++y)
                        {
                            for (x = 0; x < width; ++x)
                            {
                                if ((x + y & 1) != 0)
                                {
                                    bitmapc.Data[i] *= -1;
                                }
                                i++;
                            }
                        }

                        bitmapc.FrequencySpace = false;

                        for (i = 0; i < bitmapc.Data.Length; i++)
                        {
                            bitmapc.Data[i] *= scale;
                        }

                        break;
                    }
            }

            // The moduli in bitmapc.Data are drawn as grey over the input, scaled from the padded
            // size back to the input's size.
            _bitmap.UnlockImage();
            Graphics g = Graphics.FromImage(_bitmap.InternalBitmap);
            g.DrawImage(bitmapc.ToBitmap(), 0, 0, _bitmap.Width, _bitmap.Height);
            g.Dispose();
            return _bitmap;
        }

        public unsafe Bitmap ToBitmap(Bitmap _bitmap, ComplexF[] _data)
        {
            Rectangle rect = new Rectangle(0, 0, _bitmap.Width, _bitmap.Height);
            System.Drawing.Imaging.BitmapData bitmapData = _bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // With 32 bits per pixel each row is exactly width ints, so one flat index covers the
            // locked image in row-major order.
            int* p = (int*)(void*)bitmapData.Scan0;

            int height = _bitmap.Height;
            int width = _bitmap.Width;

            int index = 0;
            int val;

            for (; index < width * height; ++index)
            {
                // Moduli are scaled by 256 and clamped to 0..255, so 0.5 gives 128 and 1.2 gives
                // 255; _data must hold at least width * height elements.
                val = Math.Min(255, Math.Max(0, (int)(256f * _data[index].GetModulus())));
                p[index] = Color.FromArgb(val, val, val).ToArgb();
            }

            _bitmap.UnlockBits(bitmapData);
            return _bitmap;
        }

        #endregion

        public override object Clone()
        {
            return new FourierTransformation(this);
        }
    }
}
