/*
 * Holder of display settings: a colour space, four colour components, an opacity, a flag and a
 * padding byte. Colour space and opacity start at -1 and the rest at zero or false.
 */
namespace LowLevelGraphics.ImageFormats
{
    public class DisplayInfo
    {
        public short ColourSpace;
        public short[] Colour = new short[4];
        public short Opacity;
        public bool kind;
        public byte padding;

        public DisplayInfo()
        {
            ColourSpace = -1;
            for (int i = 0; i < 4; i++)
            {
                Colour[i] = 0;
            }
            Opacity = -1;
            kind = false;
            padding = 0;
        }
    }
}
