using System;
using System.Drawing;
using ScriptCompiler2;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Per-pixel expression filter: the text gives the new colour of each pixel from its colour
    /// c, as the comma-separated values of Color.FromArgb, e.g. "c.R + 10, c.G + 10, c.B + 10".
    /// One value gives a gray, three give R, G, B, four give A, R, G, B; each is clamped to 0..255.
    /// The text is compiled at run time (CodeDom) the first time it is executed.
    /// </summary>
    public class Lambda : BaseImageFilter
    {
        #region Fields
        protected string m_sLambdaText = "c.R, c.G, c.B";
        protected string m_sCompiledText = null;
        protected Func<Color, Color> m_Function = null;

        /// <summary>
        /// Source the expression is compiled in; {0} is the expression.
        /// </summary>
        protected const string m_sSourceTemplate =
            "using System; using System.Drawing;\n" +
            "public class LambdaExpression {{\n" +
            "  public Func<Color, Color> Create() {{ return c => C({0}); }}\n" +
            "  static int K(double _d) {{ return _d < 0 ? 0 : _d > 255 ? 255 : (int)_d; }}\n" +
            "  static Color C(params double[] _a) {{\n" +
            "    if (_a.Length == 1) return Color.FromArgb(K(_a[0]), K(_a[0]), K(_a[0]));\n" +
            "    if (_a.Length == 3) return Color.FromArgb(K(_a[0]), K(_a[1]), K(_a[2]));\n" +
            "    return Color.FromArgb(K(_a[0]), K(_a[1]), K(_a[2]), K(_a[3]));\n" +
            "  }}\n" +
            "}}\n";
        #endregion

        #region Constructors
        public Lambda()
        {
        }

        public Lambda(string _sLambdaText)
        {
            m_sLambdaText = _sLambdaText;
        }

        internal Lambda(Lambda _lambda)
        {
            m_sLambdaText = _lambda.m_sLambdaText;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The per-pixel expression.
        /// </summary>
        public string LambdaText
        {
            get { return m_sLambdaText; }
            set { m_sLambdaText = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces every pixel by the value of the expression. A text that does not compile
        /// throws an ArgumentException carrying the compiler's first error.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Func<Color, Color> function = Compile();
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    _bitmap.SetPixel(x, y, function(_bitmap.GetPixel(x, y)));
                }
            }
            return _bitmap;
        }

        /// <summary>
        /// Compiles the text once; the compiled function is kept until the text changes.
        /// </summary>
        protected Func<Color, Color> Compile()
        {
            if (m_Function != null && m_sCompiledText == m_sLambdaText)
            {
                return m_Function;
            }
            string sError = null;
            CReflectiveEvaluator evaluator = new CReflectiveEvaluator();
            evaluator.AddUsing("System.Drawing.dll");
            evaluator.CompilerError += delegate(object _sender, CompilerErrorEventArgs _e)
            {
                sError = _e.CompilerErrorCollection.Count > 0 ? _e.CompilerErrorCollection[0].ErrorText : "compiler error";
            };
            object result = evaluator.Eval(string.Format(m_sSourceTemplate, m_sLambdaText), "LambdaExpression", "Create");
            if (result == null)
            {
                throw new ArgumentException(string.Format("Lambda '{0}': {1}", m_sLambdaText, sError));
            }
            m_Function = (Func<Color, Color>)result;
            m_sCompiledText = m_sLambdaText;
            return m_Function;
        }

        public override object Clone()
        {
            return new Lambda(this);
        }
        #endregion
    }
}
