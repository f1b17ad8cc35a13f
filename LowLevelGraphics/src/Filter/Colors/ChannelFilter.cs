using System;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter.Colors {
	/// <summary>
	/// Filters a channel
	/// </summary>
	public class ChannelFilter : BaseImageFilter {

		/// <summary>
		/// The ranges apply by index: R to value 0, G to value 1, B to value 2 of the color space.
		/// </summary>
		protected DoubleInterval		m_R = new DoubleInterval( 0, 255 );
		protected DoubleInterval		m_G = new DoubleInterval( 0, 125 );
		protected DoubleInterval		m_B = new DoubleInterval( 0, 137 );
		protected AbstractColorSpace	m_AbstractColorSpace
			= new NormalizedRGB( Definitions.White );
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ChannelFilter() { ;}

		/// <summary>
		/// Internal Constructor
		/// </summary>
		/// <param name="_channelFilter"></param>
		internal ChannelFilter( ChannelFilter _channelFilter ) {
			// The ranges and the color space are shared by reference with the source filter.
			m_AbstractColorSpace	= _channelFilter.m_AbstractColorSpace;
			m_B					= _channelFilter.m_B;
			m_R					= _channelFilter.m_R;
			m_G					= _channelFilter.m_G;
		}

		#region [ Overridden Methodes ]

		/// <summary>
		/// Executes the filter
		/// </summary>
		/// <param name="_bitmap"></param>
		/// <returns></returns>
		public override UnsafeBitmap Execute( UnsafeBitmap _bitmap ) {
			int nWidth	= _bitmap.Width;
			int nHeight	= _bitmap.Height;
			int x		= 0;
			int y		= 0;
			double fVal	= 0;
			object[] al	= null;
			for( x = 0; x < nWidth; x++ ) {
				for( y = 0; y < nHeight; y++ ) {
					m_AbstractColorSpace.Color = _bitmap[x,y];
					al = m_AbstractColorSpace.GetValues(); 
					// The values must be boxed doubles for these casts to succeed.
					fVal = (double)al[0];
					if( !m_R.Contains( fVal ) ) {
						al[0] = 0.0;
					}
					fVal = (double)al[1];
					if( !m_G.Contains( fVal ) ) {
						al[1] = 0.0;
					}
					fVal = (double)al[2];
					if( !m_B.Contains( fVal ) ) {
						al[2] = 0.0;
					}
					m_AbstractColorSpace.SetValues( al );
					_bitmap[x,y] = m_AbstractColorSpace.ToColor();
				}
			}
			// The result still passes through the base filter's Execute.
			return base.Execute( _bitmap );
		}

		/// <summary>
		/// Clones the filter
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new ChannelFilter( this );
		}
		#endregion
	
		#region [ Properties ]

		/// <summary>
		/// Gets or Sets the Color Space of the Filter
		/// </summary>
		public AbstractColorSpace ColorSpace {
			get {
				return m_AbstractColorSpace;
			}
			set {
				m_AbstractColorSpace = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Range of Channel R
		/// </summary>
		public DoubleInterval R {
			get {
				return m_R;
			}
			set {
				m_R = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Range of Channel G
		/// </summary>
		public DoubleInterval G {
			get {
				return m_G;
			}
			set {
				m_G = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Range of Channel B
		/// </summary>
		public DoubleInterval B {
			get {
				return m_B;
			}
			set {
				m_B = value;
			}
		}
		#endregion
	}
}
