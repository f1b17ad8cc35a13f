using System.Drawing;
using System.Drawing.Imaging;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// <para>The filter eliminates (sets to the background color) pixels whose Cr chrominance
    /// is not above the specified threshold.</para>
    /// </summary>
    public class EliminateColoredRegions : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Pixels whose Cr is below this value, or whose Cr is not above 0, are set to the
        /// background colour. With the default of 0, every pixel with Cr ≤ 0 is removed.
        /// </summary>
        protected float m_fThreshold = 0;

        #region Constructors and Destructor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EliminateColoredRegions"/> Klasse.
        /// </summary>
        public EliminateColoredRegions()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EliminateColoredRegions"/> Klasse.
        /// </summary>
        /// <param name="_fThreshold">Der Threshold.</param>
        public EliminateColoredRegions(float _fThreshold)
            : base()
        {
            m_fThreshold = _fThreshold;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EliminateColoredRegions" /> Klasse.
        /// </summary>
        /// <param name="_eliminateColoredRegions">Die EliminateColoredRegions.</param>
        internal EliminateColoredRegions(EliminateColoredRegions _eliminateColoredRegions)
            : base()
        {
            this.m_fThreshold = _eliminateColoredRegions.m_fThreshold;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Der Threshold.
        /// </summary>
        public float Threshold
        {
            get
            {
                return m_fThreshold;
            }
            set
            {
                m_fThreshold = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Works in place on the caller's bitmap.
            UnsafeBitmap bitmap = _bitmap;

            int height = bitmap.Height;
            int width = bitmap.Width;

            Color pixel = Color.Transparent;

            int x = 0, y = 0;
            double fFilterResult = 0;

            for (x = 0; x < width; x++)
            {
                for (y = 0; y < height; y++)
                {
                    pixel = bitmap.GetPixel(x, y);
                    YCbCr colorSpace = new YCbCr(pixel);

                    fFilterResult = 0;
                    // A Cr below the threshold is forced to 0 so that the test below removes the
                    // pixel.
                    if (colorSpace.Cr < m_fThreshold)
                    {
                        fFilterResult = 0;
                    }
                    else
                    {
                        fFilterResult = colorSpace.Cr;
                    }

                    // Also catches pixels that pass the threshold but have Cr ≤ 0, which is
                    // possible when the threshold is negative or 0.
                    if (fFilterResult <= 0)
                    {
                        // Foreground pixels are left unchanged; only removed pixels are written.
                        bitmap.SetPixel(x, y, m_ColorBackground);
                    }
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new EliminateColoredRegions(this);
        }

        #endregion
    }
}
