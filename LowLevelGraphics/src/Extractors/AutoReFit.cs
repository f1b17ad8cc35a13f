/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace LowLevelGraphics.Extractors
{
  public class AutoReFit
  {
    public AutoReFit()
    {
      
    }
  }
}
