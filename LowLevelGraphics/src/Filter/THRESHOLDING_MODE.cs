namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Ten thresholding choices numbered 0 to 9; MEDIAN is 0 and so the default, BALANCED_HISTOGRAM
  /// is 9.
  /// </summary>
  public enum THRESHOLDING_MODE
  {
    MEDIAN,
    MEAN,
    MIN_MAX,
    INTEGRAL_IMAGE,
    CONVERGENCE,
    AUTOTHRESHOLD_ONCE,
    OWN_METHOD,
    OWN_METHOD2,
    SAME_THRESHOLD_TWICE,
    BALANCED_HISTOGRAM,
  }
}
