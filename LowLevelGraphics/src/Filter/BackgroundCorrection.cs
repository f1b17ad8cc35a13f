/*
 * Corrects an image against an estimate of its background. A clone is passed through a ranking
 * filter a set number of times and optionally scanned by AutoAdjust. It is then combined with the
 * original through an And filter, and the result is copied back into the input bitmap. Clone
 * copies the auto-contrast flag, iteration count and radius, while every instance creates its own
 * ranking and And filters.
 */
using System.Diagnostics;
using System.Drawing;

using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    public class BackgroundCorrection : BaseImageFilter
    {
        #region Members
        protected bool m_bAutoContrast = true;

        protected int m_nNumberIteration = 1;
        protected int m_nRadius = -1;

        protected Ranking m_RankingFilter             = new Ranking();
        protected And m_AndFilter                     = new And();

        #endregion

        #region ConstructionDestruction

        public BackgroundCorrection() 
        {
        
        }

        internal BackgroundCorrection(BackgroundCorrection _backgroundCorrection)
        {
            m_bAutoContrast     = _backgroundCorrection.m_bAutoContrast;
            m_nNumberIteration  = _backgroundCorrection.m_nNumberIteration;
            m_nRadius = _backgroundCorrection.m_nRadius;
        }

        #endregion
        #region Properties

        public bool AutoContrast
        {
            get { return m_bAutoContrast; }

            set { m_bAutoContrast = value; }
        }

        public int Radius
        {
            get { return m_nRadius; }

            set { m_nRadius = value; }
        }

        public int NumberIteration
        {
            get { return m_nNumberIteration; }
            
            set { m_nNumberIteration = value; }
        }
        #endregion

        /// <summary>
        /// Working on a clone keeps the original available as the And filter's second operand; the
        /// input bitmap is overwritten and returned as the same instance.
        /// </summary>
        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bClone = (UnsafeBitmap)_bitmap.Clone();

            EstimateBackground(bClone, m_nNumberIteration, m_nRadius);
            
            if(m_bAutoContrast)
                AutoAdjust( bClone );

            UnsafeBitmap resultBitmap = m_AndFilter.Process(bClone, _bitmap);
            BitmapFunctions.Copy(resultBitmap, _bitmap);
            return _bitmap;
        }

        /// <summary>
        /// Runs the ranking filter in place iteration times; with 0 or less the clone stays a plain
        /// copy of the original before the And step.
        /// </summary>
        protected virtual void EstimateBackground( UnsafeBitmap _bitmap, int iteration, int radius )
        {
            for (int i = 1; i <= iteration; i++)
            {
                m_RankingFilter.Execute( _bitmap );
            }
        }

        /// <summary>
        /// Sorts the colour statistics and searches from each end for the first entry whose
        /// ColorValue exceeds width * height / 5000, using integer division. Example: a 500 by 400
        /// bitmap gives a limit of 40, and any bitmap under 5000 pixels gives 0. The scans stop at
        /// the ends, so if no entry exceeds the limit, indexHistMin is the last index and
        /// indexHistMax is 0.
        /// </summary>
        protected void AutoAdjust( UnsafeBitmap _bitmap )
        {
            Rectangle rHistogram = Rectangle.Empty;

            double thresholdMinimum;
            double thresholdMaximum;

            Statistics hist = new Statistics( _bitmap );
            hist.SortBy( PROCESSING_MODE.Color );


            int gValue;

            int Nleft   = (_bitmap.Width * _bitmap.Height / 5000);
            int Nright  = Nleft;

            int nCurrent = -1;
	        bool bEnd = false;
            // Scans upward from the first entry for the first one above the limit, stopping at the last.
            do 
            {
                nCurrent++;
                
                // At least one statistics entry is needed, since an entry is read before the
                // bounds test.
                gValue = hist[nCurrent].ColorValue;

                if (gValue > Nleft || nCurrent >= hist.Count - 1)
                    break;

            }
            while(true);

            int indexHistMin = nCurrent;
            
            nCurrent = hist.Count;

            // Same scan downward from the last entry, stopping at 0.
            do
            {
                nCurrent--;

                gValue = hist[nCurrent].ColorValue;

                if (gValue > Nright || nCurrent <= 0)
                    break;

            }
            while(true);

            int indexHistMax = nCurrent;


            int nMiddle = ColorFunctions.ToIntRGB(hist.ColorList[0].Key);

            if (indexHistMax > indexHistMin)
            {
                rHistogram = Rectangle.Empty;
                thresholdMinimum = (nMiddle + indexHistMin);
                thresholdMaximum = (nMiddle + indexHistMax);
            }
        }

        public override object Clone( )
        {
            return new BackgroundCorrection( this );
        }
    }
}
