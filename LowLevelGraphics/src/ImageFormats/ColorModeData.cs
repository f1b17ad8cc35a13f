/*
 * Holds a length and a byte array; the length starts at -1 until assigned.
 */
using System;

namespace LowLevelGraphics.ImageFormats
{
    public class ColorModeData
    {
        public Int32 nLength;
        public Byte[] ColourData;

        public ColorModeData()
        {
            nLength = -1;
        }
    }
}
