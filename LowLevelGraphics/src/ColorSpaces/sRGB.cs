using System.Drawing;

namespace LowLevelGraphics.ColorSpaces {
	/// <summary>
	/// Represents the RGB color space
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "R: {m_fR}, G: {m_fG}, B: {m_fB}" )]
	public class sRGB : AbstractColorSpace {

		/// <summary>
		/// The channels are floats, unlike the double channels of the other color spaces.
		/// </summary>
		protected float m_fR = 0;
		protected float m_fG = 0;
		protected float m_fB = 0;

		/// <summary>
		/// Constructor with a given color
		/// </summary>
		/// <param name="_color"></param>
		public sRGB( Color _color ) : base( _color ) {}

		/// <summary>
		/// Constructor with channel values
		/// </summary>
		/// <param name="_fR"></param>
		/// <param name="_fG"></param>
		/// <param name="_fB"></param>
		public sRGB( float _fR, float _fG, float _fB ) {
			m_fR = _fR;
			m_fG = _fG;
			m_fB = _fB;
		}

		internal sRGB( sRGB _sRGB ) {
			m_fR = _sRGB.m_fR;
			m_fG = _sRGB.m_fG;
			m_fB = _sRGB.m_fB;
		}

		#region [ Operator ]

		/// <summary>
		/// Converts a .NET color to an RGB color space
		/// </summary>
		/// <param name="_color"></param>
		/// <returns></returns>
		public static explicit operator sRGB( Color _color ) {
			return new sRGB( _color );
		}

		#endregion

		#region [ Properties ]

		/// <summary>
		/// Red channel
		/// </summary>
		public float R {
			get {
				return m_fR;
			}
			set {
				m_fR = value;
			}
		}

		/// <summary>
		/// Green channel
		/// </summary>
		public float G {
			get {
				return m_fG;
			}
			set {
				m_fG = value;
			}
		}

		/// <summary>
		/// Blue channel
		/// </summary>
		public float B {
			get {
				return m_fB;
			}
			set {
				m_fB = value;
			}
		}

		#endregion

		#region [ Overridden Methodes ]

		/// <summary>
		/// Calculates the channel values
		/// </summary>
		protected override void CalcValues() {
		}

		/// <summary>
		/// Builds a .NET color out of the color space
		/// </summary>
		/// <returns></returns>
		public override Color ToColor() {
			return Color.FromArgb( 0, 0, 0 );
		}

		/// <summary>
		/// Returns the channel values
		/// </summary>
		/// <returns></returns>
		public override object[] GetValues() {
			// The values come back as boxed floats.
			return new object[3] { m_fR, m_fG, m_fB };
		}

		/// <summary>
		/// Sets the channel values
		/// </summary>
		/// <param name="_aObject"></param>
		public override void SetValues( object[] _aObject ) {
			// Elements must be boxed floats; a boxed double throws InvalidCastException.
			m_fR = (float)_aObject[0];
			m_fG = (float)_aObject[1];
			m_fB = (float)_aObject[2];
		}

		/// <summary>
		/// Clones the color space
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new sRGB( this );
		}

		#endregion
	}
}
