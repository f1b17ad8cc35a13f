using System.Drawing;

namespace LowLevelGraphics.Filter
{
  /// <summary>
  /// Implementers must supply both colors under these exact names: BackgroundColor, but Foreground
  /// without the suffix.
  /// </summary>
  public interface IBaseForeBackgroundColorFilter
  {
    /// <summary>
    /// Gets or sets the color of the background.
    /// </summary>
    /// <value>
    /// The color of the background.
    /// </value>
    Color BackgroundColor
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the foreground.
    /// </summary>
    /// <value>
    /// The foreground.
    /// </value>
    Color Foreground
    {
      get;
      set;
    }
  }
}
