/*
 * Lists eleven arithmetic, bitwise and comparison operations; ADD is 0, DIFFERENCE 10.
 */
namespace LowLevelGraphics.Filter.Colors
{
 public enum MODE
  {
    ADD,
    SUBTRACT,
    MULTIPLY,
    DIVIDE,
    MODULO,
    AND,
    OR,
    XOR,
    MAXIMUM,
    MINIMUM,
    DIFFERENCE,
  }
}
