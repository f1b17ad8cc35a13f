/*
 * Recolors each pixel in place by comparing it with the color entries of a Statistics object built
 * from the same image. The statistics are gathered before the loop, so later pixels are compared
 * against the original colors, not the ones already rewritten. With CreateMonochromeMask set the
 * output is black and white; otherwise each pixel keeps its own color or takes a matching
 * statistics color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LowLevelGraphics.Histograms;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// binaries  = im2bw(grayImage, graythresh(grayImage))
    /// </summary>
    public class HistogramRelated: BaseImageFilter
    {
        #region members
        protected bool m_bCreateMonochromeMask = false;
        #endregion
        #region ctor
        public HistogramRelated() { }
        internal HistogramRelated(HistogramRelated _histogramRelated)
        {
            m_bCreateMonochromeMask = _histogramRelated.m_bCreateMonochromeMask;
        }
        #endregion

        #region Methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            LowLevelGraphics.Histograms.Statistics stats = new LowLevelGraphics.Histograms.Statistics(_bitmap);

            UnsafeBitmap img = _bitmap;
            List<Color> colorsToSkip = new List<Color>();

            Color backGroundValue = Color.Transparent;
            int nHeight = img.Height;
            int nWidth = img.Width;
            for (int y = 0; y < nHeight; y++)
            {
                // Columns start at 1, so column 0 keeps its original colors.
                for (int x = 1; x < nWidth; x++)
                {
                    Color currentColor = img.GetPixel(x, y);
                    // Entries equal to the pixel are skipped, and the first differing entry
                    // decides and ends the loop. If no entry differs, backGroundValue keeps its
                    // value from the previous pixel, which starts as Transparent.
                    foreach (StatisticValue stat in stats.Data)
                    {
                        if (stat.Color == currentColor)
                        {

                        }
                        else
                        {
                            if (ColorFunctions.ChannelRatioEqual(stat.Color, currentColor))
                            {
                                // When ChannelRatioEqual reports a match, the pixel becomes white
                                // in mask mode or takes that entry's color.
                                backGroundValue = m_bCreateMonochromeMask ? Definitions.White : stat.Color;
                                break;
                            }
                            else
                            {
                                backGroundValue = m_bCreateMonochromeMask ? Definitions.Black : currentColor;
                                break;
                            }
                        }
                    }
                    img.SetPixel(x, y, backGroundValue);
                }
            }
            return _bitmap;

        }
        #endregion
        #region properties
        public bool CreateMonochromeMask
        {
            get { return m_bCreateMonochromeMask; }
            set { m_bCreateMonochromeMask = value; }
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new HistogramRelated(this);
        }
        #endregion
    }
}
