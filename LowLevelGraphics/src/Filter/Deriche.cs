
namespace LowLevelGraphics.Filter {
  /// <summary>
  /// To achieve the symbol generalisation in our ICS, different image processing algorithms should be used to achieve our goal. Special approaches have proven as an effective image processing method
  /// regardless the wide variety of important ones. Deriche and Canny considered these algorithms to be the best methods in the edge detection discipline for image processing. These methods can
  /// identify edges with very high accuracy and low error ratio, using the double thresholds method.
  /// 
  /// Both Deriche and Canny consider an edge on an image as a transition between two homogeneous areas with approximately constant intensities, or as a sudden observable difference in the image
  /// local intensity in a particular direction. A best edge detector would be an one meeting three main criteria: "Good detection", "Good localization", and "only one response to an edge".
  /// For computational reason, Deriche(1987) explained that an optimal edge detector should be defined through a set of three equations.
  /// 
  /// 
  /// SOURCE: http://sedici.unlp.edu.ar/bitstream/10915/16388/1/1i3.pdf 
  /// </summary>
  public class Deriche : BaseImageFilter {

    protected Smooth m_Smooth = new Smooth();
    protected HysteresisThreshold m_HysteresisThreshold = new HysteresisThreshold();

    #region Constructors
    public Deriche() {

    }
    internal Deriche(Deriche _deriche) {
    
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      // Smoothing runs before the hysteresis threshold, and both operate on the caller's bitmap in
      // place.
      m_Smooth.Execute(_bitmap);
      m_HysteresisThreshold.Execute(_bitmap);
      // The base Execute then runs on the result.
      return base.Execute(_bitmap);
    }

    public override object Clone() {
      // The copy constructor copies nothing, so a clone gets fresh smoothing and threshold
      // instances.
      return new Deriche(this);
    }
  }
}
