/*
 * Declares the Assembler type, which holds no state or behaviour beyond a parameterless
 * constructor.
 */
using LowLevelGraphics.Drawing;
using LowLevelGraphics.Types;
using LowLevelGraphics.ColorSpaces;

namespace LowLevelGraphics.Extractors
{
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
