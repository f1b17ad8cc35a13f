using System.Drawing;

namespace LowLevelGraphics.ColorSpaces {
	/// <summary>
	/// Represents the YUV444 (YUV) color space
	/// </summary>
	public class YUV444 : YUV {

		public YUV444( System.Drawing.Color _color ) : base( _color ) {}

		public YUV444( float _Y, float _U, float _V ) : base( _Y, _U, _V ) {}

		internal YUV444( YUV444 _yuv444 ) : base( _yuv444 ) {}

		#region [ Overridden Methodes ]

		/// <summary>
		/// Calculates the channel values
		/// </summary>
		protected override void CalcValues() {
			// White (255,255,255) gives Y = 255 and U = V = 0, because each row of U and V sums to
			// 0.
			m_Y = 0.299f * m_Color.R + 0.587f * m_Color.G + 0.114f * m_Color.B;
			m_U = -0.147f * m_Color.R - 0.289f * m_Color.G + 0.436f * m_Color.B;
			m_V = 0.615f * m_Color.R - 0.515f * m_Color.G - 0.100f * m_Color.B;
			return;
		}

		/// <summary>
		/// Builds a .NET color out of the color space
		/// </summary>
		/// <returns></returns>
		public override Color ToColor() {
			// This is the inverse matrix: Y = 255 with U = V = 0 maps back to 255 on every
			// channel.
			float fR = 1.000f * m_Y + 0.000f * m_U + 1.140f * m_V;
			float fG = 1.000f * m_Y - 0.394f * m_U - 0.581f * m_V;
			float fB = 1.000f * m_Y + 2.028f * m_U + 0.000f * m_V;
			// Clamped to 0..255 so Color.FromArgb never throws on an out-of-range result.
			if( fR < 0 ) fR = 0;
			if( fR > 255 ) fR = 255;

			if( fG < 0 ) fG = 0;
			if( fG > 255 ) fG = 255;

			if( fB < 0 ) fB = 0;
			if( fB > 255 ) fB = 255;
			return Color.FromArgb( (int)fR, (int)fG, (int)fB );
		}

		/// <summary>
		/// Clones the color space
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new YUV444( this );
		}

		#endregion
	}
}
