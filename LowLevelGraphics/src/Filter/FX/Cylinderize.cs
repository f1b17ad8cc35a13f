/*
 * Internal class with a single empty parameterless constructor as its only member.
 */
using MathNet.Numerics.LinearAlgebra;
using LowLevelGraphics;

namespace LowLevelGraphics.Filter.FX
{
    internal class Cylinderize
    {
        public Cylinderize()
        {
        }
    }
}
