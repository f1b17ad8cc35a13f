/*
 * Resample drives the whole pipeline. It clones the input, feeds each level into Halve, filters
 * the new, smaller level in place, and finally passes the last level to Enlarge. Enlarge picks
 * nearest or bilinear sampling and uses Lerp for each channel. Every intermediate level is
 * disposed by Resample as soon as its successor exists.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Image pyramid: halves a copy of the picture _nCount times (each pixel the mean of a 2x2
    /// block), runs the given filters on every level (each Iterations times), and scales the
    /// smallest level back up to the picture's size, bilinearly when _bResample is true, else by
    /// repeating pixels. The result is a new picture of the input's size; the input is untouched.
    /// </summary>
    public class Resampler
    {
        public Resampler()
        {
        }

        public UnsafeBitmap Resample(UnsafeBitmap _bitmap, int _nCount, bool _bResample, IIteratedFilter[] _aFilter)
        {
            // The clone keeps Halve and the filters away from the caller's bitmap. It is disposed
            // after the first halving, or after Enlarge when _nCount is 0.
            UnsafeBitmap level = (UnsafeBitmap)_bitmap.Clone();
            for (int i = 0; i < _nCount; i++)
            {
                UnsafeBitmap smaller = Halve(level);
                // Only the current level and its half are alive at any time.
                level.Dispose();
                level = smaller;
                if (_aFilter == null)
                {
                    continue;
                }
                foreach (IIteratedFilter filter in _aFilter)
                {
                    for (int j = 0; j < filter.Iterations; j++)
                    {
                        // The return value of Execute is discarded, so only filters that change
                        // the bitmap they receive have any effect on the level.
                        filter.Execute(level);
                    }
                }
            }
            // With _nCount 0 the clone is enlarged at scale 1, which produces a plain copy of the
            // input.
            UnsafeBitmap result = Enlarge(level, _bitmap.Width, _bitmap.Height, _bResample);
            level.Dispose();
            return result;
        }

        private static UnsafeBitmap Halve(UnsafeBitmap _bitmap)
        {
            // Math.Max keeps a side at least one pixel long: a 1x5 level halves to 1x2, not 0x2.
            int nWidth = Math.Max(1, _bitmap.Width / 2);
            int nHeight = Math.Max(1, _bitmap.Height / 2);
            UnsafeBitmap bitmap = new UnsafeBitmap(new Size(nWidth, nHeight));
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    int nR = 0, nG = 0, nB = 0, nCount = 0;
                    for (int dy = 0; dy < 2; dy++)
                    {
                        for (int dx = 0; dx < 2; dx++)
                        {
                            // The clamp only matters when a side is one pixel long, and then both
                            // offsets read the same pixel. On odd sizes the last column or row is
                            // dropped: width 5 halves to 2, read from columns 0 to 3.
                            int nX = Math.Min(2 * x + dx, _bitmap.Width - 1);
                            int nY = Math.Min(2 * y + dy, _bitmap.Height - 1);
                            Color color = _bitmap.GetPixel(nX, nY);
                            nR += color.R;
                            nG += color.G;
                            nB += color.B;
                            nCount++;
                        }
                    }
                    // nCount is always 4, so each channel is the mean rounded down, for example
                    // (10+11+12+14)/4 = 11. Alpha becomes opaque.
                    bitmap.SetPixel(x, y, Color.FromArgb(nR / nCount, nG / nCount, nB / nCount));
                }
            }
            return bitmap;
        }

        private static UnsafeBitmap Enlarge(UnsafeBitmap _bitmap, int _nWidth, int _nHeight, bool _bBilinear)
        {
            UnsafeBitmap bitmap = new UnsafeBitmap(new Size(_nWidth, _nHeight));
            // These are source pixels per target pixel; a 100-pixel side halved twice gives 25/100
            // = 0.25.
            double dScaleX = (double)_bitmap.Width / _nWidth;
            double dScaleY = (double)_bitmap.Height / _nHeight;
            for (int y = 0; y < _nHeight; y++)
            {
                for (int x = 0; x < _nWidth; x++)
                {
                    if (!_bBilinear)
                    {
                        // Truncation picks the source pixel under the target's start. At scale
                        // 0.25, targets 0 to 3 all read source 0.
                        bitmap.SetPixel(x, y, _bitmap.GetPixel((int)(x * dScaleX), (int)(y * dScaleY)));
                        continue;
                    }
                    // centre of the target pixel in source coordinates
                    double dX = Math.Max(0, (x + 0.5) * dScaleX - 0.5);
                    double dY = Math.Max(0, (y + 0.5) * dScaleY - 0.5);
                    // The index clamps keep the reads inside the source, and at the last column
                    // nX1 equals nX0. Example at scale 0.25: x = 5 gives dX = 5.5*0.25-0.5 =
                    // 0.875, so the result takes 12.5% of column 0 and 87.5% of column 1.
                    int nX0 = Math.Min((int)dX, _bitmap.Width - 1);
                    int nY0 = Math.Min((int)dY, _bitmap.Height - 1);
                    int nX1 = Math.Min(nX0 + 1, _bitmap.Width - 1);
                    int nY1 = Math.Min(nY0 + 1, _bitmap.Height - 1);
                    double fx = dX - nX0;
                    double fy = dY - nY0;
                    Color c00 = _bitmap.GetPixel(nX0, nY0);
                    Color c10 = _bitmap.GetPixel(nX1, nY0);
                    Color c01 = _bitmap.GetPixel(nX0, nY1);
                    Color c11 = _bitmap.GetPixel(nX1, nY1);
                    bitmap.SetPixel(x, y, Color.FromArgb(
                        Lerp(c00.R, c10.R, c01.R, c11.R, fx, fy),
                        Lerp(c00.G, c10.G, c01.G, c11.G, fx, fy),
                        Lerp(c00.B, c10.B, c01.B, c11.B, fx, fy)));
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Blends along x on the top and bottom rows, then between those two along y. Zero weights
        /// return _n00 and weights of 1 return _n11. The result never leaves the range of the four
        /// inputs, so the caller needs no clamp.
        /// </summary>
        private static int Lerp(int _n00, int _n10, int _n01, int _n11, double _fx, double _fy)
        {
            double dTop = _n00 + (_n10 - _n00) * _fx;
            double dBottom = _n01 + (_n11 - _n01) * _fx;
            return (int)Math.Round(dTop + (dBottom - dTop) * _fy);
        }
    }
}
