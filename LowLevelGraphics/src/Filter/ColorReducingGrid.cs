/*
 * Reduces an image, in place, to a grid of flat-colored cells. Execute splits the bitmap into
 * XCount by YCount cells and picks one color per cell according to REDUCINGMODE. That color is
 * either a single sampled pixel at a corner or the center, or the average of all the cell's pixels
 * from SquareColor. It then fills the whole cell with that color through UnsafeGraphics.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// A color grid is built up of the image colors, whose count depends on the passed dimensions.
    /// </summary>
    public class ColorReducingGrid : BaseImageFilter
    {
        protected int m_nXCount = 20;
        protected int m_nYCount = 20;
        protected REDUCINGMODE reducingmode = REDUCINGMODE.PIXELLATE;
        
        /// <summary>
        /// This constructor keeps the field defaults: a 20 by 20 grid in PIXELLATE mode.
        /// </summary>
        public ColorReducingGrid()
        {
        }

        public ColorReducingGrid(int _nDim)
            : this(REDUCINGMODE.PIXELLATE, _nDim, _nDim)
        {
        }

        internal ColorReducingGrid(ColorReducingGrid _colorReducingGrid)
        {
            m_nXCount = _colorReducingGrid.m_nXCount;
            m_nYCount = _colorReducingGrid.m_nYCount;
            reducingmode = _colorReducingGrid.reducingmode;
        }

        public ColorReducingGrid(REDUCINGMODE _reducingmode, int _nXCount, int _nYCount)
        {
            reducingmode = _reducingmode;
            m_nXCount = _nXCount;
            m_nYCount = _nYCount;
        }

        public REDUCINGMODE REDUCINGMODE
        {
            get { return reducingmode; }
            set { reducingmode = value; }
        }

        /// <summary>
        /// Gets or sets the X-Dimension of the grid.
        /// </summary>
        public int XCount
        {
            get { return m_nXCount; }
            set { m_nXCount = value; }
        }

        /// <summary>
        /// Gets or sets the Y-Dimension of the grid.
        /// </summary>
        public int YCount
        {
            get { return m_nYCount; }
            set { m_nYCount = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // This uses integer division. A 105-pixel-wide image with 20 columns gives 5-pixel
            // cells that cover 100 pixels, so the last 5 columns keep their original pixels. A
            // count of zero throws DivideByZeroException.
            int xSquareWidth = _bitmap.Width / m_nXCount;
            int ySquareHeight = _bitmap.Height / m_nYCount;


            Graphics graphics = Graphics.FromImage((System.Drawing.Image)_bitmap.InternalBitmap);
            Color col = Color.Transparent;
            Point p = Point.Empty;

            LowLevelGraphics.Drawing.UnsafeGraphics unsafegraphics = new LowLevelGraphics.Drawing.UnsafeGraphics(_bitmap);


            int i = 0;
            int j = 0;
            for (i = 0; i < m_nYCount; i++)
            {
                for (j = 0; j < m_nXCount; j++)
                {
                    Rectangle rect = new Rectangle(j * xSquareWidth, i * ySquareHeight, xSquareWidth, ySquareHeight);
                    // Cells do not overlap, and each corner sample lies inside the current cell,
                    // which no earlier fill has painted. So the pixel read at p still holds its
                    // original color.
                    switch (reducingmode)
                    {
                        case REDUCINGMODE.SQUARE_CENTER:
                            p = RectangleHelpers.Center(rect);
                            col = _bitmap.GetPixel(p.X, p.Y);
                            break;
                        // Right and Bottom of a Rectangle lie one past its last pixel, so these
                        // modes step back one pixel to stay inside the cell.
                        case REDUCINGMODE.RIGHT_BOTTOM_EDGE:
                            p = new Point(rect.Right - 1, rect.Bottom - 1);
                            break;
                        case REDUCINGMODE.RIGHT_TOP_EDGE:
                            p = new Point(rect.Right - 1, rect.Top);
                            break;
                        case REDUCINGMODE.LEFT_BOTTOM_EDGE:
                            p = new Point(rect.Left, rect.Bottom - 1);
                            break;
                        // PIXELLATE samples the same top-left pixel as LEFT_TOP_EDGE.
                        case REDUCINGMODE.PIXELLATE:
                        case REDUCINGMODE.LEFT_TOP_EDGE:
                            p = new Point(rect.Left, rect.Top);
                            break;
                        // AVERAGE fills its cell here. Every other mode is filled after the switch
                        // with the color found at p.
                        case REDUCINGMODE.AVERAGE:
                            col = SquareColor(_bitmap, rect);
                            unsafegraphics.FillRectangle(new SolidBrush(col), rect);
                            break;
                    }


                    if (reducingmode != REDUCINGMODE.AVERAGE)
                    {
                        unsafegraphics.FillRectangle(new SolidBrush(_bitmap.GetPixel(p.X, p.Y)), rect);
                    }
                }
            }

            return _bitmap;
        }

        /// <summary>
        /// Collects every pixel of the rectangle, rows Y to Bottom - 1 and columns X to Right - 1,
        /// and returns ColorFunctions.AverageColor of that list. A 5 by 5 cell contributes 25
        /// colors.
        /// </summary>
        public Color SquareColor(UnsafeBitmap _bitmap, Rectangle _rect)
        {
            List<Color> colors = new List<Color>();
            for (int i = _rect.Y; i < _rect.Bottom; i++)
            {
                for (int j = _rect.X; j < _rect.Right; j++)
                {
                    colors.Add(_bitmap.GetPixel(j, i));
                }
            }

            return ColorFunctions.AverageColor(colors);
        }

        public override object Clone()
        {
            // Rebuilds the filter through the public constructor so the mode and both grid counts
            // carry over.
            return new ColorReducingGrid(this.reducingmode, this.m_nXCount, this.m_nYCount);
        }
    }
}
