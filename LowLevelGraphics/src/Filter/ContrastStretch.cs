/*
 * Stretches each colour channel to the full 0..255 range in place. Execute makes two passes over
 * the picture. The first has Extend track the lowest and highest value of R, G and B. The second
 * rewrites every pixel through Stretch using those per-channel bounds. Written pixels are built
 * from R, G and B only, so they come out fully opaque.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Linear contrast stretch: each channel is mapped from its lowest..highest value in the
    /// picture onto 0..255. A channel with one value only stays as it is.
    /// </summary>
    public class ContrastStretch : BaseImageFilter
    {
        public ContrastStretch()
        {
        }

        internal ContrastStretch(ContrastStretch _contrastStretch)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            // Min starts at 255 and max at 0 so that the first pixel sets both. On an empty
            // picture the bounds stay like this and the second pass writes nothing.
            int[] aMin = new int[] { 255, 255, 255 };
            int[] aMax = new int[] { 0, 0, 0 };
            Color color = Color.Transparent;

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    color = _bitmap.GetPixel(x, y);
                    Extend(aMin, aMax, 0, color.R);
                    Extend(aMin, aMax, 1, color.G);
                    Extend(aMin, aMax, 2, color.B);
                }
            }

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    color = _bitmap.GetPixel(x, y);
                    _bitmap.SetPixel(x, y, Color.FromArgb(
                        Stretch(color.R, aMin[0], aMax[0]),
                        Stretch(color.G, aMin[1], aMax[1]),
                        Stretch(color.B, aMin[2], aMax[2])));
                }
            }
            return _bitmap;
        }

        private static void Extend(int[] _aMin, int[] _aMax, int _nChannel, int _nValue)
        {
            if (_nValue < _aMin[_nChannel]) _aMin[_nChannel] = _nValue;
            if (_nValue > _aMax[_nChannel]) _aMax[_nChannel] = _nValue;
        }

        private static int Stretch(int _nValue, int _nMin, int _nMax)
        {
            // Equal bounds mean the channel holds a single value, and dividing by zero would fail,
            // so the value is kept.
            if (_nMax <= _nMin) return _nValue;
            // Integer division rounds down. With min 50 and max 200, the value 125 gives 75 * 255
            // / 150 = 127, min maps to 0 and max to 255.
            return (_nValue - _nMin) * 255 / (_nMax - _nMin);
        }

        public override object Clone()
        {
            return new ContrastStretch(this);
        }
    }
}
