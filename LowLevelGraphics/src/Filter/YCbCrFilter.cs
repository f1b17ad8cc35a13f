/*
 * Turns the image into a two-color mask. A pixel whose YCbCr Y, Cb and Cr all lie in their
 * intervals becomes the foreground color, and every other pixel becomes the background color. The
 * original color is not kept. The defaults are Y 0 to 100 and Cb, Cr 0 to 10. The bitmap is
 * changed in place and returned.
 */
using System;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
	public class YCbCrFilter : BaseForeBackgroundColorFilter
	{
		#region Member Private
		protected DoubleInterval m_YInterval = new DoubleInterval(0, 100);
		protected DoubleInterval m_CbInterval = new DoubleInterval(0, 10);
		protected DoubleInterval m_CrInterval = new DoubleInterval(0, 10);
		#endregion // Member Private

		#region Konstruktor/en

		public YCbCrFilter() {}

		public YCbCrFilter(
			DoubleInterval _y,
			DoubleInterval _cb,
			DoubleInterval _cr) 
		{
			m_YInterval = _y;
			m_CbInterval = _cb;
			m_CrInterval = _cr;
		}
		
		/// <summary>
		/// Copies the foreground and background colors as well as the intervals, so a clone
		/// produces the same mask colors.
		/// </summary>
		internal YCbCrFilter(YCbCrFilter _ycbcr)
		{
			m_YInterval = _ycbcr.m_YInterval;
			m_CbInterval = _ycbcr.m_CbInterval;
			m_CrInterval = _ycbcr.m_CrInterval;
			m_ColorForeground = _ycbcr.m_ColorForeground;
			m_ColorBackground = _ycbcr.m_ColorBackground;
		}
		#endregion // Konstruktor/en

		#region Member Public

		public DoubleInterval Y
		{
			get { return m_YInterval; }
			set { m_YInterval = value; }
		}
		
		public DoubleInterval Cb
		{
			get { return m_CbInterval; }
			set { m_CbInterval = value; }
		}
		
		public DoubleInterval Cr
		{
			get { return m_CrInterval; }
			set { m_CrInterval = value; }
		}
		#endregion // Member Public
		
		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{			
			UnsafeBitmap image = _bitmap;
			YCbCr ycbcr = null;
			
			int height = image.Height;
			int width = image.Width;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					// A new YCbCr is built for every pixel from its current color.
					ycbcr = new YCbCr(image.GetPixel(j, i));
					if (m_YInterval.Contains(ycbcr.Y) &&
						m_CbInterval.Contains(ycbcr.Cb) &&
						m_CrInterval.Contains(ycbcr.Cr))
					{						
						// Every pixel is overwritten in one branch or the other, so the output
						// holds at most two colors.
						image.SetPixel(j, i, m_ColorForeground);	
					}
					else {
						image.SetPixel(j, i, m_ColorBackground);	
					}	
				}
			}
			
			return _bitmap;			
		}

		public override object Clone()
		{
			return new YCbCrFilter(this);
		}
		#endregion // Member Public Override Methods		
	}
}
