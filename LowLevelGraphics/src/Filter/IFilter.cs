using System;
using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Extends ICloneable, so every filter must implement Clone(). Clone() returns object and needs a
  /// cast back to IFilter.
  /// </summary>
  public interface IFilter : System.ICloneable
  {
    /// <summary>
    /// Executes the specified _bitmap.
    /// </summary>
    /// <param name="_bitmap">The _bitmap.</param>
    /// <returns></returns>
    UnsafeBitmap Execute(UnsafeBitmap _bitmap);

    /// <summary>
    /// Executes the cloned.
    /// </summary>
    /// <param name="_bitmap">The _bitmap.</param>
    /// <returns></returns>
    UnsafeBitmap ExecuteCloned(UnsafeBitmap _bitmap);

    /// <summary>
    /// Executes the channelled.
    /// </summary>
    /// <param name="_bitmap">The _bitmap.</param>
    /// <param name="_bIncludeA">if set to <c>true</c> [_b include A].</param>
    /// <param name="_bIncludeR">if set to <c>true</c> [_b include R].</param>
    /// <param name="_bIncludeG">if set to <c>true</c> [_b include G].</param>
    /// <param name="_bIncludeB">if set to <c>true</c> [_b include B].</param>
    void ExecuteChannelled(UnsafeBitmap _bitmap, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB);

    /// <summary>
    /// Executeds the masked.
    /// </summary>
    /// <param name="_bitmap">The _bitmap.</param>
    /// <param name="_bitmapMask">The _bitmap mask.</param>
    void ExecutedMasked(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask);

    /// <summary>
    /// Executeds the masked channelled.
    /// </summary>
    /// <param name="_bitmap">The _bitmap.</param>
    /// <param name="_bitmapMask">The _bitmap mask.</param>
    /// <param name="_bIncludeA">if set to <c>true</c> [_b include A].</param>
    /// <param name="_bIncludeR">if set to <c>true</c> [_b include R].</param>
    /// <param name="_bIncludeG">if set to <c>true</c> [_b include G].</param>
    /// <param name="_bIncludeB">if set to <c>true</c> [_b include B].</param>
    void ExecutedMaskedChannelled(UnsafeBitmap _bitmap, UnsafeBitmap _bitmapMask, bool _bIncludeA, bool _bIncludeR, bool _bIncludeG, bool _bIncludeB);
    
    /// <summary>
    /// Gets or sets the step.
    /// </summary>
    Size Step
    {
      // Size is a struct, so reading Step yields a copy. Assigning Step.Width through this
      // property does not compile; set a whole new Size instead.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the _bitmap.
    /// </summary>
    /// <value>The _bitmap.</value>
    UnsafeBitmap Bitmap
    {
      // The Bitmap property is separate from the argument passed to Execute. The interface does
      // not tie the two together.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the _rectangle.
    /// </summary>
    /// <value>The _rectangle.</value>
    Rectangle Rectangle
    {
      // Rectangle is also a value type. Assign a whole new Rectangle rather than editing X or
      // Width in place.
      get;
      set;
    }
  }
}
