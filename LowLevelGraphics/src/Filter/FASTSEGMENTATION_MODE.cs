namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Four choices; VERTICAL is 0 and the default, Segmentate is 3.
 /// </summary>
 public enum FASTSEGMENTATION_MODE
  {
   VERTICAL,
   HORIZONTAL,
   BOTH,
   Segmentate,
  }

}
