/*
 * Grows colour regions in place by copying a seed pixel's colour onto its four direct neighbours
 * whenever they fall outside a luminance tolerance. Execute makes one pass per offset in
 * m_aFilter: it adds a grid of every second pixel, shifted by that offset and clamped into the
 * image, to m_aSeed, then walks all seeds collected so far and overwrites neighbours that differ.
 * BoundLimitsReached keeps neighbour reads inside the image.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Class for region growing
    /// </summary>
    public class RegionObject
    {

        /// <summary>
        /// default constructor
        /// </summary>
        public RegionObject()
        {
        }

    }

    /// <summary>
    /// Class for region growing
    /// </summary>
    public class RegionGrowing : BaseImageFilter
    {
        /// <summary>
        /// predefined list of seed points, as taken from the image
        /// </summary>
        private List<Point> m_aSeed = new List<Point>();

        /// <summary>
        /// virtual filter which traverses the image
        /// </summary>
        private Point[] m_aFilter = new Point[8];

        /// <summary>
        /// default constructor
        /// </summary>
        public RegionGrowing()
        {
            // Replaces the eight-slot array with four offsets (down, right, left, up), so Execute
            // makes four passes and checks four neighbours per seed.
            m_aFilter = new Point[] {
                                         new Point( 0, 1),
                                         new Point( 1, 0),
                                         new Point(-1, 0),

                                         new Point( 0,-1),

                                      };
        }


        /// <summary>
        ///  copy constructor
        /// </summary>
        /// <param name="_regionGrowing">RegionGrowing</param>
        internal RegionGrowing(RegionGrowing _regionGrowing)
        {
            // Assigns the same array and list instances, so a clone and its original share one
            // seed list and each sees seeds the other adds.
            m_aFilter = _regionGrowing.m_aFilter;
            m_aSeed = _regionGrowing.m_aSeed;
        }

        /// <summary>
        /// execution method of region growing
        /// 
        ///http://de.wikipedia.org/wiki/Regionenbasierte_Segmentierung
        ///http://code.google.com/p/aforge/source/browse/trunk/Sources/Imaging/Filters/Segmentation.cs?r=2539
        ///http://www.eecs.yorku.ca/course_archive/2003-04/W/4422/notes/Segmentation.pdf
        /// </summary>
        /// <param name="_bitmap">UnsafeBitmap</param>
        /// <returns>UnsafeBitmap</returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            int nStride = _bitmap.Width;
            int nHeight = _bitmap.Height;

            int step = 0;
            int i = 0;
            Color cSource;
            Color cDest;
            int nWidth = 0;
            int nHight = 0;


            // m_aSeed is not cleared here, so each pass revisits the seeds of all earlier passes
            // and of earlier Execute calls on this instance.
            for (i = 0; i < m_aFilter.Length; i++)
            {

                step = i % 2;


                Random r = new Random(DateTime.Now.Millisecond);
                int l = 0;
                int j = 0;
                // Seeds lie on a grid of step 2: on a 4x4 image offset (0, 1) gives (0,1), (2,1),
                // (0,3), (2,3), while offset (-1, 0) clamps x = -1 to 0 and gives (0,0), (1,0),
                // (0,2), (1,2). Four passes add 16 seeds and make 4 + 8 + 12 + 16 = 40 seed
                // visits.
                for (l  = 0; l < nHeight; l += 2)
                {
                    for (j = 0; j < nStride; j += 2)
                    {
                        nWidth = j + m_aFilter[i].X;
                        nHight = l + m_aFilter[i].Y;
                        if (nWidth < 0) nWidth = 0;
                        if (nHight < 0) nHight = 0;
                        if (nWidth > bitmap.Width - 1) nWidth = bitmap.Width - 1;
                        if (nHight > bitmap.Height - 1) nHight = bitmap.Height - 1;
                        m_aSeed.Add(new Point(nWidth, nHight));
                    }
                }
                for (int z = 0; z < m_aSeed.Count; z++)
                {
                    nWidth = m_aSeed[z].X;
                    nHight = m_aSeed[z].Y;
                    // Pixels are changed in place, so a seed read later may already carry a colour
                    // copied from an earlier seed.
                    cSource = bitmap.GetPixel(nWidth, nHight);
                    foreach (Point pF in m_aFilter)
                    {
                        int nX = nWidth + pF.X;
                        int nY = nHight + pF.Y;
                        // Neighbours outside the image are skipped, since clamping applies only to
                        // the seeds themselves.
                        if (BoundLimitsReached(bitmap, nX, nY)) continue;
                        cDest = bitmap.GetPixel(nX, nY);
                        if (!ColorFunctions.IsInLuminanceTolerance(cSource, cDest, 0.5f))
                        {
                            bitmap.SetPixel(nX, nY, cSource);
                        }
                    }

                }
            }
            return _bitmap;
        }



        public bool BoundLimitsReached(UnsafeBitmap bitmap, int nX, int nY)
        {
            // True when the point lies outside 0..Width-1 by 0..Height-1; on a 10-pixel-wide image
            // nX = 10 or nX = -1 returns true.
            return !((nX >= 0) && (nX <= bitmap.Width - 1) && (nY >= 0) && (nY <= bitmap.Height - 1));
        }


        /// <summary>
        /// creates a deep clone of the object
        /// </summary>
        /// <returns>BaseImageFilter</returns>
        public override object Clone()
        {
            return new RegionGrowing(this);
        }

    }
}
