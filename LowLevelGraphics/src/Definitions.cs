/*
 * Holds shared static lookup data for the imaging code: neighbour offset lists, a circular mask,
 * fixed colors, C# source templates, and two dictionaries. Those dictionaries map an EXPERIMENTAL1
 * or PROCESSING_MODE key to a ColorCalculation that turns one Color into one float. The static
 * constructor builds the known-color array, both dictionaries, the pseudo-color map and the log
 * tables once, before any member is reached, so the getters only hand back those shared objects.
 * FilterList scans the executing assembly by reflection for BaseImageFilter subclasses, and
 * GetAutoCompleteFromFilterList turns their names into autocomplete entries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics.Filter;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics
{
    /// <summary>
    /// Only Chromaticity needs an instance; every other member is static and reads state built once
    /// by the static constructor.
    /// </summary>
    public class Definitions
    {
        public static string FormulaScript
        {
            get { return sFormulaScript; }
        }
        /// <summary>
        /// C# source text for a FormulaScript class whose Execute installs a per-pixel delegate on
        /// an ImageTransformation and runs it over an UnsafeBitmap; the markers //{0} and //{1}
        /// stand where the expressions for xTransform and yTransform go, each cast to int.
        /// </summary>
        static string sFormulaScript =
        @"
        using System;
        using System.Collections.Generic;
        using System.Linq;
        using System.Text;

        using LowLevelGraphics;
        using LowLevelGraphics.Filter;
        using LowLevelGraphics.ColorSpaces;
        using LowLevelGraphics.Drawing;
        using LowLevelGraphics.Extensions;
        using LowLevelGraphics.Extractors;
        using LowLevelGraphics.Histograms;
        using LowLevelGraphics.Types;

        public class FormulaScript
        {
            protected ImageTransformation m_ImageTransformation = new ImageTransformation();
            public FormulaScript()
            {

            }

            public void Execute(UnsafeBitmap _bitmap)
            {
                int width = _bitmap.Width;
                int height = _bitmap.Height;
                ImageTransformation imageTransformation = new ImageTransformation();
                imageTransformation.ImageTransformationFormula = new ImageTransformation.ImageTransformationDelegate(delegate(int x, int y, out int xTransform, out int yTransform)
                {
                    xTransform = (int)//{0};
                    yTransform = (int)//{1};
                });
                imageTransformation.Execute(_bitmap);
            }
        }";

        /// <summary>
        /// Integer half of 255, rounded down; read through HalfRGB.
        /// </summary>
        private static int m_nHalfRGB = 127;

        /// <summary>
        /// Filled only in the static constructor; each key maps to one of the Get* methods below,
        /// and CHANNELSUM and SUM share GetSumRGB.
        /// </summary>
        private static Dictionary<LowLevelGraphics.Filter.EXPERIMENTAL1, ColorCalculation> m_aDict = new Dictionary<EXPERIMENTAL1, ColorCalculation>();
        private static Dictionary<PROCESSING_MODE, ColorCalculation> m_aDictProcessingMode = new Dictionary<PROCESSING_MODE, ColorCalculation>();
        /// <summary>
        /// Gray-to-color map with 256 entries, filled by CreatePseudoColorList.
        /// </summary>
        private static Dictionary<Color, Color> m_aPseudoColorList = new Dictionary<Color, Color>();
        /// <summary>
        /// Stays null until the static constructor assigns the result of InitializeKnownColors.
        /// </summary>
        private static Color[] m_aKnownColors = null;

        private static double[] m_aLog = new double[256];
        private static double[] m_aLn = new double[256];
        private static double[] m_aCos = new double[360];
        private static double[] m_aSin = new double[360];
        private static double[] m_aArcTan = new double[360];
        /// <summary>
        /// The eight neighbour offsets of a pixel, in the listed order rather than a walk around
        /// the pixel; the clockwise lists below give a walking order.
        /// </summary>
        public static List<Point> EnvironmentPointList = new List<Point>() { 
                                                  new Point(-1,-1), new Point(-1,0),
                                            new Point(-1,1), new Point( 0,1), 
                                            new Point( 1,0), new Point( 1,-1),
                                            new Point( 1,1), new Point( 0,-1)
        };

        /// <summary>
        /// list of points in clockwise direction
        /// </summary>
        public static List<Point> EnvironmentPointListClockwise = new List<Point>() { 
                                               new Point(-1,-1), new Point(0,-1), new Point(1,-1),
                                               new Point( 1,0),   
                                              new Point( 1,1), new Point( 0,1), new Point(-1,1) , 
                                              new Point(-1,0)
        };

        /// <summary>
        /// list of points in clockwise direction
        /// </summary>
        public static List<Point> EnvironmentPointList4Clockwise = new List<Point>() { 
                                             new Point(-1, 0),      new Point(0, -1),  
                                             new Point( 1, 0),      new Point( 0, 1)   
        };
        #region Circluar Masks

        /// <summary>
        /// 37 {dx, dy} offsets forming a disc of radius 3 around the centre pixel, with rows of 3,
        /// 5, 7, 7, 7, 5 and 3 entries for dy = -3 to 3; GetLength(0) is 37.
        /// </summary>
        public static int[,] aCircularMask = new int[,]{
                    {-1,-3}, { 0,-3},        { 1,-3},
               {-2,-2},{-1,-2},{ 0,-2},{ 1,-2},{ 2,-2},
       {-3,-1},{-2,-1},{-1,-1},{ 0,-1},{ 1,-1},{ 2,-1},{ 3,-1}, 
       {-3, 0},{-2, 0},{-1, 0},{ 0, 0},{ 1, 0},{ 2, 0}, { 3, 0}, 
       {-3, 1},{-2, 1},{-1, 1},{ 0, 1},{ 1, 1},{ 2, 1},{ 3, 1},
               {-2, 2},{-1, 2},{ 0, 2},{ 1, 2},{ 2, 2}, 
                       {-1, 3},{ 0, 3},{ 1, 3}};
        #endregion
        #region color definitions

        /// <summary>
        /// Built with FromArgb, so they compare equal to other FromArgb colors of the same value
        /// but not to named colors such as Color.White, since Color equality also compares the
        /// known-color state.
        /// </summary>
        public static Color White = Color.FromArgb(255, 255, 255);
        public static Color Black = Color.FromArgb(0, 0,0);
        public static Color Red = Color.FromArgb(255, 0, 0);
        public static Color Green = Color.FromArgb(0,255 , 0);
        public static Color Gray = Color.FromArgb(127, 127, 127);
        public static Color Blue = Color.FromArgb(0, 0, 255);
        public static Color Yellow = Color.FromArgb(255, 255, 0);
        public static Color Cyan = Color.FromArgb(0, 255, 255);
        public static Color Magenta = Color.FromArgb(255, 0, 255);
        #endregion
        /// <summary>
        /// C# source text for a BaseImageFilter subclass whose Execute body is the //{0} marker and
        /// whose Clone returns a fresh ScripterScript.
        /// </summary>
        static string sStaticScripterScript =
        @"
        using System;
        using System.Collections.Generic;
        using System.Linq;
        using System.Text;

        using LowLevelGraphics;
        using LowLevelGraphics.Filter;
        using LowLevelGraphics.ColorSpaces;
        using LowLevelGraphics.Drawing;
        using LowLevelGraphics.Extensions;
        using LowLevelGraphics.Extractors;
        using LowLevelGraphics.Histograms;
        using LowLevelGraphics.Types;

        public class ScripterScript : BaseImageFilter
        {
            public ScripterScript()
            {

            }

            public void Execute(UnsafeBitmap _bitmap)
            {
                //{0};
            }

            public override object Clone()
            {
                return new ScripterScript();
            }
        }";
        /// <summary>
        /// constructor.
        /// </summary>
        static Definitions()
        {
            // Runs first, so KnownColors is set before anything else in the class can read it.
            Color[] aKnownColors = InitializeKnownColors();
            m_aKnownColors = aKnownColors;
            // fill dictionaries

            #region Color dictionary
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.A, new ColorCalculation(GetA));
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.R, new ColorCalculation(GetR));
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.G, new ColorCalculation(GetG));
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.B, new ColorCalculation(GetB));
            
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.SATURATION, new ColorCalculation(GetSaturation));
            
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.BRIGHTNESS, new ColorCalculation(GetBrightness));
            
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.HUE, new ColorCalculation(GetHue));
            
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.LUMINANCE, new ColorCalculation(GetLuminance));

            // Multiplication of RGB channels
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.MUL, new ColorCalculation(GetMul));

            // sum of rgb channels
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.SUM, new ColorCalculation(GetSumRGB));

            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.GRAYVALUE, new ColorCalculation(GetGray));

            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.TOARGB, new ColorCalculation(GetARGB));
            // CHANNELSUM reuses GetSumRGB, so it and SUM yield the same value for any color.
            m_aDict.Add(LowLevelGraphics.Filter.EXPERIMENTAL1.CHANNELSUM, new ColorCalculation(GetSumRGB));

            #endregion

            #region Transform Dictionary
            // Dictionary.Add throws on a repeated key, and an exception here would surface as
            // TypeInitializationException on every later use of the class, so each enum value must
            // be added only once.
            m_aDictProcessingMode.Add(PROCESSING_MODE.ColorCount, new ColorCalculation(GetCount));
            
            m_aDictProcessingMode.Add(PROCESSING_MODE.Color, new ColorCalculation(GetColor));
            m_aDictProcessingMode.Add(PROCESSING_MODE.A, new ColorCalculation(GetA));
            m_aDictProcessingMode.Add(PROCESSING_MODE.R, new ColorCalculation(GetR));
            m_aDictProcessingMode.Add(PROCESSING_MODE.G, new ColorCalculation(GetG));
            m_aDictProcessingMode.Add(PROCESSING_MODE.B, new ColorCalculation(GetB));

            m_aDictProcessingMode.Add(PROCESSING_MODE.Saturation, new ColorCalculation(GetSaturation));
            m_aDictProcessingMode.Add(PROCESSING_MODE.Brightness, new ColorCalculation(GetBrightness));
            m_aDictProcessingMode.Add(PROCESSING_MODE.Hue, new ColorCalculation(GetHue));
            m_aDictProcessingMode.Add(PROCESSING_MODE.Luminance, new ColorCalculation(GetLuminance));

            
            // GetMul stays in int; its largest result is 255·255·255 = 16,581,375, which fits both
            // int and float exactly.
            m_aDictProcessingMode.Add(PROCESSING_MODE.MulRGB, new ColorCalculation(GetMul));
            // With alpha 255 this product exceeds the int range, so it is computed in float.
            m_aDictProcessingMode.Add(PROCESSING_MODE.MulARGB, new ColorCalculation(GetMulARGB));

            m_aDictProcessingMode.Add(PROCESSING_MODE.SumRGB, new ColorCalculation(GetSumRGB));
            m_aDictProcessingMode.Add(PROCESSING_MODE.SumARGB, new ColorCalculation(GetSumARGB));

            m_aDictProcessingMode.Add(PROCESSING_MODE.ToArgb, new ColorCalculation(GetARGB));
            m_aDictProcessingMode.Add(PROCESSING_MODE.ToIntRgb, new ColorCalculation(GetIntRGB));
            m_aDictProcessingMode.Add(PROCESSING_MODE.GrayValue, new ColorCalculation(GetGray));
            m_aDictProcessingMode.Add(PROCESSING_MODE.ColorConstancy, new ColorCalculation(GetColorConstancy));
            m_aDictProcessingMode.Add(PROCESSING_MODE.PerChannelBrightness, new ColorCalculation(GetPerChannelBrightness));
            m_aDictProcessingMode.Add(PROCESSING_MODE.PerChannelHue, new ColorCalculation(GetPerChannelHue));
            m_aDictProcessingMode.Add(PROCESSING_MODE.PerChannelSaturation, new ColorCalculation(GetPerChannelSaturation));
            m_aDictProcessingMode.Add(PROCESSING_MODE.PerChannelLuminance, new ColorCalculation(GetPerChannelLuminance));
            #endregion
            //
            // create dictionary for pseudo coloring
            //
            CreatePseudoColorList();

            //
            // logarithm lookup table
            //
            LogLookUpTable();
        }

        private static void LogLookUpTable()
        {
            for (int i = 0; i < 256; ++i)
            {
                m_aLog[i] = System.Math.Log(i);
                m_aLn[i] = System.Math.Log10(i);

            }
        }
        private static void SinLookUpTable()
        {
            for (int i = 0; i < 360; ++i)
            {
                m_aSin[i] = System.Math.Sin(i);

            }
        }
        private static void CosLookUpTable()
        {
            for (int i = 0; i < 360; ++i)
            {
                m_aCos[i] = System.Math.Cos(i);

            }
        }
        /// <summary>
        /// return all autocomplete strings of the FilterList()
        /// </summary>
        /// <returns></returns>
        public static AutoCompleteStringCollection GetAutoCompleteFromFilterList()
        {
            AutoCompleteStringCollection aAutoComplete = new AutoCompleteStringCollection();
            foreach (Type _type in FilterList())
            {
                // Uses the short type name, so filters in different sub-namespaces with the same
                // class name give identical entries.
                string sFilterName = _type.Name;

                aAutoComplete.Add(sFilterName);
            }
            return aAutoComplete;
        }

        public static List<AbstractColorSpace> ColorSpaces
        {
            get
            {
                // Builds new instances on every get, each constructed from White, so callers may
                // change one list without affecting others.
                return new List<AbstractColorSpace>
                   {
                       new CIELab(White),
                       new CIELCH(White),
                       new CIELuv(White),
                       new CIEXYZ(White),
                       new HSB(White),
                       new HSL(White),
                       new HunterLab(White),
                       new IRgBy(White),
                       new LMS(White),
                       new sRGB(White),
                       new XYZ(White),
                       new YCbCr(White),
                       new YIQ(White),
                       new YPbPr(White),
                       new YUV(White),
                       new YUV444(White),
                       new NormalizedRGB(White)
                   };
            }
        }

        /// <summary>
        /// Folds bValue into bActualValue with the chosen operator; the NAND, NOR and XNOR cases
        /// negate bValue first and then apply &amp;, | or ^. For example, XNOR with true and true
        /// gives true ^ false = true.
        /// </summary>
        public static bool Bool(bool bActualValue, bool bValue, BoolOperator _boolOperator)
        {
            bool bRet = bActualValue;
            switch (_boolOperator)
            {
                case BoolOperator.AND:
                    bRet &= bValue;
                    break;
                case BoolOperator.OR:
                    bRet |= bValue;
                    break;
                case BoolOperator.XOR:
                    bRet ^= bValue;
                    break;
                case BoolOperator.NAND:
                    bRet &= !bValue;
                    break;
                case BoolOperator.NOR:
                    bRet |= !bValue;
                    break;
                case BoolOperator.XNOR:
                    bRet ^= !bValue;
                    break;
                // An operator not listed returns bActualValue unchanged.
                default:
                    break;
            }

            return bRet;
        }
        private static void CreatePseudoColorList()
        {
            // Maps gray (r, r, r) to (r, 255 - r, r): gray 0 becomes (0, 255, 0), gray 127 becomes
            // (127, 128, 127) and gray 255 becomes (255, 0, 255). Keys come from FromArgb, so
            // lookups must also use FromArgb colors to match.
            for (int r = 0; r <= 255; ++r)
                m_aPseudoColorList.Add(Color.FromArgb(r, r, r), Color.FromArgb(r, 255 - r, r));
        }
        public static Dictionary<Color, Color> PseudoColorList
        {
            // Returns the shared dictionary itself; changes made by a caller are seen by every
            // other user.
            get { return m_aPseudoColorList; }
        }
        /// <summary>
        /// gets the current assembly
        /// </summary>
        public static Assembly Assembly
        {
            // Returns the assembly holding this code, the same one FilterList scans.
            get { return Assembly.GetExecutingAssembly(); }
        }
        /// <summary>
        /// determine the chromaticity type
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public double Chromaticity(Color _color)
        {
            // Converts to CIEXYZ and returns a ratio of two linear terms in X and Y; since these
            // are doubles, a zero denominator yields infinity or NaN rather than an exception.
            CIEXYZ xyz = new CIEXYZ(_color);
            return (0.4661 * xyz.X + (0.1593 * xyz.Y)) / (xyz.Y - 0.15735 * xyz.X + 0.2424);
        }
        /// <summary>
        /// determines all available filters of this software
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Type> FilterList()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Type[] aTypes = assembly.GetTypes();

            List<Type> aFilterList = new List<Type>();

            foreach (Type _type in aTypes)
            {
                // Walks up the inheritance chain; the result equals BaseImageFilter only when the
                // type is BaseImageFilter or derives from it.
                Type _baseType = BaseType(_type, typeof(LowLevelGraphics.Filter.BaseImageFilter));


                // Skips abstract types, non-public top-level types, and types outside the
                // BaseImageFilter hierarchy.
                if (_type.IsAbstract ||
                  _type.IsNotPublic ||
                  (_baseType != typeof(LowLevelGraphics.Filter.BaseImageFilter)))
                    continue;

                // The match ignores case and is a prefix test, so types in nested namespaces such
                // as LowLevelGraphics.Filter.X.Y are included too.
                if (_type.FullName.ToLower().StartsWith("lowlevelgraphics.filter."))
                {
                    aFilterList.Add(_type);
                }

            }

            return aFilterList;
        }

        private static Type BaseType(Type _type, Type _matchingType)
        {
            // Stops at the first type equal to _matchingType, or at a type with no base; an
            // unrelated class therefore ends at System.Object and an interface returns itself.
            while (_type.BaseType != null && _type != _matchingType)
            {
                _type = _type.BaseType;
            }
            return _type;

        }

        public static int HalfRGB
        {
            get { return m_nHalfRGB; }
        }

        public static Dictionary<LowLevelGraphics.Filter.EXPERIMENTAL1, ColorCalculation> ColorCalculationDictionary
        {
            // Both dictionary properties hand out the shared instance, so a caller that adds or
            // removes entries changes the lookup for everyone.
            get { return m_aDict; }
        }
        public static Dictionary<PROCESSING_MODE, ColorCalculation> ColorCalculationDictionaryProcessingMode
        {
            get { return m_aDictProcessingMode; }
        }
        public static float GetColor(Color _color)
        {
            // ToArgb puts A in the top byte, so opaque colors give negative ints; opaque red gives
            // 0xFFFF0000 = -65536. Every opaque value has a magnitude of at most 2^24 and converts
            // to float exactly, while colors with alpha below 128 give large positive ints that
            // float may round.
            return _color.ToArgb();
        }
        public static float GetA(Color _color)
        {
            return _color.A;
        }
        public static float GetR(Color _color)
        {
            return _color.R;
        }
        public static float GetG(Color _color)
        {
            return _color.G;
        }
        public static float GetB(Color _color)
        {
            return _color.B;
        }

        public static float GetSaturation(Color _color)
        {
            // System.Drawing returns hue in degrees 0 to 360 and saturation and brightness from 0
            // to 1, so these three methods return values on different scales.
            return _color.GetSaturation();
        }

        public static float GetBrightness(Color _color)
        {
            return _color.GetBrightness();
        }

        public static float GetHue(Color _color)
        {
            return _color.GetHue();
        }

        public static float GetLuminance(Color _color)
        {
            return ColorFunctions.GetLuminance(_color);
        }
        /// <summary>
        /// simulates: Multiplication of RGB channels
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static float GetMul(Color _color)
        {
            return _color.R * _color.G * _color.B;
        }
        /// <summary>
        /// simulates: Multiplication of ARGB channels
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static float GetMulARGB(Color _color)
        {
            // Casting A to float first makes each following multiply a float operation, so 255^4 =
            // 4,228,250,625 becomes a float rounded to its 24-bit precision.
            return (float)_color.A * _color.R * _color.G * _color.B;
        }
        /// <summary>
        /// simulates: Summation of RGB channels
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static float GetSumRGB(Color _color)
        {
            // Byte operands are promoted to int, so the sum ranges from 0 to 765, and to 1020 in
            // GetSumARGB.
            return _color.R + _color.G + _color.B;
        }
        /// <summary>
        /// simulates: Summation of ARGB channels
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static float GetSumARGB(Color _color)
        {
            return _color.A + _color.R + _color.G + _color.B;
        }
        public static float GetGray(Color _color)
        {
            return ColorFunctions.Gray(_color);
        }
        public static float GetIntRGB(Color _color)
        {
            return ColorFunctions.ToIntRGB(_color);
        }
        public static float GetColorConstancy(Color _color)
        {
            return (float)ColorFunctions.GetColorConstancy2(_color, 45);
        }
        public static float GetPerChannelBrightness(Color _color)
        {
            // A single-channel color c has brightness (c/255 + 0)/2, so the result is (R + G +
            // B)/1530; white gives (0.5 + 0.5 + 0.5)/3 = 0.5.
            return (Color.FromArgb(_color.R, 0, 0).GetBrightness() +
          Color.FromArgb(0, _color.G, 0).GetBrightness() +
          Color.FromArgb(0, 0, _color.B).GetBrightness()) / 3;
        }
        public static float GetPerChannelHue(Color _color)
        {
            // Single-channel colors have hue 0, 120 or 240, but a zero channel is black with hue
            // 0. So white gives (0 + 120 + 240)/3 = 120, while pure red gives (0 + 0 + 0)/3 = 0.
            return (Color.FromArgb(_color.R, 0, 0).GetHue() +
          Color.FromArgb(0, _color.G, 0).GetHue() +
          Color.FromArgb(0, 0, _color.B).GetHue()) / 3;
        }
        /// <summary>
        /// stub.
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static float GetCount(Color _color)
        {
            return 0;
        }

        public static float GetPerChannelLuminance(Color _color)
        {
            return (ColorFunctions.GetLuminance(Color.FromArgb(_color.R, 0, 0)) +
          ColorFunctions.GetLuminance(Color.FromArgb(0, _color.G, 0)) +
          ColorFunctions.GetLuminance(Color.FromArgb(0, 0, _color.B))) / 3;
        }
        public static float GetPerChannelSaturation(Color _color)
        {
            // A nonzero single channel has saturation (c - 0)/(c + 0) = 1, and a zero channel has
            // 0, so the result is the number of nonzero channels divided by 3, for example (255,
            // 0, 10) gives 2/3.
            return (Color.FromArgb(_color.R, 0, 0).GetSaturation() +
          Color.FromArgb(0, _color.G, 0).GetSaturation() +
          Color.FromArgb(0, 0, _color.B).GetSaturation()) / 3;
        }
        public static float GetARGB(Color _color)
        {
            return _color.ToArgb();
        }
        public static byte[] Get3Bytes(Color _color)
        {
            // Returns a new array each call, ordered R, G, B; Get4Bytes puts A first.
            return new byte[] { _color.R, _color.G, _color.B };
        }
        public static byte[] Get4Bytes(Color _color)
        {
            return new byte[] { _color.A, _color.R, _color.G, _color.B };
        }
        private static Color[] InitializeKnownColors()
        {
            // Includes every KnownColor value, system colors among them, so the array length
            // equals the enum's value count.
            Array colorsArray = Enum.GetValues(typeof(KnownColor));
            Color[] aColors = new Color[colorsArray.Length];

            int i = 0;
            foreach (KnownColor knowncolor in colorsArray)
            {
                aColors[i++] = Color.FromKnownColor(knowncolor);
            }
            return aColors;
        }

        /// <summary>
        /// gets all .net known colors
        /// </summary>
        public static Color[] KnownColors
        {
            // Returns the shared array, so changing an element is visible to all callers.
            get { return m_aKnownColors; }
        }
        public static string ScripterScript
        {
            get { return sStaticScripterScript; }
        }
    }
}
