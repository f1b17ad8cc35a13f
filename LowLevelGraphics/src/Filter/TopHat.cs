/*
 * Runs Open through ExecuteCloned and passes that result with the original to Sub.Process. It then
 * erodes the difference and copies it back into the caller's bitmap, so the same object returned
 * carries the result.
 */
using System.Drawing.Imaging;

using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class TopHat : BaseImageFilter
    {
        protected Erode erode = new Erode();
        protected Open open = new Open();
        protected Sub  sub  = new Sub();

        public TopHat()
        {
        }

        internal TopHat( TopHat _topHat )
        {
        }

    	public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The opened result comes back as a separate bitmap. That is what lets _bitmap still
            // serve as the second operand of the subtraction.
            UnsafeBitmap opened = open.ExecuteCloned( _bitmap );

            UnsafeBitmap subbed = sub.Process( opened, _bitmap );
            erode.Execute( subbed );

            // copy the resulting bitmap content to the config bitmap so we can continue with other filters
            BitmapFunctions.Copy( subbed, _bitmap );

            return _bitmap;
        }

        public override object Clone()
        {
            return new TopHat( this );
        }
    }
}
