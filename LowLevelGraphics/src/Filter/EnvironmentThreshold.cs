/*
 * Thresholds each pixel against its surroundings. A pixel becomes the foreground colour when at
 * least MaxCount of its environment colours give a smaller value than the pixel itself under the
 * processing mode's calculation; otherwise it becomes the background colour. Neighbours are read
 * from a clone while results go into the passed bitmap, so pixels already written never affect
 * later ones. The calculation is looked up once per Execute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;


namespace LowLevelGraphics.Filter {
	public class EnvironmentThreshold : BaseForeBackgroundColorFilter {

		protected int				m_nMaxCount = 7;
		protected System.Drawing.Color[]		m_aColor = new Color[10];

		#region [ Constructor ]
		public EnvironmentThreshold() {
			// Chooses the calculation that Execute compares values with.
			M_PROCESSING_MODE = PROCESSING_MODE.ColorConstancy;
		}

		internal EnvironmentThreshold( EnvironmentThreshold _environmentThreshold ) {
			m_nMaxCount = _environmentThreshold.m_nMaxCount;
			M_PROCESSING_MODE = _environmentThreshold.M_PROCESSING_MODE;
		}
		#endregion

		#region [ Proporties ]

		public int MaxCount {
			get {
				return m_nMaxCount;
			}
			set {
				m_nMaxCount = value;
			}
		}
		#endregion

		#region [ Overridden Methodes ]

		/// <summary>
		/// Executes an Environment Threshold
		/// </summary>
		/// <param name="_bitmap"></param>
		/// <returns></returns>
		public override UnsafeBitmap Execute( UnsafeBitmap _bitmap ) {
			//Copying bitmap for getting environment pixels
			UnsafeBitmap bmp_1 = (UnsafeBitmap)_bitmap.Clone();
			UnsafeBitmap bmp_2	= _bitmap;
			int nHeight			= bmp_1.Height;
			int nWidth			= bmp_1.Width;
			ColorCalculation	process_mode_calculation = Definitions.ColorCalculationDictionaryProcessingMode[M_PROCESSING_MODE];
			int					x					= 0;
			int					y					= 0;
			Color[]				colorCalcArray		= new Color[8];
			Color				color				= Color.Transparent; //Hack
			int					nCount				= 0;

			//Cache bitmap data
			bmp_1.GetPixels();

			//Get environment
			List<Point> points = Definitions.EnvironmentPointListClockwise;

			//Process Image
			for( y = 0; y < nHeight; y++ ) {
				for( x = 0; x < nWidth; x++ ) {
					color = bmp_1.GetPixel( x, y );

					//Get environment color
					colorCalcArray = Segmentation.GetEnvironmentPixelColorArray( bmp_1, x, y, points, colorCalcArray );

					nCount = 0;
					foreach( Color c in colorCalcArray ) {
						// Strictly smaller: a neighbour with an equal value does not count.
						if( process_mode_calculation( c ) < process_mode_calculation( color ) ) {
							nCount++;
						}
					}
					// With the default MaxCount of 7 and eight environment colours returned, 7 or
					// 8 lower neighbours give foreground and 6 give background.
					bmp_2.SetPixel( x, y, nCount >= m_nMaxCount ? m_ColorForeground : m_ColorBackground );
				}
			}
			return _bitmap;
		}

		/// <summary>
		/// Clones the algorithm
		/// </summary>
		/// <returns></returns>
		public override object Clone() {
			return new EnvironmentThreshold( this );
		}
		#endregion
	}
}
