namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Two choices: MAX is 0 and the default, MIN is 1.
 /// </summary>
 public enum RGBMINMAXCHANNEL_MODE
 {
    MAX,
    MIN
 }
}
