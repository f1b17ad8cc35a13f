/*
 * Slides a SizeX by SizeY window over the inner pixels, copies each window's colours into a
 * matrix, and writes the integer the Function delegate returns back as an opaque colour. Windows
 * are read from a copy of the input, which is disposed afterwards, while results go into the input
 * bitmap, which is returned. Both constructors set the delegate to DefaultFunction.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// in matlab it's possible to use a arbitrary function for a filter mask
    /// 
    /// Y = NLFILTER(X,[m n],FUN) applies the function FUN to each sliding m-by-n neighborhood of X. 
    ///  FUN is a function that accepts as input an m-by-n matrix and returns a scalar. 
    ///  Alternatively, FUN can be a function handle
    /// 
    /// </summary>
    public class nlfilter : BaseImageFilter
    {
        #region Public Members

        /// <summary>
        /// Takes a window indexed [x, y] and returns an integer that Execute reads as a packed
        /// colour.
        /// </summary>
        protected delegate int Function(Color[,] _aValue);

        protected Function m_Function = null;

        protected int m_nSizeX = 3, m_nSizeY=3;

        public int SizeX
        {
            get
            {
                return m_nSizeX;
            }
            set
            {
                m_nSizeX = value;
            }
        }

        public int SizeY
        {
            get
            {
                return m_nSizeY;
            }
            set
            {
                m_nSizeY = value;
            }
        }
        #endregion

        #region Constructor

        public nlfilter()
        {
            m_Function = DefaultFunction;
        }

        internal nlfilter(nlfilter _nlfilter)
        {
            m_Function = DefaultFunction;
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tempImage = (UnsafeBitmap)_bitmap.Clone();

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            int x = 0;
            int y = 0;
            int xx = 0;
            int yy = 0;

            int value = 0;
            int min = 0, max = 0;

            // One matrix is reused for every window; each window overwrites all its cells before
            // the delegate call.
            Color[,] colorMatrix = new Color[m_nSizeX, m_nSizeY];

            int xStart = m_nSizeX - 1;
            int xBound = nWidth - (m_nSizeX - 1);
            int yStart = m_nSizeY - 1;
            int yBound = nHeight - (m_nSizeY - 1);

            int minValue = int.MaxValue;
            int maxValue = int.MinValue;

            

            for (y = yStart ; y < yBound; y++)
            {
                for (x = xStart ; x < xBound; x++)
                {
                    
                    min = minValue;
                    max = maxValue;

                    for (yy=0; yy < m_nSizeY; yy++)
                    {
                        for (xx=0; xx < m_nSizeX; xx++)
                        {
                            // The window starts at x-1, y-1 whatever the size, so a 3 by 3 window
                            // is centred on the pixel.
                            colorMatrix[xx, yy] = tempImage.GetPixel(x-1+xx, y-1+yy);
                        }
                    }

                    value = m_Function(colorMatrix);

                        // Color.FromArgb(value) reads the integer as ARGB, then alpha is set to
                        // 255.
                        _bitmap.SetPixel(x, y, Color.FromArgb(255, Color.FromArgb(value)));
                }
            }
            // free image
            tempImage.Dispose();

            return _bitmap;
        }

        /// <summary>
        /// Averages the Euclidean length of each RGB colour in the window, each truncated to int.
        /// </summary>
        private int DefaultFunction(Color[,] _aValue)
        {
            // The sum starts at 1. Example for a 3 by 3 window of pure white: each length is 441
            // (square root of 195075 is 441.67), the sum is 1 + 9*441 = 3970, and 3970 / 9 gives
            // 441.
            int perColorValue = 1;
            int x = 0;
            int y = 0;

            for (x = 0; x < m_nSizeX; x++)
            {
                for ( y = 0; y < m_nSizeY; y++)
                {
                    int test = ((int)(Math.Sqrt((_aValue[x, y].R * _aValue[x, y].R) + (_aValue[x, y].G * _aValue[x, y].G) + (_aValue[x, y].B * _aValue[x, y].B))));
                    perColorValue += test;
                }
            }

            // Integer division truncates. Results run from 0 to 441, so when Execute reads them as
            // ARGB they fall in the green and blue bytes.
            perColorValue /= m_nSizeX * m_nSizeY;

            return perColorValue;
        }
        

        public override object Clone()
        {
            return new nlfilter(this);
        }
    }
}
