using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// The filter makes a Laplacian embossing effect on the image. It uses the following convolution kernel
    /// 
    ///  [ -1  0 -1 ]
    ///  [  0 +4  0 ]
    ///  [ -1  0 -1 ]
    ///  
    /// </summary>
    public class EmbossLaplacian : BaseImageFilter
    {
        public EmbossLaplacian()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EmbossLaplacian" /> Klasse.
        /// </summary>
        /// <param name="_embossLaplacian">Die EmbossLaplacian.</param>
        internal EmbossLaplacian(EmbossLaplacian _embossLaplacian)
            : base()
        {
        }

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            CConvMatrix cm = new CConvMatrix();

            // create filter
            cm.SetAll(-1);
            // The corners stay -1, the edge-centre cells become 0, and the centre is +4, so the
            // weights sum to 0.
            cm.BottomMid = cm.MidRight = cm.MidLeft = cm.TopMid = 0;
            cm.Pixel = 4;
            // A flat area gives 127 (mid-gray). Brighter or darker centres move above or below
            // that.
            cm.Offset = 127;

            // apply the filter
            new Convolution3x3(cm).Execute(_bitmap);

            return _bitmap;
        }

        public override object Clone()
        {
            return new EmbossLaplacian(this);
        }
    }
}
