namespace LowLevelGraphics.ViolaJones
{
  /// <summary>
  /// Three scaling choices; LargerToSmaller is 0 and so the default.
  /// </summary>
  public enum ScalingMode
  {
    LargerToSmaller,
    SmallerToLarger,
    Constant
  }
}
