using System;
using System.Linq;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Usage: min(img1,img2) returns the lesser value between the colored images img1 and img2
    /// 
    /// </summary>
    public class Min: Max
    {
        public Min()
        {
            m_MinMaxDelegate = new MinMaxDelegate(Math.Min);
        }
    }
}
