/*
 * Replaces each pixel at least two pixels inside every edge with the spread of its 3x3
 * neighbourhood. The windows are read from a clone, so earlier results never feed later windows.
 * Pixels in the outer two-pixel frame keep their input values.
 */
using System;
using System.Drawing;

namespace LowLevelGraphics.Filter {
    public class rangefilt : BaseImageFilter {
        public rangefilt() { }
        internal rangefilt(rangefilt _rangefilt) { }

        #region IFilter Members
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
            UnsafeBitmap source = (UnsafeBitmap) _bitmap.Clone();
			
            int width = _bitmap.Width;
            int height = _bitmap.Height;
    	
    	
            int x = 0;
            int y = 0;
            y = 2;
            while (y < height - 2) {	
                x = 2;
                while (x < width - 2) {
                    // Despite the names, pixelMax ends as the smallest ToIntRGB value in the
                    // window and pixelMin as the largest.
                    int pixelMax = Int32.MaxValue;
                    int pixelMin = Int32.MinValue;
                    for( int row = 0 ; row < 3; row++ ) {
                        for( int col = 0 ; col < 3; col++ ) {
                            int value = ColorFunctions.ToIntRGB(source.GetPixel(x - 1 + col, y - 1 + row));
                            if (value > pixelMin) pixelMin = value;
                            if (value < pixelMax) pixelMax = value;
                        }	
                    }
                    // Color.FromArgb(int) unpacks the absolute difference as a packed ARGB value,
                    // and the outer call sets alpha to 255, so the written pixel is opaque.
                    _bitmap.SetPixel(x, y, Color.FromArgb(255, Color.FromArgb(Math.Abs(pixelMax - pixelMin))));
                    x++;
                }
                y++;
            }
            return _bitmap;
        }
        #endregion

        #region ICloneable Members

        public override object Clone() {
            return new rangefilt(this);
        }
        #endregion
    }
}
