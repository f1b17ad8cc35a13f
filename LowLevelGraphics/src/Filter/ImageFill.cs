/*
 * Fills image regions in one of three ways chosen by FILL_MODE. LOCATIONS runs the held
 * FloodFillFilter on the bitmap. HOLES whitens every black area not joined to the top-left pixel.
 * LOCATIONS_CONNECTIONS flood-fills white from each stored point. All three modes change the
 * caller's bitmap in place and return it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter
{

    public class ImageFill : BaseImageFilter
    {
        /// <summary>
        /// Seed points for LOCATIONS_CONNECTIONS. Only the points constructor sets this field. That
        /// mode enumerates it with foreach, so it must not be null when that mode runs.
        /// </summary>
        protected IEnumerable<Point> m_aPoint = null;
        protected FILL_MODE M_FILL_MODE = FILL_MODE.HOLES;
        protected IFilter m_FloodFillFilter = new FloodFillFilter();

        public ImageFill() { }

        public ImageFill(FILL_MODE _fillMode)
        {
            M_FILL_MODE = _fillMode;
        }

        public ImageFill(IEnumerable<Point> _aPoint)
        {
            m_aPoint = _aPoint;
        }
        /// <summary>
        /// A clone made through this starts with the field defaults: HOLES mode, no points and a
        /// new FloodFillFilter.
        /// </summary>
        internal ImageFill(ImageFill _imfill) { }

        public FILL_MODE FillMode
        {
            get { return M_FILL_MODE; }
            set { M_FILL_MODE = value; }
        }

        public IEnumerable<Point> Points
        {
            get { return m_aPoint; }
        }

        #region IFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            UnsafeGraphics gfx = null;

            int x = 0;
            int y = 0;

            switch (M_FILL_MODE)
            {
                case FILL_MODE.LOCATIONS:
                    {
                        m_FloodFillFilter.Execute(_bitmap);
                        break;
                    }
                case FILL_MODE.HOLES:
                    {
                        UnsafeBitmap copyBmp = (UnsafeBitmap)_bitmap.Clone();

                        gfx = UnsafeGraphics.FromImage(copyBmp);

                        // Whitening the region connected to the corner in the copy leaves black
                        // only where black pixels are cut off from (0, 0). Example: in a black
                        // image holding a white ring, the outside turns white and only the ring's
                        // inside stays black.
                        gfx.FloodFill(new Point(0, 0), Definitions.White);

                        for (y = 0; y < height; y++)
                        {
                            for (x = 0; x < width; x++)
                            {
                                // These still-black pixels are the enclosed holes, and they are
                                // whitened in the original image.
                                if (copyBmp.GetPixel(x, y) == Definitions.Black)
                                {
                                    _bitmap.SetPixel(x, y, Definitions.White);
                                }
                            }
                        }

                        copyBmp.Dispose();
                        break;
                    }
                case FILL_MODE.LOCATIONS_CONNECTIONS:
                    {
                        UnsafeGraphics gxx = UnsafeGraphics.FromImage(_bitmap);

                        foreach (Point point in m_aPoint)
                        {
                            gxx.FloodFill(point, Definitions.White);
                        }
                        break;
                    }

            }//end of switch

            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new ImageFill(this);
        }

        #endregion
    }
}
