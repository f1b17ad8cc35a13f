using System;

namespace LowLevelGraphics.Types.Predicates
{
  /// <summary>
  /// Non-generic yes/no test over any object, returning a Boolean result.
  /// </summary>
  public delegate Boolean Predicate(Object obj);
}
