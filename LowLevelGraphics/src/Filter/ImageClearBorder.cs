using System;
using System.Drawing;
using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Remove or clears all structures connected to the image border.
    /// </summary>
    public class ImageClearBorder : BaseForeBackgroundColorFilter
    {
        #region Members
        /// <summary>
        /// In binary mode all four borders are always cleared and BorderSide is ignored.
        /// </summary>
        protected bool m_bProcessBinary = true;
        protected int m_nNeighbouring = 8;
        protected BORDERSIDE M_BORDERSIDE = BORDERSIDE.RIGHT;
        #endregion

        #region Constructors

        public ImageClearBorder() { }
        /// <summary>
        /// The copy does not take the border side, so a clone always starts at RIGHT.
        /// </summary>
        internal ImageClearBorder(ImageClearBorder _imclearborder) {
            m_bProcessBinary = _imclearborder.m_bProcessBinary;
            m_nNeighbouring = _imclearborder.m_nNeighbouring;
        }

        #endregion
        #region Properties
        /// <summary>
        /// If true ImageClearorder will process the picture as binary,
        /// else as grayscale image.
        /// </summary>
        public bool ProcessBinary
        {
            get { return m_bProcessBinary; }
            set { m_bProcessBinary = value; }
        }

        public int Neighbouring
        {
            get { return m_nNeighbouring; }
            set { m_nNeighbouring = value; }
        }

        /// <summary>
        /// Defines which sides of the image are to be consireded as border.
        /// </summary>
        public BORDERSIDE BorderSide
        {
            get { return M_BORDERSIDE; }
            set { M_BORDERSIDE = value; }
        }

        #endregion

        #region IFilter Members
        /// <summary>
        /// Apply the filter on the given image.
        /// </summary>
        /// <param name="_bitmap">The image you want to process by the filter</param>
        /// <returns>A transformed picture returned from this filter</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            if (m_bProcessBinary)
            {
                BinaryModeClearing(M_BORDERSIDE, _bitmap);
            }
            else
            {
                GrayModeClearing(M_BORDERSIDE, _bitmap);
            }
            return _bitmap;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Processes the image in binary mode based on the given border side.
        /// </summary>
        /// <param name="_borderside">The border sides you want to process</param>
        /// <param name="_bitmap">The picture you want to process by the filter</param>
        private void BinaryModeClearing(BORDERSIDE _borderside, UnsafeBitmap _bitmap)
        {
            #region Variables
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            int x = 0;
            int y = 0;

            Color pixelOuter = Color.Transparent;
            
            UnsafeGraphics gfx = UnsafeGraphics.FromImage(_bitmap);
            #endregion

            #region Top border
			x = 0;
			// Once a pixel has been filled it no longer equals the foreground color, so later
			// border pixels of the same object do not trigger a second fill.
			while( x < width ) 	{
				pixelOuter = _bitmap[x,0];
				if (pixelOuter == m_ColorForeground) {
					gfx.FloodFill(new Point(x, 0), m_ColorBackground);
				}
				x++;
			} 

            #endregion
            #region Bottom border
            x = 0;
            while (x < width) {
				pixelOuter = _bitmap[x,height-1];
				if (pixelOuter == m_ColorForeground) {
					gfx.FloodFill(new Point(x, height - 1), m_ColorBackground);
				}
				x++;
            }

            #endregion
            #region Left border
			y = 0;
			while( y < height ) 	{
				pixelOuter = _bitmap.GetPixel(0, y);
				if (pixelOuter == m_ColorForeground) {
					gfx.FloodFill(new Point(0, y), m_ColorBackground);
				}
				y++;
			} 
            #endregion
            #region Right border
			y = 0;
			while( y < height ) 	{
				pixelOuter = _bitmap.GetPixel(width - 1, y);
				if (pixelOuter == m_ColorForeground) {
					gfx.FloodFill(new Point(width - 1, y), m_ColorBackground);
				}
				y++;
			} 
			#endregion
            gfx.Dispose();	
        }

        /// <summary>
        /// Processes the image in grayscale mode based on the given border side.
        /// </summary>
        /// <param name="_borderside">The border sides you want to process</param>
        /// <param name="_bitmap">The picture you want to process by the filter</param>
        private void GrayModeClearing(BORDERSIDE _borderside, UnsafeBitmap _bitmap)
        {


            #region Variables
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            int x = 0;
            int y = 0;

            Color pixelOuter = Color.Transparent;

            UnsafeGraphics gfx = UnsafeGraphics.FromImage(_bitmap);
            #endregion

            // BORDERSIDE is tested as a bit set, so several sides can be combined in one value.
            if ((_borderside & BORDERSIDE.TOP) == BORDERSIDE.TOP)
            {
                #region Top border
				x = 0;
				while( x < width ) 	{
					pixelOuter = _bitmap[x, 0];
					if (pixelOuter == m_ColorForeground) {
						gfx.FloodFill(new Point(x, 0), m_ColorBackground);
					}
					x++;
				} 
                #endregion
            }
            #region Bottom border
            if ((M_BORDERSIDE & BORDERSIDE.BOTTOM) == BORDERSIDE.BOTTOM)
            {
				x = 0;
				while( x < width ) 	{
					pixelOuter = _bitmap[x, height - 1];
					if (pixelOuter == m_ColorForeground) {
						gfx.FloodFill(new Point(x, height - 1), m_ColorBackground);
					}
					x++;
				} 
            } 
            #endregion
            #region Left border
            if ((M_BORDERSIDE & BORDERSIDE.LEFT) == BORDERSIDE.LEFT)
            {
				y = 0;
				while( y < height ) 	{
					pixelOuter = _bitmap.GetPixel(0, y);
					if (pixelOuter == m_ColorForeground) {
						gfx.FloodFill(new Point(0, y), m_ColorBackground);
					}
					y++;
				} 
			} 
            #endregion
			#region Right border
            if ((M_BORDERSIDE & BORDERSIDE.RIGHT) == BORDERSIDE.RIGHT)
            {
				y = 0;
				while( y < height ) 	{
					pixelOuter = _bitmap.GetPixel(width - 1, y);
					if (pixelOuter == m_ColorForeground) {
						gfx.FloodFill(new Point(width - 1, y), m_ColorBackground);
					}
					y++;
				} 
            } 
			#endregion
            gfx.Dispose();	
        }


        #endregion


        #region ICloneable Members

        public override object Clone()
        {
            return new ImageClearBorder(this);
        }

        #endregion
    }
}
