/*
 * Brightens every pixel in place by multiplying red, green and blue by 1.1 and clamping each at
 * 255. Color.FromArgb with three components yields an opaque colour, so any alpha in the source is
 * dropped.
 */
using System.Drawing;
namespace LowLevelGraphics.Filter
{
    public class FogFilter : BaseImageFilter
    {
        public FogFilter() { }

        internal FogFilter(FogFilter _fogFilter) { }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            float msFactor = 1.1f;
            // The bias is added after scaling; at 0 it has no effect.
            int bias = 0;

            UnsafeBitmap restoreImg = _bitmap;

            int width = restoreImg.Width;
            int height = restoreImg.Height;

            int x = 0, y = 0;
            Color curColor = Color.Transparent;

            int r = 0;
            int g = 0;
            int b = 0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    curColor = restoreImg.GetPixel(x, y);

                    r = curColor.R;
                    g = curColor.G;
                    b = curColor.B;

                    // The cast truncates: 200 becomes 220, 100 becomes 110, 240 gives 264 and is
                    // clamped to 255, and 0 stays 0.
                    r = (int)(r * msFactor) + bias;
                    g = (int)(g * msFactor) + bias;
                    b = (int)(b * msFactor) + bias;
                    if (r > 255) r = 255;
                    if (g > 255) g = 255;
                    if (b > 255) b = 255;

                    curColor = Color.FromArgb(r, g, b);
                    restoreImg.SetPixel(x, y, curColor);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new FogFilter(this);
        }
    }
}
