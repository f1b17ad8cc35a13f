/*
 * Replaces each pixel with the median of its 3x3 neighbourhood, clipped at the image border, in
 * the same bitmap. The first pass stores each median in a separate buffer and only the second pass
 * writes, so every median comes from unfiltered pixels.
 */
using System;
using System.Drawing;
using LowLevelGraphics;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Ranking : BaseImageFilter
    {
        public Ranking() { }
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap img = _bitmap;
            int height = (int)_bitmap.Height;
            int width = (int)_bitmap.Width;
            int count = 0;
            // Indexed [column, row], matching the GetPixel argument order.
            int[,] filtered = new int[width, height];
            int[] sorted = new int[9];
            int i = 0; int j = 0;

            for (i = 0; i < height; i++)
            {
                j = 0;
                while (j < width)
                {
                    count = 0;
                    Array.Clear(sorted, 0, 9);
                    // Neighbours outside the image are skipped, so count is 9 inside, 6 on an edge
                    // and 4 in a corner; the zeroed tail of the array is left out of the sort.
                    if ((j - 1 >= 0) && (i - 1 >= 0))
                        sorted[count++] = img.GetPixel(j - 1, i - 1).ToArgb();
                    if (!(i - 1 < 0))
                        sorted[count++] = img.GetPixel(j, i - 1).ToArgb();
                    if ((j + 1 < width) && (i - 1 >= 0))
                        sorted[count++] = img.GetPixel(j + 1, i - 1).ToArgb();
                    if (!(j - 1 < 0))
                        sorted[count++] = img.GetPixel(j - 1, i).ToArgb();
                    sorted[count++] = img.GetPixel(j, i).ToArgb();
                    if (j + 1 < width)
                        sorted[count++] = img.GetPixel(j + 1, i).ToArgb();
                    if ((j - 1 >= 0) && (i + 1 < height))
                        sorted[count++] = img.GetPixel(j - 1, i + 1).ToArgb();
                    if (i + 1 < height)
                        sorted[count++] = img.GetPixel(j, i + 1).ToArgb();
                    if ((j + 1 < width) && (i + 1 < height))
                        sorted[count++] = img.GetPixel(j + 1, i + 1).ToArgb();
                    // Pixels are ordered by their packed ARGB integer, so for opaque pixels red
                    // dominates, then green, then blue. With an even count the upper middle is
                    // taken: in a corner, count 4 picks index 2.
                    Array.Sort(sorted, 0, count);
                    filtered[j, i] = sorted[(count) / 2];
                    ++j;
                }
            }
            for (i = 0; i < height; ++i)
            {
                j = 0;
                for (; j < width; ++j)
                {
                    img.SetPixel(j, i, Color.FromArgb(filtered[j, i]));
                }
            }
            return _bitmap;
        }
        public override object Clone()
        {
            return new Ranking();
        }

        #region Copy Constructor
        internal Ranking(Ranking _ranking)
        {
        }
        #endregion
    }
}
