using System;
using System.Drawing;
using LowLevelGraphics.Drawing;

namespace LowLevelGraphics.Filter
{
	/// <summary>
	/// Filter Coarse
	/// http://www.codeproject.com/KB/GDI-plus/ImageProcessing2.aspx
	/// </summary>
	public class Coarse : BaseImageFilter
	{
		#region Constructor

		/// <summary>
		/// Default block size is 2 pixels, with square pixellation rather than circles.
		/// </summary>
		public Coarse() : this(true,2){}

		public Coarse(int _nLength) : this(true, _nLength) { }

		/// <summary>
		/// The bPixellate was added on 2010-02-11
		/// </summary>
		/// <param name="_bPixellate">If you desire a circellate / pixellate effect.</param>
		/// <param name="_nLength">The size of the circellate / pixellate</param>
		public Coarse(bool _bPixellate, int _nLength)
		{
			// Length is not checked here; zero or a negative value makes the loops in Execute
			// never advance.
			m_bPixellate = _bPixellate;
			m_nLength = _nLength;
		}

		/// <summary>
		/// Library internal constructor for copying the object with out cloning the bitmap. 
		/// But to copy the bitmap with the object use the objects public clone method. 
		/// </summary>
		/// <param name="_coarse"></param>
		internal Coarse(Coarse _coarse)
		{
			m_bPixellate = _coarse.m_bPixellate;
			m_nLength = _coarse.m_nLength;
		}

		protected bool m_bPixellate = true;

		/// <summary>
		/// The bPixellate boolean was added on 2010-02-11 to the class. 
		/// </summary>
		public bool Pixellation
		{
			get { return m_bPixellate; }
			set { m_bPixellate = value; }
		}

		#endregion
		
		#region Public Property
		/// <summary>
		/// truncation length in pixels
		/// </summary>
		protected int m_nLength = 2;

		/// <summary>
		/// truncation length in pixels
		/// </summary>
		public int Length
		{
			get { return m_nLength; }
			set { m_nLength = value; }
		}

		#endregion

		#region Public Method

		/// <summary>
		/// Filter <see cref="Coarse"/>
		/// </summary>
		/// <param name="_bitmap">Image to process</param>
		/// <returns>the processed image</returns>
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			// The bitmap is changed in place and the same instance is returned.
			UnsafeBitmap bmSrc = _bitmap;

			// Pixellation draws full squares over every block, while the circle mode leaves blocks
			// near the border unpainted.
			if (m_bPixellate)
			{
				Pixellate(_bitmap, m_nLength);
			}
			else
			{
				Circellate(_bitmap, m_nLength);
			}
		
			return _bitmap;
		}
		#endregion

		#region Private Methods*
		
		/// <summary>
		/// The name was Florida/Padding method was created on 2010-01-03
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="nLength"></param>
		/// <returns></returns>
		private static bool Pixellate(UnsafeBitmap bitmap, int nLength)
		{
			// Each block takes the colour of its top-left pixel and paints over the whole block.
			UnsafeGraphics g = new UnsafeGraphics(bitmap);
			
			int nHeight = bitmap.Height;
			int nWidth = bitmap.Width;

			int y = 0, x = 0;

			Color cl= Color.Transparent;

			// The last block in a row or column may extend past the edge when the size does not
			// divide evenly, e.g. width 5 with length 2 gives blocks at 0, 2 and 4.
			for (y = 0; y < nHeight; y += nLength)
			{
				for (x = 0; x < nWidth; x += nLength)
				{
					cl = bitmap.GetPixel(x,y);
					// The block is painted after its top-left pixel is read, and later reads are
					// from blocks further right or down that are not yet painted, so sampling sees
					// original colours.
					g.FillRectangle(new SolidBrush(cl), x, y, nLength, nLength);
				}
			}
			return true;
		}

		/// <summary>
		/// The name of the method is circellate was renamed from Circulate on 2010-02-09
		/// The border of the image is left untouched.
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="nLength"></param>
		/// <returns></returns>
		private static bool Circellate(UnsafeBitmap bitmap, int nLength)
		{
			UnsafeGraphics g = new UnsafeGraphics(bitmap);

			int nHeight = bitmap.Height;
			int nWidth = bitmap.Width;

			int y = 0, x = 0;

			Color cl = Color.Transparent;

			// The step equals the circle size, so neighbouring circles sit one block apart.
			for (y = 0; y < nHeight; y += nLength)
			{
				for (x = 0; x < nWidth; x += nLength)
				{
					cl = bitmap.GetPixel(x, y);
					// Blocks whose corner is within one block length of any edge are skipped, so a
					// frame of the image keeps its original pixels.
					if (x < nWidth - nLength && y < nHeight - nLength && x > nLength && y > nLength)
					{
						g.FillCircle(new SolidBrush(cl), x, y, nLength);
					}
				}
			}

			return true;
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Only the settings are copied, not a bitmap.
			return new Coarse(this);
		}
		#endregion
	}
}
