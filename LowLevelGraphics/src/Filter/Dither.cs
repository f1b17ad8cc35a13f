/*
 * Converts a bitmap to black and white, with the algorithm picked by the mode held in M_MODE.
 * Execute switches on that mode. The default mode runs integer threshold dithering through
 * Dithering and DefaultDithering. The Floyd-Steinberg, Stucki, Burkes and Sierra modes pass one of
 * the fixed kernel arrays to Diffuse, and the ordered color mode calls OrderedColorDithering. On
 * the default path, DefaultDithering copies every pixel's gray value into m_aDitheringArray.
 * CalculateDithering then thresholds each interior cell row by row and pushes its error into cells
 * not yet visited. A last pass writes 0 or 255 gray back into the caller's bitmap.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Das Dither-Filter berechnet ein Filter, das einem Bild hinzugefügt wird.
    /// </summary>
    public class Dither : BaseForeBackgroundColorFilter
    {
        #region Enumerators

        /// <summary>
        /// Working grid of gray values indexed [row, column], rebuilt on each default dithering run
        /// to match the bitmap's height and width. After thresholding, interior cells hold 0 for
        /// black or 1 for white.
        /// </summary>
        protected int[,] m_aDitheringArray;
        /// <summary>
        /// Sum of every weight in m_aCoefficients as computed by KernelSum. It is -1 until
        /// KernelSum has run and 0 when there is no kernel.
        /// </summary>
        protected float m_fKernelSum = -1f;

        #region Dithering Kernel

        /// <summary>
        /// K (Kernel) = Floyd-Steinberg
        /// </summary>
        protected float[,] m_aDitherKernelFloydSteinberg =
            new float[2, 3] { { 0.0f, 5f / 16f, 3f / 16f }, 
                              { 7f / 16f, 1f / 16f, 0.0f } };

        /// <summary>
        /// K (Kernel) = Jarvis, Judice, Ninke
        /// </summary>
        protected float[,] m_aDitherKernelJarvisJudiceNinke =
            new float[3, 5] { { 0.0f, 7f / 48f, 5f / 48f, 3f/48f, 1f/48f },
                              { 1f / 48f, 3f / 48f, 5f / 48f, 3f / 48f, 1f / 48f },
                              { 3f / 48f, 5f / 48f, 3f / 48f, 1f / 48f, 0.0f } };

        /// <summary>
        /// K (Kernel) = Stucki
        /// </summary>
        protected float[,] m_aDitherKernelStucki =
            new float[3, 5] { { 0.0f, 0.0f, 8/42f, 4/42f, 0.0f },
                              { 2/42f, 4/42f, 8/42f, 4/42f, 2/42f },
                              { 1/42f, 2/42f, 4/42f, 2/42f, 1/42f } };

        /// <summary>
        /// K (Kernel) = Sierra
        /// </summary>
        protected float[,] m_aDitherKernelSierra =
            new float[3, 5] { { 0.0f, 0.0f, 5/32f, 3/32f, 0.0f },
			                  { 2/32f, 4/32f, 5/32f, 4/32f, 2/32f },
			                  { 0.0f,  2/32f, 3/32f, 2/32f, 0.0f } };

        /// <summary>
        /// K (Kernel) = Burkes
        /// </summary>
        protected float[,] m_aDitherKernelBurkes =
            new float[2, 5] { { 0.0f, 0.0f, 4/16f, 2/16f, 0.0f },
			                  { 1/32f, 2/32f, 4/32f, 2/32f, 1/32f } };

        #endregion

        /// <summary>
        /// Kernel last chosen by Execute or set through Coefficients; null until one of them
        /// assigns it.
        /// </summary>
        protected float[,] m_aCoefficients = null;

        /// <summary>
        /// Der Modus, <see cref="DITHER_MODE" />, dieses Dither.
        /// </summary>
        protected DITHER_MODE M_MODE = DITHER_MODE.DEFAULT;

        protected IEnumerable<Color> m_aPalette = new List<Color>();

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Dither"/> Klasse.
        /// </summary>
        public Dither()
            : base()
        {
            // Field initializers run before this body, so m_aCoefficients is still null here and
            // KernelSum leaves m_fKernelSum at 0.
            this.KernelSum();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Dither"/> Klasse.
        /// </summary>
        /// <param name="_MODE">Der Modus</param>
        public Dither(DITHER_MODE _MODE) : this()
        {
            M_MODE = _MODE;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Dither" /> Klasse.
        /// </summary>
        /// <param name="_dither">Das Dither.</param>
        internal Dither(Dither _dither)
        {
            // Copies only the mode. The parameterless constructor is not chained, so the copy's
            // m_fKernelSum keeps its initial -1.
            M_MODE = _dither.M_MODE;
        }

        #endregion

        #region Properties

        public DITHER_MODE MODE
        {
            get
            {
                return M_MODE;
            }
            set
            {
                M_MODE = value;
            }
        }

        /// <summary>
        /// Execute overwrites this with a built-in kernel in the Floyd-Steinberg, Stucki and Burkes
        /// modes, so a value set here only survives the other modes.
        /// </summary>
        public float[,] Coefficients
        {
            get
            {
                return m_aCoefficients;
            }
            set
            {
                m_aCoefficients = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Führt diesen Filter aus.
        /// </summary>
        /// <param name="_bitmap">Das Bitmap.</param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Whatever the mode, the returned object is the bitmap passed in. The default branch
            // also stores it in m_UnsafeBitmap, because DefaultDithering writes its result into
            // that same object.
            switch (M_MODE)
            {
                case DITHER_MODE.DEFAULT:
                    {
                        m_UnsafeBitmap = Dithering(_bitmap);
                        break;
                    }
                case DITHER_MODE.FLOYD_STEINBERG:
                    {
                        m_aCoefficients = m_aDitherKernelFloydSteinberg;
                        Diffuse(m_aCoefficients);
                        break;
                    }
                case DITHER_MODE.STUCKI:
                    {
                        m_aCoefficients = m_aDitherKernelStucki;
                        Diffuse(m_aCoefficients);
                        break;
                    }
                case DITHER_MODE.FAN:
                    {
                        break;
                    }
                case DITHER_MODE.STEPHENSON:
                    {
                        break;
                    }
                case DITHER_MODE.BURKES:
                    {
                        m_aCoefficients = m_aDitherKernelBurkes;
                        Diffuse(m_aCoefficients);
                        break;
                    }
                case DITHER_MODE.HALFTONE:
                    {
                        break;
                    }
                case DITHER_MODE.BAYER:
                    {
                        break;
                    }
                case DITHER_MODE.JAVRIS:
                    {
                        break;
                    }
                case DITHER_MODE.RANDOM:
                    {
                        break;
                    }
                case DITHER_MODE.VEROYVKA_BUCHANAN:
                    {
                        break;
                    }
                case DITHER_MODE.APW:
                    {
                        break;
                    }
                case DITHER_MODE.SIERRA:
                    {
                        // Unlike the other kernel modes, this branch passes the Sierra kernel
                        // directly and leaves m_aCoefficients as it was.
                        Diffuse(m_aDitherKernelSierra);
                        break;
                    }
                case DITHER_MODE.ATKINSON:
                    {
                        break;
                    }
                case DITHER_MODE.ORDERED_COLOR:
                    {
                        OrderedColorDithering(_bitmap);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return _bitmap;
        }

        private void Diffuse(float[,] _aDitherKernel)
        {
            
        }

        private void OrderedColorDithering(UnsafeBitmap _bitmap)
        {
            
        }

        #region Default Threshold Dithering

        /// <summary>
        /// Hands its own parameter over by ref, so only this method's local is swapped for the
        /// clone; the caller's bitmap is the object that receives the result.
        /// </summary>
        protected UnsafeBitmap Dithering(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = DefaultDithering(ref _bitmap);
            return bitmap;
        }

        private UnsafeBitmap DefaultDithering(ref UnsafeBitmap _bitmap)
        {
            // Keeps the caller's bitmap as the output target before the ref parameter is
            // redirected to a clone that serves as the read source.
            UnsafeBitmap bitmap = _bitmap;
            _bitmap = (UnsafeBitmap)_bitmap.Clone();

            int i_Height = _bitmap.Height;
            int i_Width = _bitmap.Width;
            // One cell per pixel as [y, x], allocated per call so the grid always matches the
            // current bitmap size.
            m_aDitheringArray = new int[i_Height, i_Width];

            int x = 0, y = 0;
            int nGrayValue = 0;
            int R = 0, G = 0, B = 0;
            int nResult = 0;

            Color pixelColor = Color.Transparent;

            for(x = 0; x < i_Width; x++)
            {
                for (y = 0; y < i_Height; y++)
				{
                    pixelColor = _bitmap.GetPixel(x, y);
                    R = pixelColor.R;
                    G = pixelColor.G;
                    B = pixelColor.B;
                    nGrayValue = ColorFunctions.CalculateGrayValueMean(R, G, B);
                    m_aDitheringArray[y, x] = nGrayValue;
				}
            }

            // Starts and stops one pixel inside every edge because CalculateDithering touches x-1,
            // x+1 and y+1. Row-major order means each error lands only on the next cell in the row
            // or on the row below, both still to be thresholded.
            for (y = 1; y < i_Height - 1; y++)
            {
                for (x = 1; x < i_Width - 1; x++)
                {
                    CalculateDithering(y, x);
                }
            }

            Color newPixelColor;
            for (x = 0; x < i_Width; x++)
            {
                for (y = 0; y < i_Height; y++)
				{
                    newPixelColor = _bitmap.GetPixel(x, y);
                    nResult = m_aDitheringArray[y, x];
                    // Interior cells are 0 or 1 here, so they map to black or white. Border cells
                    // never pass through CalculateDithering and keep their gray value plus any
                    // error pushed into them, so any non-zero value there becomes white.
                    nResult = (nResult == 0) ? 0 : 255;

                    newPixelColor = Color.FromArgb(nResult, nResult, nResult);
                    // Writes into the caller's bitmap, not the clone that was read.
                    bitmap.SetPixel(x, y, newPixelColor);
				}
            }

            return bitmap;
        }

        /// <summary>
        /// Thresholds one cell at 128 and spreads its error as 7, 3, 5 and 1 sixteenths to the
        /// right, lower-left, lower and lower-right cells. The caller must keep _nX within 1 to
        /// width-2 and _nY at most height-2.
        /// </summary>
        protected void CalculateDithering(int _nY, int _nX)
        {
            int error = 0;
            if (m_aDitheringArray[_nY, _nX] < 128)
            {
                // Example: a cell of 100 gives error 100/16 = 6, so the right cell gains 42,
                // lower-left 18, lower 30 and lower-right 6.
                error = m_aDitheringArray[_nY, _nX] / 16;
                m_aDitheringArray[_nY, _nX] = 0;
            }
            else
            {
                // The error is negative here. For 200 it is -55/16 = -3 because integer division
                // truncates toward zero, so the neighbours lose 21, 9, 15 and 3. The cell becomes
                // 1, which the output pass reads as white.
                error = (m_aDitheringArray[_nY, _nX] - 255) / 16;
                m_aDitheringArray[_nY, _nX] = 1;
            }

            ref int rightPixel = ref m_aDitheringArray[_nY, _nX + 1];
            rightPixel += error * 7;

            ref int leftPixelBelow = ref m_aDitheringArray[_nY + 1, _nX - 1];
            leftPixelBelow += error * 3;

            ref int pixelBelow = ref m_aDitheringArray[_nY + 1, _nX];
            pixelBelow += error * 5;

            ref int rightPixelBelow = ref m_aDitheringArray[_nY + 1, _nX + 1];
            rightPixelBelow += error;
        }

        #endregion

        /// <summary>
        /// Adds every entry of m_aCoefficients into m_fKernelSum across both dimensions, with
        /// inclusive bounds. For the Floyd-Steinberg array, the weights of 5, 3, 7 and 1 sixteenths
        /// give 1.0.
        /// </summary>
        private void KernelSum()
        {
            // Reset first so that repeated calls do not accumulate; a null kernel therefore yields
            // 0.
            m_fKernelSum = 0;
            float fWeight;

            float[,] aKernel = m_aCoefficients;
            if (aKernel == null)
            {
                return;
            }
            int iFirstX = aKernel.GetLowerBound(0);
            int iSecondX = aKernel.GetUpperBound(0);
            int iFirstY = aKernel.GetLowerBound(1);
            int iSecondY = aKernel.GetUpperBound(1);

            for (int x = iFirstX; x <= iSecondX; x++)
            {
                for (int y = iFirstY; y <= iSecondY; y++)
                {
                    fWeight = (float)aKernel[x, y];
                    m_fKernelSum += fWeight;
                }
            }
        }

        public override object Clone()
        {
            // The copy gets fresh kernel arrays from the field initializers, so it shares none of
            // them with this instance.
            return new Dither(this);
        }

        #endregion
    }
}
