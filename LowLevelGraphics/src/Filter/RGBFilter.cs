/*
 * Keeps a pixel if each RGB channel lies in its interval; otherwise the pixel gets the background
 * color. A second test applies only when MinHue and MinIntensity are both above -1. It keeps a
 * pixel whose channels are all strictly above their interval minimums and whose hue and brightness
 * exceed those thresholds. Colorable presets replace all three intervals at once. Kept pixels are
 * written back unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
	public class RGBFilter : BaseForeBackgroundColorFilter
	{
		#region Member Private
		/// <summary>
		/// Defaults until a Colorable is set: R 0 to 100, G and B 0 to 10.
		/// </summary>
		protected IntInterval m_RInterval = new IntInterval(0, 100);
		protected IntInterval m_GInterval = new IntInterval(0, 10);
		protected IntInterval m_BInterval = new IntInterval(0, 10);
		
		/// <summary>
		/// -1 disables the hue and brightness test, since that branch requires both values above
		/// -1.
		/// </summary>
		protected float m_fMinIntensity = -1;
		protected float m_fMinHue = -1;
		protected Colorable m_Colorable = Colorable.None;
		#endregion // Member Private
		
		#region Konstruktor/en

		public RGBFilter()
		{}
		
		/// <summary>
		/// This constructor applies the preset but does not store it, so the Colorable getter still
		/// returns None.
		/// </summary>
		public RGBFilter(Colorable _colorable)
		{
			InitializeColorabled(_colorable);
		}

		public Colorable Colorable
		{
			get { return m_Colorable; }
			set
			{
				m_Colorable = value;
				InitializeColorabled(value);
			}	
		}
		
		private void InitializeColorabled(Colorable _colorable)
		{
			// Each preset starts from 0 to 0 on all channels, so a channel the preset does not
			// open accepts only 0. Any value not handled below leaves all three at 0 to 0, so only
			// pure black passes. Example for Cyan: R stays 0 to 0 while G and B become 0 to 255.
			// (0, 200, 150) passes and (1, 200, 150) fails the interval test.
			m_RInterval = new IntInterval(0, 0);
			m_GInterval = new IntInterval(0, 0);
			m_BInterval = new IntInterval(0, 0);
			
			if (_colorable == Colorable.Blue) {
				m_BInterval = new IntInterval(0, 255);
			}
			else if (_colorable == Colorable.Green) {
				m_GInterval = new IntInterval(0, 255);
			}
			else if (_colorable == Colorable.Magenta) {
				m_RInterval = new IntInterval(0, 255);
				m_BInterval = new IntInterval(0, 255);
			}
			else if (_colorable == Colorable.Red) {
				m_RInterval = new IntInterval(0, 255);
			}
			else if (_colorable == Colorable.Cyan) {
				m_BInterval = new IntInterval(0, 255);
				m_GInterval = new IntInterval(0, 255);
			}
			else if (_colorable == Colorable.White) {
				// White and Yellow demand exactly 255. Yellow leaves B at 0 to 0, so only (255,
				// 255, 0) passes.
				m_RInterval = new IntInterval(255, 255);
				m_GInterval = new IntInterval(255, 255);
				m_BInterval = new IntInterval(255, 255);
			}
			else if (_colorable == Colorable.Yellow) {
				m_RInterval = new IntInterval(255, 255);
				m_GInterval = new IntInterval(255, 255);
			}
		}
		
		/// <summary>
		/// Copies the intervals and thresholds but not the Colorable value or the colors from the
		/// base class.
		/// </summary>
		internal RGBFilter(RGBFilter _rgbFilter)
		{
			m_RInterval = _rgbFilter.m_RInterval;
			m_GInterval = _rgbFilter.m_GInterval;
			m_BInterval = _rgbFilter.m_BInterval;
			
			m_fMinIntensity = _rgbFilter.m_fMinIntensity;
			m_fMinHue = _rgbFilter.m_fMinHue;
		}
		#endregion // Konstruktor/en

		#region Member Public
		
		public IntInterval R
		{
			get { return m_RInterval; }
			set { m_RInterval = value; }
		}
		
		public IntInterval G
		{
			get { return m_GInterval; }
			set { m_GInterval = value; }
		}
		
		public float MinIntensity
		{
			get { return m_fMinIntensity; }
			set { m_fMinIntensity = value; }
		}
		
		public float MinHue
		{
			get { return m_fMinHue; }
			set { m_fMinHue = value; }
		}
		
		public IntInterval B
		{
			get { return m_BInterval; }
			set { m_BInterval = value; }
		}
		#endregion // Member Public
		
		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			UnsafeBitmap image = _bitmap;
			Color c = Color.Transparent;
			
			int height = image.Height;
			int width = image.Width;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					c = image.GetPixel(j, i);
					// GetHue gives degrees 0 to 360 and GetBrightness gives 0 to 1. The
					// comparisons are strict, so a channel equal to its minimum fails the second
					// test. Example: with minimums 0, MinHue 10 and MinIntensity 0.2, (200, 100,
					// 50) has hue 20 and brightness about 0.49. That pixel is kept even if it lies
					// outside the intervals.
					if ((m_RInterval.Contains(c.R) && m_GInterval.Contains(c.G) && m_BInterval.Contains(c.B))
						|| ((c.R > m_RInterval.Min && c.G > m_GInterval.Min && c.B > m_BInterval.Min
								&& c.GetHue() > m_fMinHue 
								&& c.GetBrightness() > m_fMinIntensity
								&& m_fMinHue > -1 && m_fMinIntensity > -1)))
					{
						image.SetPixel(j, i, c);	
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
			return new RGBFilter(this);
		}
		#endregion // Member Public Override Methods		
	}
}
