/*
 * Labels each pixel of an image by the gray-value interval it falls into, with ClassifyImage
 * calling ClassifyPixel once per pixel on the value from ColorFunctions.Gray.
 */
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Analysis
{
    public class Classify
    {
        /// <summary>
        /// Returns the 1-based index of the first interval with Min &lt;= pix &lt;= Max, or 0 when
        /// none matches, so with overlapping intervals the earlier one wins; with [0,99] and
        /// [100,199], 150 gives 2 and 250 gives 0.
        /// </summary>
        public int ClassifyPixel(int pix, IntInterval[] classification)
        {
            for (int i = 0; i < classification.Length; i++)
            {
                if (pix >= classification[i].Min && pix <= classification[i].Max)
                {
                    return (i + 1);
                }
            }

            return 0;
        }

        public int[,]  ClassifyImage(UnsafeBitmap input, int width, int height, IntInterval[] classification)
        {
            // The result is indexed [x, y], column first, and is sized from the width and height
            // arguments rather than from input.
            int[,] output = new int[width,height];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width;x++)
                {
                    int gray = ColorFunctions.Gray(input[x, y]);
                    output[x, y] = ClassifyPixel(gray, classification);
                }
            }

            return output;
        }

    }
}
