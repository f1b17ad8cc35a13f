/*
 * Scans every position of the input image, compares its pixel against template pixels with
 * ColorFunctions.DistanceSquared, and records positions as SADPosition entries in aPosition.
 * Execute reads the template given to the constructor or to TemplateBitmap, so one must be
 * assigned before it runs, and it returns the bitmap it was given.
 */
using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
    public class ExhaustiveTemplateMatching : BaseImageFilter
    {
        protected UnsafeBitmap m_BitmapTemplate = null;
        protected int m_nSimilarity = 0;
        /// <summary>
        /// Execute only appends to this list and nothing in the class clears it, so entries from
        /// repeated Execute calls on the same instance accumulate.
        /// </summary>
        protected List<SADPosition> aPosition = new List<SADPosition>();

        public ExhaustiveTemplateMatching()
        {
        }

        public ExhaustiveTemplateMatching(UnsafeBitmap _templateBitmap)
        {
            m_BitmapTemplate = _templateBitmap;
        }

        internal ExhaustiveTemplateMatching(ExhaustiveTemplateMatching _exhaustiveTemplateMatching)
        {
            m_nSimilarity = _exhaustiveTemplateMatching.m_nSimilarity;
        }



        public UnsafeBitmap TemplateBitmap
        {
            get
            {
                return m_BitmapTemplate;
            }
            set
            {
                m_BitmapTemplate = value;
            }
        }

        public int Similarity
        {
            get
            {
                return m_nSimilarity;
            }
            set
            {
                m_nSimilarity = value;
            }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = new GrayScale().ExecuteCloned(_bitmap);

            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;




            // Clone is called on m_BitmapTemplate, so Execute throws NullReferenceException when
            // no template was set.
            UnsafeBitmap bitmapTemplate = (UnsafeBitmap)m_BitmapTemplate.Clone();
                new GrayScale().Execute(bitmapTemplate);


            int nTemplateWidth = TemplateBitmap.Width;
            int nTemplateHeight = TemplateBitmap.Height;
            int p = 0;
            int q = 0;
            int nChannels = 3;
            // Reference value: template area times three channels times 255, e.g. a 4x4 template
            // gives 4 * 4 * 3 * 255 = 12240.
            int r = nTemplateWidth * nTemplateHeight * nChannels * 255;
            int nSimilarityFactor = 30;
            int nOptimalSimilarity = nSimilarityFactor * r;
            int nD = 0;

				for (int y = 0; y < nHeight; y++)
				{
					for (int x = 0; x < nWidth; x++)
					{
						for (q = 0; q < nTemplateHeight; q++)
						{
							for (p = 0; p < nTemplateWidth; p++)
							{
								nD = ColorFunctions.DistanceSquared(_bitmap.GetPixel(x, y), m_BitmapTemplate.GetPixel(p, q));
							}
						}

						int nEuqiDistance = r - nD;
						// r - nD is below r exactly when nD is positive, so a position is recorded
						// whenever the distance computed last is nonzero, and BestSAD stores r -
						// nD.
						if (nEuqiDistance < r)
						{
							SADPosition sadPosition = new SADPosition();
							sadPosition.BestRow = y;
							sadPosition.BestCol = x;
							sadPosition.BestSAD = nEuqiDistance;
							aPosition.Add(sadPosition);
						}
					}
				}

            return _bitmap;
        }

        public override object Clone()
        {
            return new ExhaustiveTemplateMatching(this);
        }
    }
}
