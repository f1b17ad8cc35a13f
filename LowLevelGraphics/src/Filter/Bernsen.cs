/*
 * Local thresholding on the red channel. For each pixel away from the border, it scans an m_nSize
 * by m_nSize window in an unmodified clone and takes the midpoint of the window's lowest and
 * highest red values. It then writes the foreground or background colour into the input bitmap. By
 * default a pixel is foreground when its red value is above that midpoint; with UseContrastMeasure
 * it must exceed the midpoint by at least ContrastMeasure.
 */
using System.Drawing;

using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    public class Bernsen : BaseForeBackgroundColorFilter
    {
        #region Members
        /// <summary>
        /// Also the border margin: pixels within m_nSize of an edge are not written. Example: 15 on
        /// a 100 by 80 image processes x 15 to 84 and y 15 to 64.
        /// </summary>
        protected int m_nSize                 = 15;
        protected int m_nContrastMeasure      = 15;
        protected bool m_bUseContrastMeasure  = false;

        #endregion

        #region ConstructionDestruction


        public Bernsen()
        {

        }

        internal Bernsen(Bernsen _bernsen)
        {
            m_nSize                 = _bernsen.m_nSize;
            m_nContrastMeasure      = _bernsen.m_nContrastMeasure;
            m_bUseContrastMeasure   = _bernsen.m_bUseContrastMeasure;
        }

        #endregion
        #region Properties

        public int    Size
        {
            get
            {
                return m_nSize;
            }

            set
            {
                m_nSize = value;
            }
        }

        public int    ContrastMeasure
        {
            get
            {
                return m_nContrastMeasure;
            }
            set
            {
                m_nContrastMeasure = value;
            }
        }

        #endregion

        /// <summary>
        /// Use Contrast Measure property as criteria for background
        /// </summary>

        public bool UseContrastMeasure
        {
            get { return m_bUseContrastMeasure; }

            set { m_bUseContrastMeasure = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // Reading from the clone keeps every window based on original values while _bitmap is
            // being overwritten.
            UnsafeBitmap clone = (UnsafeBitmap)_bitmap.Clone();

            int height = _bitmap.Height;
            int width = _bitmap.Width;

            int YCord = 0;
            int XCord = 0;


            // An odd size centres the window; an even size such as 4 spans two pixels before the
            // centre and one after.
            int halfMask = m_nSize / 2;
            int col = 0;
            int[] rgnMaskImage = new int[m_nSize * m_nSize];

            int lower = 5000;
            int th = 0;
            int upper = 50000;
            int minimum = 0;
            int maximum = 0;
            int XX = 0;
            int YY = 0;
            int currentPixel = 0;

            int value =0;
            // apply the filter 
            YCord = m_nSize;
		    for(  ; YCord < height - m_nSize; YCord++)
		    {
			    XCord = m_nSize;
			    for( ; XCord < width - m_nSize; XCord++)
			    {
				    col = 0;

				    currentPixel = clone[XCord, YCord, true ].R;

				    // upper starts above any byte value and ends as the window minimum; maximum
				    // ends as the window maximum.
				    upper = 50000;
				    maximum = 0;

				    for ( ; col < m_nSize ; col++)
				    {
					    XX = XCord + col - halfMask;
					    // Every row of the window is sampled for this column, m_nSize * m_nSize pixels in all.
					    for (int row = 0; row < m_nSize; row++)
					    {
					    YY = YCord + row - halfMask;
					
					    value = clone[XX, YY, true ].R;

					    // find out if value smaller or larger
					    if (value < upper ) upper = value;
					    if ( value > maximum )  maximum  = value;
					    }
					
				    }
				
			
				    // now get a threshold for the two values. 
				    th = (maximum + upper) / 2;
					
				    // Example: window minimum 40 and maximum 201 give th 120 by integer division.
				    // Red 130 gives contrast 10, which is foreground by default but background
				    // against the default ContrastMeasure of 15.
				    int nContrast = currentPixel - th;
					
				
				    if (m_bUseContrastMeasure)
				    {
					    _bitmap.SetPixel(XCord, YCord, nContrast < m_nContrastMeasure ? m_ColorBackground: m_ColorForeground);
				    }
				    else
				    {
               
					    _bitmap.SetPixel(XCord, YCord, nContrast > 0 ? m_ColorForeground: m_ColorBackground);
				    }

			    }
		    }

		    return _bitmap;
        }

        public override object Clone()
        {
            return new Bernsen(this);
        }
    }
}
