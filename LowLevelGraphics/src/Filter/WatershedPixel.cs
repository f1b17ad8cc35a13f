namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// A pixel held in the watershed FifoQueue (WatershedCommQueue.cs); the queue only stores and
    /// returns it.
    /// </summary>
    public class WatershedPixel
    {
        public WatershedPixel()
        {
        }
    }
}
