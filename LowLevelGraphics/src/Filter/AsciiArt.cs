/*
 * Stateless filter: the internal copy constructor copies nothing, so Clone just yields a fresh
 * AsciiArt, and everything else comes from BaseImageFilter.
 */
using MathNet.Numerics.LinearAlgebra;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    public class AsciiArt : BaseImageFilter
    {
        ///

        /// Create instance...
        /// 
        ///

        public AsciiArt()
        {
        }

        internal AsciiArt(AsciiArt _asciiArt)
        {
        }

        public override object Clone()
        {
            return new AsciiArt(this);
        }
    }
}
