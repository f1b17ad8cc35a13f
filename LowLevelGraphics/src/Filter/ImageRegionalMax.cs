/*
 * Marks plateau pixels that follow a strictly rising run of red values. It first scans every row
 * left to right, then every column top to bottom. Both passes add white marks to one mask. The
 * scans read a clone of the input and write into a second clone cleared to black. At the end the
 * caller's bitmap is cleared to black and each white mask pixel is copied onto it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{

    public class ImageRegionalMax : BaseForeBackgroundColorFilter
    {

        protected Dictionary<NEIGHBOUR, List<Point>> m_aNeighbour = new Dictionary<NEIGHBOUR, List<Point>>
        {
            {NEIGHBOUR.EIGHT, Definitions.EnvironmentPointListClockwise},
            {NEIGHBOUR.FOUR, Definitions.EnvironmentPointList4Clockwise}
        };
        protected NEIGHBOUR m_NEIGHBOUR = NEIGHBOUR.EIGHT;

        public ImageRegionalMax() { }

        internal ImageRegionalMax(ImageRegionalMax _imageRegionalMax) { }

        #region IFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int eny0 = -1;
            int eny1 = -1;
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            int val = 0;
            int cvalx = int.MaxValue;

            UnsafeBitmap iSrc = (UnsafeBitmap)_bitmap.Clone();
            UnsafeBitmap iOut = (UnsafeBitmap)_bitmap.Clone();
            iOut.Clear(Definitions.Black);


            int x = 0;
            int y = 0;
            y = 0;
            for (; y < height; y++)
            {
                x = 0;
                for (; x < width; x++)
                {
                    // The climb repeats while each next red value is strictly larger. It leaves
                    // cvalx at the run's top value. It leaves x at the first value that is not
                    // larger, or at the last column.
                    val = iSrc[x, y, true].R;
                    cvalx = Int32.MinValue;
                    while (val > cvalx)
                    {
                        cvalx = val;
                        if (x > width - 2)
                            break;


                        val = iSrc[++x, y, true].R;
                    }
                    eny0 = x - 1;
                    // Example: a five-pixel row has red values 10, 20, 30, 30, 5. The climb stops
                    // at x = 3 with cvalx 30. This loop rereads pixel 3, marks it white and then
                    // stops at the edge check, so pixel 2 stays unmarked. Because x has been
                    // advanced, the outer loop resumes after the scanned run rather than at the
                    // next pixel.
                    while (val == cvalx)
                    {
                        val = iSrc[x++, y, true].R;
                        if (val == cvalx)
                        {
                            // The mark goes at x - 1 because the read above has already moved x
                            // one step past the pixel it tested.
                            iOut.SetPixelDirect(x - 1, y, Definitions.White);
                            if (x > width - 2)
                                break;
                        } //y-col eq 
                    } //eq loop n
                    eny1 = x - 1;


                } //x-col cy
            } // y-row cy


            // The column pass repeats the same climb and plateau steps along y and adds its marks
            // to the same mask, so a pixel marked by either pass ends white.
            x = 0;
            for (; x < width; x++)
            {
                y = 0;
                for (; y < height; y++)
                {
                    val = iSrc[x, y, true].R;
                    cvalx = Int32.MinValue;
                    while (val > cvalx)
                    {
                        cvalx = val;
                        if (y > height - 2)
                            break;
                        val = iSrc[x, ++y, true].R;
                    }
                    eny0 = y - 1;
                    while (val == cvalx)
                    {
                        val = iSrc[x, y++, true].R;
                        if (val == cvalx)
                        {
                            iOut.SetPixelDirect(x, y - 1, Definitions.White);
                            if (y > height - 2)
                                break;
                        } //x-col eq 
                    } //eq loop n
                    eny1 = y - 1;
                } // y-row cy
            } //x-col cy

            // Clearing first means every pixel not marked by either pass ends black in the
            // returned image.
            _bitmap.Clear(Definitions.Black);

            for (y = 0; y < height; y++)
            {
                x = 0;
                for (; x < width; x++)
                {
                    if (iOut.GetPixel(x, y) == Definitions.White)
                    {
                        _bitmap.SetPixel(x, y, Definitions.White);
                    }
                }
            }
            return _bitmap;

        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new ImageRegionalMax(this);
        }
        #endregion
    }
}
