namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Mean (box) filter: every channel becomes the mean of its 3x3 neighbourhood, in place.
    /// </summary>
    public class MeanFilter : BaseImageFilter
    {
        public MeanFilter()
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            CConvMatrix matrix = new CConvMatrix(1);
            matrix.Factor = 9;
            return new Convolution3x3(matrix).Execute(_bitmap);
        }

        public override object Clone()
        {
            return new MeanFilter();
        }
    }
}
