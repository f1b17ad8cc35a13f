/*
 * Keeps pixels whose YPbPr Y, Pb and Pr values all lie in their intervals, writing each kept pixel
 * back through YPbPr.ToColor. Every other pixel is set to the background color. All three
 * intervals default to 0 to 1. The bitmap is changed in place and returned.
 */
using System;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
	public class YPbPrFilter : BaseForeBackgroundColorFilter
	{
		#region Member Private
		protected DoubleInterval m_YInterval = new DoubleInterval(0, 1);
		protected DoubleInterval m_PbInterval = new DoubleInterval(0, 1);
		protected DoubleInterval m_PrInterval = new DoubleInterval(0, 1);
		#endregion // Member Private

		#region Konstruktor/en

		public YPbPrFilter() { }
		
		public YPbPrFilter(
			DoubleInterval _y,
			DoubleInterval _pb,
			DoubleInterval _pr)
		{
			m_YInterval = _y;
			m_PbInterval = _pb;
			m_PrInterval = _pr;
		}

		/// <summary>
		/// Copies the three intervals only; Clone does not use this constructor.
		/// </summary>
		internal YPbPrFilter(YPbPrFilter _yPbPrFilter)
		{
			m_YInterval = _yPbPrFilter.m_YInterval;
			m_PbInterval = _yPbPrFilter.m_PbInterval;
			m_PrInterval = _yPbPrFilter.m_PrInterval;
		}
		
		#endregion // Konstruktor/en

		#region Member Public

		public DoubleInterval Y
		{
			get { return m_YInterval; }
			set { m_YInterval = value; }
		}

		public DoubleInterval Pb
		{
			get { return m_PbInterval; }
			set { m_PbInterval = value; }
		}
		
		public DoubleInterval Pr
		{
			get { return m_PrInterval; }
			set { m_PrInterval = value; }
		}
		#endregion // Member Public
		
		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{			
			UnsafeBitmap image = _bitmap;
			YPbPr ypbpr = null;
			
			int height = image.Height;
			int width = image.Width;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					// A new YPbPr is built for every pixel from its current color.
					ypbpr = new YPbPr(image.GetPixel(j, i));
					if (m_YInterval.Contains(ypbpr.Y) &&
						m_PbInterval.Contains(ypbpr.Pb) &&
						m_PrInterval.Contains(ypbpr.Pr))
					{						
						// The kept pixel is the YPbPr round trip, not the color as read.
						image.SetPixel(j, i, ypbpr.ToColor());	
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
			// Builds the clone through the public interval constructor, so the foreground and
			// background colors come from the base constructor, not from this instance.
			return new YPbPrFilter(m_YInterval, m_PbInterval, m_PrInterval);
		}
		#endregion // Member Public Override Methods		
	}
}
