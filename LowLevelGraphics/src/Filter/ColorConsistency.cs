/*
 * Recolors every pixel in place from ColorFunctions.GetColorConstancy2, evaluated at Angle
 * converted from degrees to radians. Negative results become a yellow shade and positive results a
 * cyan shade. In both cases the magnitude is multiplied by 100 and capped at 255. Pixels whose
 * result is NaN or infinite keep their color. The same bitmap that came in is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
	public class ColorConsistency : BaseImageFilter
	{
		#region Member Private
		protected double m_dAngle = 30;
		#endregion // Member Private
		
		#region Konstruktor/en
		
		public ColorConsistency() {}
		
		public ColorConsistency(double _dAngle)
		{
			m_dAngle = _dAngle;	
		}
		
		internal ColorConsistency(ColorConsistency _colorConsistency)
		{
			m_dAngle = _colorConsistency.m_dAngle;
		}
		#endregion // Konstruktor/en

		#region Member Public
		
		public double Angle
		{
			get {return m_dAngle;}
			set {m_dAngle = value;}
		}
		#endregion // Member Public
		
		#region Member Public Override Methods		
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{						
			UnsafeBitmap img = _bitmap;
			
			int c = 0;
			int h = img.Height;
			int w = img.Width;
		
			int x = 0;
			int y = 0;
			
			double dColorConstancy = 0;
			
			for (y = 0; y < h; y++)
			{				
				for (x = 0; x < w; ++x)
				{
					// Degrees to radians: the default 30 becomes π/6, about 0.5236.
					dColorConstancy = ColorFunctions.GetColorConstancy2(img.GetPixel(x, y), (Math.PI / 180) * m_dAngle);

					// NaN or infinity cannot be cast to a usable channel value, so such pixels are
					// skipped.
					if (Double.IsInfinity(dColorConstancy) || Double.IsNaN(dColorConstancy) || dColorConstancy == Double.NegativeInfinity
						|| dColorConstancy == Double.PositiveInfinity) {
						continue;
					}
					
					// Example: -0.8 becomes 0.8, so c = 80 and the pixel is (80, 80, 0).
					if (dColorConstancy < 0) {
						dColorConstancy *= -1;
						c = (int)(dColorConstancy*100);
					
						if(c > 255) c = 255;
					
						img.SetPixel(x,y, Color.FromArgb(c,c,0));
					}
					else {
						// Example: 3.2 gives c = 320, which is capped to 255, so the pixel is (0,
						// 255, 255).
						c = (int)(dColorConstancy*100);
					
						if(c > 255) c = 255;					
					
						img.SetPixel(x,y, Color.FromArgb(0,c,c));	
					}
				}
			}
			
			return _bitmap;			
		}

		public override object Clone()
		{
			return new ColorConsistency(this);			
		}
		#endregion // Member Public Override Methods
	}
}
