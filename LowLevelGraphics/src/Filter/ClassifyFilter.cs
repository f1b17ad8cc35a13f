using System;
using System.Drawing;


namespace LowLevelGraphics.Filter
{
    ///

    /// Classify image filter.
    /// 
    ///

    ///

    /// 
    /// The classify filter will allow classification of grayvalue
    /// intervals. If an gray value color is found within specified interval,
    /// the classification value given by the index in the interval array will
    /// be classificated by the index color position.
    /// 
    ///

    public class ClassifyFilter : BaseImageFilter
    {
        ///

        /// Array of Color to be applied for classification.
        /// 
        ///

        protected LowLevelGraphics.Types.Interval.IntInterval[] m_aIntInterval = new LowLevelGraphics.Types.Interval.IntInterval[]
		{
			new LowLevelGraphics.Types.Interval.IntInterval( 20, 30 ),
			new LowLevelGraphics.Types.Interval.IntInterval( 40, 50 ),
			new LowLevelGraphics.Types.Interval.IntInterval( 120, 130 ) 
		};



        ///

        /// Indexed colors for classification.
        /// 
        ///

        protected Color[] aColor = LowLevelGraphics.Definitions.KnownColors;

        ///

        /// Create instance. 
        /// 
        ///

        public ClassifyFilter()
        {
        }

        /// <summary>
        /// Copy constructor used by Clone; it shares the same interval array, so changes to its
        /// elements show in both filters, while the colors start from the default.
        /// </summary>
        internal ClassifyFilter(ClassifyFilter _classifyFilter)
        {
            this.m_aIntInterval = _classifyFilter.m_aIntInterval;
        }

        ///

        /// Colors for classification.
        /// 
        ///

        public Color[] Colors
        {
            get { return this.aColor; }
            set { this.aColor = value; }
        }

        ///

        /// Int intervalls for classification.
        /// 
        ///

        public LowLevelGraphics.Types.Interval.IntInterval[] IntIntervall
        {
            set { this.m_aIntInterval = value; }
            get { return this.m_aIntInterval; }
        }

        ///

        /// Execute classify filter.
        /// 
        ///

        /// Unsafe bitmap
        /// Return unsafe bitmap.
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            LowLevelGraphics.Analysis.Classify classify = new LowLevelGraphics.Analysis.Classify();

            int width = _bitmap.Width;
            int height = _bitmap.Height;
            //
            // Classify list
            //
            classify.ClassifyImage(_bitmap, width, height, this.m_aIntInterval);

            //
            // Paint classify image
            //
            int y = 0, x = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // Classification uses the gray value only, so colors of equal gray always get
                    // the same class color.
                    int nGray = _bitmap.GetGrayPixelValue(x, y);
                    // aColor must have an entry for every index ClassifyPixel can return,
                    // otherwise the indexer throws IndexOutOfRangeException.
                    int nIndex = classify.ClassifyPixel(nGray, this.m_aIntInterval);
                    // Each pixel depends only on its own value, so writing in place during the
                    // scan does not affect later pixels.
                    _bitmap.SetPixel(x, y, aColor[nIndex]);
                }
            }
            return _bitmap;
        }

        public override object Clone()
        {
            return new ClassifyFilter(this);
        }
    }
}
