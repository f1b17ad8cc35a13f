using System.Drawing;
using System.Linq;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This is a two-step-filter to extract the contours from the image. First each pixel is set to the background color
    /// if all of its channels lie at or below the threshold, otherwise to the foreground color.
    /// Then lonely pixels are removed.
    /// 
    /// Source Doc
    /// </summary>
    public class ContourExtractionTwoSteps : MacroFilter, IBaseForeBackgroundColorFilter
    {
        #region member
        protected LonelyPixel m_LonelyPixel = new LonelyPixel(); // cleanup the remains 
        /// <summary>
        /// These fields belong to each instance, so the threshold and colors are kept per filter, and
        /// the per-pixel lambda reads them.
        /// </summary>
        protected Color m_ForegroundColor = Definitions.White;
        protected Color m_BackgroundColor = Definitions.Black;
        protected int m_nThreshold = 100;
        protected int m_nPixelValue = 8;
        private BaseImageFilter perPixelFilter { get { return new PerPixelFilter(new PerPixelFilter.PerPixelFilterDelegate((_color) =>  
            {
                // Only pixels with all three channels at or below the threshold become background.
                // For example (90, 100, 40) with threshold 100 is background, while (101, 0, 0) is
                // foreground.
                if (_color.R <= m_nThreshold && _color.G <= m_nThreshold && _color.B <= m_nThreshold)
                {
                    return m_BackgroundColor;
                }
                else
                {
                    return m_ForegroundColor;
                }
            })); } }
        #endregion
        #region ctor
        public ContourExtractionTwoSteps(){}
        #endregion
        #region properties
        public int Threshold
        {
            get { return m_nThreshold; }
            set { m_nThreshold = value; }
        }
        public int PixelValue
        {
            get { return m_nPixelValue; }
            set { m_nPixelValue = value; }
        }
        #endregion
       
        #region methods
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Binarizing must come first so that the lonely-pixel pass works on a two-color image.
            perPixelFilter.Execute(_bitmap);
            this.m_LonelyPixel.Execute(_bitmap);
            return _bitmap;
        }
        #endregion
        #region IBaseForegroundColoFilter
        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }
        public Color Foreground
        {
            get { return m_ForegroundColor; }
            set { m_ForegroundColor = value; }
        }
        #endregion
    }
}
