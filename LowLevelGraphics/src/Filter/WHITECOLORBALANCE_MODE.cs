namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Eleven white balance choices numbered 0 to 10, with ONLY_WHITE_COLOR at 0 as the default and
  /// USE_YCBCR_MODE last at 10, so an unset field selects ONLY_WHITE_COLOR.
  /// </summary>
  public enum WHITECOLORBALANCE_MODE
  {
       ONLY_WHITE_COLOR,
       NEAREST_WHITE_COLOR,
       FIND_NEARLY_WHITE_SPOTS,
       JAMESON_HURVICH,
       CUSTOM,
       DOMINANT_COLOR,
       COLOR_CAST,
       NORMALIZE_AND_REMOVE,
       WHITE_DAYLIGHT,
       WHITE_LIGHTBULB,
       USE_YCBCR_MODE,
  }
}
