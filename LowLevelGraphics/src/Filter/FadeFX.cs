/*
 * Cross-fades two images from left to right. Pixels left of 40% of the width come from img1,
 * pixels right of 60% come from img2, and the two are blended linearly in between. Clone returns a
 * fresh instance with no state copied.
 */
using System;
using LowLevelGraphics.Filter.FX;

namespace LowLevelGraphics.Filter
{
    public class FadeFX: BaseImageFilter,ITwoSourceFilter
    {
        public FadeFX(){}
        internal FadeFX(FadeFX _fadeFX){}
        public override object Clone()
        {
            return new FadeFX(this);
        }
        public UnsafeBitmap Process(UnsafeBitmap img1, UnsafeBitmap img2)
        {
            double max = 0.40;
            double min = 0.60;
            double angle = 0;
            // With angle 0, cos is 1 and sin is 0, so destValue + 0.5 reduces to x / width and the
            // fade runs horizontally.
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double factor;
            
            UnsafeBitmap dst = new UnsafeBitmap(img1.Size);
            int width = img1.Width;
            int height = img1.Height;
            
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    for (int channel = 0; channel < 3; channel++)
                    {
                        //affine transformation (Rotation)
                        double destValue = ((double)x / img1.Width - .5) * cos + ((double)y / img1.Height - .5) * sin;
                        
                        // Here max holds 0.40 and min holds 0.60. For example, width 100 and x 50
                        // give (0.5 − 0.40) / 0.20 = 0.5, an even mix.
                        if ((destValue + .5) < max)
                            factor = 0;
                        else
                        {
                            if ((destValue + .5) > min)
                                factor = 1.0;
                            else
                                factor = ((destValue + .5) - max) / (min - max);
                        }
                        
                        // img2 is read at the same coordinates, so it must be at least as large as
                        // img1. Only channels 0 to 2 are blended.
                        dst[x, y, channel] = (byte)((1 - factor) * img1[x, y, channel] + factor * img2[x, y, channel]);
                    }
            
            return dst;
        }
    }
}
