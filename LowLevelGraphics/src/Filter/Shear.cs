using System.Drawing;

namespace LowLevelGraphics.Filter {
  /// <summary>
  /// Shear
  /// </summary>
  public class Shear : BaseImageFilter {

    /// <summary>
    /// Slope and intercept of the shear: the target row is the source row plus slope * x + intercept.
    /// </summary>
    protected float m_Steigung = 1;
    protected float m_Constant = 3;

    #region Constructors
    public Shear() {

    }
    internal Shear(Shear _shear) {
    
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      UnsafeBitmap sourceImage = (UnsafeBitmap)_bitmap.Clone();
      int width = _bitmap.Width;
      int height = _bitmap.Height;
      int nx = 0;
      int ny = 0; ;

      for (ny = 0; ny < height; ny++) {
        for (nx = 0; nx < width; nx++) {
          int point_x = nx;
          int point_y = ny;
          // The destination row is the source row shifted by an offset that depends on the column.
          point_y = ny + (int)(m_Steigung * nx + m_Constant);

          // Wenn Pixel(nX,nY) des DestBitmap in der DestBitmap liegt,
          // wird  Position(nX, nY) im SourceBitmap auf die DestBitmap uebertragen.
          if (point_x < width && point_y < height) {
            Color poscolor = sourceImage.GetPixel(point_x, ny);
            _bitmap.SetPixel(point_x, point_y, poscolor);
          }
        }
      }

      return _bitmap;
    }

    public override object Clone() {
      // The copy constructor copies nothing, so a clone always has the default slope and
      // intercept.
      return new Shear(this);
    }
  }
}
