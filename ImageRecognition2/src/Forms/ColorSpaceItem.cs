/*
 * Wraps a color space so that lists which show items by ToString display its Name, while
 * ColorSpace gives back the wrapped object.
 */
#region Using directives


using LowLevelGraphics.ColorSpaces;

#endregion

namespace ImageRecognition2.Forms
{
  /// <summary>
  /// Summary description for ColorSpaceItem.
  /// </summary>
  public class ColorSpaceItem
  {
    protected AbstractColorSpace    m_AbstractColorSpace     = null;
   
    public ColorSpaceItem( AbstractColorSpace _abstractColorSpace )
    {
      m_AbstractColorSpace = _abstractColorSpace;
    }

    public AbstractColorSpace ColorSpace
    {
      get{ return m_AbstractColorSpace; }
    }

    public override string ToString()
    {
      // Name is read with no null check, so an item built with null throws here.
      return m_AbstractColorSpace.Name;
    }

  }
}
