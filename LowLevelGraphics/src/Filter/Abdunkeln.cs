using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Das dunklere Farbe-Modul überprüft den R-, G- und B-Farbanteil jedes Pixels und wählt die niedrigsten Werte aus, um eine neue Farbe zu erstellen. Da die endgültige Farbe aus dem dunkelsten Pixelwert von jedem Kanal stammt, kann das Ergebnis eine Farbe sein, die bei keinem der Eingangsbilder sichtbar ist. Die Kanalvergleichsverarbeitungsinseln haben keine zusätzlichen Parameter. Die Lage der Verarbeitungsinsel bestimmt, welches Bild als Basisbild und welches als zusätzliche Überlagerung verarbeitet wird.
    /// </summary>
    public class Abdunkeln : BaseImageFilter, ITwoSourceFilter
    {
        #region Construction
        /// <summary>
        ///
        /// </summary>
        public Abdunkeln()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_abdunkeln"></param>
        internal Abdunkeln(Abdunkeln _abdunkeln)
            : base()
        {
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Execute pairs the bitmap with its own clone. The clone is the first image and
            // _bitmap receives the result.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmapSource"></param>
        /// <param name="_bitmapDest"></param>
        /// <returns></returns>
        public UnsafeBitmap Process(UnsafeBitmap _bitmapSource, UnsafeBitmap _bitmapDest)
        {
            // Process takes both bitmaps and disposes them before returning. The dimensions come
            // from the first image, so the second must be at least as large.
            UnsafeBitmap l_bmpFirstImage = _bitmapSource;
            UnsafeBitmap l_bmpSecondImage = _bitmapDest;

            // Fields for fasten colorcalculation.
            System.Drawing.Color l_cFirstPixel = System.Drawing.Color.Transparent;
            System.Drawing.Color l_cSecondPixel = System.Drawing.Color.Transparent;

            // Helpvariables
            int nRowIndex = 0;
            int nColIndex = 0;
            int nImageHeight = l_bmpFirstImage.Height;
            int nImageWidth = l_bmpFirstImage.Width;

            int newR = 0; int newG = 0; int newB = 0;

            for (nRowIndex = 0; nRowIndex < nImageHeight; nRowIndex++)
            {
                for (nColIndex = 0; nColIndex < nImageWidth; nColIndex++)
                {
                    l_cFirstPixel = l_bmpFirstImage.GetPixel(nColIndex, nRowIndex);
                    l_cSecondPixel = l_bmpSecondImage.GetPixel(nColIndex, nRowIndex);
                    // This takes the per-channel minimum, and a tie keeps the second value. For
                    // example, (200,50,90) and (100,120,90) give (100,50,90).
                    if (l_cSecondPixel.R > l_cFirstPixel.R)
                        newR = l_cFirstPixel.R;
                    else
                        newR = l_cSecondPixel.R;
                    if (l_cSecondPixel.G > l_cFirstPixel.G)
                        newG = l_cFirstPixel.G;
                    else
                        newG = l_cSecondPixel.G;
                    if (l_cSecondPixel.B > l_cFirstPixel.B)
                        newB = l_cFirstPixel.B;
                    else
                        newB = l_cSecondPixel.B;
                    // FromArgb(r, g, b) sets alpha to 255, so the inputs' alpha is not carried
                    // over.
                    l_cSecondPixel = System.Drawing.Color.FromArgb(newR, newG, newB);
                    l_bmpSecondImage.SetPixel(nColIndex, nRowIndex, l_cSecondPixel);
                }
            }
            l_bmpFirstImage.Dispose();
            l_bmpSecondImage.Dispose();
            return _bitmapDest;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Abdunkeln(this);
        }
    }
}
