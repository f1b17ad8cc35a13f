namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// No Execute override is shown here, so running this filter uses only what the base class
  /// provides.
  /// </summary>
  public class SIFT : BaseImageFilter
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the SIFT class.
    /// </summary>
    public SIFT()
    {
    }

    /// <summary>
    /// Internal use of the copy constructor.
    /// </summary>
    /// <param name="_sift">The _sift.</param>
    internal SIFT(SIFT _sift)
    {
    }

    #endregion Constructor

    #region Methods

    /// <summary>
    /// Clone the filter.
    /// </summary>
    /// <returns>A new instance of the SIFT class.</returns>
    public override object Clone()
    {
      // Nothing is copied from the source, so every clone is the same as a fresh instance.
      return new SIFT(this);
    }

    #endregion Methods
  }
}
