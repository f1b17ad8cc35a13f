using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class Sigma : BaseImageFilter
    {
        /// <summary>
        /// The largest channel difference a neighbour may have from the centre pixel and still be
        /// included in that channel's average.
        /// </summary>
        protected byte m_nSigma = 100;
        protected int m_nSize = 11;

        public Sigma()
        {
        }

        public Sigma( int _nSize, byte _sigma )
        {
            m_nSize = _nSize;
            m_nSigma = _sigma;
        }

        internal Sigma( Sigma _sigma )
        {
            m_nSigma = _sigma.m_nSigma;
            m_nSize = _sigma.m_nSize;
        }

        public byte SigmaValue
        {
            get { return m_nSigma; }
            set { m_nSigma = value; }
        }

        public int WindowSize
        {
            get { return m_nSize; }
            set { m_nSize = value; }
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            // Pixels are read from this copy and written to _bitmap, so pixels that were already
            // smoothed do not change the averages of later ones.
            UnsafeBitmap NewBitMap = ( UnsafeBitmap )_bitmap.Clone();
            // Bitmap with original values used only for reference

            int i, j, h, w, hh, startX, startY, endX, endY;
            int countR, countG, countB;
            int r1 = 0, g1 = 0, b1 = 0;
            float r, g, b;
            Color curPixel = Color.Transparent, neighbourPixel = Color.Transparent;
            int m = m_nSize;

            int nHalfPixels = m / 2;

            int nImageHeight = _bitmap.Height;
            int nImageWidth = _bitmap.Width;

            // processing pixel by pixel, leaving a border of half the window size
            for ( i = nHalfPixels; i < nImageHeight - nHalfPixels; i++ ) // for each row
			    for ( j = nHalfPixels; j < nImageWidth - nHalfPixels; j++ ) // for each column, row and columnd are the index   
			    {
                    curPixel = NewBitMap.GetPixel( j, i );

				    //we need to average for all pixel in the SQUARE around the target pixel
				    //whose channel value is close enough to the target pixel's one
                    countR = countG = countB = r1 = g1 = b1 = 0; // reset averages
				    // The loop bounds are inclusive, so the window is 2*half+1 wide; for an even
				    // size such as 10 it is 11 wide.
				    for (  startY = -nHalfPixels; !(startY > nHalfPixels); startY++ ) // for each row
				    {
                        endY = i + startY; // target pixel's vertical index
					    for (  startX = -nHalfPixels; !(startX > nHalfPixels); startX++ ) // for each column
					    {
						    endX = j + startX; // target pixel's horizontal index
						    {
							    neighbourPixel = NewBitMap.GetPixel( endX, endY );
							    h = neighbourPixel.R;
                                w = neighbourPixel.G;
								hh = neighbourPixel.B;

							    {
								    // the channel difference must not exceed m_nSigma
								    if (!(Math.Abs(curPixel.R - h) > (int)m_nSigma))
								    {
									    r1 += h;
									    countR++;
								    }
								    if (!(Math.Abs(curPixel.G - w) > (int)m_nSigma))
								    {
									    g1 += w;
									    countG++;
								    }
								    if (!(Math.Abs(curPixel.B - hh) > (int)m_nSigma))
								    {
									    b1 += hh;
									    countB++;
								    }
							    }
						    }
					    }
				    }
                    
				    // The centre pixel always passes its own test, so no count is zero. The
				    // division is integer division, so the average is truncated before it goes
				    // into the float.
				    r = r1 / countR;
				    g = g1 / countG;
				    b = b1 / countB;

				    _bitmap.SetPixel( j, i, Color.FromArgb( Convert.ToInt32( r ), Convert.ToInt32( g ), Convert.ToInt32( b ) ) );
			    }

            return _bitmap;
        }

        public override object Clone()
        {
            return new Sigma( this );
        }
    }
}
