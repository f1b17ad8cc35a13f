/*
 * Chains Ranking, Threshold2 and Experimental1 by adding them to FilterList in that order; Execute
 * defers to the base class and returns the input bitmap.
 */
namespace LowLevelGraphics.Filter
{
    public class BarcodeEdges : MacroFilter
    {
        public BarcodeEdges()
        {
            this.FilterList.Add(new Ranking());
            this.FilterList.Add(new Threshold2());
            this.FilterList.Add(new Experimental1());
        }

        #region ImplementShallowCopy Members

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            base.Execute(_bitmap);

            return _bitmap;
        }

        #endregion
    }
}
