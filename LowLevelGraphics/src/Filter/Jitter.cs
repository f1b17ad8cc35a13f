using System;
using System.Drawing;
using System.Drawing.Imaging;

using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Jitter class of LowLevelGraphics.
    /// Implements a jitter filter (ordinary horizontal pixel (color) toggling).
    /// Currently only horizontal offsetting is implemented.
    /// </summary>
    public class Jitter : BaseImageFilter
    {
        #region member

        protected int m_nOffset = 2;


        #endregion


        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Jitter()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Jitter(int _nOffset)
        {
            m_nOffset = _nOffset;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal Jitter(Jitter _jitter)
        {
            m_nOffset = _jitter.m_nOffset;
        }

        public int Offset
        {
            get { return m_nOffset; }
            set { m_nOffset = value; }
        }

        /// <summary>
        /// Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;

            Random rand1 = new Random(GetHashCode());
            // The product may overflow and wrap in the default unchecked context; Random accepts
            // any int seed.
            Random rand2 = new Random(GetHashCode() * GetHashCode());

            int x = 0;
            int y = 0;

            

            int nWidth = bitmap.Width;
            int nHeight = bitmap.Height;
            
            int j = 0;
            int k = 0;

            Color temp1 = Color.Transparent;
            Color temp2 = Color.Transparent;
            for (j = 0; j < nHeight; j++)
            {
                for (k = 0; k < nWidth; k++)
                {

                    // Next(min, max) returns min <= v < max, so with an offset of 2, x is k or k +
                    // 1. An offset of 1 or 0 always gives k, and so no swaps; a negative offset
                    // makes Next throw.
                    x = rand1.Next(k, k + m_nOffset);
                    y = rand2.Next(k, k + m_nOffset);

                    // This clamps to the last column. With width 10, k = 9 and offset 2, x can be
                    // 10 and becomes 9.
                    if (x > nWidth - 1)
                    {
                        x = nWidth - 1;
                    }
                    // y is also a column index, so it is clamped against the width.
                    if (y > nWidth - 1)
                    {
                        y = nWidth - 1;    
                    }
               

                    temp1 = bitmap.GetPixel(x, j);
                    temp2 = bitmap.GetPixel(y, j);

                    // set pixel
                    if (x != y)
                    {
                        // Both colours were read before either write, so the swap loses neither of
                        // them. Equal columns are left alone.
                        bitmap.SetPixel(x, j, temp2);
                        bitmap.SetPixel(y, j, temp1);
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New Jitter object.</returns>
        public override object Clone()
        {
            return new Jitter(this);
        }
    }
}
