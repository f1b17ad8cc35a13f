/*
 * Warp adds no processing of its own; Execute hands the bitmap straight to the base filter's
 * Execute.
 */
namespace LowLevelGraphics.Filter {
  public class Warp : BaseImageFilter {

    #region Constructors
    public Warp() {

    }
    internal Warp(Warp _warp) {

    }

    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      
      return base.Execute(_bitmap);
    }

    public override object Clone() {
      return new Warp(this);
    }
  }
}
