using LowLevelGraphics.Figures;
using LowLevelGraphics.Drawing;
using LowLevelGraphics.Contracts;
using LowLevelGraphics.Types;
using LowLevelGraphics.ColorSpaces;
using LowLevelGraphics.Figures.Algorithm;

namespace LowLevelGraphics.Extractors
{
    /// <summary>
    /// Has no members beyond the default constructor.
    /// </summary>
    public class Assembler
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public Assembler()
        {
        }
    }
}
