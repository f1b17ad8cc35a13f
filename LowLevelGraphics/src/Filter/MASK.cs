namespace LowLevelGraphics.Filter
{
 /// <summary>
 /// Three masking choices; NONE is 0 and therefore the default value.
 /// </summary>
 public enum MASK
  {
    NONE,
    AND,
    OR,
  }
  
}
