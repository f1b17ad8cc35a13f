/*
 * Holds four unit steps, (1,0), (0,1), (-1,0) and (0,-1), and exposes one of them as the current
 * direction. Each CycleDir call advances to the next step in that order.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics
{
    public class ColorBlobExtractorDirection
    {
        public Size CurrentDirection
        {
            get
            {
                return aDir[nIndex];
            }
        }

        private int nXDir = 0;
        private int nYDir = 0;
        private List<Size> aDir = new List<Size>();
        private int nIndex = 0;

        public ColorBlobExtractorDirection()
        {
            aDir.Add(new Size(1, 0));
            aDir.Add(new Size(0, 1));
            aDir.Add(new Size(-1, 0));
            aDir.Add(new Size(0, -1));
        }

        public void CycleDir()
        {
            nIndex++;
            // The modulo keeps the index within 0..3, so the fourth call wraps back to (1,0).
            nIndex %= aDir.Count;

        }

        public int Count
        {
            get
            {
                return aDir.Count;
            }
        }
    }
}
