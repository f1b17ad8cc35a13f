using System.Drawing;
using System;

#region using LowLevelGraphics
using LowLevelGraphics.Drawing;
#endregion

namespace LowLevelGraphics.Filter
{

    /// <summary>
    /// This is a Motion Detection
    /// Return not the original image, but an outlined image
    /// The motion is shown as a outlined rectangle in colorDetection
    /// </summary>
    public class MotionDetection2 : BaseImageFilter, ITwoSourceFilter
    {
        #region fields

        /// <summary>
        /// Filter threshold
        /// </summary>
        protected int m_nThreshold = 100;

        /// <summary>
        /// The highlight color of the motion detection
        /// </summary>
        protected System.Drawing.Color m_DetectionColor = System.Drawing.Color.Black;

        #endregion

        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        public MotionDetection2 ()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_nThreshold">Filter threshold</param>
        /// <param name="_detectionColor">The highlight color of the motion detection</param>
        public MotionDetection2 ( int _nThreshold, System.Drawing.Color _detectionColor )
        {
            // The threshold is compared with the squared red difference. A value of 100 flags
            // pixels whose blurred red values differ by more than 10.
            m_nThreshold = _nThreshold;
            m_DetectionColor = _detectionColor;
        }

        internal MotionDetection2 ( MotionDetection2 _motionDetection2 )
        {
            m_nThreshold = _motionDetection2.m_nThreshold;
            m_DetectionColor = _motionDetection2.m_DetectionColor;
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_newImage"></param>
        /// <param name="_oldImage"></param>
        /// <returns></returns>
        public UnsafeBitmap Process ( UnsafeBitmap _newImage, UnsafeBitmap _oldImage )
        {
            // Both frames are thresholded and blurred the same way before comparing, so small
            // noise is less likely to count as motion.
            UnsafeBitmap tmp = new Threshold2 ().Execute ( _newImage );
            UnsafeBitmap tmp1 = new Threshold2 ().Execute ( _oldImage );

            UnsafeBitmap bmp = new GaussianBlur ( 5 ).Execute ( tmp );
            tmp.Dispose ();
            UnsafeBitmap bmp1 = new GaussianBlur ( 5 ).Execute ( tmp1 );
            tmp1.Dispose ();

            // clone receives the blurred new frame. clone1 becomes a two-colour motion mask that
            // feeds the edge detector.
            UnsafeBitmap clone = (UnsafeBitmap) _newImage.Clone ();
            UnsafeBitmap clone1 = (UnsafeBitmap) _newImage.Clone ();
            int x = 0;
            int y = 0;

            for ( x = 0 ; x < clone.Width ; x++)
                for ( y = 0 ; y < clone.Height ; y++)
            {
                var data = bmp.GetPixel ( x, y );
                var data2 = bmp1.GetPixel ( x, y );

                clone.SetPixel ( x, y, data );

                // Only the red channel is compared. For example, 120 against 105 gives 225, which
                // exceeds the default of 100, so the pixel is marked as motion.
                if ( Math.Pow ( data.R - data2.R, 2 ) > m_nThreshold )
                {
                    clone1.SetPixel ( x, y, Color.FromArgb ( 100, 0, 100 ) );
                }
                else
                {
                    clone1.SetPixel ( x, y, Color.FromArgb ( 200, 0, 200 ) );
                }
            }

            bmp1.Dispose ();
            bmp.Dispose ();

            UnsafeBitmap edges = new ColorEdgeDetection ( 25, m_DetectionColor ).Execute ( clone1 );

            // Any pixel that is not exactly the detection colour is set to the mask's background
            // colour. That colour is then passed to Watermark as the colour to skip, so only the
            // outlines get through.
            for ( x = 0 ; x < clone.Width ; x++ )
                for ( y = 0 ; y < clone.Height ; y++ )
                {
                    var data = edges.GetPixel ( x, y );

                    if ( data.R != m_DetectionColor.R || data.G != m_DetectionColor.G || data.B != m_DetectionColor.B )
                    {
                        edges.SetPixel ( x, y, System.Drawing.Color.FromArgb ( 200, 0, 200 ) );
                    }
                }

            // Intermediate bitmaps are disposed once used. Only the watermark result survives and
            // is returned.
            clone1.Dispose ();
            UnsafeBitmap result = (UnsafeBitmap) BitmapFunctions.Watermark ( clone, edges, 1, 0, 0, System.Drawing.Color.FromArgb ( 200, 0, 200 ) );
            edges.Dispose ();
            clone.Dispose ();

            return result;
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new MotionDetection2 ( this );
        }
        #endregion
    }
}
