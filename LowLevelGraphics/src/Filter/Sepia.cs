/*
 * Tones an image sepia by drawing it onto itself through GDI+ with a colour matrix applied by
 * ImageAttributes. Each new red, green and blue value is a weighted sum of the old three. The
 * identity fourth and fifth rows and columns leave alpha unchanged and add no offset. The same
 * UnsafeBitmap is returned.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    public class Sepia : BaseImageFilter
    {
        public Sepia()
        {
            
        }

        internal Sepia( Sepia _sepia )
        {
            
        }

        protected static ColorMatrix CreateSepiaMatrix()
        {
            // In a GDI+ ColorMatrix rows are input components and columns output ones, so the
            // first column (.393, .769, .189) gives the new red. Those weights sum to 1.351, so
            // white would give 344 for red, which GDI+ clamps to 255.
            var aFloat1 = new float[][]
                               {
                                   new float[] {.393f, .349f, .272f, 0.0f, 0.0f},
                                   new float[] {.769f, .686f, .534f, 0.0f, 0.0f},
                                   new float[] {.189f, .168f, .131f, 0.0f, 0.0f},
                                   new float[] {0.0f, 0.0f, 0.0f, 1.0f, 0.0f},
                                   new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
                               };
            return new ColorMatrix( aFloat1 );
        }

        public override UnsafeBitmap Execute( UnsafeBitmap _bitmap )
        {
            _bitmap.Dispose();
            Image img = _bitmap.InternalBitmap;
            var ct = new ImageAttributes();
            ct.SetColorMatrix( CreateSepiaMatrix() );

            // Source and destination rectangles have the same size, so the image is redrawn pixel
            // for pixel with no scaling.
            using ( Graphics gDevice = Graphics.FromImage( img ) )
            {
                gDevice.DrawImage( img, new Rectangle( 0, 0, img.Width, img.Height ), 0, 0, img.Width, img.Height,
                                   GraphicsUnit.Pixel, ct );
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new Sepia( this );
        }
    }
}
