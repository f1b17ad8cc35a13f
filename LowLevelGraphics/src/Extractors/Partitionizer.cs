/*
 * Declares Partitionizer, whose constructor and parameterless Extract method both have empty
 * bodies and hold no state.
 */
using System.Drawing.Imaging;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Histograms;
using LowLevelGraphics.Types;

namespace LowLevelGraphics.Extractors
{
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
