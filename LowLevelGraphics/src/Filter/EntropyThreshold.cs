/*
 * Binarises an image by maximum-entropy thresholding. The bitmap is converted to gray in place,
 * and one histogram value per statistics entry is taken according to the processing mode.
 * EntropySplit returns the split index whose two sides have the largest summed entropy. Each pixel
 * with a gray value below that index becomes the background colour and the rest the foreground
 * colour.
 */
using System;

using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    public class EntropyThreshold  : BaseForeBackgroundColorFilter
    {
        #region Members

        protected GrayScale m_GrayScale = new GrayScale();

        #endregion

        #region ConstructionDestruction

        public EntropyThreshold()
        {
          
        }

        internal EntropyThreshold(EntropyThreshold _entropyThreshold)
        {
        }

        #endregion

        #region Properties

        #endregion

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // Converts the caller's bitmap in place, so the statistics and the later
            // GetGrayPixelValue reads both see gray pixels.
            m_GrayScale.Execute( _bitmap );
            Statistics hist = new Statistics( _bitmap );

            int[] aHisto = new int[ hist.Count ];

            for ( int i = 0; i < hist.Count; i++) 
            {
                StatisticValue statValue = hist[i];

                switch (M_PROCESSING_MODE)
                {
                        
                    case PROCESSING_MODE.B          : aHisto[i] = statValue.B; break;
                    case PROCESSING_MODE.A          : aHisto[i] = (int)statValue.A; break;
                    case PROCESSING_MODE.Brightness : aHisto[i] = (int)statValue.Brightness * 255 ; break;
                    case PROCESSING_MODE.Color      : aHisto[i] = statValue.ColorValue; break;
                    case PROCESSING_MODE.ColorCount : aHisto[i] = hist.ColorDictionary[statValue.Color]; break;
                    case PROCESSING_MODE.G          : aHisto[i] = statValue.G; break;
                    case PROCESSING_MODE.GrayColor  : aHisto[i] = ColorFunctions.Gray(statValue.Color); break;
                    case PROCESSING_MODE.GrayValue  : aHisto[i] = statValue.GrayValue; break;
                    case PROCESSING_MODE.Hue        : aHisto[i] = (int)statValue.Hue * 255; break;
                    case PROCESSING_MODE.Luminance  : aHisto[i] = (int)statValue.Luminance * 255; break;

                    default: aHisto[i] = statValue.ColorValue; break;
                }
            
            }

            int xx = _bitmap.Width;
            int yy = _bitmap.Height;

            int x = 0;
            int y = 0;

            int thresh = EntropySplit( aHisto );

            int grayvalue = 0;
            for ( y = 0; y < yy; y++)
            {
                for ( x = 0; x < xx ; x++) 
                {
                    grayvalue = _bitmap.GetGrayPixelValue(x , y );
                    // Gray values equal to the threshold count as foreground.
                    _bitmap.SetPixel(x, y, grayvalue < thresh ? m_ColorBackground : m_ColorForeground);   
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// For each index i, the lower part is 0..i and the upper part is i+1..end. Each part's
        /// shares are renormalised by its own mass before entropy is taken, and a part with no mass
        /// contributes 0. The first index with the largest sum wins, since only a strictly larger
        /// sum replaces it.
        /// </summary>
        private int EntropySplit(int[] hist)
        {
	        int		i, j;
	        double	sum = 0;
            double[]	dHist = new double[ hist.Length ];
            double[]	P1	  = new double[ hist.Length ];
            double	P2 = 0.0;
            double	ent = 0.0;
	        double	max_ent = 0.0;
            int		maximum_index = 0;
            double[]	p1    = new double[ hist.Length ];
            double[]	p2    = new double[ hist.Length ];

	        /**** STEP 1: Histogram and Sum ****/
	        for (i = 0; i < hist.Length; ++i) sum += hist[i];
	        // An all-zero histogram divides by 1, so every share and entropy is 0 and the result
	        // is 0.
	        if( sum == 0 ) sum = 1;

	        /* Normalized Histogram */
	        for (i = 0; i < hist.Length; ++i) 
		        dHist[i] = (double) hist[i] / sum;

	        /**** STEP 2: Cumulative Histogram ****/
	        P1[0] = dHist[0];
	        // P1[i] is the share of the total at 0..i, so 1 - P1[i] is the share above i. The
	        // histogram needs at least one entry for P1[0] to exist.
	        for (i = 1; i < hist.Length; ++i) 
		        P1[i] = P1[i - 1] + dHist[i];

	        /**** STEP 3: Entropy for all possible threshold values ****/

	        for (i = 0; i < hist.Length; ++i) 
	        {
		        if (P1[i] > 0.0) 
		        {
			        ent = 0.0;
			        // The nested loops make the search quadratic in the histogram length.
			        for (j = 0; j <= i; ++j)
				        if (dHist[j] > 0.0)
					        ent -= dHist[j] / P1[i] * Math.Log(dHist[j] / P1[i]);
			        p1[i] = ent;
		        } 
		        else p1[i] = 0.0;

		        P2 = 1.0 - P1[i];
		        if (P2 > 0.0) 
		        {
			        ent = 0.0;
			        for ( j = i+1; j < hist.Length; ++j)
				        if ( dHist[j] > 0.0)
					        ent -= dHist[j] / P2 * Math.Log(dHist[j] / P2);
                    p2[i] = ent;
		        } 
		        else 
			        p2[i] = 0.0;
	        }

	        /**** STEP 4: threshold with maximum entropy ****/
            max_ent = p1[0] + p2[0];
	        // Example: shares 0.5, 0.25, 0.25 give sums 0.693 at index 0, 0.637 at 1 and 1.040 at
	        // 2, so 2 is returned.
	        for (j = 1; j < hist.Length; ++j) 
	        {
                ent = p1[j] + p2[j];
		        if (ent > max_ent) 
		        {
			        max_ent = ent;
			        maximum_index = j;
		        }
	        }

	        return maximum_index;
        }


        public override object Clone()
        {
            return new EntropyThreshold(this);
        }
    }
}
