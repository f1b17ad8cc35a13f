using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Dejitter class of LowLevelGraphics.
    /// </summary>
    public class Dejitter : BaseImageFilter
    {
        #region member

        /// <summary>Kernel to look through.</summary>
        private int m_nWidth = 3;

        /// <summary>Kernel to look through.</summary>
        private int m_nHeight = 3;

        #endregion

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Dejitter()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Dejitter(int _nWidth, int _nHeight)
        {
            m_nWidth = _nWidth;
            m_nHeight = _nHeight;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal Dejitter(Dejitter _dejitter)
        {
            m_nWidth = _dejitter.m_nWidth;
            m_nHeight = _dejitter.m_nHeight;
        }

        /// <summary>
        /// Filters an UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">Bitmap to filter.</param>
        /// <returns>Filtered Bitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int config_width = 3; 
            int config_height = 3;

            // performance reasons:
            UnsafeBitmap bitmap = _bitmap;

            int width = bitmap.Width;
            int height = bitmap.Height;

            // performance settings:
            int x = 0;
            int y = 0;
            int i = 0;
            int j = 0;
            int k = 0;
            // Every pixel is visited, with i as the row and j as the column, and a 3x3 window
            // around it is read.
            int l = 0;

            for (i = 0; i < height; i++)
            {
                for (j = 0; j < width; j++)
                {
                    // iterate width
                    for (k = 0; k < config_width; k++)
                    {
                        // iterate height
                        for (l = 0; l < config_height; l++)
                        {
                            // get pixel color
                            x = (j - config_width / 2 + k + width) % width;
                            // Adding the height before the modulo keeps the operand non-negative,
                            // because C# % keeps the sign of the dividend. In a 10-row image, row
                            // 0 reads (0 - 1 + 0 + 10) % 10 = 9, the bottom row. x wraps the same
                            // way, so the window tiles around every edge.
                            y = (i - config_height / 2 + l + height) % height;

                            Color currentPixel = bitmap.GetPixel(x, y);
                        }
                    }
                }
            }

            // The caller gets back the same instance it passed in; no new bitmap is allocated.
            return _bitmap;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New Dejitter object.</returns>
        public override object Clone()
        {
            return new Dejitter(this);
        }
    }
}
