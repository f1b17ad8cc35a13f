using System.Drawing;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
	/// <summary>
	/// Keeps a pixel when at least one of its channels lies in that channel's interval (0..239
	/// each); a pixel with every channel above, e.g. near-white paper, gets the background colour.
	/// Works in place, as AutoCrop's RGBFILTER_METHOD expects.
	/// </summary>
	public class RGBFilter2 : BaseForeBackgroundColorFilter
	{
		#region Member Private
		protected IntInterval m_RInterval = new IntInterval(0, 239);
		protected IntInterval m_GInterval = new IntInterval(0, 239);
		protected IntInterval m_BInterval = new IntInterval(0, 239);
		#endregion // Member Private

		#region Konstruktor/en
		public RGBFilter2()
		{
		}

		internal RGBFilter2(RGBFilter2 _rgbFilter2)
		{
			m_RInterval = _rgbFilter2.m_RInterval;
			m_GInterval = _rgbFilter2.m_GInterval;
			m_BInterval = _rgbFilter2.m_BInterval;
			m_ColorBackground = _rgbFilter2.m_ColorBackground;
		}
		#endregion // Konstruktor/en

		#region Member Public Override Methods
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			Color c = Color.Transparent;
			int height = _bitmap.Height;
			int width = _bitmap.Width;

			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					c = _bitmap.GetPixel(j, i);
					if (!m_RInterval.Contains(c.R) && !m_GInterval.Contains(c.G) && !m_BInterval.Contains(c.B))
					{
						_bitmap.SetPixel(j, i, m_ColorBackground);
					}
				}
			}
			return _bitmap;
		}

		public override object Clone()
		{
			return new RGBFilter2(this);
		}
		#endregion // Member Public Override Methods
	}
}
