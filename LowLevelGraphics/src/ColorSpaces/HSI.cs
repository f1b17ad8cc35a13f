using System;
using System.Drawing;

namespace LowLevelGraphics.ColorSpaces {
	/// <summary>
	/// Represents the hsi color space
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "S: {m_S}, H: {m_H}, I: {m_I}" )]
	public class HSI : AbstractColorSpace {
		
		/// <summary>
		/// The channels keep whatever the constructor or the setters put here until CalcValues runs
		/// for a color.
		/// </summary>
		protected double m_S = 0;
		protected double m_H = 0;
		protected double m_I = 0;

		/// <summary>
		/// Constructor with a given Color
		/// </summary>
		/// <param name="_color"></param>
		public HSI( Color _color ) : base( _color ) {}
		
		/// <summary>
		/// Constrcutor with H,S,I as parameters
		/// </summary>
		/// <param name="_H"></param>
		/// <param name="_S"></param>
		/// <param name="_I"></param>
		public HSI( double _H, double _S, double _I ) {
			m_H = _H;
			m_S = _S;
			m_I = _I;
		}

		/// <summary>
		/// Internal constructor to clone
		/// </summary>
		/// <param name="_hsi"></param>
		internal HSI( HSI _hsi ) {
			m_Color = _hsi.m_Color;
			m_H = _hsi.m_H;
			m_S = _hsi.m_S;
			m_I = _hsi.m_I;
		}

		#region [ Operator ]
		/// <summary>
		/// Converts a .NET color to a HSI color space
		/// </summary>
		/// <param name="_color"></param>
		/// <returns></returns>
		public static explicit operator HSI( Color _color ) {
			return new HSI( _color );
		}
		#endregion
	
		#region [ Properties ]

		/// <summary>
		/// the hue channel
		/// </summary>
		public double H {
			get {
				return m_H;
			}
			set {
				m_H = value;
			}
		}

		/// <summary>
		/// the saturation channel
		/// </summary>
		public double S {
			get {
				return m_S;
			}
			set {
				m_S = value;
			}
		}

		/// <summary>
		/// the intensity channel
		/// </summary>
		public double I {
			get {
				return m_I;
			}
			set {
				m_I = value;
			}
		}

		#endregion

		#region [ Overridden Methodes ]

		/// <summary>
		/// Calculates the channel values
		/// </summary>
		protected override void CalcValues() {
			//Calc hue
			double temp = ( m_Color.G == m_Color.B ) ? 0 : ( 2.0 * m_Color.R - m_Color.G - m_Color.B ) / ( m_Color.G - m_Color.B );
			m_S = ( m_Color.R + m_Color.G + m_Color.B == 0 ) ? 0 : 1 - ( 3.0 / ( m_Color.R + m_Color.G + m_Color.B ) )* ColorFunctions.MinChannel( m_Color );
			// Hue in degrees: 90 - atan(temp / sqrt(3)), plus 180 when G < B; with G == B it is 0
			// (red side) or 180 (cyan side).
			m_H = ( m_Color.G == m_Color.B ) ? ( 2 * m_Color.R < m_Color.G + m_Color.B ? 180 : 0 )
				: ( m_Color.G < m_Color.B ? 270 : 90 ) - System.Math.Atan( temp / System.Math.Sqrt( 3 ) ) * 180 / System.Math.PI;

			// Intensity is the channel sum over the square root of 3, so white gives 765 / 1.732,
			// about 441.7.
			m_I = ( m_Color.R + m_Color.G + m_Color.B ) / ( System.Math.Sqrt( 3 ) );
		}

		/// <summary>
		/// Builds a .NET color out of the color space
		/// </summary>
		/// <returns></returns>
		public override Color ToColor() {
			double fR = 0, fG = 0, fB = 0;
			// Hue is taken in degrees over 0 up to 360; a hue outside that range leaves all three
			// channels at 0.
			if( m_H >= 0 && m_H < 120 ) {
				fR = m_I / System.Math.Sqrt( 3 ) * ( 1 + m_S * System.Math.Cos( m_H - 240 ) / System.Math.Cos( 300 - m_H ) );
				fG = m_I / System.Math.Sqrt( 3 ) * ( 1 - m_S );
				fB = System.Math.Sqrt( 3 ) * m_I - fR - fG;
			}
			else if( m_H >= 120 && m_H < 240 ) {
				fG = m_I / System.Math.Sqrt( 3 ) * ( 1 + m_S * System.Math.Cos( m_H - 120 ) / System.Math.Cos( 180 - m_H ) );
				fB = m_I / System.Math.Sqrt( 3 ) * ( 1 - m_S );
				fR = System.Math.Sqrt( 3 ) * m_I - fB - fG;
			}
			else if( m_H >= 240 && m_H < 360 ) {
				fR = m_I / System.Math.Sqrt( 3 ) * ( 1 + m_S * System.Math.Cos( m_H - 240 ) / System.Math.Cos( 300 - m_H ) );
				fG = m_I / System.Math.Sqrt( 3 ) * ( 1 - m_S );
				fB = System.Math.Sqrt( 3 ) * m_I - fG - fR;
			}
			// Every channel is clamped to 0..255 because Color.FromArgb throws for values outside
			// that range.
			if( fB < 0 ) fB = 0;
			if( fB > 255 ) fB = 255;

			if( fG < 0 ) fG = 0;
			if( fG > 255 ) fG = 255;

			if( fR < 0 ) fR = 0;
			if( fR > 255 ) fR = 255;
			return Color.FromArgb( (int)fR, (int)fG, (int)fB );
		}

		/// <summary>
		/// Returns the color properties as a formatted string
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return string.Format( "Color H = {0}, S = {1}, I = {2}", m_H, m_S, m_I );
		}

		/// <summary>
		/// Returns the channel values as an array
		/// </summary>
		/// <returns></returns>
		public override object[] GetValues() {
			// The order here, hue, saturation, intensity, is the order SetValues reads back.
			return new object[3] { m_H, m_S, m_I };
		}

		/// <summary>
		/// Sets the channel values as an array
		/// </summary>
		/// <param name="_aObject"></param>
		public override void SetValues( object[] _aObject ) {
			// The elements are unboxed, so they must be boxed doubles; a boxed int or float throws
			// InvalidCastException.
			m_H = (double)_aObject[0];
			m_S = (double)_aObject[1];
			m_I = (double)_aObject[2];
		}

		/// <summary>
		/// Clones the color space
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new HSI( this );
		}

		#endregion
	}
}
