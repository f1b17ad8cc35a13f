using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// <para>This filter detects boundaries of objects using a 3x3 convolution kernel
    /// selected by <see cref="Type"/>.</para>
    /// <para>Type 3 uses the following convolution kernel:
    /// 
    ///  [ +1 +2 +1 ]
    ///  [  0  0  0 ]
    ///  [ -1 -2 -1 ]
    /// </para>
    /// 
    /// <para>Type 2 uses the following convolution kernel:
    /// 
    ///  [ +1 +1 +1 ]
    ///  [  0  0  0 ]
    ///  [ -1 -1 -1 ]
    /// </para>
    /// 
    /// <para>Type 1 uses the following convolution kernel:
    /// 
    ///  [ -3 -3 -3 ]
    ///  [ -3  0 -3 ]
    ///  [ +5 +5 +5 ]
    /// </para>
    /// </summary>
    public class EdgeDetectConvolution : BaseImageFilter
    {
        /// <summary>
        /// Selects the kernel in Execute. Values other than 1, 2 or 3 leave CConvMatrix with its
        /// own initial weights.
        /// </summary>
        protected short m_nType = 0;
        protected byte m_nThreshold = 0;

        #region Constructors and Destructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectConvolution"/> Klasse.
        /// </summary>
        public EdgeDetectConvolution()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeDetectConvolution"/> Klasse.
        /// </summary>
        /// <param name="_nType">Der Typ.</param>
        /// <param name="_nThreshold">Der Threshold.</param>
        public EdgeDetectConvolution(short _nType, byte _nThreshold)
            : base()
        {
            m_nType = _nType;
            m_nThreshold = _nThreshold;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="EdgeDetectConvolution" /> Klasse.
        /// </summary>
        /// <param name="_edgeDetectConvolution">Die EdgeDetectConvolution.</param>
        internal EdgeDetectConvolution(EdgeDetectConvolution _edgeDetectConvolution)
            : base()
        {
            this.m_nType = _edgeDetectConvolution.m_nType;
            this.m_nThreshold = _edgeDetectConvolution.m_nThreshold;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Type of the convolution kernel (1, 2 or 3)
        /// </summary>
        public short Type
        {
            get
            {
                return m_nType;
            }
            set
            {
                m_nType = value;
            }
        }

        /// <summary>
        /// Threshold (0 ... 255)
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

        #endregion

        #region Methods

        /// <summary>
        /// Führt diesen Filter am Ausgangsbild aus.
        /// </summary>
        /// <param name="_bitmap">Das Ausgangs <see cref="UnsafeBitmap"/> Bild.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // The matrix is rebuilt on every call, so a change to Type takes effect on the next
            // run.
            CConvMatrix cm = new CConvMatrix();
            UnsafeBitmap bmSrc = _bitmap;
            // temporary image
            UnsafeBitmap bitmap = (UnsafeBitmap)bmSrc.Clone();

            switch (m_nType)
            {
                case 3:
                    cm.SetAll(0);
                    // Type 3 weights sum to 1 + 2 + 1 - 1 - 2 - 1 = 0, so with Offset 0 a flat
                    // area gives 0.
                    cm.TopLeft = cm.TopRight = 1;
                    cm.BottomRight = cm.BottomLeft = -1;

                    cm.TopMid = 2;
                    cm.BottomMid = -2;

                    cm.Offset = 0;
                    break;

                case 2:
                    // Type 2 weights also sum to 0, so flat areas give 0.
                    cm.SetAll(0);
                    cm.TopLeft = cm.TopMid = cm.TopRight = 1;
                    cm.BottomLeft = cm.BottomMid = cm.BottomRight = -1;

                    cm.Offset = 0;
                    break;

                case 1:
                    // Type 1 gives eight neighbours -3, then the bottom row +5. The sum is 5 *
                    // (-3) + 3 * 5 = 0, so flat areas give 0.
                    cm.SetAll((short)-3);
                    cm.Pixel = 0;

                    cm.BottomLeft = cm.BottomMid = cm.BottomRight = 5;

                    cm.Offset = 0;
                    break;
            }

            Convolution3x3 conv = new Convolution3x3(cm);
            // The convolution runs on the caller's bitmap, which is also what is returned, so the
            // filter works in place.
            conv.Execute(bmSrc);

            // thresholding: channel values below the threshold become 0
            for (int y = 0; y < bmSrc.Height; y++)
            {
                for (int x = 0; x < bmSrc.Width; x++)
                {
                    System.Drawing.Color c = bmSrc.GetPixel(x, y);
                    bmSrc.SetPixel(x, y, System.Drawing.Color.FromArgb(c.A, c.R < m_nThreshold ? 0 : c.R, c.G < m_nThreshold ? 0 : c.G, c.B < m_nThreshold ? 0 : c.B));
                }
            }

            // The clone is never read and is disposed here; the result lives in _bitmap.
            bitmap.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new EdgeDetectConvolution(this);
        }

        #endregion
    }
}
