/*
 * Two small mutable RGB holders, one with float and one with int channels, used for intermediate
 * arithmetic such as in HSL.ToColor. The Red, Green and Blue properties are aliases for the public
 * fields.
 */
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces
{
    public struct ColorStructF
    {
        public float R;
        public float G;
        public float B;

        public ColorStructF(float _R, float _G, float _B)
        {
            R = _R;
            G = _G;
            B = _B;
        }

        public Color ToColor()
        {
            // The casts truncate and nothing is clamped, so channels outside 0..255 make
            // Color.FromArgb throw.
            return Color.FromArgb((int)R, (int)G, (int)B);
        }

        public float Red
        {
            get { return R; }
            set { R = value; }
        }
        public float Green
        {
            get { return G; }
            set { G = value; }
        }
        public float Blue
        {
            get { return B; }
            set { B = value; }
        }
    }

    public struct ColorStruct
    {
        public int R;
        public int G;
        public int B;

        public ColorStruct(Color _color)
        {
            R = _color.R;
            G = _color.G;
            B = _color.B;
        }
        public ColorStruct(int _R, int _G, int _B)
        {
            R = _R;
            G = _G;
            B = _B;
        }

        public Color ToColor()
        {
            return Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// Call this before ToColor when channels may have left 0..255. As a struct method it
        /// changes only the instance it is called on, so calling it on a copy leaves the original
        /// unclamped.
        /// </summary>
        public void CorrectLimits()
        {
            if (R < 0) R = 0;
            if (R > 255) R = 255;
            if (G < 0) G = 0;
            if (G > 255) G = 255;
            if (B < 0) B = 0;
            if (B > 255) B = 255;
        }

        public int Red
        {
            get { return R; }
            set { R = value; }
        }
        public int Green
        {
            get { return G; }
            set { G = value; }
        }
        public int Blue
        {
            get { return B; }
            set { B = value; }
        }
    }
}
