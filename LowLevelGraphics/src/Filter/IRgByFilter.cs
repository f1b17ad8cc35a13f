/*
 * Keeps pixels whose IRgBy I, Rg and By values all lie in their intervals, writing each kept pixel
 * back through IRgBy.ToColor. Every other pixel is set to the background color. All three
 * intervals default to 0 to 1. The bitmap is changed in place and returned.
 */
using System;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
	public class IRgByFilter : BaseForeBackgroundColorFilter
	{
		#region Member Private
		protected DoubleInterval m_IInterval = new DoubleInterval(0, 1);
		protected DoubleInterval m_RgInterval = new DoubleInterval(0, 1);
		protected DoubleInterval m_ByInterval = new DoubleInterval(0, 1);
		#endregion // Member Private

		#region Konstruktor/en
		
		public IRgByFilter() {}

		public IRgByFilter(
			DoubleInterval _i,
			DoubleInterval _rg,
			DoubleInterval _by) 
		{
			m_IInterval = _i;
			m_RgInterval = _rg;
			m_ByInterval = _by;
		}
		
		/// <summary>
		/// Copies only the three intervals; the foreground and background colors are whatever the
		/// base constructor sets.
		/// </summary>
		internal IRgByFilter(IRgByFilter _irgbyFilter)
		{
			m_IInterval = _irgbyFilter.m_IInterval;
			m_RgInterval = _irgbyFilter.m_RgInterval;
			m_ByInterval = _irgbyFilter.m_ByInterval;
		}

		#endregion //Konstruktor/en

		#region Member Public

		public DoubleInterval I
		{
			get { return m_IInterval; }
			set { m_IInterval = value; }
		}
		
		public DoubleInterval Rg
		{
			get { return m_RgInterval; }
			set { m_RgInterval = value; }
		}

		public DoubleInterval By
		{
			get { return m_ByInterval; }
			set { m_ByInterval = value; }
		}
		#endregion // Member Public

		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{			
			UnsafeBitmap image = _bitmap;
			IRgBy irgby = null;
			
			int height = image.Height;
			int width = image.Width;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					// A new IRgBy is built for every pixel from its current color.
					irgby = new IRgBy(image.GetPixel(j, i));
					// All three components must pass, so a single failing component sends the
					// pixel to the background.
					if (m_IInterval.Contains(irgby.I) &&
						m_RgInterval.Contains(irgby.Rg) &&
						m_ByInterval.Contains(irgby.By))
					{						
						// The kept pixel is the IRgBy round trip, not the color as read, so the
						// output depends on that conversion.
						image.SetPixel(j, i, irgby.ToColor());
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
			return new IRgByFilter(this);
		}
		#endregion // Member Public Override Methods		
	}
}
