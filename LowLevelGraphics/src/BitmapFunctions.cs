using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace LowLevelGraphics
{
    /// <summary>
    /// Copying, cropping, resizing and overlaying bitmaps.
    /// </summary>
    public static class BitmapFunctions
    {
        /// <summary>
        /// Copies the pixels of _source into _destination (over the size both share).
        /// </summary>
        public static void Copy(UnsafeBitmap _source, UnsafeBitmap _destination)
        {
            int nWidth = Math.Min(_source.Width, _destination.Width);
            int nHeight = Math.Min(_source.Height, _destination.Height);
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    _destination.SetPixel(x, y, _source.GetPixel(x, y));
                }
            }
        }

        /// <summary>
        /// Copies the locked pixel bytes of _source into _destination row by row (over the size
        /// both share); both must be locked in the same pixel format.
        /// </summary>
        public static unsafe void CopyUnsafe(UnsafeBitmap _source, UnsafeBitmap _destination)
        {
            BitmapData dataSource = _source.BitmapData;
            BitmapData dataDestination = _destination.BitmapData;
            int nHeight = Math.Min(_source.Height, _destination.Height);
            int nRowBytes = Math.Min(_source.Width, _destination.Width) * _source.BytesPerPixelCount;
            for (int y = 0; y < nHeight; y++)
            {
                byte* pSource = (byte*)dataSource.Scan0 + y * dataSource.Stride;
                byte* pDestination = (byte*)dataDestination.Scan0 + y * dataDestination.Stride;
                for (int i = 0; i < nRowBytes; i++)
                {
                    pDestination[i] = pSource[i];
                }
            }
        }

        /// <summary>
        /// New bitmap holding the given part.
        /// </summary>
        public static Bitmap Crop(Bitmap _bitmap, Rectangle _rectangle)
        {
            return _bitmap.Clone(Rectangle.Intersect(_rectangle, new Rectangle(Point.Empty, _bitmap.Size)), _bitmap.PixelFormat);
        }

        /// <summary>
        /// New image holding the given part (areas outside the image stay transparent).
        /// </summary>
        public static Image GetPicturePart(Image _image, Rectangle _rectangle)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, _rectangle.Width), Math.Max(1, _rectangle.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(_image, new Rectangle(0, 0, _rectangle.Width, _rectangle.Height), _rectangle, GraphicsUnit.Pixel);
            }
            return bitmap;
        }

        /// <summary>
        /// New bitmap of the given size holding the scaled picture.
        /// </summary>
        public static Bitmap Resize(Bitmap _bitmap, Size _size)
        {
            Bitmap bitmap = new Bitmap(_size.Width, _size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // From the centres of the border pixels, so that no transparent pixel beyond the
                // edge is blended into the border.
                g.DrawImage(_bitmap, new Rectangle(0, 0, _size.Width, _size.Height), 0.5f, 0.5f, Math.Max(_bitmap.Width - 1, 1), Math.Max(_bitmap.Height - 1, 1), GraphicsUnit.Pixel);
            }
            return bitmap;
        }

        public static bool IsIndexed(Bitmap _bitmap)
        {
            return (_bitmap.PixelFormat & PixelFormat.Indexed) != 0;
        }

        /// <summary>
        /// 32 bit copy of a (palette) bitmap.
        /// </summary>
        public static Bitmap GetNonIndexedBitmap(Bitmap _bitmap)
        {
            Bitmap bitmap = new Bitmap(_bitmap.Width, _bitmap.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(_bitmap, 0, 0, _bitmap.Width, _bitmap.Height);
            }
            return bitmap;
        }

        /// <summary>
        /// Copy of _bitmap with _watermark laid over it at (_nX, _nY). Watermark pixels of the
        /// colour _colorTransparent are skipped; the others are mixed in with the given opacity
        /// (1 or more: the watermark pixel replaces the picture pixel).
        /// </summary>
        public static Bitmap Watermark(UnsafeBitmap _bitmap, UnsafeBitmap _watermark, int _nOpacity, int _nX, int _nY, Color _colorTransparent)
        {
            double dOpacity = Math.Max(0, Math.Min(1, _nOpacity));
            UnsafeBitmap result = (UnsafeBitmap)_bitmap.Clone();
            for (int y = 0; y < _watermark.Height; y++)
            {
                for (int x = 0; x < _watermark.Width; x++)
                {
                    Color color = _watermark.GetPixel(x, y);
                    if (color.R == _colorTransparent.R && color.G == _colorTransparent.G && color.B == _colorTransparent.B) continue;
                    Color colorBase = result.GetPixel(x + _nX, y + _nY);
                    if (colorBase.IsEmpty) continue;
                    result.SetPixel(x + _nX, y + _nY, Color.FromArgb(
                        (int)(colorBase.R + (color.R - colorBase.R) * dOpacity),
                        (int)(colorBase.G + (color.G - colorBase.G) * dOpacity),
                        (int)(colorBase.B + (color.B - colorBase.B) * dOpacity)));
                }
            }
            return result.InternalBitmap;
        }

        /// <summary>
        /// Pixel-wise mean of the pictures (size of the first).
        /// </summary>
        public static UnsafeBitmap CreateAverageBitmap(List<UnsafeBitmap> _aBitmap)
        {
            UnsafeBitmap result = new UnsafeBitmap(_aBitmap[0].Size);
            List<Color> aColor = new List<Color>();
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    aColor.Clear();
                    foreach (UnsafeBitmap bitmap in _aBitmap)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        if (!color.IsEmpty) aColor.Add(color);
                    }
                    result.SetPixel(x, y, ColorFunctions.AverageColor(aColor));
                }
            }
            return result;
        }
    }
}
