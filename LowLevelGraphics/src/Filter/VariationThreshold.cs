/*
 * Marks each pixel by how much its colour differs from the pixel visited just before it: a
 * distance above the tolerance gives the background colour, anything else gives the foreground
 * colour. Vertical scans down each column, Horizontal scans along each row, and Execute picks one
 * or both by the mode field. In both mode, Vertical writes its verdicts only into a cloned mask.
 * Horizontal then computes its own verdict from the still untouched input and merges the two per
 * pixel using AND, OR or XOR before writing into the bitmap.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class VariationThreshold : BaseForeBackgroundColorFilter
    {
        /// <summary>
        /// Returns an integer distance between two colours. The result is compared against the
        /// horizontal or vertical tolerance with a strict greater-than.
        /// </summary>
        public delegate int ColorDistanceDelegate(Color color1, Color color2);

        protected ColorDistanceDelegate m_ColorDistanceDelegate = null;

        ///

        /// Tolerance for horizontal check
        /// 
        ///

        protected int m_nVariationHorizontal = 500;

        ///

        /// Tolerance for vertical check
        /// 
        ///

        protected int m_nVariationVertical = 500;

        ///

        /// Filter mode
        /// 
        ///

        protected MODE m_bHorizontal = MODE.BOTH;

        ///

        /// Combine mode
        /// Applicable for mode Both, this mode defines how the
        /// resulting image will be set
        /// 
        ///

        protected BOTH_MODE m_BothMode = BOTH_MODE.AND;

        ///

        /// Create variation threshold instance. 
        /// 
        ///

        public VariationThreshold()
        {
            // Only the default constructor installs a distance delegate; the copy constructor
            // takes the source's delegate instead.
            this.m_ColorDistanceDelegate = ColorFunctions.DistanceSquared;
        }

        internal VariationThreshold(VariationThreshold _variationThreshold)
        {
            this.m_nVariationVertical = _variationThreshold.m_nVariationVertical;
            this.m_nVariationHorizontal = _variationThreshold.m_nVariationHorizontal;
            this.m_bHorizontal = _variationThreshold.m_bHorizontal;
            this.m_BothMode = _variationThreshold.m_BothMode;
            this.m_ColorDistanceDelegate = _variationThreshold.m_ColorDistanceDelegate;
        }

        ///

        /// Threshold variation (integer)
        /// Sets the most common variation, for both modes at the same time.
        /// 
        ///

        public int Variation
        {
            // Write-only shortcut that sets both tolerances to the same value.
            set
            {
                this.m_nVariationHorizontal = value;
                this.m_nVariationVertical = value;
            }
        }

        ///

        /// Threshold variation horizontal (integer)
        /// 
        ///

        public int VariationHorizontal
        {
            get
            {
                return m_nVariationHorizontal;
            }
            set
            {
                m_nVariationHorizontal = value;
            }
        }

        public int VariationVertical
        {
            get
            {
                return m_nVariationVertical;
            }
            set
            {
                m_nVariationVertical = value;
            }
        }

        public ColorDistanceDelegate ColorDistance
        {
            get
            {
                return m_ColorDistanceDelegate;
            }
            set
            {
                m_ColorDistanceDelegate = value;
            }
        }

        ///

        /// Execution of extraction threshold filter, with horizontal and vertical mode.
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int x = 0, y = 0;
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            Color currentMaskColor = Color.Transparent;
            Color lastMaskColor = Color.Transparent;

            // The clone gives the mask the same size as the input. In both mode Vertical
            // overwrites all of it, while the single-direction modes never use its contents for
            // the result.
            UnsafeBitmap mask = (UnsafeBitmap)_bitmap.Clone();
            switch (this.m_bHorizontal)
            {
                case MODE.HORIZONTAL:
                    {
                        Horizontal(_bitmap, mask);
                        break;
                    }
                case MODE.VERTICAL:
                    {
                        Vertical(_bitmap, mask);
                        break;
                    }
                case MODE.BOTH:
                    {
                        // Order matters here. Vertical must fill the mask before Horizontal reads
                        // it, and because Vertical leaves _bitmap alone in this mode, Horizontal
                        // still compares original colours.
                        Vertical(_bitmap, mask);
                        Horizontal(_bitmap, mask);
                        break;
                    }
            }

            return _bitmap;
        }

        private void Horizontal(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask)
        {
            Color currentColor1Bitmap = Color.Transparent;
            Color lastColor1Bitmap = Color.Transparent;
            Color lastColor2Bitmap = Color.Transparent;
            Color targetColor = Color.Transparent;

            int x = 0, y = 0;
            int width = _bitmap.Width;
            int height = _bitmap.Height;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // The previous colour carries across row ends. So the first pixel of a row is
                    // compared with the last pixel of the row above, and pixel (0, 0) is compared
                    // with Color.Transparent.
                    lastColor1Bitmap = currentColor1Bitmap;
                    // Pixel x is read before it is overwritten, and the previous colour is kept in
                    // a local. This way comparisons use original colours even though the row is
                    // rewritten as the scan goes.
                    currentColor1Bitmap = _bitmap.GetPixel(x, y);
                    // Example: with tolerance 500, a distance of 600 gives background and a
                    // distance of 500 gives foreground, so sharp changes become background.
                    targetColor = m_ColorDistanceDelegate.Invoke(lastColor1Bitmap, currentColor1Bitmap) > m_nVariationHorizontal ? m_ColorBackground : m_ColorForeground;

                    var maskColor = _bitmapMask.GetPixel(x, y);

                    // In both mode the verdict is merged with the vertical one: AND needs both to
                    // be foreground, OR needs either, XOR needs exactly one. A pixel that is
                    // smooth vertically but jumps horizontally ends up background under AND and
                    // foreground under OR or XOR.
                    if (m_bHorizontal == MODE.BOTH)
                    {
                        switch (this.m_BothMode)
                        {
                            case BOTH_MODE.AND:
                                {
                                    targetColor = (maskColor == this.m_ColorForeground && targetColor == this.m_ColorForeground) ? this.m_ColorForeground : this.m_ColorBackground;
                                    break;
                                }
                            case BOTH_MODE.OR:
                                {
                                    targetColor = (maskColor == this.m_ColorForeground || targetColor == this.m_ColorForeground) ? this.m_ColorForeground : this.m_ColorBackground;
                                    break;
                                }
                            case BOTH_MODE.XOR:
                                {
                                    targetColor = (maskColor == this.m_ColorForeground && targetColor != this.m_ColorForeground || maskColor != this.m_ColorForeground && targetColor == this.m_ColorForeground) ? this.m_ColorForeground : this.m_ColorBackground;
                                    break;
                                }
                        }
                    }

                    _bitmap.SetPixel(x, y, targetColor);
                }
            }
        }

        private void Vertical(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask)
        {
            Color currentColorBitmap = Color.Transparent;
            Color lastColorBitmap = Color.Transparent;
            Color targetColor = Color.Transparent;

            int x = 0, y = 0;
            int width = _bitmap.Width;
            int height = _bitmap.Height;

            for (x = 0; x < width; x++)
            {
                for (y = 0; y < height; y++)
                {
                    // The scan is column-major. The previous colour carries from the bottom of one
                    // column to the top of the next, and the very first pixel is compared with
                    // Color.Transparent.
                    lastColorBitmap = currentColorBitmap;
                    currentColorBitmap = _bitmap.GetPixel(x, y);
                    targetColor = m_ColorDistanceDelegate.Invoke(lastColorBitmap, currentColorBitmap) > this.m_nVariationVertical ? m_ColorBackground : m_ColorForeground;
                    // The mask always receives the verdict. _bitmap is changed here only when
                    // vertical is the sole direction, which keeps the input intact for the
                    // horizontal pass.
                    _bitmapMask.SetPixel(x, y, targetColor);
                    if (m_bHorizontal != MODE.BOTH)
                    {
                        _bitmap.SetPixel(x, y, targetColor);
                    }
                }
            }
        }

        public override object Clone()
        {
            return new VariationThreshold(this);
        }
    }
}
