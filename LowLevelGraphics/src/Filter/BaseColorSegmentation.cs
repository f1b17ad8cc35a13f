using System;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Maps each pixel to a base colour in one of three modes. Default thresholds are 200 for white
    /// and 10 for black.
    /// </summary>
    public class BaseColorSegmentation : BaseImageFilter
    {
        #region construction
        public BaseColorSegmentation()
            : this(200, 10)
        {
        }

        /// <summary>
        /// Uses the default thresholds and only sets the mode.
        /// </summary>
        public BaseColorSegmentation(BASECOLOR_SEGMENTATION_MODE _mode)
            : this(200, 10)
        {
            M_MODE = _mode;
        }

        /// <summary>
        /// The mode picks the method that Execute runs; a mode not handled in the switch leaves the
        /// bitmap unchanged.
        /// </summary>
        protected BASECOLOR_SEGMENTATION_MODE M_MODE = BASECOLOR_SEGMENTATION_MODE.DEFAULT;

        protected int m_nBlackThreshold = 10;
        protected int m_nWhiteThreshold = 200;
        protected int m_nGrayThreshold = 10;

        protected int m_nHalfRGB = Definitions.HalfRGB;

        public BaseColorSegmentation(int _nWhiteThreshold, int _nBlackThreshold)
        {
            m_nWhiteThreshold = _nWhiteThreshold;
            m_nBlackThreshold = _nBlackThreshold;
        }

        /// <summary>
        /// Copies thresholds and mode. m_nHalfRGB is not copied and keeps its field default.
        /// </summary>
        internal BaseColorSegmentation(BaseColorSegmentation _baseColorSegmentation)
        {
            m_nWhiteThreshold = _baseColorSegmentation.m_nWhiteThreshold;
            m_nBlackThreshold = _baseColorSegmentation.m_nBlackThreshold;
            m_nGrayThreshold = _baseColorSegmentation.m_nGrayThreshold;

            M_MODE = _baseColorSegmentation.M_MODE;
        }
        #endregion

        #region properties
        public BASECOLOR_SEGMENTATION_MODE SegmentationMode
        {
            get { return M_MODE; }
            set { M_MODE = value; }
        }

        public int WhiteThreshold 
        { 
            get { return m_nWhiteThreshold;} 
            set {m_nWhiteThreshold = value;}
        }
        public int BlackThreshold
        {
            get { return m_nBlackThreshold; }
            set { m_nBlackThreshold = value; }
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;

            switch (M_MODE)
            {
                case BASECOLOR_SEGMENTATION_MODE.DEFAULT: 
                    bmpRetVal = BaseMethod(_bitmap); 
                    break;

                case BASECOLOR_SEGMENTATION_MODE.DEFAULT2:
                    bmpRetVal = BaseMethod2(_bitmap);
                    break;
                case BASECOLOR_SEGMENTATION_MODE.BASECOLOR: 
                    bmpRetVal = BaseColor(_bitmap);
                    break;
            }
            return bmpRetVal;
        }

        #region method 1
        /// <summary>
        /// Replaces each pixel with a named colour. The branches run in order and the first match
        /// wins, so moving one changes which colour a pixel gets.
        /// </summary>
        private UnsafeBitmap BaseMethod(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;

            // newCol keeps its value between pixels, so a pixel that matches no branch gets the
            // previous pixel's colour, or Transparent for the first pixel.
            Color newCol = Color.Transparent; ;

            int nHeight = bmpRetVal.Height;
            int nWidth = bmpRetVal.Width;
            Color col = Color.Transparent;
            int y = 0;
            int x = 0;

            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    col = bmpRetVal.GetPixel(x, y);
                    #region base color 1
                    //if red > blue and green > blue then its an yellow background
                    if (col.R > col.B && col.G > col.B)
                    {
                        newCol = Color.Yellow;
                    }
                    //if green > red and blue > red then its an turcosie background
                    else if (col.G > col.R && col.B > col.R)
                    {
                        newCol = Color.Turquoise;
                    }
                    //if red > blue and blue > green then its an purple background
                    else if (col.R > col.B && col.B > col.G)
                    {
                        newCol = Color.Purple;
                    }
                    //if red > green and red > blue then its a red background
                    else if (col.R > col.G && col.R > col.B)
                    {
                        newCol = Color.Red;
                    }
                    // red, green and blue below black threshold then black background
                    else if (col.R < m_nBlackThreshold && 
                        col.G < m_nBlackThreshold && col.B < m_nBlackThreshold)
                    {
                        newCol = Color.Black;
                    }
                    //red and green and blue above white threshold then white background
                    else if (col.R > m_nWhiteThreshold &&
                        col.G > m_nWhiteThreshold && col.B > m_nWhiteThreshold)
                    {
                        newCol = Color.White;
                    }
                    //if blue > green and blue > red then its an blue background
                    else if (col.B > col.G && col.B > col.R)
                    {
                        newCol = Color.Blue;
                    }
                    //if green > red and green > blue then its a green background
                    else if (col.G > col.R && col.G > col.B)
                    {
                        newCol = Color.Green;
                    }
                    //if red and green and blue equal then its a gray color
                    else if (col.R == col.G && col.G == col.B)
                    {
                        newCol = Color.Gray;
                    }
                    #endregion
                    // set the transform new color on the picture
                    bmpRetVal.SetPixel(x, y, newCol);
                }
            }
            return _bitmap;
        }
        #endregion

        #region method 2
        /// <summary>
        /// Same decision order as BaseMethod, but keeps the dominant channel values and zeroes the
        /// others instead of writing a fixed colour.
        /// </summary>
        private UnsafeBitmap BaseColor(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;

            // Carries over between pixels just as in BaseMethod when no branch matches.
            Color newCol = Color.Transparent; ;

            int nHeight = bmpRetVal.Height;
            int nWidth = bmpRetVal.Width;
            Color col = Color.Transparent;
            int y = 0;
            int x = 0;

            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    col = bmpRetVal.GetPixel(x, y);
                    #region base color 1
                    //if red > blue and green > blue then its an yellow background
                    if (col.R > col.B && col.G > col.B)
                    {
                        newCol = Color.FromArgb(col.R, col.G, 0);
                    }
                    //if green > red and blue > red then its an turcosie background
                    else if (col.G > col.R && col.B > col.R)
                    {
                        newCol = Color.FromArgb(0, col.G, col.B);
                    }
                    //if red > blue and blue > green then its an purple background
                    else if (col.R > col.B && col.B > col.G)
                    {
                        newCol = Color.FromArgb(col.R, 0, col.B);
                    }
                    //if red > green and red > blue then its a red background
                    else if (col.R > col.G && col.R > col.B)
                    {
                        newCol = Color.FromArgb(col.R, 0, 0);
                    }
                    // red, green and blue below black threshold then black background
                    else if (col.R < m_nBlackThreshold &&
                        col.G < m_nBlackThreshold && col.B < m_nBlackThreshold)
                    {
                        newCol = Color.Black;
                    }
                    //red and green and blue above white threshold then white background
                    else if (col.R > m_nWhiteThreshold &&
                        col.G > m_nWhiteThreshold && col.B > m_nWhiteThreshold)
                    {
                        newCol = Color.White;
                    }
                    //if blue > green and blue > red then its an blue background
                    else if (col.B > col.G && col.B > col.R)
                    {
                        newCol = Color.FromArgb(0, 0, col.B); ;
                    }
                    //if green > red and green > blue then its a green background
                    else if (col.G > col.R && col.G > col.B)
                    {
                        newCol = Color.FromArgb(0, col.G, 0);
                    }
                    //if red and green and blue equal then its a gray color
                    else if (col.R == col.G && col.G == col.B)
                    {
                        newCol = Color.Gray;
                    }
                    #endregion
                    // set the transform new color on the picture
                    bmpRetVal.SetPixel(x, y, newCol);
                }
            }
            return _bitmap;
        }
        #endregion

        #region method 3
        /// <summary>
        /// When RGBMax returns a value other than -1, the pixel becomes red, green or blue.
        /// Otherwise pixels with equal channels become black, white, yellow, turquoise or purple.
        /// </summary>
        private UnsafeBitmap BaseMethod2(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;

            int nHeight = bmpRetVal.Height;
            int nWidth = bmpRetVal.Width;
            int nMAX = -1;

            Color col = Color.Transparent;
            int y = 0;
            int x = 0;

            for (y = 0; y < nHeight; y++)
            {
                for (x = 0; x < nWidth; x++)
                {
                    col = bmpRetVal.GetPixel(x, y);
                    // The result is tested against channel masks in red, green, blue order, so red
                    // wins when more than one bit group is set.
                    nMAX = ColorFunctions.RGBMax(col, true);

                    if (nMAX != -1)
                    {
                        if ((nMAX & 0xff0000) > 0)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Red);
                        }
                        else if ((nMAX & 0x00ff00) > 0)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Green);
                        }
                        else if ((nMAX & 0x0000ff) > 0)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Blue);
                        }

                    }
                    else
                    {
                        #region base2
                        // Counts how many of the checks below matched. More than one match shows a
                        // message box, which blocks the filter loop until it is closed.
                        int m_nCounter = 0;
                        //if red and green and blue equal then its a gray color
                        if (col.R == col.G && col.G == col.B)
                        {
                            // Greys below half the RGB range become black and the rest white.
                            if (col.R < m_nHalfRGB)
                            {
                                bmpRetVal.SetPixel(x, y, Color.Black);
                                m_nCounter++;
                            }
                            else
                            {
                                bmpRetVal.SetPixel(x, y, Color.White);
                                m_nCounter++;
                            }
                        }
                        // Only one of these can match: a pair of equal channels with the third
                        // different excludes the other two pairs.
                        if (col.R == col.G && col.B != col.R)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Yellow);
                            m_nCounter++;
                        }
                        if (col.G == col.B && col.R != col.G)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Turquoise);
                            m_nCounter++;
                        }
                        if (col.R == col.B && col.G != col.R)
                        {
                            bmpRetVal.SetPixel(x, y, Color.Purple);
                            m_nCounter++;
                        }
                        #endregion
                        if (m_nCounter > 1)
                            System.Windows.Forms.MessageBox.Show("Fehler");

                    }


                }
            }
            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new BaseColorSegmentation(this);
        }

        #endregion
    }
}
