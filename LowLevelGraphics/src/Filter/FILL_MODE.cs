/*
 * Three fill choices, LOCATIONS being 0 and so the default value.
 */
namespace LowLevelGraphics.Filter
{
  public enum FILL_MODE
  {
    LOCATIONS,
    HOLES,
    LOCATIONS_CONNECTIONS,
  }
}
