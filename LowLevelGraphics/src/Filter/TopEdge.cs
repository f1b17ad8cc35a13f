/*
 * Emphasises horizontal edges with a 3x3 convolution applied in place through Convolution3x3. The
 * top row weighs -2 and the other six cells weigh 1, so the weights sum to zero (-6 + 6).
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LowLevelGraphics.Filter
{
    public class TopEdge : BaseImageFilter
    {
        public TopEdge()
        {
        }

        internal TopEdge( TopEdge _topEdge )
        {

        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = (UnsafeBitmap)_bitmap;

            CConvMatrix cm = new CConvMatrix();
            cm.TopLeft = -2;
            cm.TopMid  = -2;
            cm.TopRight = -2;
            cm.MidLeft   = 1;
            cm.Pixel     = 1;
            cm.MidRight  = 1;
            cm.BottomLeft  = 1;
            cm.BottomMid   = 1;
            cm.BottomRight = 1;
            
            new Convolution3x3( cm ).Execute( bitmap );
            return _bitmap;
        }

        public override object Clone()
        {
            return new TopEdge();
        }

    }
}
