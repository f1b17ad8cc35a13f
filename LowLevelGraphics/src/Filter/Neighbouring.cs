using System.Drawing;

#region using LowLevelGraphics
using LowLevelGraphics.Extensions;
#endregion

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// The Neihgbouring filter scans ( Pixel->PixelNeighbours ) the neighbours of a Pixel
    /// and pass the opposite pixel of Pixel to the delegate NeighbouringDelegate.
    /// In the delegate you can process a value, 
    /// which will be put into the pixel of Pixel.
    /// </summary>
    public class Neighbouring : BaseImageFilter
    {
        #region fields

        /// <summary>
        /// Neighbour structur
        /// </summary>
        protected Neighbours m_aNeighbour = new Neighbours ();

        /// <summary>
        /// function signature
        /// NeighbouringDelegate (UnsafeBitmap _bitmap, Pixel pixel)
        /// </summary>
        protected NeighbouringDelegate m_NeighbouringDelegate = null;
        #endregion

        #region methods

        /// <summary>
        /// Constructor
        /// </summary>
        public Neighbouring()
        {
            // Without a delegate passed in, the brightness averaging below is used.
            m_NeighbouringDelegate = new NeighbouringDelegate(NeighbouringDefaultDelegateSignatur);
            m_aNeighbour = new Neighbours 
            {
                new Neighbour ( 3, 3 ), 
                new Neighbour ( -3, -3 )
            };
            // This second assignment replaces the first list, so the default filter only uses the
            // two (-3, 3) and (3, -3) offsets.
            m_aNeighbour = new Neighbours 
            {
                new Neighbour ( -3, 3 ),
                new Neighbour ( 3, -3 )
            };
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_neighbouringDelegate">NeighbouringDelegate</param>
        /// <param name="_aNeighbour">Neighbours</param>
        public Neighbouring ( NeighbouringDelegate _neighbouringDelegate, Neighbours _aNeighbour )
        {
            m_aNeighbour = _aNeighbour;
            m_NeighbouringDelegate = _neighbouringDelegate;
        }

        /// <summary>
        /// The copy shares the same delegate and the same Neighbours instance, not a separate list.
        /// </summary>
        internal Neighbouring ( Neighbouring _neighbouring )
        {
            m_NeighbouringDelegate = _neighbouring.m_NeighbouringDelegate;
            m_aNeighbour = _neighbouring.m_aNeighbour;
        }

        /// <summary>
        /// Get/Set the neighbours
        /// </summary>
        public Neighbours Neighbours
        {
            get { return m_aNeighbour; }
            set
            {
                m_aNeighbour = value;
            }
        }

        /// <summary>
        /// Get/Set a NeighbouringDelegate delegate
        /// </summary>
        public NeighbouringDelegate NeighbouringDelegate
        {
            get { return m_NeighbouringDelegate; }
            set
            {
                m_NeighbouringDelegate = value;
            }
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            // Pixels and their neighbours are read from a separate copy, so values written to
            // _bitmap never feed back into later pixels.
            UnsafeBitmap bitmap = new UnsafeBitmap ( (UnsafeBitmap) _bitmap.Clone () );
            UnsafeBitmap outBitmap = _bitmap;
            // Pixel.Bitmap and the neighbour set are static. Running two instances at the same
            // time would make them share this state.
            Pixel.Bitmap = bitmap;
            Pixel.SetNeighbours ( m_aNeighbour );

            Color color = Color.Transparent;

            foreach ( Pixel pixel in bitmap.GetPixels ( new Rectangle ( 0, 0, bitmap.Width, bitmap.Height ) ) )
            {
                color = m_NeighbouringDelegate.Invoke ( bitmap, pixel );
                outBitmap.SetPixel ( pixel.X, pixel.y, color );
            }
            bitmap.Dispose ();

            return _bitmap;
        }

        /// <summary>
        /// Default NeighbouringDelegate
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="pixel"></param>
        /// <returns></returns>
        private Color NeighbouringDefaultDelegateSignatur ( UnsafeBitmap _bitmap, Pixel pixel )
        {
            float brightness = 0;
            Color color = Color.Transparent;
            Neighbour neighbour = null;
            // Each channel's brightness is taken in isolation. Color.GetBrightness of (r,0,0) is
            // r/510, so a full channel adds 0.5.
            while ( pixel.Neighbours.MoveNext () )
            {
                neighbour = (Neighbour) pixel.Neighbours.Current;
                color = neighbour.Color;
                brightness += Color.FromArgb ( color.R, 0, 0 ).GetBrightness ();
                brightness += Color.FromArgb ( 0, color.G , 0 ).GetBrightness ();
                brightness += Color.FromArgb ( 0, 0 ,color.B ).GetBrightness ();
            }
            // For example, two neighbours each (255,255,255) give brightness 3.0. 3.0 / (2 * 3) *
            // 510 gives 255, so the grey is 255.
            brightness = ( (float) brightness / ( (float) m_aNeighbour.Count * 3.0f)) * 510.0f; // mean brightness
            int grey = (int) brightness;
            return Color.FromArgb ( grey, grey, grey );
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new Neighbouring ( this );
        }
        #endregion
    }
}
