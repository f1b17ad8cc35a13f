using System.Collections.Generic;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// StackableDelegateFilter.
  /// </summary>
  public class StackableDelegateFilter : BaseImageFilter
  {
    #region Attributs

    /// <summary>
    /// Delegates list to treat this filter execution.
    /// </summary>
    protected Dictionary<System.Delegate, object[]> m_aDelegate = new Dictionary<System.Delegate, object[]>();

    #endregion Attributs

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the StackableDelegateFilter class.
    /// </summary>
    public StackableDelegateFilter()
    {
    }

    /// <summary>
    /// Initializes a new instance of the StackableDelegateFilter class.
    /// </summary>
    /// <param name="_stackableDelegateFilter">The _stackable delegate filter.</param>
    internal StackableDelegateFilter(StackableDelegateFilter _stackableDelegateFilter)
    {
      // The dictionary is shared, not copied, so a clone and its source see each other's added or
      // removed delegates.
      m_aDelegate = _stackableDelegateFilter.m_aDelegate;
    }

    #endregion Constructor

    #region Assessors/Mutators

    /// <summary>
    /// Gets or sets the delegates.
    /// </summary>
    /// <value>The delegates.</value>
    public Dictionary<System.Delegate, object[]> Delegates
    {
      get
      {
        // Returns the live dictionary; callers can add delegates directly.
        return m_aDelegate;
      }
      set
      {
        // A null value here makes Execute throw on its next run.
        m_aDelegate = value;
      }
    }

    #endregion Assessors/Mutators

    #region Methods

    /// <summary>
    /// Execute a filter.
    /// </summary>
    /// <param name="_bitmap">Bitmap.</param>
    /// <returns>The bitmap passed in.</returns>
    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
    {
      // For each filter store in the filter's dictionary.
      foreach (KeyValuePair<System.Delegate, object[]> a in m_aDelegate)
      {
        // Execute a filter.
        a.Key.DynamicInvoke(a.Value);
      }

      // Return the image.
      return _bitmap;
    }

    /// <summary>
    /// Clone a filter.
    /// </summary>
    /// <returns>StackableDelegateFilter cloned.</returns>
    public override object Clone()
    {
      // The clone shares the delegate dictionary with this filter.
      return new StackableDelegateFilter(this);
    }

    #endregion Methods
  }
}
