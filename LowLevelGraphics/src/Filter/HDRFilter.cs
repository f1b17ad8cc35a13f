/*
 * Combines several 8-bit exposures into one float image by averaging each channel per pixel, and
 * applies an in-place gamma curve to three planes. CreateHDR locks every file as read-only 24bpp,
 * sums its bytes into three planes, scales the sums to [0, 1], and then unlocks and disposes each
 * bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public sealed class HDRFilter
    {
        #region Constants
        private const double MIN_GAMMA = 0.2;
        private const double MAX_GAMMA = 5.0;
        #endregion
        #region Public methods
        public float[][,] CreateHDR(string[] paths)
        {
            int exposures = paths.Length;
            int i = 0;
            
            Bitmap[] dynamicRange = new Bitmap[exposures];
            BitmapData[] data = new BitmapData[exposures];
            for (i = 0; i < exposures; ++i)
            {
                dynamicRange[i] = (Bitmap)Bitmap.FromFile(paths[i]);
                // Every image is locked with the first image's rectangle, and the row padding
                // below is taken from the first image, so all files are expected to share its
                // size.
                data[i] = dynamicRange[i].LockBits(new Rectangle(0, 0, dynamicRange[0].Width, dynamicRange[0].Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            }
            
            float[][,] hdr = new float[3][,];
            // With an empty paths array, data[0] is null and reading its Width throws.
            for (i = 0; i < 3; ++i)
                hdr[i] = new float[data[0].Width, data[0].Height];
            
            int x = 0;
            int y;
            
            // Padding bytes at the end of each scan line, skipped after each row.
            int offset = data[0].Stride - data[0].Width * 3;
            
            unsafe
            {
                for (i = 0; i < exposures; ++i)
                {
                    byte* pin = (byte*)(void*)data[i].Scan0;
                    
                    for (y = 0; y < data[i].Height; ++y)
                    {
                        for (x = 0; x < data[i].Width; ++x)
                        {
                            // GDI+ stores 24bpp pixels as blue, green, red, so plane 2 collects
                            // red and plane 0 collects blue.
                            hdr[2][x, y] += *(pin + 2);
                            hdr[1][x, y] += *(pin + 1);
                            hdr[0][x, y] += *(pin + 0);
                            pin += 3;
                        }
                        pin += offset;
                    }
                }
            
            
                for (y = 0; y < data[0].Height; ++y)
                {
                    for (x = 0; x < data[0].Width; ++x)
                    {
                        // Example: three exposures with red bytes 255, 128 and 0 sum to 383,
                        // giving 383 / 765 ≈ 0.501.
                        hdr[2][x, y] = (float)(hdr[2][x, y]) / (255 * exposures);
                        hdr[1][x, y] = (float)(hdr[1][x, y]) / (255 * exposures);
                        hdr[0][x, y] = (float)(hdr[0][x, y]) / (255 * exposures);
                    }
                }
            
            }

            for (i = 0; i < exposures; ++i)
            {
                dynamicRange[i].UnlockBits(data[i]);
                dynamicRange[i].Dispose();
            }
            
            return hdr;
        }

        public float[][,] LoadHDR(string path)
        {
            return null;
        }

        public void ApplyGamma(float[][,] map, double gamma)
        {
            int width = map[0].GetLength(0);
            int height = map[0].GetLength(1);
            // Gamma is clamped to [0.2, 5.0] and inverted, so gamma 2 turns 0.25 into 0.25^0.5 =
            // 0.5.
            double g = 1.0 / Math.Min(Math.Max(gamma, MIN_GAMMA), MAX_GAMMA);
            int x = 0;
            int y = 0;

            for (int channel = 0; channel < 3; ++channel)
                for (y = 0; y < height; ++y)
                    for (x = 0; x < width; ++x)
                        map[channel][x, y] = (float)Math.Pow(map[channel][x, y], g);
        }
        #endregion
    }
}
