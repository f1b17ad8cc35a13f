/*
 * Maps each of the 256 opaque grays to a colour and exposes that lookup table through
 * PseudoColorList. The main constructor samples a function at t = i / 255, clips each channel to
 * 0..1 and scales it to 0..255. The second constructor cycles through a fixed list of colours
 * instead. Each static property builds a new map on every access, so repeated reads return
 * separate dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// A colour map in the manner of MATLAB: every gray (i, i, i) is mapped to a colour.
    /// There is one static property per PREDEFINED_COLORLIST name (read by reflection in
    /// Gray2PSeudoColor).
    /// </summary>
    public class ColorList
    {
        #region Members
        /// <summary>
        /// Keys are built by Color.FromArgb, and System.Drawing.Color equality also compares
        /// known-colour names, so a lookup with Color.White misses the key for (255, 255, 255).
        /// </summary>
        protected Dictionary<Color, Color> m_aPseudoColorList = new Dictionary<Color, Color>();
        #endregion

        /// <summary>
        /// Builds the map from a function of t = i / 255 giving r, g, b in 0..1.
        /// </summary>
        public ColorList(Func<double, double[]> _function)
        {
            // Runs for every gray from 0 to 255, so the map always holds 256 entries; the function
            // must return at least three values.
            for (int i = 0; i < 256; i++)
            {
                double[] aRGB = _function(i / 255.0);
                // ToByte clips each channel, so maps such as JET may return values outside 0..1;
                // for example JET at t = 0 gives (-1.5, -0.5, 0.5), which becomes (0, 0, 128).
                m_aPseudoColorList[Color.FromArgb(i, i, i)] = Color.FromArgb(ToByte(aRGB[0]), ToByte(aRGB[1]), ToByte(aRGB[2]));
            }
        }

        /// <summary>
        /// Builds the map by repeating the given colours (r, g, b in 0..1) over the grays.
        /// </summary>
        public ColorList(double[][] _aCycle)
            : this(t => _aCycle[(int)Math.Round(t * 255) % _aCycle.Length])
        {
        }

        public Dictionary<Color, Color> PseudoColorList
        {
            get { return m_aPseudoColorList; }
        }

        #region Helpers
        private static int ToByte(double _dValue)
        {
            // Math.Round rounds halves to even, so 0.5 gives 127.5, which rounds to 128.
            return (int)Math.Round(255 * Clamp(_dValue));
        }

        private static double Clamp(double _dValue)
        {
            return _dValue < 0 ? 0 : _dValue > 1 ? 1 : _dValue;
        }

        private static double[] Hot(double t)
        {
            // Red rises over t 0..3/8, green over 3/8..3/4 and blue over 3/4..1; for example t =
            // 0.5 gives (1, 0.333, 0).
            return new double[] { Clamp(t * 8 / 3), Clamp(t * 8 / 3 - 1), Clamp(t * 4 - 3) };
        }
        #endregion

        #region Predefined colour maps
        /// <summary>
        /// Each read of a property builds a new map from scratch.
        /// </summary>
        public static ColorList AUTUMN
        {
            get { return new ColorList(t => new double[] { 1, t, 0 }); }
        }

        public static ColorList BONE
        {
            // Mixes 7/8 of the gray with 1/8 of Hot in reversed channel order, with blue taken
            // from Hot's red, which gives a bluish tint.
            get { return new ColorList(t => { double[] h = Hot(t); return new double[] { (7 * t + h[2]) / 8, (7 * t + h[1]) / 8, (7 * t + h[0]) / 8 }; }); }
        }

        /// <summary>
        /// A 6 x 6 x 6 colour cube followed by a gray ramp.
        /// </summary>
        public static ColorList COLORCUBE
        {
            get
            {
                return new ColorList(t =>
                {
                    int i = (int)Math.Round(t * 255);
                    // Indices 0..215 form a 6 x 6 x 6 cube, so i = 100 gives (2/5, 4/5, 4/5).
                    if (i < 216) return new double[] { (i / 36) / 5.0, (i / 6 % 6) / 5.0, (i % 6) / 5.0 };
                    // The remaining grays 216..255 ramp from 1/40 up to 1 at i = 255.
                    double g = (i - 215) / 40.0;
                    return new double[] { g, g, g };
                });
            }
        }

        public static ColorList COOL
        {
            get { return new ColorList(t => new double[] { t, 1 - t, 1 }); }
        }

        public static ColorList COPPER
        {
            // Red passes 1 once t is above 0.8 and is then clipped to 255.
            get { return new ColorList(t => new double[] { 1.25 * t, 0.7812 * t, 0.4975 * t }); }
        }

        public static ColorList FLAG
        {
            // The cycle constructor recovers i exactly from t, so gray i takes colour i % 4; gray
            // 5, for example, is white.
            get { return new ColorList(new double[][] { new double[] { 1, 0, 0 }, new double[] { 1, 1, 1 }, new double[] { 0, 0, 1 }, new double[] { 0, 0, 0 } }); }
        }

        public static ColorList GRAY
        {
            get { return new ColorList(t => new double[] { t, t, t }); }
        }

        public static ColorList HOT
        {
            get { return new ColorList(Hot); }
        }

        /// <summary>
        /// Hue from 0 to 360 degrees, full saturation and value.
        /// </summary>
        public static ColorList HSV
        {
            get
            {
                return new ColorList(t =>
                {
                    double h = t * 6;
                    // h runs from 0 to 6 around the hue circle; t = 0 gives red (1, 0, 0) and t =
                    // 0.5 gives cyan (0, 1, 1).
                    return new double[] { Clamp(Math.Abs(h - 3) - 1), Clamp(2 - Math.Abs(h - 2)), Clamp(2 - Math.Abs(h - 4)) };
                });
            }
        }

        public static ColorList JET
        {
            get { return new ColorList(t => new double[] { 1.5 - Math.Abs(4 * t - 3), 1.5 - Math.Abs(4 * t - 2), 1.5 - Math.Abs(4 * t - 1) }); }
        }

        public static ColorList LINES
        {
            get
            {
                return new ColorList(new double[][] { new double[] { 0, 0, 1 }, new double[] { 0, 0.5, 0 }, new double[] { 1, 0, 0 },
                    new double[] { 0, 0.75, 0.75 }, new double[] { 0.75, 0, 0.75 }, new double[] { 0.75, 0.75, 0 }, new double[] { 0.25, 0.25, 0.25 } });
            }
        }

        public static ColorList PINK
        {
            // Takes the square root of 2/3 gray plus 1/3 Hot per channel, which brightens the dark
            // end.
            get { return new ColorList(t => { double[] h = Hot(t); return new double[] { Math.Sqrt((2 * t + h[0]) / 3), Math.Sqrt((2 * t + h[1]) / 3), Math.Sqrt((2 * t + h[2]) / 3) }; }); }
        }

        public static ColorList PRISM
        {
            get
            {
                return new ColorList(new double[][] { new double[] { 1, 0, 0 }, new double[] { 1, 0.5, 0 }, new double[] { 1, 1, 0 },
                    new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 }, new double[] { 0.6667, 0, 1 } });
            }
        }

        public static ColorList SPRING
        {
            get { return new ColorList(t => new double[] { 1, t, 1 - t }); }
        }

        public static ColorList SUMMER
        {
            get { return new ColorList(t => new double[] { t, 0.5 + t / 2, 0.4 }); }
        }

        public static ColorList WHITE
        {
            get { return new ColorList(t => new double[] { 1, 1, 1 }); }
        }

        public static ColorList WINTER
        {
            get { return new ColorList(t => new double[] { 0, t, 1 - t / 2 }); }
        }
        #endregion
    }
}
