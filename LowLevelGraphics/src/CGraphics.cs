/*
 * P/Invoke declarations for user32, gdi32 and avifil32, plus the BitBlt raster codes and
 * AVIFileOpen modes; the class holds no state or logic. Per Win32, a DC from GetDC or GetWindowDC
 * goes back through ReleaseDC, while CreateCompatibleDC results are freed with DeleteDC and
 * CreateCompatibleBitmap results with DeleteObject. AVIFileInit must precede the other AVIFile
 * calls and be balanced by AVIFileExit.
 */
using System;
using System.Runtime.InteropServices;

namespace LowLevelGraphics
{
    /// <summary>
    /// Win32 entry points (user32, gdi32, avifil32) used for screen and window capture and for AVI
    /// files. On Linux/Mono, LowLevelGraphics.dll.config maps these DLLs to the stand-in library
    /// stubs/winstubs.c.
    /// </summary>
    public static class CGraphics
    {
        #region Enums
        /// <summary>
        /// Raster operation codes of BitBlt
        /// </summary>
        public enum TernaryRasterOperations : uint
        {
            /// <summary>
            /// These values are passed unchanged to BitBlt, so each must equal its Win32 constant.
            /// </summary>
            SRCCOPY = 0x00CC0020,
            SRCPAINT = 0x00EE0086,
            SRCAND = 0x008800C6,
            SRCINVERT = 0x00660046,
            SRCERASE = 0x00440328,
            NOTSRCCOPY = 0x00330008,
            NOTSRCERASE = 0x001100A6,
            MERGECOPY = 0x00C000CA,
            MERGEPAINT = 0x00BB0226,
            PATCOPY = 0x00F00021,
            PATPAINT = 0x00FB0A09,
            PATINVERT = 0x005A0049,
            DSTINVERT = 0x00550009,
            BLACKNESS = 0x00000042,
            WHITENESS = 0x00FF0062,
            /// <summary>
            /// A flag, not an operation: OR it with another code, e.g. SRCCOPY | CAPTUREBLT, so
            /// layered windows are included in the copy.
            /// </summary>
            CAPTUREBLT = 0x40000000
        }

        /// <summary>
        /// Open modes of AVIFileOpen (OF_* flags)
        /// </summary>
        public enum OpenFileMode : uint
        {
            /// <summary>
            /// Read is zero and adds nothing when OR-ed; combine Write or ReadWrite with Create to
            /// make a new file.
            /// </summary>
            Read = 0x00000000,
            Write = 0x00000001,
            ReadWrite = 0x00000002,
            ShareDenyNone = 0x00000040,
            Create = 0x00001000
        }
        #endregion

        #region user32
        /// <summary>
        /// With GetWindowDC, this handle gives a DC covering the whole screen.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Takes a raw Win32 SM_* index, such as the screen width or height.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Either string may be null to match any window; returns IntPtr.Zero when none matches.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Per Win32, cbSize of the WINDOWINFO must be set before the call, or it fails.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);
        #endregion

        #region gdi32
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        /// <summary>
        /// Returns the previously selected object, which should be selected back before the DC is
        /// deleted.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);
        #endregion

        #region avifil32
        [DllImport("avifil32.dll")]
        public static extern void AVIFileInit();

        [DllImport("avifil32.dll")]
        public static extern void AVIFileExit();

        /// <summary>
        /// Returns an HRESULT, zero on success; a file opened here must later be freed with
        /// AVIFileRelease.
        /// </summary>
        [DllImport("avifil32.dll", CharSet = CharSet.Ansi)]
        public static extern int AVIFileOpen(out IntPtr ppfile, string szFile, OpenFileMode uMode, IntPtr pclsidHandler);

        [DllImport("avifil32.dll")]
        public static extern int AVIFileRelease(IntPtr pfile);

        [DllImport("avifil32.dll")]
        public static extern int AVIStreamRelease(IntPtr aviStream);

        [DllImport("avifil32.dll")]
        public static extern int AVIStreamGetFrameClose(IntPtr pGetFrameObj);
        #endregion
    }
}
