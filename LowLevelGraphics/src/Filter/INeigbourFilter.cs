namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Lets a caller pick FOUR or EIGHT connectivity on any implementing filter.
  /// </summary>
  public interface INeigbourFilter
  {
    /// <summary>
    /// Gets or sets the neighbour.
    /// </summary>
    /// <value>
    /// The neighbour.
    /// </value>
    NEIGHBOUR Neighbour
    {
      get;
      set;
    }
  }
}
