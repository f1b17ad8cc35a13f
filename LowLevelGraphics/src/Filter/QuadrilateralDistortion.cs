/*
 * Maps the bitmap into a four-cornered shape. For each destination pixel inside the corners'
 * bounding box, it locates the pixel relative to the shape's four edges. The edge intersections
 * serve as perspective points. It converts the relative position into a source coordinate scaled
 * to the full image, then blends an n×n block of source samples around that coordinate. Reads come
 * from a clone, and writes go into the bitmap passed in. Pixels outside the box, or whose blended
 * alpha is 0, keep their colour.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter {

  /// <summary>
  /// Quadrilateral Distortion
  /// </summary>
	public class QuadrilateralDistortion: BaseImageFilter
    {
        protected double PIOver2 = ImageMath.HALF_PI;

        /// <summary>
        /// Corners in the order top-left, top-right, bottom-right, bottom-left, matching what the
        /// five-argument constructor stores.
        /// </summary>
        protected Point[] m_aPointarray = { new Point(0, 1), new Point(2, 0), new Point(5, 59), new Point(3, 3) };

        /// <summary>
        /// Side length n of the sample block blended per pixel. Execute raises values below 1 to 1
        /// and stores that back.
        /// </summary>
        protected int m_nInterpolation = 1;

        #region Constructors
        public QuadrilateralDistortion() {

        }
        internal QuadrilateralDistortion (QuadrilateralDistortion _quadrilateralDistortion) {
            // Point is a struct, so cloning the array gives the copy its own corners.
            m_aPointarray = (Point[])_quadrilateralDistortion.m_aPointarray.Clone();
            m_nInterpolation = _quadrilateralDistortion.m_nInterpolation;
        }
        /// <summary>
        /// The four-corner overload uses a 2×2 sample block.
        /// </summary>
        public QuadrilateralDistortion(Point topleft, Point topright, Point bottomleft, Point bottomright)
            : this(topleft, topright, bottomleft, bottomright, 2) { }
        /// <summary>
        /// The interpolation argument is stored in m_nInterpolation.
        /// </summary>
        public QuadrilateralDistortion(Point topleft, Point topright, Point bottomleft, Point bottomright, int interpolation) {
            // Stored clockwise, so index 2 is bottom-right and 3 is bottom-left. The edge angles
            // in Execute depend on this order.
            Point[] a = { topleft, topright, bottomright, bottomleft };
            m_aPointarray = a;
            m_nInterpolation = interpolation;

        }
        #endregion

        /// <summary>
        /// Executes the filter on the UnsafeBitmap.
        /// </summary>
        /// <param name="_bitmap">The UnsafeBitmap the be processed.</param>
        /// <returns>The processed UnsafeBitmap.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            // Get width and height of bitmap
            double width = _bitmap.Width;
            // Held as double so the scaling of distances into source coordinates is done in
            // floating point.
            double height = _bitmap.Height;

            // Get the extent of the quadrilateral
            int maxX = int.MinValue;
            // The loops stop at the largest corner coordinate. Corners reaching x = 200 on a
            // 100-wide image still stop at column 99, because the image bounds also apply.
            int maxY = int.MinValue;
            foreach (Point point in m_aPointarray) {
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
            }

            // Create source image from a copy of the bitmap
            UnsafeBitmap sourceImage = (UnsafeBitmap)_bitmap.Clone();
            // Create destination image from original bitmap pointer
            UnsafeBitmap destImage = _bitmap;

            // Calculate angles
            float topAngle = ImageMath.GetAngle(m_aPointarray[0], m_aPointarray[1]);
            // Edge directions: top runs from corner 0 to 1, bottom from 2 to 3, left from 0 to 3
            // and right from 1 to 2.
            float bottomAngle = ImageMath.GetAngle(m_aPointarray[2], m_aPointarray[3]);
            float leftAngle = ImageMath.GetAngle(m_aPointarray[0], m_aPointarray[3]);
            float rightAngle = ImageMath.GetAngle(m_aPointarray[1], m_aPointarray[2]);

            // Get diagonal intersections
            PointF diagonal1to2 = ImageMath.GetIntersection(
                new ImageMath.Vector(m_aPointarray[1], topAngle),
                new ImageMath.Vector(m_aPointarray[2], bottomAngle));
            // diagonal1to2 is where the extended top and bottom edges cross, and diagonal3to4
            // where the left and right edges cross. PointF.Empty is treated as no crossing.
            PointF diagonal3to4 = ImageMath.GetIntersection(
                new ImageMath.Vector(m_aPointarray[0], leftAngle),
                new ImageMath.Vector(m_aPointarray[1], rightAngle));

            // Interpolation Correction;
            if (m_nInterpolation <= 0)
              m_nInterpolation = 1;
            
            //Calculate the interpolation center
            int center = (int)(m_nInterpolation / 2d);

            //Interpolationpixels Array
            double[,,] rgbcache = new double[m_nInterpolation, m_nInterpolation, 4];

            // Iterate the extent of the quadrilateral
            for (int y = 0; y < maxY && y < height; y++) {
                // Every rgbcache entry is refilled for each pixel before use, so no values carry
                // over.
                for (int x = 0; x < maxX && x < width; x++) {

                    // Get current position
                    PointF p = new PointF(x, y);

                    // Calculate vertex axes
                    float alpha = topAngle;
                    float theta = rightAngle;
                    // Lines from the crossing points through p give the pixel's two axes. Without
                    // a crossing, the top and right edge angles are used as fixed directions.
                    if (diagonal1to2 != PointF.Empty)
                        alpha = ImageMath.GetAngle(diagonal1to2, p);
                    if (diagonal3to4 != PointF.Empty)
                        theta = ImageMath.GetAngle(diagonal3to4, p);

                    // Calculate vertex lines
                    PointF py = ImageMath.GetIntersection(
                        new ImageMath.Vector(p, alpha),
                        new ImageMath.Vector(m_aPointarray[0], leftAngle));

                    // Out-of-bounds
                    if (py == PointF.Empty)
                        py = m_aPointarray[0];
                    // Along the alpha line, py lies on the left edge and y2 on the right edge.
                    // Along the theta line, px lies on the top edge and x2 on the bottom edge. A
                    // missing crossing falls back to a corner.
                    PointF y2 = ImageMath.GetIntersection(
                        new ImageMath.Vector(p, alpha),
                        new ImageMath.Vector(m_aPointarray[2], rightAngle));
                    if (y2 == PointF.Empty)
                        y2 = m_aPointarray[2];
                    PointF px = ImageMath.GetIntersection(
                        new ImageMath.Vector(p, theta),
                        new ImageMath.Vector(m_aPointarray[1], topAngle));
                    if (px == PointF.Empty)
                        px = m_aPointarray[1];
                    PointF x2 = ImageMath.GetIntersection(
                        new ImageMath.Vector(p, theta),
                        new ImageMath.Vector(m_aPointarray[3], bottomAngle));
                    if (x2 == PointF.Empty)
                        x2 = m_aPointarray[3];

                    // Calculate distances
                    double distX = ImageMath.GetDistance(px, p);
                    // distY measures from the left edge and distDiagY spans left edge to right
                    // edge along the same line. distX and distDiagX do the same from top to
                    // bottom.
                    double distY = ImageMath.GetDistance(py, p);
                    double distDiagX = ImageMath.GetDistance(px, x2);
                    double distDiagY = ImageMath.GetDistance(py, y2);

                    // Add sign to the distances
                    if (distDiagY < ImageMath.GetDistance(y2, p))
                        distY = -distY;
                    // If p is farther from the opposite edge than the full span, it lies beyond
                    // the near edge and its distance turns negative. For a span of 50 with p at 60
                    // from the right edge, distY = −10.
                    if (distDiagX < ImageMath.GetDistance(x2, p))
                        distX = -distX;

                    // Calculate source pixel
                    double dx = width * distY / distDiagY;
                    // Relative position scales to the full source image. With a 100×80 image,
                    // distY 25 of span 50 and distX 10 of span 40 give source (50, 20).
                    double dy = height * distX / distDiagX;

                    // Positive rounding
                    if (dy < 0)
                        dy--;
                    // Decrementing negative values moves truncation away from zero: −0.3 becomes
                    // −1.3 and casts to −1 rather than 0.
                    if (dx < 0)
                        dx--;

                    // Cast double to int
                    int srcX = (int)dx;
                    int srcY = (int)dy;

                    // Only draws if x or y is inside picture
                    if ((srcX >= -1 && srcX <= width)
                        || (srcY >= -1 && srcY <= height)) {

                        // Get fractions for interpolation       
                        double fpx = dx - srcX;
                        // Fractional parts serve as blend weights between neighbouring source
                        // samples.
                        double fnpx = 1.0 - fpx;
                        double fpy = dy - srcY;
                        double fnpy = 1.0 - fpy;
                                                
                        //Grab the interpolated color values
                        for (int j = 0; j < m_nInterpolation; j++) {
                            for (int i = 0; i < m_nInterpolation; i++) {                            

                                // j steps columns and i rows from (srcX, srcY). With n = 2 the
                                // block is srcX..srcX+1 by srcY..srcY+1.
                                int interpolatedX = srcX + j;
                                int interpolatedY = srcY + i;

                                
                                    // Alpha 255 marks a real sample and 0 a position treated as
                                    // outside. Because the tests are strict, column 0 and row 0
                                    // also count as outside.
                                    if (interpolatedX > 0 && interpolatedY > 0 && interpolatedX < width && interpolatedY < height) {
                                        Color c = sourceImage.GetPixel(interpolatedX, interpolatedY);
                                        rgbcache[j, i, 0] = (double)c.R;
                                        rgbcache[j, i, 1] = (double)c.G;
                                        rgbcache[j, i, 2] = (double)c.B;
                                        rgbcache[j, i, 3] = 255;
                                    }
                                    else
                                    {
                                        rgbcache[j, i, 0] = 0;
                                        rgbcache[j, i, 1] = 0;
                                        rgbcache[j, i, 2] = 0;
                                        rgbcache[j, i, 3] = 0;
                                    }
                                
                            }
                        }                       
                       
                        //Crossfade to the center. needs to be done 2 times.
                        for (int i = 0; i < m_nInterpolation; i++) {
                            //merge x direction (first circle)
                            if (rgbcache[center, i, 3] != 0 && rgbcache[0, i, 3] == 0) {
                                //very bad hack for pixel that are partially rotated. Always chooses the value of center pixel when if the other pixels have 0 alpha.
                                rgbcache[0, i, 0] = rgbcache[1, i, 0];
                                rgbcache[0, i, 1] = rgbcache[1, i, 1];
                                rgbcache[0, i, 2] = rgbcache[1, i, 2];
                                rgbcache[0, i, 3] = rgbcache[1, i, 3];
                            }
                            else {
                                // Blends column 0 with column center by fpx. With n = 1, center is
                                // 0 and the value is unchanged. With n = 2, values 100 and 200 at
                                // fpx 0.25 give 125.
                                rgbcache[0, i, 0] = rgbcache[0, i, 0] * (fnpx) + rgbcache[center, i, 0] * (fpx);
                                rgbcache[0, i, 1] = rgbcache[0, i, 1] * (fnpx) + rgbcache[center, i, 1] * (fpx);
                                rgbcache[0, i, 2] = rgbcache[0, i, 2] * (fnpx) + rgbcache[center, i, 2] * (fpx);
                                rgbcache[0, i, 3] = rgbcache[0, i, 3] * (fnpx) + rgbcache[center, i, 3] * (fpx);
                            }
                            rgbcache[0, i, 3] = rgbcache[0, i, 3] * (fnpx) + rgbcache[center, i, 3] * (fpx);
                        }

                        //merge the y direction (second circle);
                        if (rgbcache[0, center, 3] != 0 && rgbcache[0, 0, 3] == 0) {
                            //very bad hack for pixel that are partially rotated. Always chooses the value of center pixel when if the other pixels have 0 alpha.
                            rgbcache[0, 0, 0] = rgbcache[0, center, 0];
                            rgbcache[0, 0, 1] = rgbcache[0, center, 1];
                            rgbcache[0, 0, 2] = rgbcache[0, center, 2];
                            rgbcache[0, 0, 3] = rgbcache[0, center, 3];
                        }
                        else {
                            // The same blend runs down column 0 by fpy, leaving the final colour
                            // in [0, 0]. That colour is written to the destination only when its
                            // alpha is not 0.
                            rgbcache[0, 0, 0] = rgbcache[0, 0, 0] * (fnpy) + rgbcache[0, center, 0] * (fpy);
                            rgbcache[0, 0, 1] = rgbcache[0, 0, 1] * (fnpy) + rgbcache[0, center, 1] * (fpy);
                            rgbcache[0, 0, 2] = rgbcache[0, 0, 2] * (fnpy) + rgbcache[0, center, 2] * (fpy);
                            rgbcache[0, 0, 3] = rgbcache[0, 0, 3] * (fnpy) + rgbcache[0, center, 3] * (fpy);
                        }
                        rgbcache[0, 0, 3] = rgbcache[0, 0, 3] * (fnpy) + rgbcache[0, center, 3] * (fpy);                        
                                               

                        //Generate the pixels
                        if (rgbcache[0, 0, 3] != 0) destImage.SetPixel(x, y, Color.FromArgb((int)rgbcache[0, 0, 3], (int)rgbcache[0, 0, 0], (int)rgbcache[0, 0, 1], (int)rgbcache[0, 0, 2]));                        
                    }
                }
            }
            // The result is written into _bitmap, so the returned object is the one passed in.
            return _bitmap;
        }

        public override object Clone() {
          // The copy constructor copies the corners and interpolation of this filter.
          return new QuadrilateralDistortion(this);
        }
	}
}
