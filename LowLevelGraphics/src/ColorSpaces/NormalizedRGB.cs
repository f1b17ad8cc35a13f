/*
 * Holds a color as three doubles derived from its RGB channels: each channel is divided by the
 * channel sum plus one, then scaled by 256. The Color constructor hands the color to the base
 * class. CalcValues fills the fields from m_Color. The double and copy constructors set the fields
 * directly without that step. ToColor truncates the doubles back into a Color.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces
{
	[System.Diagnostics.DebuggerDisplay("R: {m_R}, G: {m_G}, C: {m_B}")]
	public class NormalizedRGB : AbstractColorSpace
	{
		#region Member Private
		protected double m_dR = 0;
		protected double m_dG = 0;
		protected double m_dB = 0;
		#endregion // Member Private	
		
		#region Konstruktor/en
		
		public NormalizedRGB (Color _color): base(_color)
		{
		}
			
		public NormalizedRGB(double _dR, double _dG, double _dB)
		{
			m_dR = _dR;
			m_dG = _dG;
			m_dB = _dB;
		}

		internal NormalizedRGB(NormalizedRGB _normalizedRGB)
		{
			m_dR = _normalizedRGB.m_dR;
			m_dG = _normalizedRGB.m_dG;
			m_dB = _normalizedRGB.m_dB;
		}
		#endregion // Konstruktor/en
		
		#region Member Protected Override Methods
			
		/// <summary>
		/// Adding one to the sum keeps the divisor above zero for black, where all three results
		/// become 0. Example: (100, 50, 50) gives a divisor of 201, R ≈ 127.36 and G = B ≈ 63.68.
		/// </summary>
		protected override void CalcValues()
		{			
			int R = m_Color.R;		// rot R
			int G = m_Color.G;		// gruen G		
			int B = m_Color.B;		// blau
			int m_nNormRGB = R + G + B + 1;

			m_dR = ((double) R / (double) m_nNormRGB) * 256;
			m_dG = ((double) G / (double) m_nNormRGB) * 256;
			m_dB = ((double) B / (double) m_nNormRGB) * 256;
		}
		#endregion // Member Protected Override Methods

		#region Member Public

		/// <summary>
		/// Only R and G have properties; the third value is reached through GetValues and
		/// SetValues.
		/// </summary>
		public double R
		{
			get{ return m_dR; }
			set{ m_dR = value; }
		}

		public double G
		{
			get { return m_dG; }
			set { m_dG = value; }	
		}
		
		#endregion // Member Public
		
		#region Member Public Override Methods
			
		public override Color ToColor()
		{
			// Values from CalcValues stay below 256 because each channel is at most the sum.
			// Values set directly are not checked, and Color.FromArgb throws for a component
			// outside 0 to 255.
			return Color.FromArgb((int)m_dR,(int)m_dG,(int)m_dB);
		}

		public override Object[] GetValues()
		{
			return new Object[3]{m_dR,m_dG,m_dB};
		}
		
		public override void SetValues(Object[] _aObject)
		{
			// Expects three boxed doubles; unboxing a boxed int or float here throws
			// InvalidCastException.
			m_dR = (Double)_aObject[0];
			m_dG = (Double)_aObject[1];
			m_dB = (Double)_aObject[2];
		}
		#endregion // Member Public Override Methods

		#region Operatoren

		public static explicit operator NormalizedRGB(Color _color) 
		{
			return new NormalizedRGB(_color);
		}

		#endregion // Operatoren
	}
}
