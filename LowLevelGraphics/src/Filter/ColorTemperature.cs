/*
 * Replaces each pixel by a color built from its gray level scaled by Temperature. The scaled gray
 * becomes the red channel of an RGB triple whose green is 240 and blue is 120. That triple is
 * wrapped in HSL and written back through ToColor. The bitmap is changed in place and returned.
 */
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
	public class ColorTemperature : BaseImageFilter
	{
		#region Member Private
		protected byte m_nTemperature = 90;
		#endregion // Member Private

		#region Konstruktor/en
		
		public ColorTemperature() {}
		
		internal ColorTemperature(ColorTemperature _colorTemperature)
		{
			m_nTemperature = _colorTemperature.m_nTemperature;
		}
		#endregion // Konstruktor/en

		#region Member Public
		
		public byte Temperature
		{
			get { return m_nTemperature; }
			set { m_nTemperature = value; }
		}
		#endregion

		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{
			UnsafeBitmap image = _bitmap;
			int height = image.Height;
			int width = image.Width;
			int i = 0;
			int j = 0;
			
			Color color = Color.Transparent;
			int grayVal = -1;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					color = image.GetPixel(j, i);	
					grayVal = ColorFunctions.Gray(color);
					// Both factors are integers, so the product is at most 65025 and dividing by
					// 255 keeps a 0 to 255 gray within 0 to 255. Example: gray 200 with the
					// default 90 gives 18000 / 255 = 70 after integer division.
					HSL hsl = new HSL(Color.FromArgb(grayVal * m_nTemperature / 255, 240, 120));
					image.SetPixel(j, i, hsl.ToColor());
				}
			}

			return _bitmap;			
		}

		public override object Clone()
		{
			return new ColorTemperature(this);
		}
		#endregion // Member Public Override Methods		
	}
}
