namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Applies a filter repeatedly <code>Iteration</code> amount of times
  /// </summary>
  public interface IIteratedFilter : IFilter
  {
    /// <summary>
    /// Gets or sets the filter.
    /// </summary>
    /// <value>The filter.</value>
    IFilter Filter
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the iterations.
    /// </summary>
    /// <value>The iterations.</value>
    int Iterations
    {
      // A plain int, so the interface allows zero or negative counts.
      get;
      set;
    }
  }
}
