/*
 * Delegates Execute to the base class and returns the same bitmap; Clone creates a new instance
 * since the class holds no settings.
 */
namespace LowLevelGraphics.Filter
{
    public class Dewrinkle : BaseImageFilter
    {
        public Dewrinkle()
        {
        }

        #region IImageFilter Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);
            return _bitmap;
        }

        #endregion

        public override object Clone()
        {
            return new Dewrinkle();
        }
    }
}
