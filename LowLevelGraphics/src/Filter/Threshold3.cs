/*
 * Classifies each pixel by per-channel ranges. A channel value c is in range when min < c <= max.
 * In the default AND mode, a pixel whose three channels are all in range becomes the background
 * colour, and any other pixel becomes the foreground colour. With OR set, one channel in range is
 * enough. Ranges default to 10..90 and can be set per byte or as Color pairs. Pixels are read and
 * written in place through GetPixel and SetPixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Threshold3 : Threshold
    {
        public Threshold3()
        {
        }

        /// <summary>
        /// Forwards the RGB parts of both colours to the byte constructor. Their alpha is ignored.
        /// </summary>
        public Threshold3( Color _colorMin, Color _colorMax ) : this( _colorMin.R, _colorMin.G, _colorMin.B,
            _colorMax.R, _colorMax.G, _colorMax.B )
        {

        }

        /// <summary>
        /// Does not check the order of the bounds. If a channel's min is at or above its max, no
        /// value passes that channel. For example, min 90 and max 10 would need c &gt; 90 and c
        /// &lt;= 10.
        /// </summary>
        public Threshold3( Byte _rMin, Byte _gMin, Byte _bMin, Byte _rMax, Byte _gMax, Byte _bMax )
        {
            this.rMin = _rMin;
            this.gMin = _gMin;
            this.bMin = _bMin;
            this.rMax = _rMax;
            this.gMax = _gMax;
            this.bMax = _bMax;
        }

		/// <summary>
		/// False requires all three channels in range; true requires any one.
		/// </summary>
		protected bool m_bOr = false;
		public bool OR
		{
			get
			{
				return this.m_bOr;
			}
			set
			{
				this.m_bOr = value;
			}
		}

		/// <summary>
		/// Lower bounds are exclusive. With rMin 10, R = 10 fails and R = 11 passes.
		/// </summary>
		protected Byte rMin = 10;
		public Byte RMin
		{
			get
			{
				return this.rMin;
			}
			set
			{
				this.rMin = value;
			}
		}

		protected Byte gMin = 10;
		public Byte GMin
		{
			get
			{
				return this.gMin;
			}
			set
			{
				this.gMin = value;
			}
		}

		protected Byte bMin = 10;
		public Byte BMin
		{
			get
			{
				return this.bMin;
			}
			set
			{
				this.bMin = value;
			}
		}

		/// <summary>
		/// Upper bounds are inclusive. With rMax 90, R = 90 passes and R = 91 fails.
		/// </summary>
		protected Byte rMax = 90;
		public Byte RMax
		{
			get
			{
				return this.rMax;
			}
			set
			{
				this.rMax = value;
			}
		}

		protected Byte gMax = 90;
		public Byte GMax
		{
			get
			{
				return this.gMax;
			}
			set
			{
				this.gMax = value;
			}
		}

		protected Byte bMax = 90;
		public Byte BMax
		{
			get
			{
				return this.bMax;
			}
			set
			{
				this.bMax = value;
			}
		}

        public Color MinColor
        {
            get
            {
                // Color.FromArgb with three arguments sets alpha to 255.
                return Color.FromArgb( (int)this.rMin, (int)this.gMin, (int)this.bMin );
            }
            set
            {
                this.rMin = value.R;
                this.gMin = value.G;
                this.bMin = value.B;
            }
        }

        public Color MaxColor
        {
            get
            {
                return Color.FromArgb( (int)this.rMax, (int)this.gMax, (int)this.bMax );
            }
            set
            {
                this.rMax = value.R;
                this.gMax = value.G;
                this.bMax = value.B;
            }
        }

        /// <summary>
        /// Copies the ranges and the OR flag. The inherited foreground and background colours are
        /// not copied here.
        /// </summary>
        internal Threshold3( Threshold3 _threshold3 )
        {
			rMin = _threshold3.rMin;
			gMin = _threshold3.gMin;
			bMin = _threshold3.bMin;

			rMax = _threshold3.rMax;
			gMax = _threshold3.gMax;
			bMax = _threshold3.bMax;

			m_bOr = _threshold3.m_bOr;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap;
            int height = bitmap.Height;
            int width = bitmap.Width;
            Color c = Color.Transparent;
            Color colourB = m_ColorBackground;
            Color colourF = m_ColorForeground;
            Color col = Color.Transparent;

            int i = 0;
            int j = 0;
            
            for ( i = 0; i < height; i++ )
            {
                for ( j = 0; j < width; j++ )
                {
                    // j is the column and i the row.
                    c = bitmap.GetPixel( j, i );

					// Example with the default 10..90 ranges and pixel (50, 200, 200). OR mode
					// gives the background colour because R is in range. AND mode gives the
					// foreground colour because G and B are not.
					if( m_bOr )
					{
						// OR
						if( ( rMax >= c.R && c.R > rMin ) || ( gMax >= c.G && c.G > gMin ) || ( bMax >= c.B && c.B > bMin ) )
						{
							col = colourB;
						}
						else
						{
							col = colourF;
						}
					}
					else
					{
	                    if( rMax >= c.R && c.R > rMin && gMax >= c.G && c.G > gMin && bMax >= c.B && c.B > bMin )
	                    {
	                        col = colourB;
	                    }
	                    else
	                    {
	                        col = colourF;
	                    }
					}
					
                    bitmap.SetPixel( j, i, col );
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new Threshold3( this );
        }
    }
}
