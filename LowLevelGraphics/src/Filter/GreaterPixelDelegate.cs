/*
 * Signature mapping a LambdaPixel to the Color to use for it.
 */
using System.Drawing;

namespace LowLevelGraphics.Filter
{
  public delegate Color GreaterPixelDelegate(LambdaPixel pixel);

}
