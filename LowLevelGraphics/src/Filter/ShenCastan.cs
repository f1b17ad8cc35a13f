
namespace LowLevelGraphics.Filter {
  /// <summary>
  /// ShenCastanEdgeDetection
  /// </summary>
  public class ShenCastan : BaseImageFilter {

    int nr;
    int nc;

    float lap;

    int thinFactor;

    // parameters
    protected double b = 0.9f; // Gaussian derivative width
    protected double low_thresh = 20.0; // Low hysteresis threshold value
    protected double high_thresh = 22.0; // High hysteresis threshold value

    protected double ratio = 0.99f; // the ratio of Low to High 

    private int window_size = 7; // the square window size Laplacian looks a

    private int do_hysteresis = 1; //or 0 to suppress hysteresis

    #region Constructors
    public ShenCastan() {
    }
    internal ShenCastan(ShenCastan _shenCastan) {
    
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      // The base filter's behaviour is used unchanged; the parameters above are not read.
      return base.Execute(_bitmap);
    }

    public override object Clone() {
      return new ShenCastan(this);
    }
  }
}
