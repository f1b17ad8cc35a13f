/*
 * Replaces every pixel with a value derived from how often its color occurs in the same image.
 * Execute first lets a ColorCounter tally the bitmap under the current processing mode. It then
 * walks the rows, writes the result into the bitmap it was given and returns that same object.
 * Because the tally is taken before any pixel is overwritten, every lookup sees the counts of the
 * original image.
 */
using System;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    public class ColorCount : BaseImageFilter
    {
        #region ctor
        /// <summary>
        /// The default filter uses factor 1 and offset 0, so the field initializers 256 and 16
        /// never survive a constructor call.
        /// </summary>
        public ColorCount() : this(false, 1.0f, 0.0f)
        {

        }
        #region members
        protected bool m_bColorValues = false;
        protected float m_fFactor = 256.0f;
        protected float m_fOffset = 16.00f;
        #endregion
        public ColorCount(bool _bColorValues, float _fFactor, float _fOffset)
        {
            m_bColorValues = _bColorValues;
            m_fFactor = _fFactor;
            this.m_fOffset = _fOffset;
            // Every public construction starts in SumARGB mode; the copy constructor carries over
            // whatever mode the source has.
            M_PROCESSING_MODE = PROCESSING_MODE.SumARGB;
        }
        internal ColorCount(ColorCount _colorCount)
        {
            m_bColorValues = _colorCount.m_bColorValues;
            m_fFactor = _colorCount.m_fFactor;
            m_fOffset = _colorCount.m_fOffset;
            M_PROCESSING_MODE = _colorCount.M_PROCESSING_MODE;
        }
        #endregion
        #region properties
        public PROCESSING_MODE PROCESSINGMODE
        {
            get { return M_PROCESSING_MODE; }
            set { M_PROCESSING_MODE = value; }
        }
        public float Factor
        {
            get { return m_fFactor; }
            set { m_fFactor = value; }
        }
        public bool ColorValues
        {
            get { return m_bColorValues; }
            set { m_bColorValues = value; }
        }
        #endregion
        #region methods
        /// <summary>
        /// Sets each pixels to the number of appearance in this picture. Pixels may have the same color.
        /// </summary>
        /// <param name="_bitmap"></param>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;

            ColorCounter cc = new ColorCounter(bitmap, M_PROCESSING_MODE);
            cc.Process();

            int nHeight = bitmap.Height;
            int nWidth = bitmap.Width;

            Color color = Color.Transparent;

            float fExponent = -1.0f;
            int nTmp = -1;
            int nAmount = -1;

            int nMax = cc.MaxCount;

            int y = 0;
            int x = 0;
            y = 0;
            while (y < nHeight)
            {
                x = 0;
                while (x < nWidth)
                {
                    color = bitmap.GetPixel(x, y);

                    nAmount = cc.GetValue(color);
                    if (m_bColorValues)
                    {
                        // Raw mode: the scaled count goes to Color.FromArgb(int) as a packed ARGB
                        // value, so a count of 50 with factor 1 and offset 0 becomes 0x00000032, a
                        // fully transparent pixel with blue 50.
                        color = Color.FromArgb((int)(nAmount * m_fFactor + m_fOffset));
                    }
                    else
                    {
                        // Gray mode: the count relative to MaxCount is scaled, offset and
                        // multiplied by 255. For example, 50 of a maximum 200 with factor 1 and
                        // offset 0 gives 0.25 and gray 63. Color.FromArgb throws if factor or
                        // offset push the result outside 0 to 255.
                        fExponent = ((float)nAmount / (float)nMax);
                        fExponent = fExponent * m_fFactor + m_fOffset;

                        nTmp = (int)(fExponent * 255.0f);
                        color = Color.FromArgb(nTmp, nTmp, nTmp);
                    }
                    bitmap.SetPixel(x, y, color);

                    x++;
                }
                y++;
            }
            return _bitmap;
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new ColorCount(this);
        }
        #endregion
    }
}
