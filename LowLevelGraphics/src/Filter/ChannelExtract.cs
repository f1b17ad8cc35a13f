using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter {
	/// <summary>
	/// Extracts a channel from a Color Space
	/// </summary>
	public class ChannelExtract : BaseImageFilter {

		protected AbstractColorSpace m_AbstractColorSpace = new YUV( Color.Black );
		/// <summary>
		/// Indices of the channels to keep; by default channels 0 and 2 survive and channel 1 is
		/// zeroed.
		/// </summary>
		protected int[]	m_aChannel			= new int[2] { 0, 2 };

		/// <summary>
		/// Constructor
		/// </summary>
		public ChannelExtract() { ;}

		/// <summary>
		/// Internal Constructor
		/// </summary>
		/// <param name="_channelExtract"></param>
		internal ChannelExtract( ChannelExtract _channelExtract ) {
			// The color space and the channel array are shared by reference, so changes through
			// either filter affect both.
			m_AbstractColorSpace = _channelExtract.m_AbstractColorSpace;
			m_aChannel = _channelExtract.m_aChannel;
		}

		#region [ Properties ]

		/// <summary>
		/// Gets or Sets the Color Space
		/// </summary>
		public AbstractColorSpace ColorSpace {
			get {
				return m_AbstractColorSpace;
			}
			set {
				m_AbstractColorSpace = value;
			}
		}
		#endregion

		#region [ Overridden Methodes ]

		/// <summary>
		/// Executes the filter
		/// </summary>
		/// <param name="_bitmap"></param>
		/// <returns></returns>
		public override UnsafeBitmap Execute( UnsafeBitmap _bitmap ) {

			//locals
			int nY				= 0;
			int nX				= 0;
			int nWidth			= _bitmap.Width;
			int nHeight			= _bitmap.Height;
			int i				= 0;
			// The number of channels comes from the current color space, so changing ColorSpace
			// changes which indices are zeroed.
			int nModeCount		= m_AbstractColorSpace.GetValues().Length;
			object[] objColor	= null;

			//Build the channel array
			List<int> aChannelTemp			= SortChannels();
			List<int> aChannelMissingTemp	= GetMissingChannelArray( nModeCount, aChannelTemp );
			int nModeMissingLength			= aChannelMissingTemp.Count;
			//Process Image
			for( nY = 0; nY < nHeight; nY++ ) {
				for( nX = 0; nX < nWidth; nX++ ) {
					// The one color space instance is reused for every pixel, so the filter keeps
					// per-pixel state between calls.
					m_AbstractColorSpace.Color = _bitmap.GetPixel( nX, nY );
					objColor = m_AbstractColorSpace.GetValues();
					for( i = 0; i < nModeMissingLength; i++ ) {
						// Every channel not listed in m_aChannel is set to 0f.
						objColor[aChannelMissingTemp[i]] = 0f;
					}
					m_AbstractColorSpace.SetValues( objColor );
					_bitmap.SetPixel( nX, nY, m_AbstractColorSpace.ToColor() );
				}
			}

			return _bitmap;
		}

		/// <summary>
		/// Sorts the Channels
		/// </summary>
		private List<int> SortChannels() {
			List<int> aChannelTemp = new List<int>();
			aChannelTemp.AddRange( m_aChannel );
			aChannelTemp.Sort();
			return aChannelTemp;
		}

		/// <summary>
		/// Creates an array of all missing channels
		/// </summary>
		/// <returns></returns>
		private static List<int> GetMissingChannelArray( int nLength, List<int> aChannel ) {
			// For example, nLength 3 with kept channels {0, 2} returns {1}.
			List<int> aMissingChannel = new List<int>();
			for( int i = 0; i < nLength; i++ ) {
				if( !aChannel.Contains( i ) ) {
					aMissingChannel.Add( i );
				}
			}
			return aMissingChannel;
		}

		/// <summary>
		/// Clones the Algorithm
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new ChannelExtract( this );
		}
		#endregion
	}
}
