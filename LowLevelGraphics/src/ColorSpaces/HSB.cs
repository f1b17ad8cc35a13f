/*
 * Holds hue, saturation and brightness as floats for a Color, and converts them back to RGB.
 * CalcValues takes the three values from Color's GetHue, GetSaturation and GetBrightness, which
 * follow the HSL model, so B is lightness. ColorFromAhsb inverts that model, and ToColor calls it
 * with the alpha of m_Color. GetValues and SetValues use the order H, S, B.
 */
using System;
using System.Diagnostics;

using System.Drawing;

using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.ColorSpaces
{
	[DebuggerDisplay ("H: {m_H}, S: {m_S}, B: {m_B}")] 
	public class HSB : AbstractColorSpace
	{
		#region Member Variables
		protected float m_H = 0.0f;
		protected float m_S = 0.0f;
		protected float m_B = 0.0f;

		/// <summary>
		/// The nominal ranges match what Color's getters return: hue in degrees, saturation and
		/// brightness as fractions.
		/// </summary>
		protected FloatInterval m_fRangeH = new FloatInterval (0.0f, 360.0f);
		protected FloatInterval m_fRangeS = new FloatInterval (0.0f, 1.0f);
		protected FloatInterval m_fRangeB = new FloatInterval (0.0f, 1.0f);
		#endregion

		#region Constructors
		public HSB (Color _color) : base (_color)
		{
		}

		public HSB (float _H, float _S, float _B)
		{
			m_H = _H;
			m_S = _S;
			m_B = _B;
		}

		internal HSB ()
		{
		}

		internal HSB (HSB _hsb)
		{
			m_Color = _hsb.m_Color;
			m_H = _hsb.m_H;
			m_B = _hsb.m_B;
			m_S = _hsb.m_S;
		}
		#endregion

		#region Cast Operators

		public static explicit operator HSB (Color _color)
		{
			return new HSB (_color);
		}
		#endregion

		#region Properties

		public float H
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

		public float S
		{
			get
			{
				return m_S;
			}
			set
			{
				m_S = value;
			}
		}

		public float B
		{
			get
			{
				return m_B;
			}
			set
			{
				m_B = value;
			}
		}

		#endregion

		#region Methods
		
		public override AbstractColorSpace Normalize ()
		{
			return base.Normalize ();
		}

		public override Color NormalizeToRGBColor ()
		{
			return base.NormalizeToRGBColor ();
		}

		public override Color ToColor()
		{
			return ColorFromAhsb (m_Color.A, m_H, m_S, m_B);
		}
		protected override void CalcValues ()
		{
			m_H = m_Color.GetHue ();
			m_B = m_Color.GetBrightness ();
			m_S = m_Color.GetSaturation ();
		}

		/// <summary>
		/// Clamps the inputs first. A negative h becomes 360, an h above 360 wraps round, and a
		/// negative b becomes 0.
		/// </summary>
		private Color ColorFromAhsb(int a, float h, float s, float b)
		{
			// Alpha is clamped to 0–255 and saturation to 0–1, and a brightness above 1 becomes 1.
			if(0 > a)
			{
				a = 0;
			}

			if(255 < a)
			{
				a = 255;
			}

			if(0f > h)
			{
				h = 360f;
			}

			if(360f < h)
			{
				h %= 360f;
			}
		
			if(0f > s)
			{
				s = 0f;
			}

			if(1f < s)
			{
				s = 1f;
			}

			if(0f > b)
			{
				b = 0f;
			}

			if(1f < b)
			{
				b = 1f;
			}

			// Zero saturation gives a grey, with every channel set to b × 255.
			if(0f == s)
			{
				return Color.FromArgb (a, Convert.ToInt32 (b * 255f), Convert.ToInt32 (b * 255f), Convert.ToInt32 (b * 255f));
			}
			
			float fMax, fMid, fMin;
			int iSextant, iMax, iMid, iMin;

			// fMax and fMin are the largest and smallest channels as fractions; with s = 1 and b =
			// 0.5 they are 1 and 0.
			if(0.5 < b)
			{
				fMax = b - (b * s) + s;
				fMin = b + (b * s) - s;
			}
			else
			{
				fMax = b + (b * s);
				fMin = b - (b * s);
			}
			
			// iSextant decides which channel is max, mid and min. h = 360 gives sextant 6, which
			// falls to the default case together with sextant 0.
			iSextant = (int)Math.Floor ((h / 60f));

			if(300 <= h)
			{
				h -= 360f;
			}
			
			// h becomes the offset within its pair of sextants, so fMid rises in even sextants and
			// falls in odd ones. For h = 90: sextant 1, h = 1.5 − 2 = −0.5, fMid = 0.5, giving
			// (128, 255, 0). h = 330 is first shifted to −30, so h = −0.5 and sextant 5 gives
			// (255, 0, 128).
			h /= 60f;
			h -= 2f * (float)Math.Floor (((iSextant + 1f) % 6f) / 2f);

			if (0 == iSextant % 2)
			{
				fMid = h * (fMax - fMin) + fMin;
			}
			else
			{
				fMid = fMin - h * (fMax - fMin);
			}
		
			// Convert.ToInt32 rounds to the nearest integer with halves going to even, so 0.5 ×
			// 255 = 127.5 becomes 128.
			iMax = Convert.ToInt32 (fMax * 255f);
			iMid = Convert.ToInt32 (fMid * 255f);
			iMin = Convert.ToInt32 (fMin * 255f);

			switch(iSextant)
			{
				case 1:
					return Color.FromArgb (a, iMid, iMax, iMin);
				case 2:
					return Color.FromArgb (a, iMin, iMax, iMid);
				case 3:
					return Color.FromArgb (a, iMin, iMid, iMax);
				case 4:
					return Color.FromArgb (a, iMid, iMin, iMax);
				case 5:
					return Color.FromArgb (a, iMax, iMin, iMid);
				default:
					return Color.FromArgb (a, iMax, iMid, iMin);
			}
		}

		public override string ToString ()
		{
			return String.Format ("Color H = {0}, S = {1}, B = {2}", m_H, m_S, m_B);
		}

		public override object[] GetValues ()
		{
			return new object[]{m_H, m_S, m_B};
		}

		public override void SetValues (object[] _aObject)
		{
			// Elements must be boxed floats, since a boxed double throws InvalidCastException on
			// unboxing.
			m_H = (float)_aObject[0];
			m_S = (float)_aObject[1];
			m_B = (float)_aObject[2];
		}

		public override object Clone ()
		{
			return new HSB (this);
		}
		#endregion
	}
}
