namespace LowLevelGraphics.ViolaJones
{
  /// <summary>
  /// One weighted rectangle of a Haar feature, relative to the detection window.
  /// </summary>
  public struct HaarRectangle
  {
    public int X;
    public int Y;
    public int Width;
    public int Height;
    public float Weight;

    public HaarRectangle(int x, int y, int width, int height, float weight)
    {
      X = x;
      Y = y;
      Width = width;
      Height = height;
      Weight = weight;
    }
  }
}
