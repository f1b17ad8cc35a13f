namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Five comparison outcomes, GREATER being 0 and so the default value.
 /// </summary>
 public enum RESULT
  {
    GREATER,
    GREATER_OR_EQUAL,
    LESS,
    LESS_OR_EQUAL,
    EQUAL,
  }
}
