namespace LowLevelGraphics.ViolaJones
{
  /// <summary>
  /// Plain value struct with public fields: a threshold, two float values, a rectangle count, three
  /// rectangles.
  /// </summary>
  public struct HaarFeatureNode
  {
    public float Threshold;
    public float LeftValue;
    public float RightValue;
    public int RectCount;
    public HaarRectangle Rect1;
    public HaarRectangle Rect2;
    public HaarRectangle Rect3;
  }
}
