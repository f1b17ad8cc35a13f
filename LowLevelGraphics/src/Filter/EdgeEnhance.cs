using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Edge Enhancing (findet die Kanten in einem Bild und verstärkt diese).
    /// </summary>
    public class EdgeEnhance : BaseImageFilter
    {
        /// <summary>
        /// Only differences above this value can change a pixel.
        /// </summary>
        protected byte m_nThreshold = 5;

        /// <summary>
        /// Standardkonstruktor der <see cref="EdgeEnhance" /> Klasse.
        /// </summary>
        public EdgeEnhance()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeEnhance" /> Klasse.
        /// </summary>
        /// <param name="_nThreshold">Der Threshold.</param>
        public EdgeEnhance(byte _nThreshold)
            : base()
        {
            m_nThreshold = _nThreshold;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeEnhance"/> Klasse.
        /// </summary>
        /// <param name="_edgeEnhance">Das EdgeEnhance.</param>
        internal EdgeEnhance(EdgeEnhance _edgeEnhance)
            : base()
        {
            this.m_nThreshold = _edgeEnhance.m_nThreshold;
        }

        /// <summary>
        /// Threshold value (default value: 5)
        /// </summary>
        public byte Threshold
        {
            get
            {
                return m_nThreshold;
            }
            set
            {
                m_nThreshold = value;
            }
        }

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override unsafe UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            // temporary image
            UnsafeBitmap bitmap2 = (UnsafeBitmap)bitmap.Clone();

            BitmapData bitmapData = bitmap.BitmapData;
            BitmapData bitmapDataNew = bitmap2.BitmapData;

            int stride = bitmapData.Stride;
            System.IntPtr Scan0 = bitmapData.Scan0;
            System.IntPtr scan = bitmapDataNew.Scan0;

            int pixel = bitmap.BytesPerPixelCount;
            byte* p = (byte*)(void*)Scan0;
            byte* pNew = (byte*)(void*)scan;

            // Added after each row along with one pixel, to reach the next row's data.
            int nOffset = bitmap.OffsetPointerIncrease;
            int nBitmapWidth = bitmap.Width * pixel;

            // i is one row in bytes and j is one pixel in bytes; pNew ± i and ± j address the
            // neighbours.
            int i = stride;
            int j = pixel;
            int nResult = 0, nTemp = 0;
            int nBitmapHeight = bitmap.Height;
            int nWorkingHeight = nBitmapHeight - 2;

            // init pointers
            p += stride;
            pNew += stride;

            for (int y = 0; y < nWorkingHeight; ++y)
            {
                p += pixel;
                pNew += pixel;

                // Starts one pixel in. The upper bound keeps pNew + j inside the
                // row.
                for (int x = j; x < nBitmapWidth - j; ++x)
                {
                    // get max difference
                    nResult = Math.Abs((pNew - i)[j] - *(pNew + i - j));

                    // 2
                    nTemp = Math.Abs((pNew + i)[j] - *(pNew - i - j));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // 3
                    nTemp = Math.Abs(*(pNew - i) - pNew[i]);
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // 4
                    nTemp = Math.Abs(pNew[j] - *(pNew - j));
                    if (nTemp > nResult)
                        nResult = nTemp;

                    // A byte is only ever raised, never lowered: it changes when the difference
                    // exceeds both the threshold and its current value.
                    if ((nResult > m_nThreshold) && (nResult > *p))
                        *p = (byte)Math.Max(*p, nResult);

                    ++p;
                    ++pNew;
                }

                p += nOffset + pixel;
                pNew += nOffset + pixel;
            }

            // The clone only served as the unchanged read source.
            bitmap2.Dispose();
            return _bitmap;
        }

        #region Clone

        /// <summary>
        /// <see cref="ICloneable.Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new EdgeEnhance(this);
        }

        #endregion
    }
}
