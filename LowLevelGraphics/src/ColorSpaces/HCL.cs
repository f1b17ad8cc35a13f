/*
 * Derives hue, chroma and luminance numbers from an RGB Color, and maps a hue back to an RGB
 * colour. The Color constructor passes the colour to the base class, and CalcValues fills m_H, m_C
 * and m_L from it. The properties, GetValues and SetValues read and replace those three numbers in
 * the order H, C, L. ToColor works from the hue alone.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces
{
	[DebuggerDisplay ("H: {m_H}, L: {m_L}, C: {m_C}")] 
	public class HCL : AbstractColorSpace
	{
		protected double m_H = 0.0;
		protected double m_L = 0.0;
		protected double m_C = 0.0;

		#region Constructors

		public HCL (Color _color)
			: base (_color)
		{
		}

		/// <summary>
		/// Arguments come in H, C, L order, and m_Color keeps its default value.
		/// </summary>
		public HCL (double _H, double _C, double _L)
		{
			m_H = _H;
			m_C = _C;
			m_L = _L;
		}

		internal HCL ()
		{
		}

		internal HCL (HCL _hcl)
		{
			m_Color = _hcl.m_Color;
			m_H = _hcl.m_H;
			m_L = _hcl.m_L;
			m_C = _hcl.m_C;
		}

		#endregion

		#region Cast Operators

		public static explicit operator HCL (Color _color)
		{
			return new HCL (_color);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Ma is the min/max channel ratio divided by 100 (0 for black), and Ff is e raised to 3 × Ma.
		/// L blends the max and min channels using Ff as the weight, then halves the result.
		/// </summary>
		protected override void CalcValues ()
		{
			double gamma = 100.0;
			double Ma = ColorFunctions.MaxChannel (m_Color) == 0 ? 0 : (double)ColorFunctions.MinChannel (m_Color) / ColorFunctions.MaxChannel (m_Color) * (1/gamma);
			double K = 3.0;
			double Ff = Math.Pow (Math.E, (Ma * K));
			double R = m_Color.R;
			double G = m_Color.G;
			double B = m_Color.B;

			double a = Math.Atan ((G - B) / (R - G));
			if (R - G < 0 && G - B >= 0)
				m_H = 180 + m_H;
			if (R - G < 0 && G - B >= 0)
				m_H -= 180;
			if (R - G >= 0 && G - B >= 0)
				m_H = 0*m_H;
			if (R - G >= 0 && G - B < 0)
				m_H = 1*m_H;
			if (R - G < 0 && G - B >= 0)
				m_H = 180 + 1 * m_H; 				 

			// Chroma is the mean absolute difference between channel pairs: pure red (255,0,0)
			// gives (255 + 0 + 255) / 3 = 170.
			m_C = (Math.Abs (R - G) + Math.Abs(G - B) + Math.Abs (B - R)) / 3;
			// Ma is at most 0.01, so Ff lies between 1 and e^0.03 and the min channel enters with
			// a weight of zero or slightly below. For pure red Ma is 0 and Ff is 1, so L is 255 /
			// 2 = 127.5.
			m_L = (Ff * ColorFunctions.MaxChannel (m_Color) + (1 - Ff) * ColorFunctions.MinChannel (m_Color)) / 2;
		}

		public double H
		{
			get
			{
				return m_H;
			}
			set
			{
				m_H = value;
			}
		}

		public double C
		{
			get
			{
				return m_C;
			}
			set
			{
				m_C = value;
			}
		}

		public double L
		{
			get
			{
				return m_L;
			}
			set
			{
				m_L = value;
			}
		}

		public override Color ToColor ()
		{
			double R = 0.0;
			double G = 0.0;
			double B = 0.0;
			double xmax = 255.0;
			double xmin = 0.0;

			// Each hue band fixes one channel at 255 and another at 0, and derives the third from
			// a tangent; H = 0 gives G = 0, which is pure red. A hue above 180, or at or below
			// −180, matches no band and returns black.
			if (0 <= m_H && m_H <= 60)
			{
				R = xmax;
				B = xmin;
				G = R * (Math.Tan (1.5 * m_H * Math.PI / 180.0) + B) / (1 + Math.Tan (1.5 * m_H * Math.PI / 180.0));
			}

			if (60 < m_H && m_H <= 120)
			{
				G = xmax;
				B = xmin;
				R = (G * (1 + Math.Tan (0.75 * (m_H - 180))) - B) / (Math.Tan (0.75 * (m_H - 180)));
			}
			
			if (120 < m_H && m_H <= 180)
			{
				G = xmax;
				R = xmin;
				B = G * (1 + Math.Tan (0.75 * (m_H - 180))) - R * Math.Tan (0.75 * (m_H - 180));
			}

			if (-60 <= m_H && m_H < 0)
			{
				R = xmax;
				G = xmin;
				B = G * (1 + Math.Tan (0.75 * m_H)) - R * Math.Tan (0.75 * (m_H - 180));
			}

			if (-120 <= m_H && m_H < -60)
			{
				B = xmax;
				G = xmin;
				R = (G * (1 + Math.Tan (0.75 * m_H)) - B) / (Math.Tan (0.75 * m_H));
			}

			if (-180 < m_H && m_H < -120)
			{
				B = xmax;
				R = xmin;
				G = R * (Math.Tan (1.5 * (m_H + 180)) + B) / (1 + Math.Tan (1.5 * (m_H + 180)));
			}

			// The casts truncate toward zero, and Color.FromArgb throws ArgumentException for a
			// channel outside 0–255.
			return Color.FromArgb ((int)R, (int)G, (int)B);
		}

		public override string ToString ()
		{
			return String.Format ("Color H = {0}, C = {1}, L = {2}", m_H, m_C, m_L);
		}

		public override object[] GetValues ()
		{
			return new object[]{m_H, m_C, m_L};
		}

		public override void SetValues (object[] _aObject)
		{
			// Elements must be boxed doubles, since a boxed float or int fails to unbox and throws
			// InvalidCastException.
			m_H = (double)_aObject[0];
			m_C = (double)_aObject[1];
			m_L = (double)_aObject[2];
		}

		public override object Clone ()
		{
			return new HCL (this);
		}

		#endregion
	}
}
