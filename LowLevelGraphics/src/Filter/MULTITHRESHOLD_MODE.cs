namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Four choices, FOREGROUND_COLOR 0 as default, BACKGROUND_MASK 3 as last.
 /// </summary>
 public enum MULTITHRESHOLD_MODE
 {
   FOREGROUND_COLOR,
   BACKGROUND_COLOR,
   FOREGROUND_MASK,
   BACKGROUND_MASK,
 }
}
