namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Five tone mapping choices numbered 0 to 4, Drago03 as default.
  /// </summary>
  public enum TONEMAPPING
  {
    Drago03,
    Reinhard,
    Fattal,
    Mantiuk,
    Reinhard_Devlin
  };

}
