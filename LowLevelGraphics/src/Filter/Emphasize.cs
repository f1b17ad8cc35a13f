namespace LowLevelGraphics.Filter
{
    ///

    /// Perform image filter Emphasize.
    /// 
    ///

    ///

    public class Emphasize : BaseImageFilter
    {
        ///

        /// Mean filter to be applied.
        /// 
        ///

        protected MeanFilter mean = new MeanFilter();

        ///

        /// Create instance. 
        /// 
        ///

        public Emphasize()
        {
        }

        internal Emphasize(Emphasize _emphasize)
        {
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The mean runs on a copy so the difference uses the unfiltered pixel.
            UnsafeBitmap bmpMean = (UnsafeBitmap)_bitmap.Clone();
            this.mean.Execute(bmpMean);

            int nHeight = _bitmap.Height;
            int nWidth = _bitmap.Width;

            float fLocal_S = 1.10f;
            int nOffset = 22;
            int nTempColor = 0;
            // Only the red channel is read. Example: red 120 against mean 100 gives 20 * 1.1 + 22
            // = 44.
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    //
                    // erhöhung des (Hinter)grundsignals (Helligkeitsoffset)
                    //
                    nTempColor = (int)(((float)_bitmap.GetPixel(x, y).R - bmpMean.GetPixel(x, y).R) * fLocal_S + nOffset);

                    // einige Werte könnten durch fLocal_VAR negativ oder größer als 255 werden --> abbilden auf 0-255. (Grauwertdynamik hier der Pixel aus bmpMenan),
                    // außer man will den Dynamik Bereich vergrößern...nGrayValue = 255. is clamp for all gray values up to 255!
                    nTempColor = ImageMath.Clamp(nTempColor, 0, 255);
                    // Written as gray after clamping; red 50 against mean 100 gives -33, stored as
                    // 0.
                    _bitmap.SetGrayPixel(x, y, nTempColor);

                }
            }


            return _bitmap;
        }

        public override object Clone()
        {
            return new Emphasize(this);
        }
    }
}
