/*
 * Segments each row into runs of similar colour. Where a pixel passes
 * ColorFunctions.IsInColorTolerance against its left neighbour with the m_r, m_g, m_b tolerances,
 * the run is extended while each new pixel still passes against that same left pixel. Each run
 * becomes a Range with its start, end, row and the average of the colours gathered. The ranges are
 * drawn back onto the bitmap's internal image as horizontal lines in those colours, and the
 * per-row lists then go to JoinRanges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using LowLevelGraphics;
using LowLevelGraphics.Types;

using Hist = LowLevelGraphics.Histograms;
using Fi = LowLevelGraphics.Filter;

namespace ImageRecognition2
{
    public class Segmentator
    {
        private UnsafeBitmap m_Bitmap = null;
        private int m_r = 0;
        private int m_g = 0;
        private int m_b = 0;
        /// <summary>
        /// r, g and b are passed unchanged to every ColorFunctions.IsInColorTolerance call.
        /// </summary>
        public Segmentator(UnsafeBitmap bitmap, int r,int  g, int b )
        {
            m_Bitmap = bitmap;
            m_r = r;
            m_g = g;
            m_b = b;

        }
       
       
        public void FastSegmentation()
        {
            UnsafeBitmap a = m_Bitmap;
            // One list per row, in row order, so a list's index is the y used when drawing.
            List<List<Range>> aScanLine = new List<List<Range>>();

            List<Color> aColor = new List<Color>();
            aColor.Add( a.GetPixel( 0, 0 ) );

            int nRun = 1;
            int nStart = 0, nEnd = 0;

            int nHeight = a.Height;
            int nWidth = a.Width;
            for (nEnd = 0; nEnd < nHeight; nEnd++)
            {
                List<Range> aRange = new List<Range>();

                aColor.Add( a.GetPixel(0, nEnd));
                nRun = 1;
                // The nWidth - 1 bound keeps the neighbour read at nStart + 1 inside the row; a
                // run that reaches the row width also ends this loop.
                for (nStart = 0; nStart < nWidth - 1; )
                {
                    // scan line 
                    Color cLeft     = a.GetPixel(nStart, nEnd);
                    // The loop variable advances here only, so each comparison pairs a pixel
                    // with its right neighbour.
                    nStart++;
                    Color cCurrent   = a.GetPixel(nStart, nEnd);

                    int nStrart = 0;
                    int nEeend = 0;

                    if (ColorFunctions.IsInColorTolerance(cLeft, cCurrent, m_r, m_g, m_b))
                    {
                        nStrart = nStart;
                        // cLeft stays fixed, and each pixel is tested only after being read and
                        // added, so the first failing pixel is included. Example: a left pixel at
                        // x 3 with x 4 to 6 in tolerance and x 7 not gives a Range from 4 to 8
                        // whose gathered colours include x 4 to 7.
                        while ( ColorFunctions.IsInColorTolerance(cLeft, cCurrent, m_r, m_g, m_b ))
                        {
                            cCurrent = a.GetPixel( nStart, nEnd);

                            aColor.Add(cCurrent);
                            nStart++;
                            if( nStart >= a.Width)
                                break;
                            
                            nRun++;
                        }

                        nEeend = nStart;
                       

                        Color cAvarage = ColorFunctions.AverageColor( aColor );

                        aColor.Clear();

                        Range range = new Range(nStrart, nEeend, nEnd, cAvarage);
                        
                        aRange.Add(range);
                    }

                    nRun++;
                }
                aScanLine.Add(aRange);
            }
            a.Dispose();
            
            Graphics g = Graphics.FromImage(a.InternalBitmap);

            int count = aScanLine.Count;
            for (nEnd = 0; nEnd < count; nEnd++)
            {
                List<Range> listOfRange = aScanLine[nEnd];

                foreach (Range range in listOfRange)
                {
                    Range rg = range;

                    // Each Range is drawn as a one-pixel-high line on its own row from StartX to
                    // EndX.
                    g.DrawLine(new Pen(rg.Color), rg.StartX, nEnd, rg.EndX, nEnd);
                }

            }

            JoinRanges(aScanLine, count);

        }


        #region internal process

        static private void JoinRanges(List<List<Range>> aScanLine, int nScanLineCount)
        {
            List<Range> aRangeThis = null;
            List<Range> aRangeNext = null;

            Region region = new Region();
            GraphicsPath path = new GraphicsPath(FillMode.Alternate); 

        }

        #endregion
    }
}
