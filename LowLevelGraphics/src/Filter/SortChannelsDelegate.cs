using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Signature reordering a Color's channels, ascending or descending per flag.
  /// </summary>
  public delegate Color SortChannelsDelegate(Color color, bool _bAscending);
}
