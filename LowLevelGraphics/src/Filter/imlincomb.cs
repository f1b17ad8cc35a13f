/*
 * Two-source filter whose Process returns its second bitmap unchanged; Execute passes a clone as
 * the first source and the input as the second, so it returns the input itself.
 */
namespace LowLevelGraphics.Filter
{
    public class imlincomb : BaseImageFilter,ITwoSourceFilter
    {
        #region Constructor

        public imlincomb()
        {
        }

        internal imlincomb(imlincomb _imlinecomb)
        {
        }

        #endregion

        #region Public Members

        public UnsafeBitmap Process(UnsafeBitmap _bitmap1, UnsafeBitmap _bitmap2)
        {
            return _bitmap2;
        }

        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
        }

        public override object Clone()
        {
            return new imlincomb(this);
        }
    }
}
