/*
 * Holds a color as three int components, m_R, m_G and m_B, next to the inherited m_Color field.
 * CalcValues copies m_Color into the components, and ToColor builds a new Color from them.
 * GetValues and SetValues exchange the components as a three-element object array, and Clone
 * copies all four fields through the internal copy constructor.
 */
using System.Drawing;
using System.Diagnostics; //für DebuggerDispalay

namespace LowLevelGraphics.ColorSpaces
{
	[DebuggerDisplay("R: {m_R}, G: {m_G}, B: {m_B}")]
	public class RGB : AbstractColorSpace
	{
		#region Felder

		protected int m_R = 0;
		protected int m_G = 0;
		protected int m_B = 0;

		#endregion

		#region Konstruktoren

		public RGB(Color _color)
			: base(_color)
		{
		}

		public RGB(int _R, int _G, int _B)
		{
			m_R = _R;
			m_G = _G;
			m_B = _B;
		}

		internal RGB(RGB _rgb)
		{
			m_Color = _rgb.m_Color;
			m_R = _rgb.m_R;
			m_G = _rgb.m_G;
			m_B = _rgb.m_B;
		}

		public static explicit operator RGB(Color _color)
		{
			return new RGB(_color);
		}

		#endregion

		#region Eigenschaften
		public int R
		{
			get
			{
				return m_R;
			}
			set
			{
				m_R = value;
			}
		}

		public int G
		{
			get
			{
				return m_G;
			}
			set
			{
				m_G = value;
			}
		}

		public int B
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

		#region Methoden

		protected override void CalcValues()
		{
			m_R = m_Color.R;
			m_G = m_Color.G;
			m_B = m_Color.B;
		}

		/// <summary>
		/// Color.FromArgb throws ArgumentException if any component lies outside 0 to 255, and the
		/// setters do not check the range.
		/// </summary>
		public override Color ToColor()
		{
			return Color.FromArgb(m_R, m_G, m_B);
		}

		public override string ToString()
		{
			return string.Format("Color R = {0}, G = {1}, B = {2}", m_R, m_G, m_B);
		}

		public override object[] GetValues()
		{
			return new object[] { m_R, m_G, m_B };
		}

		/// <summary>
		/// Each element must be a boxed int. A boxed byte, such as one from RAL.GetValues, throws
		/// InvalidCastException when unboxed.
		/// </summary>
		public override void SetValues(object[] _aObject)
		{
			m_R = (int)_aObject[0];
			m_G = (int)_aObject[1];
			m_B = (int)_aObject[2];
		}

		public override object Clone()
		{
			return new RGB(this);
		}
		#endregion
	}
}
