namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Fifteen noise choices numbered 0 to 14; NONE is 0, so an unset value means NONE, and ISO is
  /// 14.
  /// </summary>
  public enum NOISE_MODE
  {
    NONE,
    RANDOMIZE_DELTA,
    COLOR,
    SALT_N_PEPPER,
    SNOW,
    WHITE_GAUSSIAN,
    GAUSSIAN_BOX_MULLER_TRANSFORM,
    RANDOMBITFLIP,
    CHANNEL_FLIP,
    CHANNEL_CROSSTALK,
    CUSTOM,
    RANGE,
    POISSON,
    SPECKLE,
    ISO,
  }
}
