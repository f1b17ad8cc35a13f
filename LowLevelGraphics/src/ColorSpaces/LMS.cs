namespace LowLevelGraphics.ColorSpaces {
	/// <summary>
	/// Represents the LMS color space
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "L: {m_L}, M: {m_M}, S: {m_S}" )]
	public class LMS : AbstractColorSpace {

		protected double m_L = 0;
		protected double m_M = 0;
		protected double m_S = 0;

		/// <summary>
		/// Constructor with a given color
		/// </summary>
		/// <param name="_color"></param>
		public LMS( System.Drawing.Color _color ) : base( _color ) {}

		/// <summary>
		/// Constructor witht channel values as params
		/// </summary>
		/// <param name="_L"></param>
		/// <param name="_M"></param>
		/// <param name="_S"></param>
		public LMS( double _L, double _M, double _S ) {
			m_L = _L;
			m_M = _M;
			m_S = _S;
		}

		/// <summary>
		/// Internal constructor to clone
		/// </summary>
		/// <param name="_lms"></param>
		internal LMS( LMS _lms ) {
			// Only the three channels are copied; the source color is not.
			m_L = _lms.m_L;
			m_M = _lms.m_M;
			m_S = _lms.m_S;
		}

		#region [ Operator ]

		/// <summary>
		/// Converts a .NET color to an LMS color space
		/// </summary>
		/// <param name="_color"></param>
		/// <returns></returns>
		public static explicit operator LMS( System.Drawing.Color _color ) {
			return new LMS( _color );
		}
		#endregion

		#region [ Properties ]

		/// <summary>
		/// Long Channel
		/// </summary>
		public double L {
			get {
				return m_L;
			}
			set {
				m_L = value;
			}
		}

		/// <summary>
		/// Middle Chanel
		/// </summary>
		public double M {
			get {
				return m_M;
			}
			set {
				m_M = value;
			}
		}

		/// <summary>
		/// Short Channel
		/// </summary>
		public double S {
			get {
				return m_S;
			}
			set {
				m_S = value;
			}
		}

		#endregion
	
		#region [ Overridden Methodes ]

		/// <summary>
		/// Calculates the channel values
		/// </summary>
		protected override void CalcValues() {
			// The channels come from the CIEXYZ values of the color, mixed by a fixed 3x3 matrix.
			CIEXYZ tempXYZ = new CIEXYZ( m_Color );
			m_L =  0.8951 * tempXYZ.X + 0.2664 * tempXYZ.Y - 0.1614 * tempXYZ.Z;
			m_M = -0.7502 * tempXYZ.X + 1.7135 * tempXYZ.Y + 0.0367 * tempXYZ.Z;
			m_S =  0.0389 * tempXYZ.X - 0.0685 * tempXYZ.Y + 1.0296 * tempXYZ.Z;
		}

		/// <summary>
		/// Builds a .NET color out of the color space
		/// </summary>
		/// <returns></returns>
		public override System.Drawing.Color ToColor() {
			double fR = 0, fG = 0, fB = 0;
			return System.Drawing.Color.FromArgb( (int)fR, (int)fG, (int)fB );
		}

		/// <summary>
		/// Returns the channel values
		/// </summary>
		/// <returns></returns>
		public override object[] GetValues() {
			// Index 0 is L, 1 is M, 2 is S, matching SetValues.
			return new object[3] { m_L, m_M, m_S };
		}

		/// <summary>
		/// Sets the channel values
		/// </summary>
		/// <param name="_aObject"></param>
		public override void SetValues( object[] _aObject ) {
			// Elements must be boxed doubles, or the unboxing cast throws.
			m_L = (double)_aObject[0];
			m_M = (double)_aObject[1];
			m_S = (double)_aObject[2];
		}

		/// <summary>
		/// Clones the color space
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new LMS( this );
		}

		#endregion
	}
}
