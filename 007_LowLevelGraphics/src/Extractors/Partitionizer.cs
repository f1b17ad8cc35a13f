using System.Drawing.Imaging;
using LowLevelGraphics.Contracts;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.Seeds;
using LowLevelGraphics.Statistics;
using LowLevelGraphics.Types;
using SimpleImaging;

namespace LowLevelGraphics.Extractors
{
    /// <summary>
    /// Has no state. Extract currently has an empty body.
    /// </summary>
    public class Partitionizer
    {
        public Partitionizer()
        { 
        }

        public void Extract()
        { 
        }

    }
}
