/*
 * Copies on-screen pixels of Windows Forms controls or native windows into bitmaps. Each method
 * takes a device context for the source, builds a bitmap compatible with the source's Graphics,
 * takes that bitmap's own device context, BitBlts one onto the other, and then releases both
 * handles. TakeScreenshot resolves a handle, either the desktop or a top-level window found by
 * title, and hands it to Get for a full-window capture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ImageRecognition2
{
    public class ImageTools
    {
      [DllImport("gdi32.dll")]
      public static extern Int64 BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height,
        IntPtr hdcSrc, int xSrc, int ySrc, int dwRop);

      /// <summary>
      /// Raster operation code passed as dwRop so that BitBlt copies the source pixels unchanged
      /// onto the destination.
      /// </summary>
      static int SRCCOPY = 0xCC0020;


        /// <summary>
        /// Captures the window and all of its child controls. Use AFTER window has been loaded.
        /// </summary>
      public static Image CaptureCtrl(Control ctrl)
      {
        Graphics ctrlGraphics = ctrl.CreateGraphics();
        Image imgCtrl = new Bitmap(ctrl.Size.Width, ctrl.Size.Height, ctrlGraphics);
        Graphics imgGraphics = Graphics.FromImage(imgCtrl);

        // While an HDC is held, its Graphics should not be drawn on through GDI+, so each GetHdc
        // is paired with a ReleaseHdc after the copy.
        IntPtr ctrlDC = ctrlGraphics.GetHdc();
        IntPtr imgDC = imgGraphics.GetHdc();

        // The DC belongs to the control itself, so the copy starts at the control's own client
        // origin.
        BitBlt(imgDC, 0, 0, ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height,
            ctrlDC, 0, 0, SRCCOPY);

        ctrlGraphics.ReleaseHdc(ctrlDC);
        imgGraphics.ReleaseHdc(imgDC);

        return imgCtrl;
      }

      public static Bitmap TakeScreenshot(string windowTitle, bool _bCompleteDesktop)
      {
        string screenShotFileName = null;
        Bitmap screenShot = null;
        IntPtr hWnd = IntPtr.Zero;

        System.Reflection.Assembly executingASM = System.Reflection.Assembly.GetExecutingAssembly();
        screenShotFileName = Path.GetDirectoryName(executingASM.Location) + Path.DirectorySeparatorChar + "ScreenShot.jpeg";


        if (_bCompleteDesktop)
        {
          hWnd = LowLevelGraphics.CGraphics.GetDesktopWindow();
        }
        else
        {
          hWnd = LowLevelGraphics.CGraphics.FindWindow(null, windowTitle);
        }
        // Passing false captures the whole window, frame included; if window info cannot be read,
        // Get returns null.
        screenShot = Get(hWnd, false);

        return screenShot;
      }


      public static Bitmap Get(IntPtr hWnd, bool _bGetOnlyClientArea)
      {
        LowLevelGraphics.WINDOWINFO hWindowInfo;
        hWindowInfo = new LowLevelGraphics.WINDOWINFO();

        bool bWindowInfo = LowLevelGraphics.CGraphics.GetWindowInfo(hWnd, ref hWindowInfo);
        if (!bWindowInfo)
        {
          return null;
        }

        // iX takes the height and iY the width, so the bitmap below is built as Bitmap(iY, iX),
        // which is width by height; either one being zero yields null.
        int iX = hWindowInfo.rcWindow.Height;
        int iY = hWindowInfo.rcWindow.Width;
        if (iX == 0 || iY == 0) return null;

        Graphics graphics = Graphics.FromHwnd(hWnd);
        IntPtr DC = IntPtr.Zero;
        // A client-area request uses the HDC of the Graphics for hWnd. Otherwise GetWindowDC gives
        // a DC covering the full window rectangle.
        if (_bGetOnlyClientArea)
        {
          DC = graphics.GetHdc();
        }
        else
        {
          DC = LowLevelGraphics.CGraphics.GetWindowDC(hWnd);
        }
        Bitmap image = new Bitmap(iY, iX, graphics);

        Graphics imgGraphics = Graphics.FromImage(image);
        IntPtr imgDC = imgGraphics.GetHdc();

        LowLevelGraphics.CGraphics.BitBlt(imgDC, 0, 0, iY, iX, DC, 0, 0, LowLevelGraphics.CGraphics.TernaryRasterOperations.SRCCOPY);

        imgGraphics.ReleaseHdc(imgDC);
        LowLevelGraphics.CGraphics.ReleaseDC(hWnd, DC);

        return image;
      }



      public static Bitmap GetBitmap(Control Ctrl)
      {
        Graphics Origin = Graphics.FromHwnd(Ctrl.Handle);
        Bitmap Delivery = new Bitmap(Ctrl.Width, Ctrl.Height, Origin);
        IntPtr OHandle = Origin.GetHdc();

        Graphics BmapG = Graphics.FromImage(Delivery);
        IntPtr BmapHandle = BmapG.GetHdc();

        int deltaX = 0;
        int deltaY = 0;
        // For a form, the source origin shifts by the client size minus the outer size plus 4 on
        // each axis. For example, a 300x200 form with a 284x161 client gives a source offset of
        // (-12, -35).
        if (Ctrl is Form)
        {
          deltaX = Ctrl.ClientSize.Width - Ctrl.Width + 4;
          deltaY = Ctrl.ClientSize.Height - Ctrl.Height + 4;
        }
        else
        {
          deltaX = 0;
          deltaY = 0;
        }

        BitBlt(BmapHandle, 0, 0, Ctrl.Width, Ctrl.Height, OHandle, deltaX, deltaY, ImageTools.SRCCOPY);

        Origin.ReleaseHdc(OHandle);
        BmapG.ReleaseHdc(BmapHandle);

        return Delivery;
      }

    }
}
