/*
 * Sets the ordered-neighborhood filter to take sorted index 5 of the eight neighbor values; the
 * copy constructor carries that index over, so clones keep it.
 */
namespace LowLevelGraphics.Filter.Matlabrelated
{
    public class medfilt2 : ordfilter2
    {
        public medfilt2()
        {
            this.m_nOrderedIndex = 5;
        }

        internal medfilt2(medfilt2 _medfilt2)
        {
            this.m_nOrderedIndex = _medfilt2.m_nOrderedIndex;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return base.Execute(_bitmap);
        }


        public override object Clone()
        {
            return new medfilt2(this);
        }
    }
}
