using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// Finds blobs of similar colour: the picture is divided into cells of the given size, each
    /// cell gets its mean colour, and neighbouring cells (right, down, left, up) whose mean colour
    /// differs from the blob's first cell by at most the tolerance in each channel are joined.
    /// Each blob is returned as the rectangle around its cells with the first cell's colour.
    /// </summary>
    public class ColorBlobExtractor
    {
        #region Fields
        protected UnsafeBitmap m_Bitmap = null;
        protected Size m_szCell = Size.Empty;
        #endregion

        #region Constructors
        public ColorBlobExtractor(UnsafeBitmap _bitmap, Size _szCell)
        {
            m_Bitmap = _bitmap;
            m_szCell = _szCell;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Extracts the blobs.
        /// </summary>
        /// <param name="_nToleranceR">largest difference of red</param>
        /// <param name="_nToleranceG">largest difference of green</param>
        /// <param name="_nToleranceB">largest difference of blue</param>
        /// <returns>one ColorRect per blob</returns>
        public List<ColorRect> ExtractBlobs(int _nToleranceR, int _nToleranceG, int _nToleranceB)
        {
            int nColumns = (m_Bitmap.Width + m_szCell.Width - 1) / m_szCell.Width;
            int nRows = (m_Bitmap.Height + m_szCell.Height - 1) / m_szCell.Height;
            Color[,] aColor = new Color[nColumns, nRows];
            for (int row = 0; row < nRows; row++)
            {
                for (int column = 0; column < nColumns; column++)
                {
                    aColor[column, row] = MeanColor(CellRectangle(column, row));
                }
            }

            List<ColorRect> aRect = new List<ColorRect>();
            bool[,] aVisited = new bool[nColumns, nRows];
            ColorBlobExtractorDirection direction = new ColorBlobExtractorDirection();
            for (int row = 0; row < nRows; row++)
            {
                for (int column = 0; column < nColumns; column++)
                {
                    if (aVisited[column, row]) continue;
                    Color colorSeed = aColor[column, row];
                    Rectangle rectangle = CellRectangle(column, row);
                    Stack<Point> aCell = new Stack<Point>();
                    aCell.Push(new Point(column, row));
                    aVisited[column, row] = true;
                    while (aCell.Count > 0)
                    {
                        Point cell = aCell.Pop();
                        rectangle = Rectangle.Union(rectangle, CellRectangle(cell.X, cell.Y));
                        for (int i = 0; i < direction.Count; i++, direction.CycleDir())
                        {
                            int x = cell.X + direction.CurrentDirection.Width;
                            int y = cell.Y + direction.CurrentDirection.Height;
                            if (x < 0 || y < 0 || x >= nColumns || y >= nRows || aVisited[x, y]) continue;
                            Color color = aColor[x, y];
                            if (Math.Abs(color.R - colorSeed.R) <= _nToleranceR
                                && Math.Abs(color.G - colorSeed.G) <= _nToleranceG
                                && Math.Abs(color.B - colorSeed.B) <= _nToleranceB)
                            {
                                aVisited[x, y] = true;
                                aCell.Push(new Point(x, y));
                            }
                        }
                    }
                    aRect.Add(new ColorRect(colorSeed, rectangle));
                }
            }
            // read only: the picture is unlocked, so it can be drawn on
            m_Bitmap.UnlockImage();
            return aRect;
        }

        /// <summary>
        /// The pixels of one cell (the last row and column of cells may be smaller).
        /// </summary>
        protected Rectangle CellRectangle(int _nColumn, int _nRow)
        {
            Rectangle rectangle = new Rectangle(_nColumn * m_szCell.Width, _nRow * m_szCell.Height, m_szCell.Width, m_szCell.Height);
            return Rectangle.Intersect(rectangle, new Rectangle(0, 0, m_Bitmap.Width, m_Bitmap.Height));
        }

        protected Color MeanColor(Rectangle _rectangle)
        {
            long nR = 0, nG = 0, nB = 0;
            for (int y = _rectangle.Top; y < _rectangle.Bottom; y++)
            {
                for (int x = _rectangle.Left; x < _rectangle.Right; x++)
                {
                    Color color = m_Bitmap.GetPixel(x, y);
                    nR += color.R; nG += color.G; nB += color.B;
                }
            }
            long nCount = _rectangle.Width * _rectangle.Height;
            return Color.FromArgb((int)(nR / nCount), (int)(nG / nCount), (int)(nB / nCount));
        }
        #endregion
    }
}
