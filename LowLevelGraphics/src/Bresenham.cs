/*
 * Rasterizes lines and circles on an integer grid with incremental error terms. Circles use the
 * midpoint method: one octant is stepped and each point is mirrored into the other seven. Those
 * points are either set on an IBitmap with SetPixel or gathered into a list. Filled circles reuse
 * HorizontalLine to paint row spans. RenderLine returns lines lazily by choosing one of four
 * iterators by slope and direction; each iterator steps one axis by one per point, and its error
 * term decides when the other axis moves.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics
{
	public class Bresenham
	{
		/// <summary>
		/// Paints w pixels from xp to xp + w − 1 on row yp; a w of zero or less paints nothing.
		/// </summary>
		public void HorizontalLine(IBitmap _bitmap, int xp, int yp, int w, Color _color)
		{
			for (int a = 0; a < w; a++)
			{
				_bitmap.SetPixel(xp + a, yp, _color);
			}
		}

		public IEnumerable<Point> RasterCircle(IBitmap _bitmap, int _x0, int _y0, int _nRadius)
		{
			List<Point> m_aResult = new List<Point>();

			// f is the midpoint decision value, and ddF_x and ddF_y are its running increments, so
			// each step updates f by addition only.
			int f = 1 - _nRadius;
			int ddF_x = 1;
			int ddF_y = -2 * _nRadius;
			int x = 0;
			int y = _nRadius;

			// The four axis points are added first because the loop starts at x = 1. For radius 3
			// the loop then adds (1,3) and (2,2) with their mirrors, and stops when x reaches y.
			// Points can repeat: radius 1 yields each axis point more than once, and radius 0
			// yields the centre four times.
			m_aResult.Add(new Point(_x0, _y0 + _nRadius));
			m_aResult.Add(new Point(_x0, _y0 - _nRadius));
			m_aResult.Add(new Point(_x0 + _nRadius, _y0));
			m_aResult.Add(new Point(_x0 - _nRadius, _y0));

			while (x < y)
			{
				if (f >= 0)
				{
					y--;
					ddF_y += 2;
					f += ddF_y;
				}
				x++;
				ddF_x += 2;
				f += ddF_x;

				m_aResult.Add(new Point(_x0 + x, _y0 + y));
				m_aResult.Add(new Point(_x0 - x, _y0 + y));
				m_aResult.Add(new Point(_x0 + x, _y0 - y));
				m_aResult.Add(new Point(_x0 - x, _y0 - y));

				m_aResult.Add(new Point(_x0 + y, _y0 + x));
				m_aResult.Add(new Point(_x0 - y, _y0 + x));
				m_aResult.Add(new Point(_x0 + y, _y0 - x));
				m_aResult.Add(new Point(_x0 - y, _y0 - x));
			}

			return m_aResult;
		}

		/// <summary>
		/// Uses the same stepping as the list-returning overload, but sets each point directly on
		/// the bitmap.
		/// </summary>
		public void RasterCircle(IBitmap _bitmap, int _x0, int _y0, int _nRadius, Color _color)
		{
			int f = 1 - _nRadius;
			int ddF_x = 1;
			int ddF_y = -2 * _nRadius;
			int x = 0;
			int y = _nRadius;

			_bitmap.SetPixel(_x0, _y0 + _nRadius, _color);
			_bitmap.SetPixel(_x0, _y0 - _nRadius, _color);
			_bitmap.SetPixel(_x0 + _nRadius, _y0, _color);
			_bitmap.SetPixel(_x0 - _nRadius, _y0, _color);

			while (x < y)
			{
				if (f >= 0)
				{
					y--;
					ddF_y += 2;
					f += ddF_y;
				}
				x++;
				ddF_x += 2;
				f += ddF_x;

				_bitmap.SetPixel(_x0 + x, _y0 + y, _color);
				_bitmap.SetPixel(_x0 - x, _y0 + y, _color);
				_bitmap.SetPixel(_x0 + x, _y0 - y, _color);
				_bitmap.SetPixel(_x0 - x, _y0 - y, _color);
				_bitmap.SetPixel(_x0 + y, _y0 + x, _color);
				_bitmap.SetPixel(_x0 - y, _y0 + x, _color);
				_bitmap.SetPixel(_x0 + y, _y0 - x, _color);
				_bitmap.SetPixel(_x0 - y, _y0 - x, _color);
			}
		}

		public void FilledRasterCircle(IBitmap _bitmap, int xp, int yp, int _nRadius, Color col)
		{
			int x = 0;
			int y = _nRadius;
			int D = -_nRadius;
			// Each pass paints four spans, each starting left of centre: rows yp ± y with width
			// 2x, and rows yp ± x with width 2y. D += x++ + x adds 2x + 1 and then advances x;
			// when D is non-negative, y drops by one and D loses 2(y − 1). For radius 2, D goes
			// −2, −1, then 2, which moves y to 1 and D to 0 and ends the loop.
			while (x <= y)
			{
				int r = xp - x;
				int h = yp;
				int w = x + x;
				HorizontalLine(_bitmap, r, h + y, w, col);
				HorizontalLine(_bitmap, r, h - y, w, col);
				r = xp - y;
				h = yp;
				w = y + y;
				HorizontalLine(_bitmap, r, h + x, w, col);
				HorizontalLine(_bitmap, r, h - x, w, col);

				if ((D += x++ + x) >= 0)
				{
					D -= --y + y;
				}
			}
		}

		/// <summary>
		/// A rise smaller than the run is stepped along X, otherwise along Y, so an exact 45° line
		/// takes the Y branch. Equal points give an empty sequence.
		/// </summary>
		public static IEnumerable<Point> RenderLine(Point _ptBegin, Point _ptEnd)
		{
			double m_dRise = Math.Abs(((double)(_ptEnd.Y - _ptBegin.Y)));
			double m_dRun = Math.Abs(((double) (_ptEnd.X - _ptBegin.X)));

			if (m_dRise < m_dRun)
			{
				if (_ptEnd.X >= _ptBegin.X)
				{
					return BresLineOrig(_ptBegin, _ptEnd);
				}
				else
				{
					return BresLineReverseOrig(_ptBegin, _ptEnd);
				}
			}
			else
			{
				if (_ptEnd.Y >= _ptBegin.Y)
				{
					return BresLineSteep(_ptBegin, _ptEnd);
				}
				else
				{
					return BresLineReverseSteep(_ptBegin, _ptEnd);
				}
			}
		}

		/// <summary>
		/// Neither endpoint is yielded, because the begin point is skipped and the loop stops
		/// before pt.X reaches end.X. From (0,0) to (4,2): dx is 4, dy is 2, error starts at 2, and
		/// the points are (1,0), (2,1), (3,1).
		/// </summary>
		protected static IEnumerable<Point> BresLineOrig(Point _ptBegin, Point _ptEnd)
		{
			Point pt = _ptBegin;
			int dx = _ptEnd.X - _ptBegin.X;
			int dy = Math.Abs(_ptEnd.Y - _ptBegin.Y);
			int error = dx / 2;
			// step is the sign of the Y change, and 0 for a horizontal line.
			int step = 1;
			if (_ptEnd.Y < _ptBegin.Y)
			{
				step = -1;
			}
			else
			{
				if (_ptEnd.Y == _ptBegin.Y)
				{
					step = 0;
				}
			}

			for (; pt.X < _ptEnd.X; ++pt.X)
			{
				if (pt != _ptBegin)
					yield return pt;

				error -= dy;
				if (error < 0)
				{
					pt.Y += step;
					error += dx;
				}
			}

			yield break;
		}

		private static IEnumerable<Point> BresLineSteep(Point _ptBegin, Point _ptEnd)
		{
			Point pt = _ptBegin;
			int dx = Math.Abs(_ptEnd.X -_ptBegin.X);
			int dy = _ptEnd.Y - _ptBegin.Y;
			int error = Math.Abs(dx / 2);
			int step = 1;
			if (_ptEnd.X < _ptBegin.X)
			{
				step = -1;
			}
			else
			{
				if (_ptEnd.X == _ptBegin.X)
				{
					step = 0;
				}
			}

			for (; pt.Y < _ptEnd.Y; ++pt.Y)
			{
				if (pt != _ptBegin)
					yield return pt;

				error -= dx;
				if (error < 0)
				{
					pt.X += step;
					error += dy;
				}
			}

			yield break;
		}

		protected static IEnumerable<Point> BresLineReverseOrig(Point begin, Point end)
		{
			Point pt = begin;
			int dx = end.X - begin.X;
			int dy = end.Y - begin.Y;
			int error = dx / 2;
			int step = 1;
			if (end.Y < begin.Y)
			{
				step = -1;
			}
			else
			{
				if (end.Y == begin.Y)
				{
					step = 0;
				}
			}

			for (; pt.X > end.X; --pt.X)
			{
				if (pt != begin)
					yield return pt;

				error += dy;
				if (error < 0)
				{
					pt.Y += step;
					error -= dx;
				}
			}

			yield break;
		}

		protected static IEnumerable<Point> BresLineReverseSteep(Point begin, Point end)
		{
			Point pt = begin;
			int dx = end.X - begin.X;
			int dy = end.Y - begin.Y;
			int error = dx / 2;
			int step = 1;
			if (end.X < begin.X)
			{
				step = -1;
			}
			else
			{
				if (end.X == begin.X)
				{
					step = 0;
				}
			}

			for (; pt.Y > end.Y; --pt.Y)
			{
				if (pt != begin)
					yield return pt;

				error += dx;
				if (error < 0)
				{
					pt.X += step;
					error -= dy;
				}
			}

			yield break;
		}
	}
}
