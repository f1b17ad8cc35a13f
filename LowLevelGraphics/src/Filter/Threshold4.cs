/*
 * Binarises the bitmap using either one threshold or a band, testing the lowest byte of each
 * pixel's ARGB value. In single mode, set by the one-value constructor, a byte at or above m_nMin
 * takes the foreground colour and a lower byte the background colour. In the default band mode
 * (20..200), bytes inside [min, max] become white and the rest black.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Threshold4 : Threshold
    {
		protected bool	m_bUseTwoThreshold	= true;
		protected Byte	m_nMin				= 20;
		protected Byte	m_nMax				= 200;
        protected bool  m_bUseGrayThreshold = false;

        public Threshold4()
        {
        }

        /// <summary>
        /// Selects single mode, with min as the threshold. The max of 0 is not read in that mode.
        /// </summary>
        public Threshold4( Byte _nValue ) : this( false, _nValue, 0 )
		{
		}

		public Threshold4( bool _bUseTwoThreshold, Byte _nMin, Byte _nMax )
		{
			m_bUseTwoThreshold	= _bUseTwoThreshold;
			m_nMin				= _nMin;
			m_nMax				= _nMax;
		}

        internal Threshold4( Threshold4 _threshold4 )
        {
			m_bUseTwoThreshold	= _threshold4.m_bUseTwoThreshold;
			m_nMin				= _threshold4.m_nMin;
			m_nMax				= _threshold4.m_nMax;
        }

		public bool UseTwoThreshold
		{
			get
			{
				return m_bUseTwoThreshold;
			}
			set
			{
				m_bUseTwoThreshold = value;
			}
		}

		public Byte Min
		{
			get
			{
				return m_nMin;
			}
			set
			{
				m_nMin = value;
			}
		}

		public Byte Max
		{
			get
			{
				return m_nMax;
			}
			set
			{
				m_nMax = value;
			}
		}

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
			if( m_bUseTwoThreshold )
            {
                TwoThreshold( _bitmap, m_nMin, m_nMax, m_bUseGrayThreshold );
            }
			else
            {
                // Single mode uses m_nMin as the only threshold.
                Threshold( _bitmap, (int) m_nMin );
            }

            return _bitmap;
        }

		public void Threshold( UnsafeBitmap _bitmap, int value )
        {
            ApplyThreshold( _bitmap, value, m_bUseGrayThreshold );
        }

		public void TwoThreshold( UnsafeBitmap _bitmap, Byte low, Byte high, bool _bUseGrayThreshold )
        {
            ApplyTwoThreshold( _bitmap, low, high, _bUseGrayThreshold );
        }

		protected void ApplyThreshold( UnsafeBitmap _bitmap, int thresh, bool _bUseGrayThreshold )
        {
			int r = 0;
            UnsafeBitmap unsafeBitmap = (UnsafeBitmap)_bitmap;
			Color c = Color.Transparent;

			int v = 0;

			// Colours are packed to int once here and rebuilt for each pixel with
			// Color.FromArgb(int). The written alpha therefore comes from the packed value.
			int nColorForeground = ColorFunctions.ToIntRGB( m_ColorForeground );
            int nColorBackground = ColorFunctions.ToIntRGB( m_ColorBackground );

			int height = unsafeBitmap.Height;
			int width = unsafeBitmap.Width;
			int j = 0;
			int i = 0;

			for ( i = 0; i < height; i++ )
            {
				for ( j = 0; j < width; j++ )
                {
					c = unsafeBitmap.GetPixel(j, i);

                    if( _bUseGrayThreshold )
                    {
                        v = ColorFunctions.Gray( c );
                    }
                    else
                    {
                        v = c.ToArgb();
                        // ToArgb puts blue in the lowest byte. For example, 0xFF102030 gives 0x30
                        // = 48, which with a threshold of 50 selects the background colour.
                        r = v & 0xff;
                    }			
					
					// Inclusive comparison: a byte equal to the threshold takes the foreground
					// colour.
					v = ( ( r >= thresh ) ? nColorForeground : nColorBackground );
                    
                    unsafeBitmap.SetPixel( j, i, Color.FromArgb( v ) );
				}
			}

			// Disposes the bitmap it was given. Execute returns that same object afterwards.
			unsafeBitmap.Dispose();
        }

        private void ApplyTwoThreshold( UnsafeBitmap _bitmap, Byte _nLow, Byte _nHigh, bool _bUseGrayThreshold )
        {
			int r = 0;
            UnsafeBitmap ubitmap = (UnsafeBitmap)_bitmap;
			int v = 0;
			int height = ubitmap.Height;
			int width = ubitmap.Width;
			Color c = Color.Transparent;
			// Fixed black and white, independent of the inherited foreground and background
			// colours.
			Color neutralColor = Definitions.Black;
			Color foundColor = Definitions.White;
			Color colF = Color.Transparent;
			
			for( int i = 0; i < height; i++ )
            {
				for( int j = 0; j < width; j++ )
                {
					c = ubitmap.GetPixel(j, i);
					v = c.ToArgb();
					r = v & 0xff;
					
					// Both ends are inclusive. With 20..200, bytes 20 and 200 become white while
					// 19 and 201 become black. If low exceeds high, every pixel becomes black.
					if ( ( r <= _nHigh ) && ( r >= _nLow ) )
                    {
						colF = foundColor;
					}
					else
                    {
						colF = neutralColor;
					}
					
					ubitmap.SetPixel( j, i, colF );
				}
			}
			
			// Disposes the bitmap passed in, which Execute then returns.
			ubitmap.Dispose();
        }

        public override object Clone()
        {
            return new Threshold4( this );
        }

    }
}
