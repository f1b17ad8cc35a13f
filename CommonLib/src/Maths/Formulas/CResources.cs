/*
 * Holds C# source text for a class CMathEval. Its Eval method runs the statements placed at {0}
 * and returns, as an object, the expression placed at {1}. The remaining members wrap System.Math,
 * so code placed in the template can call Sin, Pow, Sqrt and the rest, or read PI and E, without a
 * Math prefix. The template is kept as a static string and exposed as a field.
 */
namespace CommonLib.Maths.Formulas
{
    /// <summary>
    /// Instances carry no state; the class only exposes the static template.
    /// </summary>
    public class CResources
    {
        public CResources()
        {
            

         }

        /// <summary>
        /// The helpers are instance members of CMathEval, so an expression at {1} calls them
        /// unqualified: Pow(2, 3) becomes Math.Pow(2, 3) = 8. Log has two overloads, natural log
        /// for one argument and base b for two, so Log(8, 2) gives 3. Round uses Math.Round's
        /// default to-even rule, so Round(2.5) gives 2. Sum(n) computes (n + 1) * (n / 2) in
        /// double, so for n = 4 it gives 5 * 2 = 10, and for n = 3 it gives 4 * 1.5 = 6.
        /// </summary>
        public static string TemplateClass = @"using System;
            class CMathEval
            {
                public object Eval()
                {
                    {0}
                    object o = null;
                    o={1};
                    return o;
                }

                public double Abs(double dValue)
                {
                    return Math.Abs(dValue);
                }

                public double Acos(double dValue)
                {
                    return Math.Acos(dValue);
                }

                public double Atan(double dValue)
                {
                    return Math.Atan(dValue);
                }

                public double Atan2(double dValue1,double dValue2)
                {
                    return Math.Atan2(dValue1, dValue2);
                }

                public double Asin(double dValue)
                {
                    return Math.Asin(dValue);
                }

                public double Ceiling(double dValue)
                {
                    return Math.Ceiling(dValue);
                }

                public double Cos(double dValue)
                {
                    return Math.Cos(dValue);
                }

                public double Cosh(double dValue)
                {
                    return Math.Cosh(dValue);
                }

                public double E
                {
                    get { return Math.E; }
                }

                public double Exp(double dValue)
                {
                    return Math.Exp(dValue);
                }

                public double Floor(double dValue)
                {
                    return Math.Floor(dValue);
                }

                public double Log(double dValue)
                {
                    return Math.Log(dValue);
                }

                public double Log(double dValue1, double dValue2)
                {
                    return Math.Log(dValue1, dValue2);
                }

                public double Log10(double dValue)
                {
                    return Math.Log10(dValue);
                }

                public double Max(double dValue1,double dValue2)
                {
                    return Math.Max(dValue1, dValue2);
                }

                public double Min(double dValue1, double dValue2)
                {
                    return Math.Min(dValue1, dValue2);
                }

                public double PI
                {
                    get { return Math.PI; }
                }

                public double Pow(double dValue1,double dValue2)
                {
                    return Math.Pow(dValue1, dValue2);
                }

                public double Round(double dValue)
                {
                    return Math.Round(dValue);
                }

                public double Sum(double dSumUpTo)
                {
                    double dSum = (dSumUpTo + 1) * (dSumUpTo / 2);
                    return dSum;
                }

                public double Sin(double dValue)
                {
                    return Math.Sin(dValue);
                }

                public double Sinh(double dValue)
                {
                    return Math.Sinh(dValue);
                }

                public double Sqrt(double dValue)
                {
                    return Math.Sqrt(dValue);
                }

                public double Truncate(double dValue)
                {
                    return Math.Truncate(dValue);
                }

                public double Tan(double dValue)
                {
                    return Math.Tan(dValue);
                }

                public double Tanh(double dValue)
                {
                    return Math.Tanh(dValue);
                }
            }";
    }
}
