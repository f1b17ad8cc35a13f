/*
 * Six histogram settings numbered 0 to 5, NumTiles first, Alpha last.
 */
using System;

namespace LowLevelGraphics.Filter.Histograms
{
  public enum HistogramMode
  {
    NumTiles,
    ClipLimit,
    NBins,
    Range,
    Distribution,
    Alpha
  };

}
