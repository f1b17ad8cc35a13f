using System;
using System.Drawing;
using System.Windows.Forms;
namespace LowLevelGraphics
{
    /// <summary>
    /// Screen capture helpers built on GDI calls through CGraphics.
    /// </summary>
    public class Core
    {

        /// <summary>
        /// A method for capturing the desktop and returning a Bitmap.
        /// The Bitmap could then be sent to another method that matches colors and returns coordinates.
        /// </summary>
        /// <returns>Returns a Bitmap captured from the desktop DC</returns>
        public static Bitmap GetDesktop()
        {
            int screenx, screeny;
            IntPtr bmp, hdcsrc, hdcdest;

            hdcsrc = CGraphics.GetDC(CGraphics.GetDesktopWindow());
            hdcdest = CGraphics.CreateCompatibleDC(hdcsrc);

            // Metrics 0 and 1 give the primary screen width and height, so only that screen is
            // captured.
            screenx = CGraphics.GetSystemMetrics(0);
            screeny = CGraphics.GetSystemMetrics(1);

            bmp = CGraphics.CreateCompatibleBitmap(hdcsrc, screenx, screeny);

            if (bmp != IntPtr.Zero)
            {
                IntPtr hlocalsrc = CGraphics.SelectObject(hdcdest, bmp);
                CGraphics.BitBlt(hdcdest, 0, 0, screenx, screeny, hdcsrc, 0, 0, CGraphics.TernaryRasterOperations.SRCCOPY);
                // The previous object is selected back before the memory DC is deleted.
                CGraphics.SelectObject(hdcdest, hlocalsrc);

                CGraphics.DeleteDC(hdcdest);
                CGraphics.ReleaseDC(CGraphics.GetDesktopWindow(), hdcsrc);

                // FromHbitmap copies the pixels into a managed bitmap, so the GDI bitmap can be
                // deleted right after.
                Bitmap img = System.Drawing.Image.FromHbitmap(bmp);
                CGraphics.DeleteObject(bmp);

                GC.Collect();

                // The caller owns the returned bitmap; null means the compatible bitmap could not
                // be created.
                return img;
            }
            else
                return null;
        }

        public static Color GetPixelColorFromScreen()
        {
            using (Bitmap bmp = GetDesktop())
            {
                // Throws when GetDesktop returns null.
                Color cl = bmp.GetPixel(Cursor.Position.X, Cursor.Position.Y);
                return cl;
            }
        }
    }
}
