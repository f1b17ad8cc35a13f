/*
 * Folds each RGB channel into the upper half of the range, so every output channel is at least
 * 128. Pixels are rewritten in place in row-major order, and the input bitmap is returned.
 */
namespace LowLevelGraphics.Filter.Colors
{
    ///

    /// Perform a solarisation of color channels: each channel value
    /// up to 127 is inverted (255 - value), higher values stay unchanged.
    /// 
    ///

    ///

    public class Solarize : BaseImageFilter
    {
        public Solarize()
        {
        }

        internal Solarize(Solarize _pixelConstraints)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap image)
        {
            int width = image.Width;
            int height = image.Height;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    System.Drawing.Color color = image.GetPixel(x, y);
                    int r = color.R;
                    // Example: (100, 200, 127) becomes (155, 200, 128). 127 is the last value that
                    // gets inverted, and 128 is left as it is.
                    if (r <= 127)
                    {
                        r = 255 - r;
                    }
                    int g = color.G;
                    if (g <= 127)
                    {
                        g = 255 - g;
                    }
                    int b = color.B;
                    if (b <= 127)
                    {
                        b = 255 - b;
                    }
                    // FromArgb with three arguments sets alpha to 255, so any transparency in the
                    // input is lost.
                    image.SetPixel(x, y, System.Drawing.Color.FromArgb(r, g, b));
                }
            }
            return image;
        }

        public override object Clone()
        {
            return new Solarize(this);
        }
    }
}
