using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Replaces each pixel by the differences of its channels: R' = |R - G|, G' = |G - B|,
    /// B' = |B - R|. Grey pixels become black; strongly tinted ones (skin: R well above G and B)
    /// stay bright.
    /// </summary>
    public class ChannelDifferences : BaseImageFilter
    {
        public ChannelDifferences()
        {
        }

        internal ChannelDifferences(ChannelDifferences _channelDifferences)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;
            Color color = Color.Transparent;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    color = _bitmap.GetPixel(x, y);
                    _bitmap.SetPixel(x, y, Color.FromArgb(color.A,
                        Math.Abs(color.R - color.G),
                        Math.Abs(color.G - color.B),
                        Math.Abs(color.B - color.R)));
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new ChannelDifferences(this);
        }
    }
}
