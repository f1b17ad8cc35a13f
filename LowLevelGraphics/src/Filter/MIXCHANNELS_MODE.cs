namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Holds just one member, NONE, so every default value is NONE.
 /// </summary>
 public enum MIXCHANNELS_MODE
 {
   NONE,
 }
}
