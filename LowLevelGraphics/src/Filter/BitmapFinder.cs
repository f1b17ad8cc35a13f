using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Extensions: Find a rectangle in another rectangle
    /// </summary>
    public static class BitmapFinder
    {
        /// <summary>
        /// Every lookup assumes the 24 bpp layout that GetBitmapData locks.
        /// </summary>
        const int BytesPerPixel = 3;

        /// <summary>
        /// Find a bitmap in another bitmap
        /// </summary>
        /// <param name="bitmap"></param>
        public static void FindBitmapInBitmap(Bitmap bitmap)
        {
            var TargetBitmap = bitmap;

            var ScreenBounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            var SourceImage = new Bitmap(ScreenBounds.Width, ScreenBounds.Height, PixelFormat.Format32bppArgb);

            using (var g = Graphics.FromImage(SourceImage))
                g.CopyFromScreen(Point.Empty, Point.Empty, ScreenBounds.Size);

            var Result = FindBitmap(SourceImage, TargetBitmap);
            System.Diagnostics.Debug.WriteLine(
                Result != null ? String.Format("Found bitmap at: {0}", Result.Value.ToString()) : "Could not find bitmap.");
        }


        /// <summary>
        /// Finds the specified bitmap in another bitmap.
        /// </summary>
        /// <param name="Source">The source / haystack image.</param>
        /// <param name="Target">The target image / needle.</param>
        /// <returns>Rectangle</returns>
        public static Rectangle? FindBitmap(this Bitmap Source, Bitmap Target)
        {
            return FindBitmap(Source, new Rectangle(Point.Empty, Source.Size), Target); //search the whole image
        }

        /// <summary>
        /// Compares the byte array.
        /// </summary>
        /// <param name="Array1">The first array.</param>
        /// <param name="Array2">The second array.</param>
        /// <returns>Boolean.</returns>
        static bool CompareByteArray(byte[] Array1, byte[] Array2)
        {
            // Only the length of the first array is looped over, so the second must be at least
            // that long.
            for (int i = 0; i <= Array1.Length - 1; i++)
                if (Array1[i] != Array2[i])
                    return false;

            return true;
        }

        /// <summary>
        /// Finds the specified bitmap in another bitmap.
        /// </summary>
        /// <param name="Source">The source / haystack image.</param>
        /// <param name="Target">The target image / needle.</param>
        /// <param name="Area">Points located in the scope.</param>
        /// <returns>Rectangle.</returns>
        public static Rectangle? FindBitmap(this Bitmap Source, Rectangle Area, Bitmap Target)
        {
            BitmapData BitmapData1 = null;
            var Bytes1 = Source.GetBitmapData(new Rectangle(0, 0, Source.Width, Source.Height), ref BitmapData1);

            BitmapData BitmapData2 = null;
            var Bytes2 = Target.GetBitmapData(new Rectangle(0, 0, Target.Width, Target.Height), ref BitmapData2);

            var TargetFirstPixel = Bytes2.GetPixelFromArray(Point.Empty, BitmapData2).ToArgb();
            var TargetSection = Bytes2.GetSection(new Rectangle(0, 0, Target.Width, Target.Height), BitmapData2);

            // Area.Bottom minus the target height is the last row where the whole target still
            // fits inside Area. Area must lie inside Source, because GetSection reads without
            // bounds checks.
            for (int y = Area.Top; y <= Area.Bottom - Target.Height; y++)
                for (int x = Area.Left; x <= Area.Right - Target.Width; x++)
                {
                    if (Bytes1.GetPixelFromArray(new Point(x, y), BitmapData1).ToArgb().Equals(TargetFirstPixel))
                    {
                        var CurrentSection = new Rectangle(x, y, Target.Width, Target.Height);
                        var CurrentBytes = Bytes1.GetSection(CurrentSection, BitmapData1);

                        if (CompareByteArray(CurrentBytes, TargetSection))
                            return CurrentSection;
                    }
                }

            return null;
        }

        /// <summary>
        /// Gets a rectangular section from a Byte array.
        /// </summary>
        /// <param name="Bytes">The Byte array.</param>
        /// <param name="Area">The rectangle inside the data.</param>
        /// <param name="BitmapData">The bitmap data.</param>
        /// <returns>Byte.[].</returns>
        static byte[] GetSection(this byte[] Bytes, Rectangle Area, BitmapData BitmapData)
        {
            using (var Stream = new MemoryStream())
            {
                for (int y = Area.Top; y <= Area.Bottom - 1; y++)
                {
                    int startbyte = BitmapData.Stride * y + BytesPerPixel * Area.Left;
                    Stream.Write(Bytes, startbyte, Area.Width * BytesPerPixel);
                }

                return Stream.ToArray();
            }
        }

        /// <summary>
        /// Gets the bitmap data.
        /// </summary>
        /// <param name="Bitmap">The source bitmap</param>
        /// <param name="Area">The 'locked' area of the image.</param>
        /// <param name="BitmapData">The raw data of the image.</param>
        /// <returns>Byte.[].</returns>
        static byte[] GetBitmapData(this Bitmap Bitmap, Rectangle Area, ref BitmapData BitmapData)
        {
            // Forces 24 bpp so the pixel math holds for any source format. The copy keeps the row
            // padding and adds one extra byte.
            BitmapData = Bitmap.LockBits(Area, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var Bytes = new byte[BitmapData.Height * BitmapData.Stride + 1];
            System.Runtime.InteropServices.Marshal.Copy(BitmapData.Scan0, Bytes, 0, Bytes.Length);
            Bitmap.UnlockBits(BitmapData);
            return Bytes;
        }

        /// <summary>
        /// Gets the pixel from Byte[] data.
        /// </summary>
        /// <param name="Array">The Byte Array.</param>
        /// <param name="Point">The position of desired pixel data.</param>
        /// <param name="BitmapData">The BitmapData.</param>
        /// <returns>Color of the pixel.</returns>
        static Color GetPixelFromArray(this byte[] Array, Point Point, BitmapData BitmapData)
        {
            var index = BitmapData.Stride * Point.Y + BytesPerPixel * Point.X;
            // 24 bpp rows are stored blue, green, red, so the bytes are reversed into FromArgb
            // order.
            return System.Drawing.Color.FromArgb(Array[index + 2], Array[index + 1], Array[index]);
        }
    }
}
