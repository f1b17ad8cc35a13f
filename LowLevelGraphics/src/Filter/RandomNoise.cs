using System;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Generates noisy copies of grey images stored as packed ARGB ints; only the low byte of each
    /// input pixel is read. The dest_1d field is overwritten on each call, so the returned array is
    /// replaced by the next call on the same instance.
    /// </summary>
    public class RandomNoise
    {
        private Random randgen = new Random();
        private int d_w, d_h;
        private int[] dest_1d;
        /// <summary>
        /// Adds a simple Shot Noise, all pixel value have an equal probability to become SnP
        /// </summary>
        /// <param name="src_1d">An 1-dim representation of the Bitmap (read as MSB)</param>
        /// <param name="width">Necessary for cartesian coordinates</param>
        /// <param name="height">Necessary for cartesian coordinates</param>
        /// <param name="par">Parameter for the Shot (SnP) probability</param>
        /// <returns>The new 1-dim representation of the cartesian bitmap with SnP (read as MSB)</returns>
        public int[] ShotFull(int[] src_1d, int width, int height, float par)
        {
            d_w = width; d_h = height;
            dest_1d = new int[d_w * d_h];
            double rand, newrand;
            int pixelvalue;
            int newpixel;
            for (int i = 0; i < dest_1d.Length; ++i)
            {
                newpixel = 0;
                pixelvalue = src_1d[i] & 0xff;
                rand = randgen.NextDouble();
                if (rand < par)
                {
                    newrand = randgen.NextDouble();
                    // Using 0.0 and 255d -> causes only black or white
                    if (newrand < .5)
                    {
                        newpixel = 0;
                    }
                    else if (newrand >= .5)
                    {
                        newpixel = 255;
                    }
                }
                else
                    newpixel = pixelvalue;
                dest_1d[i] = unchecked((int)0xff000000)
                             | (newpixel + (newpixel << 16) + (newpixel << 8));
            }
            return dest_1d;
        }
        /// <summary>
        /// Adds a Shot Noise, but it does not set the pixels to 255 or 0, it sets the affected pixels to a random value (between 0-255)
        /// </summary>
        /// <param name="src_1d">An 1-dim representation of the Bitmap (read as MSB)</param>
        /// <param name="width">Necessary for cartesian coordinates</param>
        /// <param name="height">Necessary for cartesian coordinates</param>
        /// <param name="par">Parameter for the Shot (SnP) probability</param>
        /// <returns>The new 1-dim representation of the cartesian bitmap with SnP (read as MSB)</returns>
        public int[] ShotPartial(int[] src_1d, int width, int height, float par)
        {
            d_w = width; d_h = height;
            dest_1d = new int[d_w * d_h];
            double rand, newrand;
            int pixelvalue;
            int newpixel = 0;
            for (int i = 0; i < dest_1d.Length; ++i)
            {
                pixelvalue = src_1d[i] & 0xff;
                rand = randgen.NextDouble();
                if (rand < par)
                {
                    newrand = randgen.NextDouble();
                    newpixel = (int)System.Math.Floor((double)255d * newrand);
                }
                else
                    newpixel = pixelvalue;
                dest_1d[i] = unchecked((int)0xff000000)
                             | (newpixel + (newpixel << 16) + (newpixel << 8));
            }
            return dest_1d;
        }
        /// <summary>
        /// rand_1 stays 0 and par is unused, so each output pixel is the grey level of the input's
        /// low byte with no noise added.
        /// </summary>
        public int[] Gaussian(int[] src_1d, int width, int height, float par)
        {
            d_w = width; d_h = height;
            dest_1d = new int[d_w * d_h];
            double rand_1;
            int pixelvalue;
            int newpixel = 0;
            rand_1 = 0d;

            for (int i = 0; i < dest_1d.Length; ++i)
            {
                pixelvalue = src_1d[i] & 0xff;
                newpixel = (int)(pixelvalue + rand_1);

                if (newpixel < 0)
                {
                    newpixel = 0;
                }
                if (newpixel > 255)
                {
                    newpixel = 255;
                }

                dest_1d[i] = unchecked((int)0xff000000)
                            | (newpixel + (newpixel << 16) + (newpixel << 8));

            }
            return dest_1d;
        }
    }
}
