namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Bottom hat filters.
    /// </summary>
    /// <remarks>
    /// Dilates a copy of the image, combines it with the source image by a
    /// logical and, erodes the result and copies it back into the source image.
    /// 
    /// Bottom hat morphological operator is also known as black hat.
    /// </remarks>
    public class BottomHat : BaseForeBackgroundColorFilter
    {
        protected Erode erode = new Erode();
        protected BinaryDilation binaryDilation = new BinaryDilation();
        protected And and = new And();

        /// <summary>
        /// Black hat: dilation, a logical and with the source, then erosion, with the result copied
        /// back.
        /// </summary>
        public BottomHat()
        {
        }

        internal BottomHat(BottomHat _bottomHat)
        {
        }

        /// <summary>
        /// Executes the filter on a given bitmap.
        /// </summary>
        /// <param name="_bitmap">The bitmap to be converted.</param>
        /// <returns>The unsafe bitmap converted by this filter.</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Dilation runs on a clone so the source stays intact for the and step.
            UnsafeBitmap temporary = binaryDilation.ExecuteCloned(_bitmap);
            UnsafeBitmap AndBitmap = and.Process(temporary, _bitmap);

            erode.Execute(AndBitmap);

            // Copies the eroded result into the caller's bitmap, so the passed object holds the
            // output.
            BitmapFunctions.Copy(AndBitmap, _bitmap);

            return _bitmap;
        }

        public override object Clone()
        {
            return new BottomHat(this);
        }
    }
}
