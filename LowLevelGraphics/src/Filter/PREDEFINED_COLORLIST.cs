
namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Seventeen predefined colour lists numbered 0 to 16, AUTUMN first and default, WINTER last.
 /// </summary>
 public enum PREDEFINED_COLORLIST
  {
    AUTUMN,
    BONE,
    COLORCUBE,
    COOL,
    COPPER,
    FLAG,
    GRAY,
    HOT,
    HSV,
    JET,
    LINES,
    PINK,
    PRISM,
    SPRING,
    SUMMER,
    WHITE,
    WINTER
  }
}
