/*
 * Casts 360 rays from the image centre, one per degree, and splits each ray into runs of
 * consecutive pixels whose colour stays close to the previous pixel on the ray. Each ray is a
 * Bresenham line to a point at distance sqrt(width × height) from the centre, and points outside
 * the image are skipped. A run starts when a pixel is within m_nThreshold squared distance of its
 * predecessor and ends at the first pixel that is not. Each start/end pair is added to a list
 * local to Execute. Colours are read from a clone, and the input bitmap is returned without any
 * pixel written.
 */
using System.Drawing;
using System;
using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
    public class RadialScan : BaseImageFilter
    {
        #region fields
        /// <summary>
        /// Compared against ColorFunctions.DistanceSquared, so a run goes on while the squared
        /// colour distance between successive pixels stays below 7.
        /// </summary>
        protected int m_nThreshold = 7;
        private System.Collections.Generic.List<KeyValuePair<Point, Point>> aLine = new List<KeyValuePair<Point, Point>> ( );
        #endregion

        #region methods

        /// <summary>
        /// Constructor
        /// </summary>
        public RadialScan()
        {
        }

        internal RadialScan ( RadialScan _radialScan )
        {
        }

        /// <summary>
        /// Execute the filter
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute ( UnsafeBitmap _bitmap )
        {
            UnsafeBitmap bitmapClone = (UnsafeBitmap) _bitmap.Clone ();
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            Color colorLine = Color.Transparent, colorLineClone = Color.Transparent;

            int nRadialCenterX = nWidth / 2;
            int nRadialCenterY = nHeight / 2;

            double rX = 0d;
            double rY = 0d;

            double iNhalt = 0;

            // The ray length is the square root of the pixel count. For example, a 100 × 400 image
            // gives 200.
            int nMaxInRect = (int) Math.Sqrt ( nWidth * nHeight );
            List<KeyValuePair<Point, Point>> aLine = new List<KeyValuePair<Point, Point>> ( );

            for ( iNhalt = 0 ; iNhalt < 360 ; iNhalt++ )
            {
                // Each ray starts with blue as the "previous" colour. The first in-image pixel
                // therefore starts a run only if its colour is close to blue.
                colorLine = Color.Blue;
                // Math.Sin and Math.Cos take radians, so iNhalt is converted from degrees. The end
                // point lies nMaxInRect away from the centre in that direction.
                rX = nRadialCenterX + Math.Sin ( iNhalt * Math.PI / 180 ) * nMaxInRect;
                rX = (int) Math.Round ( rX );

                rY = nRadialCenterY + Math.Cos ( iNhalt * Math.PI / 180 ) * nMaxInRect;
                rY = (int) Math.Round ( rY );
                var bres = Bresenham.RenderLine ( new Point ( nRadialCenterX, nRadialCenterY ),
                    new Point ( (int) rX, (int) rY ) );

                bool bpixelInLine = false;
                bool drawn = false;
                Point pointStart = Point.Empty, pointEnd = Point.Empty, pointLineIn = Point.Empty;
                foreach ( Point bresPoint in bres )
                {
                    // colorLineClone holds the colour of the last in-image point. Points outside
                    // the image skip the read below, so they do not change it.
                    colorLineClone = colorLine;

                    if ( bresPoint.X < 0 || bresPoint.X > nWidth - 1 ||
                        bresPoint.Y < 0 || bresPoint.Y > nHeight - 1 )
                        continue;

                    colorLine = bitmapClone.GetPixel ( bresPoint.X, bresPoint.Y );

                    if ( ColorFunctions.DistanceSquared ( colorLineClone, colorLine ) < m_nThreshold )
                    {
                        if ( !bpixelInLine )
                        {
                            bpixelInLine = true;
                            pointStart = bresPoint;
                        }
                        drawn = true;
                    }
                    else
                    {
                        drawn = false;
                    }
                    // Worked example: the colours on a ray are A, A, B, with A far from blue and
                    // from B. The second A starts a run at its own point, and B ends it, which
                    // adds (second point, third point). The end point is the first pixel that no
                    // longer matches.
                    if ( bpixelInLine && !drawn )
                    {
                        pointEnd = bresPoint;
                        aLine.Add ( new KeyValuePair<Point, Point> (pointStart, pointEnd) );

                        bpixelInLine = false;
                    }
                }

                // A run that is still open at the end of the ray is added with pointLineIn as its
                // end point.
                if ( bpixelInLine && drawn )
                {
                    aLine.Add ( new KeyValuePair<Point, Point> ( pointStart, pointLineIn ) );
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Return a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone ()
        {
            return new RadialScan ( this );
        }
        #endregion
    }
}
