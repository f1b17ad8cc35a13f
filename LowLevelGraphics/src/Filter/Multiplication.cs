/*
 * Holds three pixel-arithmetic filters. Multiplication multiplies two images channel by channel
 * into a new bitmap; its single-image Execute multiplies the image by a clone of itself, squaring
 * each channel. Exponential raises its exponent to the power of a channel value, scales and
 * offsets the result and clamps it to 0..255. It works either per channel or from a single byte
 * written out as gray. Radical is an Exponential whose exponent is recomputed as one over a root
 * value before each run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LowLevelGraphics.Filter
{
    public class Multiplication : BaseImageFilter, ITwoSourceFilter
    {
    	public Multiplication() {
            // With clipping on by default, each channel product is held at 255 or less.
            ClipColor = true;
    	}
        internal Multiplication(Multiplication _multiplication) {    		
    	}
      # region IFilter Members

    	public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
    		// Both operands are the same image. For example, a red of 12 becomes 144, and a red of
    		// 16 becomes 256, which is clipped to 255.
    		UnsafeBitmap bitmap2 = (UnsafeBitmap) _bitmap.Clone();
			return Process(bitmap2, _bitmap);
    	}
        /// <summary>
        /// The size comes from the first image, so the second must be at least as wide and as tall.
        /// Neither input is changed; the products go into a new bitmap, which is returned.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            int x = 0;
            int y = 0;
            int width = _bitmap1.Width;
            int height = _bitmap1.Height;

            UnsafeBitmap bitmap = new Bitmap(width, height);

            Color colPixel1 = Color.Transparent;
            Color colPixel2 = Color.Transparent;

            int r = 0;
            int g = 0;
            int b = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    colPixel1 = _bitmap1.GetPixel(x, y);
                    colPixel2 = _bitmap2.GetPixel(x, y);
                    r = colPixel1.R * colPixel2.R;
                    // Without clipping, a product above 255 reaches Color.FromArgb, which throws
                    // ArgumentException for channel values outside 0..255.
                    if (m_bClipColor)
                        r = Math.Min(r, 255);

                    g = colPixel1.G * colPixel2.G;
                    if (m_bClipColor)
                        g = Math.Min(g, 255);

                    b = colPixel1.B * colPixel2.B;
                    if (m_bClipColor)
                        b = Math.Min(b, 255);

                    bitmap.SetPixel(x, y, Color.FromArgb(r, g, b));
                }
            }

            return bitmap;
        }

    	#endregion

        /// <summary>
        /// Scales each channel of _bitmap by the constant, truncating toward zero, and writes the
        /// result back in place. For example, a red of 100 with a constant of 1.5 gives 150. A
        /// result above 255 or below 0 makes Color.FromArgb throw.
        /// </summary>
        public UnsafeBitmap Process(UnsafeBitmap _bitmap, double _dConstant)
        {
            int x = 0;
            int y = 0;
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            UnsafeBitmap newbitmap = new Bitmap(width, height);

            Color colPixel = Color.Transparent;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    colPixel = _bitmap.GetPixel(x, y);

                    colPixel = Color.FromArgb((int)(colPixel.R * _dConstant),
                                              (int)(colPixel.G * _dConstant),
                                              (int)(colPixel.B * _dConstant));

                    _bitmap.SetPixel(x, y, colPixel);

                }

            }
            
            return _bitmap;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new Multiplication(this);
        }
        #endregion
    }






    public class Exponential : BaseImageFilter
    {
        /// <summary>
        /// The parameterless constructor turns grayscale conversion on, whereas the three-argument
        /// constructor passes false.
        /// </summary>
        public Exponential() : this(true) { }

        protected bool m_bConvertToGrayscale = true;
        protected float m_fExponent = -1f;

        public Exponential(float _fExponent, float _fOffset, float _fScale) : this(_fExponent, _fOffset, _fScale, false) { }
        public Exponential(float _fExponent, float _fOffset, float _fScale, bool _bConvertToGrayScale) {
            m_fExponent = _fExponent;
            Offset = _fOffset;
            Scale = _fScale;
            m_bConvertToGrayscale = _bConvertToGrayScale;
        }
        public Exponential(bool _bConvertToGrayScale) {
            m_bConvertToGrayscale = _bConvertToGrayScale;
        }
        internal Exponential(Exponential _exponential) {
            m_bConvertToGrayscale = _exponential.m_bConvertToGrayscale;
            m_fExponent = _exponential.m_fExponent;
        }
        #region Properties
        public bool ConvertToGrayScale {
            get { return m_bConvertToGrayscale; }
            set { m_bConvertToGrayscale = value; }
        }
        
        /// <summary>
        /// Set the exponent you want for processing the image.
        /// </summary>
        public float Exponent
        {
            get { return m_fExponent; }
            set { m_fExponent = value; }
        }
        #endregion

        #region IFilter Members

        /// <summary>
        /// Apply the filter on the given image.
        /// </summary>
        /// <param name="_bitmap">The picture you want to process by the filter</param>
        /// <returns>A transformed picture returned from this filter</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {

            // Scale and Offset come from the base class and are passed along with the exponent.
            ApplyExponential(_bitmap, _bitmap.Width, _bitmap.Height, m_fExponent, Scale, Offset);
            return _bitmap;
        }

        #endregion


        #region Private methods
        private void ApplyExponential(UnsafeBitmap _bitmap, int nWidth, int nHeight, double dExponent, float fScaleval, float fOffsetval)
        {
        	int iResult = 0;
            UnsafeBitmap inImg = _bitmap;
            for (int i = 0; i < nHeight; i++)
            {
                for (int j = 0; j < nWidth; j++)
                {
                    Color pixColor = inImg.GetPixel(j, i);
                    int iSrc = pixColor.ToArgb();

                    // ToArgb packs the colour as AARRGGBB, so masking with 255 keeps only the blue
                    // byte as the gray source.
                    if (m_bConvertToGrayscale)
                    {
                        iSrc &= 255;
                    }
                    else
                    {
                        // In colour mode each channel goes through GetColorExpoResult and pixColor
                        // is replaced here. The iResult computed below reaches the output only in
                        // grayscale mode.
                        int pixelR = GetColorExpoResult(pixColor.R, dExponent, fScaleval, fOffsetval);
                        int pixelG = GetColorExpoResult(pixColor.G, dExponent, fScaleval, fOffsetval);
                        int pixelB = GetColorExpoResult(pixColor.B, dExponent, fScaleval, fOffsetval);

                        pixColor = Color.FromArgb(pixelR, pixelG, pixelB);

                    }

                    // On the grayscale path the power is truncated to int before scaling. Example:
                    // exponent 1.02 and source 100 give 1.02^100 ≈ 7.24. That truncates to 7, and
                    // with scale 10 and offset 0 it becomes 70.
                    iResult = (int) Math.Pow(dExponent, iSrc);
                    iResult = (int) (iResult * fScaleval + fOffsetval);

                    if (iResult > 255)
                        iResult = 255;
                    if (iResult < 0)
                        iResult = 0;

                    if (m_bConvertToGrayscale)
                    {
                        // Writes the clamped value into red, green and blue with full alpha,
                        // giving an opaque gray.
                        pixColor = Color.FromArgb(unchecked((int) 0xff000000) | iResult << 16 | iResult << 8 | iResult);
                    }

                    inImg.SetPixel(j, i, pixColor);
                }
            }
		}

        /// <summary>
        /// Unlike the grayscale path, this scales and offsets the raw power before truncating, then
        /// clamps to 0..255. With expo 2, scale 1 and offset 0, channel 7 gives 128, and channel 8
        /// gives 256, which is clamped to 255.
        /// </summary>
        private int GetColorExpoResult(int _nChannel, double expo, float fScaleVal, float fOffsetVal)
        {
            int expChan = (int) (Math.Pow(expo, _nChannel) * fScaleVal + fOffsetVal);

            if (expChan > 255)
                expChan = 255;
            if (expChan < 0)
                expChan = 0;

            return expChan;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Exponential(this);
        }
        #endregion
    }




    public class Radical : Exponential
    {
        /// <summary>
        /// The root value that Execute turns into the exponent; a root of 2 gives an exponent of
        /// 0.5.
        /// </summary>
        protected float m_fRootExponent = 0f;

        public Radical() { }
        public Radical(float _fRootExponent, float _fScaleVal, float _fOffset, bool _bConvertToGrayScale)
        {
            m_fExponent = 1f / _fRootExponent;
            Scale = _fScaleVal;
            Offset = _fOffset;
            m_bConvertToGrayscale = _bConvertToGrayScale;
        }
        public Radical(bool _bConvertToGrayScale) : base(_bConvertToGrayScale) { }

        internal Radical(Radical _radical)
        {
            m_fRootExponent = _radical.m_fRootExponent;
            m_bConvertToGrayscale = _radical.m_bConvertToGrayscale;
        }

        #region IFilter Members

        /// <summary>
        /// Apply the filter on the given image.
        /// </summary>
        /// <param name="_bitmap">The picture you want to process by the filter</param>
        /// <returns>A transformed picture returned from this filter</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // This is recomputed on every run, so any exponent set through the constructor or the
            // Exponent property is replaced by 1 / m_fRootExponent.
            m_fExponent = 1f / m_fRootExponent;
            return base.Execute(_bitmap);
        }

        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new Radical(this);
        }
        #endregion

    }

}
