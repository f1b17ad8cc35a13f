/*
 * Rotates the colour channels of every pixel in place through a delegate chosen in the
 * constructor. By default the delegate is ColorFunctions.RotateChannels; the alternative rotates
 * the values held by the filter's AbstractColorSpace and converts them back to a Color.
 */
using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    public class RotateChannels : BaseImageFilter
    {
        protected RotateChannelsDelegate rotateChannelsDelegate = null;
        public RotateChannels()
        {
            this.AbstractColorSpace = new LowLevelGraphics.ColorSpaces.RGB(Color.Transparent);
            rotateChannelsDelegate = new RotateChannelsDelegate(ColorFunctions.RotateChannels);
            // The colour space is set to RGB just above, so this test switches delegates only if
            // that assignment names another space.
            if (this.AbstractColorSpace.GetType() != typeof(ColorSpaces.RGB))
            {
                rotateChannelsDelegate = new RotateChannelsDelegate(this.RotateChannelsColorSpace);
            }
        }
        protected delegate Color RotateChannelsDelegate(Color _color);
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap image = _bitmap;
            int row = 0;
            int column = 0;
            int width = image.Width;
            int height = image.Height;
            Color pixel = Color.Transparent;

            for (row = 0; row < height; row++)
            {
                for (column = 0; column < width; column++)
                {
                    pixel = image.GetPixel(column, row);
                    // when using LCH, CMY, YXZ then we have to use extra functions from ColorObjects to rotate the components
                    pixel = rotateChannelsDelegate.Invoke(pixel);
                    image.SetPixel(column, row, pixel);
                }
            }
            return _bitmap;
        }
        private Color RotateChannelsColorSpace(Color _color)
        {
            // The rotation works on the values already stored in AbstractColorSpace, turning [a,
            // b, c] into [b, c, a]; the passed colour is not read.
            object[] colorValues = this.AbstractColorSpace.GetValues();
            object temp = colorValues[0];
            colorValues[0] = colorValues[1];
            colorValues[1] = colorValues[2];
            colorValues[2] = temp;
            this.AbstractColorSpace.SetValues(colorValues);
            return this.AbstractColorSpace.ToColor();
        }
        public override object Clone()
        {
            return new RotateChannels();
        }
    }
}
