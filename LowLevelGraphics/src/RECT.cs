using System.Runtime.InteropServices;

namespace LowLevelGraphics
{
    /// <summary>
    /// Win32 RECT: left, top, right and bottom edge, in this order for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public int Width
        {
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }
    }
}
