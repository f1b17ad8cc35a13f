using System;
using System.Collections.Generic;

namespace LowLevelGraphics
{
    /// <summary>
    /// List of neighbour offsets.
    /// </summary>
    public class Neighbours : List<Neighbour>
    {
    }
}
