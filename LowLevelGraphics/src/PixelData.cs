using System;

namespace LowLevelGraphics
{
    /// <summary>
    /// One pixel of 24 bit data as it lies in memory (blue, green, red).
    /// </summary>
    public struct PixelData
    {
        public byte Blue;
        public byte Green;
        public byte Red;
    }
}
