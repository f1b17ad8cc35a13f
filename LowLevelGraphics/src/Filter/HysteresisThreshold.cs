/*
 * Hysteresis thresholding on the low byte of each pixel's ARGB value, which is blue. Process scans
 * a clone column by column. Each pixel whose low byte reaches m_nUpper is set to the foreground
 * colour, and HysteresisConnect follows one chain of neighbours from it, marking those that reach
 * m_nLower. A second pass writes foreground into the caller's bitmap where the clone equals
 * m_ColorForeground and background elsewhere. The clone and the output live in fields, so one
 * instance should run one Execute at a time.
 */
namespace LowLevelGraphics.Filter
{
    public class HysteresisThreshold : BaseForeBackgroundColorFilter
    {
        #region Members
        /// <summary>
        /// With the defaults, only a low byte of 255 seeds a chain, and neighbours need at least
        /// 200 to join it.
        /// </summary>
        protected int m_nLower = 200;
        protected int m_nUpper = 255;

        protected int m_nWidth = -1;
        protected int m_nHeight = -1;


        protected UnsafeBitmap m_Input = null;
        protected UnsafeBitmap m_Output = null;
        #endregion

        #region ConstructionDestruction
        public HysteresisThreshold()
        {

        }

        public HysteresisThreshold(int _nLower, int _nUpper)
        {
            m_nLower = _nLower;
            m_nUpper = _nUpper;
           
        }

        internal HysteresisThreshold(HysteresisThreshold _hysteresisThreshold)
        {
            m_nLower   = _hysteresisThreshold.m_nLower;
            m_nUpper   = _hysteresisThreshold.m_nUpper;
            m_nWidth   = _hysteresisThreshold.m_nWidth;
            m_nHeight  = _hysteresisThreshold.m_nWidth;
        }
        #endregion

        #region Properties

        public int Lower
        {
            get { return m_nLower; }

            set { m_nLower = value; }
        }

        public int Upper
        {
            get { return m_nUpper; }
             
            set { m_nUpper = value; }
        }
        #endregion

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            m_nWidth    = _bitmap.Width;
            m_nHeight   = _bitmap.Height;

            // Marks go into the clone, so seed and chain tests read the clone while the caller's
            // bitmap is written only in the final pass.
            m_Input     = (UnsafeBitmap)_bitmap.Clone();
            m_Output    = _bitmap;

            return Process();
        }

        #region helper functions

        protected UnsafeBitmap Process() 
        {
            int x = 0;
            int y = 0;
            for ( x = 0;x< m_nWidth; x++) 
            {
                for ( y = 0; y < m_nHeight; y++) 
                {

                    // Because the scan reads m_Input, pixels recoloured by an earlier chain are
                    // tested with their new colour's low byte.
                    if ( ( m_Input[x , y].ToArgb() & 0x000000FF )  >= m_nUpper) 
                    {
                        m_Input[x ,y] = m_ColorForeground;
                        HysteresisConnect(x, y);
                    }     
                }
            }
            x = 0;
            while ( x < m_nWidth ) 
            {
                y = 0;
                while ( y < m_nHeight ) 
                {

                    if ( m_Input[x , y] == m_ColorForeground) 
                    {
                        m_Output[ x , y] = m_ColorForeground;
                    } 
                    else 
                    {
                        m_Output[x , y] = m_ColorBackground;
                    }
                    y++;
                }
                x++;
            }

            m_Input.UnlockImage();
            return m_Output;
        }

		/// <summary>
		/// Each round scans the 3 by 3 neighbourhood of the current pixel and moves to the first
		/// neighbour whose low byte is at least m_nLower and not 255, marking it foreground. The
		/// loop ends when a round finds none. Neighbours below m_nLower seen on the way are set to
		/// background.
		/// </summary>
		private void HysteresisConnect(int x, int y)
        {
            int pixel = 0;
            int count = 0;
            bool bConnected = false;
            do
            {
                bConnected = false;
                count = x - 1;
                while (count <= (x + 1) && !bConnected)
                {

                    int count1 = y - 1;
                    while (count1 <= (y + 1))
                    {
                        // Non-short-circuit &; only the centre pixel itself is excluded, so all
                        // eight neighbours are tested.
                        if ((count < m_nWidth) & (count1 < m_nHeight) & (count >= 0) & (count1 >= 0) & !((count == x) & (count1 == y)))
                        {
                            pixel = m_Input[count, count1].ToArgb() & 0x000000FF;
                            // Example with the defaults: a neighbour with blue 230 joins and
                            // becomes the next centre, blue 120 becomes background, and blue 255
                            // is left for the seed scan.
                            if (pixel != 255)
                            {
                                if (pixel >= m_nLower)
                                {
                                    m_Input[count, count1] = m_ColorForeground;
                                    x = count;
                                    y = count1;
                                    bConnected = true;
                                    break;
                                }
                                m_Input[count, count1] = m_ColorBackground;
                            }
                        }
                        count1++;
                    }
                    count++;
                }

            } while (bConnected);


        }
        #endregion

        public override object Clone() 
        {
            return new HysteresisThreshold( this);    
        }
    }
}
