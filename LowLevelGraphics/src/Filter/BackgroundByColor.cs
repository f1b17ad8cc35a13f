using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Sets the background color of the image by a given background color.
    /// </summary>
    /// <remarks>
    /// Sets the background color of the image by a given background color.
    /// Therefore you can chose between two modes which means, which should
    /// be recognized as background.
    /// </remarks>
    public class BackgroundByColor : BaseImageFilter
    {
        protected int m_nR = 10;
        protected int m_nG = 10;
        protected int m_nB = 10;
        /// <summary>
        /// The field starts as AVERAGE_COLOR, but every public constructor passes DOMINANT_COLOR
        /// unless told otherwise.
        /// </summary>
        protected BACKGROUNDBYCOLOR_MODE M_MODE = BACKGROUNDBYCOLOR_MODE.AVERAGE_COLOR;

        public BackgroundByColor() :
            this(BACKGROUNDBYCOLOR_MODE.DOMINANT_COLOR, 10, 10, 10)
        {
        }

        public BackgroundByColor(int r, int g, int b)
            :
            this(BACKGROUNDBYCOLOR_MODE.DOMINANT_COLOR, r, g, b)
        {
        }

        /// <summary>
        /// The r, g and b values are stored and exposed by the properties; Execute compares with a
        /// fixed tolerance of 10 per channel.
        /// </summary>
        public BackgroundByColor(BACKGROUNDBYCOLOR_MODE _mode, int _r, int _g, int _b)
        {
            this.MODE = _mode;
            this.m_nR = _r;
            this.m_nG = _g;
            this.m_nB = _b;
        }

        internal BackgroundByColor(BackgroundByColor _backgroundByColor)
        {
            this.M_MODE = _backgroundByColor.M_MODE;
            this.m_nR = _backgroundByColor.m_nR;
            this.m_nG = _backgroundByColor.m_nG;
            this.m_nB = _backgroundByColor.m_nB;
        }

        /// <summary>
        /// Sets or gets the image filter mode (DOMINANT_COLOR or AVERAGE_COLOR).
        /// </summary>
        /// <remarks>
        /// Sets or gets the image filter mode (DOMINANT_COLOR or AVERAGE_COLOR).
        /// <para>
        /// Depending on the mode the filter handles the background color as the mean value or
        /// dominant color and tries to set the background color of the image by this color.
        /// </para>
        /// </remarks>
        public BACKGROUNDBYCOLOR_MODE MODE
        {
            get { return M_MODE; }
            set { M_MODE = value; }
        }

        /// <summary>
        /// Red intensity.
        /// </summary>
        public int R
        {
            get { return m_nR; }
            set { m_nR = value; }
        }


        /// <summary>
        /// Green intensity.
        /// </summary>
        public int G
        {
            get { return m_nG; }
            set { m_nG = value; }
        }


        /// <summary>
        /// Blue intensity.
        /// </summary>
        public int B
        {
            get { return m_nB; }
            set { m_nB = value; }
        }

        /// <summary>
        /// Executes the filter by a given image.
        /// </summary>
        /// <param name="_bitmap">The image whose background colos is going to be removed.</param>
        /// <returns>The unsafe bitmap converted by this filter.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Color colBackground = Color.Transparent;

            // A mode with no case here leaves the background color Transparent.
            switch (M_MODE)
            {
                case BACKGROUNDBYCOLOR_MODE.AVERAGE_COLOR:
                    colBackground = ColorFunctions.GetAverageColor(_bitmap);
                    break;
                case BACKGROUNDBYCOLOR_MODE.DOMINANT_COLOR:
                    colBackground = ColorFunctions.GetDominantColor(_bitmap);
                    break;
                case BACKGROUNDBYCOLOR_MODE.MEAN_COLOR:
                    colBackground = ColorFunctions.GetMeanValue(_bitmap);
                    break;
                case BACKGROUNDBYCOLOR_MODE.LUMINANCE_COLOR:
                    // Luminance mode takes the first entry of the statistics after sorting by
                    // luminance.
                    Statistics stats = new Statistics(_bitmap);
                    stats.SortBy(PROCESSING_MODE.Luminance);
                    colBackground = stats[0].Color;
                    break;

            }

            UnsafeBitmap UnsafeInputImage = _bitmap;
            int nHeight = UnsafeInputImage.Height;
            int nWidth = UnsafeInputImage.Width;
            Color col = Color.Transparent;
            Color colCurr = Color.Transparent;

            Color cBlack = Definitions.Black;
            Color cWhite = Definitions.White;

            // Drops the alpha so the tolerance test compares opaque colors.
            colBackground = Color.FromArgb((int)colBackground.R, (int)colBackground.G, (int)colBackground.B);

            int y = 0;
            int x = 0;
            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    colCurr = UnsafeInputImage.GetPixel(x, y);
                    // Pixels found within tolerance of the background become black, all others
                    // white, so the result is a two-color mask.
                    if (ColorFunctions.IsInColorTolerance(colBackground, Color.FromArgb((int)colCurr.R, (int)colCurr.G, (int)colCurr.B), 10, 10, 10))
                    {
                        col = cBlack;
                    }
                    else
                    {
                        col = cWhite;
                    }

                    UnsafeInputImage.SetPixel(x, y, col);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new BackgroundByColor(this);
        }
    }
}
