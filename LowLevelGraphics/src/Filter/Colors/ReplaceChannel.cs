/*
 * For each pixel, copies one channel value over another in a colour space and writes the converted
 * result back into the bitmap. Execute sets bp.Color to the pixel and takes its channel array. It
 * then overwrites index ChannelIndexToReplaceTo with the value at ChannelIndex and hands the array
 * to a fresh instance of bp's runtime type built from the same pixel, whose ToColor gives the new
 * pixel.
 */
using System;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter.Colors {
	/// <summary>
	/// Class that replaces a single channel
	/// </summary>
	public class ReplaceChannel : BaseImageFilter {

		protected int m_nChannelIndex = 0;
		protected int m_nChannelIndexToReplaceTo = 0;

		#region [ Constructor ]

		public ReplaceChannel() {
			// With both indices 0, the channel is copied onto itself, so each pixel only goes
			// through the colour space and back.
			bp = new YCbCr( Color.Transparent );
		}

		/// <summary>
		/// Constructor with a given channel
		/// </summary>
		/// <param name="_abstractColorSpace"></param>
		public ReplaceChannel( AbstractColorSpace _abstractColorSpace, int _nChannelIndex, int _nChannelIndexToReplaceTo ) {
			bp = _abstractColorSpace;
			m_nChannelIndex = _nChannelIndex;
			m_nChannelIndexToReplaceTo = _nChannelIndexToReplaceTo;
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="_replaceChannel"></param>
		internal ReplaceChannel( ReplaceChannel _replaceChannel ) {
			// Shares the same colour-space object, so the clone and the original both set its
			// Color.
			bp = _replaceChannel.bp;
			m_nChannelIndex = _replaceChannel.m_nChannelIndex;
			m_nChannelIndexToReplaceTo = _replaceChannel.m_nChannelIndexToReplaceTo;
		}
		#endregion

		#region [ Properties ]

		/// <summary>
		/// Gets or Sets the channel that is used
		/// </summary>
		public int ChannelIndex {
			get {
				return m_nChannelIndex;
			}
			set {
				m_nChannelIndex = value;
			}
		}

		public int ChannelIndexToReplaceTo {
			get {
				return m_nChannelIndexToReplaceTo;
			}
			set {
				m_nChannelIndexToReplaceTo = value;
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
			int nHeight = _bitmap.Height;
			int nWidth	= _bitmap.Width;
			int x		= 0;
			int y		= 0;
			object[] objArray		= null;
			AbstractColorSpace rgb	= null;
			Color color = Color.Transparent;
			for( y = 0; y < nHeight; y++ ) {
				for( x = 0; x < nWidth; x++ ) {
					color = _bitmap[x, y];
					bp.Color = color;
					objArray		= bp.GetValues();
					// Needs a public constructor of that type taking one Color, or CreateInstance
					// throws.
					rgb = (LowLevelGraphics.ColorSpaces.AbstractColorSpace)Activator.CreateInstance( bp.GetType(), new object[] { color } );
					// With channels [a, b, c], index 0 and target 2 give [a, b, a]; an index
					// outside the array throws.
					objArray[m_nChannelIndexToReplaceTo] = objArray[m_nChannelIndex];
					rgb.SetValues( objArray );

					_bitmap[x, y] = rgb.ToColor();
				}
			}
			return _bitmap;
		}

		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new ReplaceChannel( this );
		}
		#endregion
	}
}
