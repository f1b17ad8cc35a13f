/*
 * Stamps the 3x3 selection around every interior pixel whose first byte is 255, writing the first
 * three bytes of each covered pixel as 255 where the selection holds 1 and 0 where it holds 0.
 * Tests are read from a clone while writes go to the input, so a freshly stamped pixel never
 * triggers further stamps in the same pass.
 */
using System;
using System.Drawing.Imaging;


namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extension: Template filters
    /// </summary>
    public class BinaryDilation : BaseForeBackgroundColorFilter
    {
        protected byte[,] m_aSelection = new byte[,]{{1, 1, 1}, 
                                                   {1, 1, 1}, 
                                                   {1, 1, 1}};
        #region construction
        public BinaryDilation(){}

        public BinaryDilation(byte[,] _aSelection)
        {
            // The array is kept by reference, so later changes by the caller affect this filter.
            m_aSelection = _aSelection;
        }

        internal BinaryDilation(BinaryDilation _binaryDilation)
        {
            m_aSelection = _binaryDilation.m_aSelection;
        }
        #endregion     

        #region properties
        public byte[,] Selection  
        { 
            get {return m_aSelection;}
            set {m_aSelection = value;}
        }
        #endregion

        #region execute
        /// <summary>
        /// The selection must be at least 3x3, as indexes 0 to 2 are read in both dimensions.
        /// </summary>
        unsafe public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;
            UnsafeBitmap bmpClone = (UnsafeBitmap)_bitmap.Clone();

            BitmapData srcData = bmpRetVal.BitmapData;
            BitmapData cloneData = bmpClone.BitmapData;
            
            int kernelIndex = 0;

            byte[,] tempKernel = m_aSelection;
            int vPixelSize = bmpClone.BytesPerPixelCount;
            int vOffset = bmpClone.OffsetPointerIncrease;

            // Both pointers start at pixel (1, 1), one row and one pixel past Scan0.
            byte* tempData = (byte*)cloneData.Scan0 + (cloneData.Stride + vPixelSize);
            byte* deviceData = (byte*)srcData.Scan0 + (cloneData.Stride + vPixelSize);

            int cloneWidth = (cloneData.Stride - cloneData.Width * vPixelSize);
            int cloneHeight = cloneData.Height;
            int cloneImageWidth = cloneData.Width;
            int Y = 0, X = 0, i = 0, j = 0;

            // Border rows and columns are skipped, so the 3x3 window never reaches outside the
            // image.
            for (Y = 1; Y < cloneHeight - 1; Y++)
            {
                for (X = 1; X < cloneImageWidth - 1; X++)
                {
                    if (*tempData == 255)
                    {
                        byte* deviceDataPos = deviceData - cloneData.Stride - vPixelSize;

                        for (i = 0; i < 3; i++)
                        {
                            for (j = 0; j < 3; j++)
                            {

                                // deviceDataPos points at the upper-left neighbour, so i = 1, j =
                                // 1 gives Stride + vPixelSize, the centre pixel itself.
                                kernelIndex = cloneData.Stride * i + (j * vPixelSize);
                                deviceDataPos[kernelIndex] =
                                deviceDataPos[kernelIndex + 1] =
                                deviceDataPos[kernelIndex + 2] =
                                (byte)(tempKernel[i, j] * 255);


                            }
                        }
                    }

                    tempData += vOffset;
                    deviceData += vOffset;
                }
                // Adds the row padding plus two pixels: the right border pixel of this row and the
                // left border pixel of the next.
                tempData += cloneWidth + (vPixelSize * 2);
                deviceData += cloneWidth + (vPixelSize * 2);

            }

            return _bitmap;
        }

        #endregion


        #region ICloneable Members

        public override object Clone()
        {
            return new BinaryDilation(this);
        }

        #endregion
    }
}
