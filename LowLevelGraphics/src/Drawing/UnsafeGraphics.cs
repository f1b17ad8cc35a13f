/*
 * Wraps an UnsafeBitmap with Graphics-like drawing calls, most of which end in its SetPixel. Lines
 * come from the static Bresenham.RenderLine, and circles come from the RasterCircle method of one
 * Bresenham instance. Rectangle outlines are built from chained lines, and flood fills are handed
 * to an AbstractFloodFill strategy. DrawContourPath replays a chain of Direction steps from a
 * start point. Coordinates reach SetPixel as given, with no clipping in this class.
 */
using System.Collections.Generic;
using System.Drawing;
using ImageRecognition2;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.CustomControls;
using LowLevelGraphics.Drawing;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Filter.Contours;
 
namespace LowLevelGraphics.Drawing
{
	public class UnsafeGraphics
	{
		protected UnsafeBitmap m_Bitmap = null;
		/// <summary>
		/// A single Bresenham instance serves all circle calls, while lines use the static
		/// RenderLine.
		/// </summary>
		protected Bresenham m_Bresenham=new Bresenham();
		public UnsafeGraphics(UnsafeBitmap _bitmap)
		{
			 this.m_Bitmap = _bitmap;
		}
		public void DrawCircle(Pen _pen, Rectangle _rectangle)
		{
			// Only X, Y and Width reach RasterCircle and Height is not used, so DrawCircle(pen,
			// 10, 10, 20, 40) passes 20 as the size.
			m_Bresenham.RasterCircle(m_Bitmap, _rectangle.X, _rectangle.Y, _rectangle.Width, _pen.Color);
			
		}
		public void DrawLines(Pen _pen, Point[] _aPoint)
		{
			
			Point ptFirst = _aPoint[0];
			// Connects each point to the next one, so n points give n-1 segments and each shared
			// endpoint is written twice. A single point draws nothing, and an empty array throws
			// when _aPoint[0] is read.
			for (int i = 1; i < _aPoint.Length; i++)
			{
				Point ptStart = _aPoint[i - 1];
				Point ptEnd = _aPoint[i];
				DrawLine(_pen, ptStart, ptEnd);
			}
		}
		public void DrawPoint(Pen _pen, int _nX, int _nY)
		{
			m_Bitmap.SetPixel(_nX, _nY, _pen.Color);
		}
		public void DrawContourPath(Pen _pen,Point _ptStart,IEnumerable<Direction> _aDirection)
		{
			int nX = _ptStart.X;
			int nY = _ptStart.Y;
			Color color = _pen.Color;
			// The pixel is set after each step, so the start point itself is not coloured: from
			// (5,5) the steps N then E set (5,4) and then (6,4).
			foreach (Direction direction in _aDirection)
			{
				IncreaseDirectionDependant(ref nX, ref nY, direction);
				
				m_Bitmap.SetPixel(nX, nY, color);
			}
		}
		/// <summary>
		/// Uses image coordinates, where y grows downward, so N decreases y and S increases it; a
		/// Direction value not tested here leaves x and y unchanged.
		/// </summary>
		public static void IncreaseDirectionDependant(ref int x, ref int y, Direction direction)
		{
			  if (direction == Direction.N)
			  {
				  y--;
				 
			  }
			  else if (direction == Direction.S)
			  {
				  y++;

			  }
			  else if (direction == Direction.W)
			  {
				  x--;

			  }
			  else if (direction == Direction.E)
			  {
				  x++;

			  }
			  else if (direction == Direction.NE)
			  {
				  x++;
				  y--;

			  }
			  else if (direction == Direction.NW)
			  {
				  x--;
				  y--;

			  }
			  else if (direction == Direction.SE)
			  {
				  x++;
				  y++;

			  }
			  else if (direction == Direction.SW)
			  {
				  x--;
				  y++;

			  }
		}
		public static UnsafeGraphics FromImage(UnsafeBitmap _unsafeBitmap)
		{
			return new UnsafeGraphics(_unsafeBitmap);
		}
		public void DrawLine(Pen _pen, int nX1, int nY1, int nX2, int nY2)
		{
			DrawLine(_pen, new Point(nX1, nY1), new Point(nX2, nY2));
		}
		public void DrawLine(Pen _pen, Point _ptStart, Point _ptEnd)
		{

			// Each point RenderLine yields is written in the pen colour, and pen width plays no
			// part.
			IEnumerable<Point> aPoint=Bresenham.RenderLine(_ptStart, _ptEnd);
			foreach (Point ptPoint in aPoint)
			{
				m_Bitmap.SetPixel(ptPoint.X, ptPoint.Y, _pen.Color);
			}
		}
		public void SetPoint(Pen _pen, Point _ptPoint)
		{
			m_Bitmap.SetPixel(_ptPoint.X, _ptPoint.Y, _pen.Color);
		}
		public void SetPoint(Color _color, int _nX, int _nY)
		{
			m_Bitmap.SetPixel(_nX, _nY, _color);
		}
		public void SetPoint(Pen _pen, int _nX, int _nY)
		{
			m_Bitmap.SetPixel(_nX, _nY, _pen.Color);
		}
		public void FillRectangle(Color _color, Rectangle _rectangle)
		{
			FillRectangle(new SolidBrush(_color), _rectangle);
		}
		public void FillRectangle(SolidBrush _brush, Rectangle _rectangle)
		{
			// Bottom and Right are exclusive, so a 3x2 rectangle at (1,1) sets x 1..3 and y 1..2,
			// six pixels in all; a zero or negative width or height sets none.
			for (int y = _rectangle.Top; y < _rectangle.Bottom; y++)
			{
				for (int x = _rectangle.Left; x < _rectangle.Right; x++)
				{
					m_Bitmap.SetPixel(x, y, _brush.Color);
				}
			}
		}
		public void FillRectangle(SolidBrush _brush, int x, int y, int width, int height)
		{
			FillRectangle(_brush, new Rectangle(x, y, width, height));
		}
		public void FillRectangles(SolidBrush brush, Rectangle[] _aRectangle)
		{
			foreach (Rectangle _rectangle in _aRectangle)
				DrawRectangle(new Pen(brush.Color), _rectangle);
		}
		public void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			DrawRectangle(pen, new Rectangle(x, y, width, height));
		}
		public void DrawRectangle(Pen pen, Rectangle _rectangle)
		{
			// The corners use Right and Bottom themselves, so the outline reaches one column and
			// one row past the area FillRectangle covers: a 3x2 rectangle at (1,1) is traced
			// through (4,1), (4,3) and (1,3).
			DrawLines(pen, new Point[] {
				_rectangle.Location,
				new Point(_rectangle.Right,_rectangle.Top),
				new Point(_rectangle.Right,_rectangle.Bottom),
				new Point(_rectangle.Left,_rectangle.Bottom),
				_rectangle.Location});
		}
		public void FloodFill(Point _ptPoint, Color _color, FloodFillModes.AbstractFloodFill _abstractFloodFill)
		{
		 
			
			// The strategy object decides which neighbouring pixels match and get filled; this
			// method only forwards the bitmap, the seed coordinates and the colour.
			_abstractFloodFill.Fill(m_Bitmap, _ptPoint.X, _ptPoint.Y, _color);
		 
		}
		public void FloodFill(Point _ptPoint, Color _color)
		{
			// Uses FloodFill3 when the caller gives no strategy.
			FloodFill(_ptPoint, _color, new FloodFillModes.FloodFill3());
		}
		public void FillEllipse(Brush _brush,int x,int y,int nLength1,int nLength2)
		{
		}
		public void FillCircle(SolidBrush _brush,  int x, int y, int nLength)
		{
			// Makes the same RasterCircle call as DrawCircle, passing nLength as the size and the
			// brush colour.
			m_Bresenham.RasterCircle(m_Bitmap, x, y, nLength, _brush.Color);
		}
		public void DrawCircle(Pen _pen, int x, int y, int width, int height)
		{
			DrawCircle(_pen, new Rectangle(x, y, width, height));
		}
		public void Dispose()
		{

		}
	}
}
