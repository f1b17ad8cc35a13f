using System;

namespace LowLevelGraphics.ColorSpaces {
	/// <summary>
	/// Represents the IRgBy color space
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "I: {m_I}, Rg: {m_Rg}, By: {m_By}, Hue: {m_Hue}" )]
	public class IRgBy : AbstractColorSpace {
		
		/// <summary>
		/// Hue is kept apart from the three channels that GetValues and SetValues exchange.
		/// </summary>
		protected double m_I = 0;
		protected double m_Rg = 0;
		protected double m_By = 0;
		protected double m_Hue = 0;

		/// <summary>
		/// Constructor with a color as param
		/// </summary>
		/// <param name="_color"></param>
		public IRgBy( System.Drawing.Color _color ) : base( _color ) { ;}

		/// <summary>
		/// Construktor with channel values as param
		/// </summary>
		/// <param name="_I"></param>
		/// <param name="_Rg"></param>
		/// <param name="_By"></param>
		/// <param name="_hue"></param>
		public IRgBy( double _I, double _Rg, double _By, double _hue ) {
			m_I = _I;
			m_Rg = _Rg;
			m_By = _By;
			m_Hue = _hue;
		}

		/// <summary>
		/// internal constructor to clone
		/// </summary>
		/// <param name="_irgby"></param>
		internal IRgBy( IRgBy _irgby ) {
			m_Color = _irgby.m_Color;
			m_I = _irgby.m_I;
			m_Rg = _irgby.m_Rg;
			m_By = _irgby.m_By;
			m_Hue = _irgby.m_Hue;
		}

		#region [ Operator ]
		/// <summary>
		/// Converts a .NET color to an IRgBy color space
		/// </summary>
		/// <param name="_color"></param>
		/// <returns></returns>
		public static explicit operator IRgBy( System.Drawing.Color _color ) {
			return new IRgBy( _color );
		}
		#endregion

		#region [ Properties ]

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

		/// <summary>
		/// the Rg channel
		/// </summary>
		public double Rg {
			get {
				return m_Rg;
			}
			set {
				m_Rg = value;
			}
		}

		/// <summary>
		/// the By channel
		/// </summary>
		public double By {
			get {
				return m_By;
			}
			set {
				m_By = value;
			}
		}
		
		/// <summary>
		/// hue value
		/// </summary>
		public double Hue {
			// Read-only, so hue changes only through the four-value constructor or CalcValues.
			get {
				return m_Hue;
			}
		}

		#endregion

		#region [ Overridden Methodes ]

		public override AbstractColorSpace Normalize() {
			return base.Normalize();
		}

		/// <summary>
		/// Calculates the channel values
		/// </summary>
		protected override void CalcValues() {
			// Each channel is taken as log(c + 1), so a zero channel gives 0, not an infinity.
			m_I = ( System.Math.Log( (double)m_Color.R + 1 ) + System.Math.Log( (double)m_Color.B + 1 ) 
				+ System.Math.Log( (double)m_Color.G + 1 ) ) / 3;
			m_Rg = System.Math.Log( (double)m_Color.R + 1 ) - System.Math.Log( (double)m_Color.G + 1 );
			m_By = System.Math.Log( (double)m_Color.B + 1 ) 
				- ( System.Math.Log( (double)m_Color.G + 1 ) + System.Math.Log( (double)m_Color.R + 1 ) ) / 2;
			// Atan2 gives radians in -pi..pi; the scaling turns that into degrees in -180..180.
			m_Hue = System.Math.Atan2( m_Rg, m_By ) * 360 / System.Math.PI / 2;
		}

		/// <summary>
		/// Builds a .NET color out of the color space
		/// </summary>
		/// <returns></returns>
		public override System.Drawing.Color ToColor() {
			int fR = (int)System.Math.Exp( (double)m_I * 3 - System.Math.Log( (double)m_Color.B ) - System.Math.Log( (double)m_Color.G ) );
			int fG = (int)System.Math.Exp( m_Rg - System.Math.Log( (double)m_Color.R ) );
			int fB = (int)System.Math.Exp( ( m_By - ( (int)( System.Math.Log( (double)m_Color.G ) - System.Math.Log( (double)m_Color.R ) ) ) ) * 2 );
			return System.Drawing.Color.FromArgb( 0, 0, 0 );
		}

		/// <summary>
		/// Returns the channel values
		/// </summary>
		/// <returns></returns>
		public override object[] GetValues() {
			// Hue is left out here, so a round trip through SetValues keeps the old hue.
			return new object[3]{ m_I, m_Rg, m_By };
		}

		/// <summary>
		/// Sets the channel values
		/// </summary>
		/// <param name="_aObject"></param>
		public override void SetValues( object[] _aObject ) {
			// Elements must be boxed doubles, or the unboxing cast throws.
			m_I = (double)_aObject[0];
			m_Rg = (double)_aObject[1];
			m_By = (double)_aObject[2];
		}

		/// <summary>
		/// Returns the color properties as a formatted string
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return string.Format( "Color: I: {0}, Rg: {1}, By: {2}", m_I, m_Rg, m_By );
		}

		/// <summary>
		/// Clones the color space
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new IRgBy( this );
		}

		#endregion
	}
}
