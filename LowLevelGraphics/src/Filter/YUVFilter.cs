/*
 * Keeps pixels whose YUV Y, U and V values all lie in their float intervals, writing each kept
 * pixel back through YUV.ToColor. Every other pixel is set to the background color. All three
 * intervals default to 0 to 1. The bitmap is changed in place and returned.
 */
using System;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
	public class YUVFilter : BaseForeBackgroundColorFilter
	{
		#region Member Private
		protected FloatInterval m_YInterval = new FloatInterval(0, 1);
		protected FloatInterval m_UInterval = new FloatInterval(0, 1);
		protected FloatInterval m_VInterval = new FloatInterval(0, 1);
		#endregion // Member Private

		#region Konstruktor/en
		
		public YUVFilter() {}

		public YUVFilter(
			FloatInterval _y,
			FloatInterval _u,
			FloatInterval _v)
		{
			m_YInterval = _y;
			m_UInterval = _u;
			m_VInterval = _v;
		}
		
		/// <summary>
		/// Copies the three intervals only; the foreground and background colors are whatever the
		/// base constructor sets.
		/// </summary>
		internal YUVFilter(YUVFilter _yuvFilter)
		{
			m_YInterval = _yuvFilter.m_YInterval;
			m_UInterval = _yuvFilter.m_UInterval;
			m_VInterval = _yuvFilter.m_VInterval;
		}
		#endregion // Konstruktor/en

		#region Member Public

		public FloatInterval Y
		{
			get { return m_YInterval; }
			set { m_YInterval = value; }
		}

		public FloatInterval U
		{
			get { return m_UInterval; }
			set { m_UInterval = value; }
		}

		public FloatInterval V
		{
			get { return m_VInterval; }
			set { m_VInterval = value; }
		}
		#endregion // Member Public
		
		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{			
			UnsafeBitmap image = _bitmap;
			YUV yuv = null;
			
			int height = image.Height;
			int width = image.Width;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					// A new YUV is built for every pixel from its current color.
					yuv = new YUV(image.GetPixel(j, i));
					if (m_YInterval.Contains(yuv.Y) &&
						m_UInterval.Contains(yuv.U) &&
						m_VInterval.Contains(yuv.V))
					{						
						// The kept pixel is the YUV round trip, not the color as read.
						image.SetPixel(j, i, yuv.ToColor());	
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
			// Clone goes through the copy constructor, so it carries the intervals but not the
			// colors.
			return new YUVFilter(this);
		}
		#endregion // Member Public Override Methods		
	}
}
