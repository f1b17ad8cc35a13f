using System.Drawing;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Enhance the colored regions by eliminating gray countour regions.
    /// </summary>
    public class EnhanceColors : BaseImageFilter
    {
        /// <summary>
        /// Defaults are enhance 10 and factor 1; the constructor chain sets the fields again with
        /// the same values.
        /// </summary>
        public EnhanceColors()
            : this(10, 1)
        {
        }

        protected int m_nEnhance = 10;
        protected int m_nFactor = 1;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EnhanceColors"/> Klasse.
        /// </summary>
        /// <param name="_nEnhance">Erweitert.</param>
        /// <param name="_nFactor">Der Factor.</param>
        public EnhanceColors(int _nEnhance, int _nFactor)
            : base()
        {
            m_nEnhance = _nEnhance;
            m_nFactor = _nFactor;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EnhanceColors" /> Klasse.
        /// </summary>
        /// <param name="_enhanceColors">Die EnhanceColors.</param>
        internal EnhanceColors(EnhanceColors _enhanceColors)
            : base()
        {
            this.m_nEnhance = _enhanceColors.m_nEnhance;
            this.m_nFactor = _enhanceColors.m_nFactor;
        }

        /// <summary>
        /// Erhöht.
        /// </summary>
        public int Enhance
        {
            get
            {
                return m_nEnhance;
            }
            set
            {
                m_nEnhance = value;
            }
        }

        /// <summary>
        /// Der Factor.
        /// </summary>
        public int Factor
        {
            get
            {
                return m_nFactor;
            }
            set
            {
                m_nFactor = value;
            }
        }

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Works in place. Each pixel is read and replaced before the next, but the new colour
            // depends only on that pixel, so order does not matter.
            UnsafeBitmap bitmap = _bitmap;
            Color pixel = Color.Transparent;

            int height = bitmap.Height;
            int width = bitmap.Width;

            int x = 0, y = 0;
            Color newPixel ;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    pixel = bitmap.GetPixel(x, y);
                    // The mapping itself, including the meaning of enhance and factor, lies in
                    // ColorFunctions.EnhanceColor.
                    newPixel = ColorFunctions.EnhanceColor(pixel, m_nEnhance, m_nFactor);
                    bitmap.SetPixel(x, y, newPixel);
                }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new EnhanceColors(this);
        }
    }
}
