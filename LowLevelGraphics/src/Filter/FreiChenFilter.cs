/*
 * Convolves the bitmap in place with up to four fixed 3×3 integer kernels, chosen by bit flags in
 * UsedKernels. The passes run one after another, each working on the previous result through a
 * single shared convolution object.
 */
namespace LowLevelGraphics.Filter {
  /// <summary>
  /// Frei-Chen Edge Detection
  /// </summary>
  public class FreiChenFilter : BaseImageFilter {

    /// <summary>
    /// Bit mask: 1, 2, 4 and 8 select kernels 1 to 4. The default 1 uses only the first, 5 runs
    /// kernels 1 then 3, and 0 leaves the bitmap unchanged. Higher bits are ignored.
    /// </summary>
    protected int m_nUsedKernels = 1;
    protected OwnOptimizedConvolutionInt m_OwnOptimizedConvolution = new OwnOptimizedConvolutionInt();

    protected int[,] aKernel1 = { { 2, 3, 4 }, { 0, 0, 0 }, { -2, -3, -4 } };
    protected int[,] aKernel2 = { { 2, 0, -2 }, { 0, -2, 3 }, { -2, -3, -2 } };
    protected int[,] aKernel3 = { { 3, 0, -3 }, { 2, 0, -2 }, { -2, 0, -2 } };
    protected int[,] aKernel4 = { { 2, 0, -2 }, { -3, 2, 0 }, { 0, 2, -3 } };

    #region Properties
    public int UsedKernels {
      get { return m_nUsedKernels; }
      set { m_nUsedKernels = value; }
    }
    #endregion

    #region Constructors
    public FreiChenFilter() { }
    internal FreiChenFilter(FreiChenFilter _freiChenFilter) {
      this.m_nUsedKernels = _freiChenFilter.m_nUsedKernels;
    }
    #endregion

    public override UnsafeBitmap Execute(UnsafeBitmap _bitmap) {
      if ((m_nUsedKernels & 1) == 1) {
        // The kernel is set right before each pass because the convolution object is shared.
        m_OwnOptimizedConvolution.Kernel = aKernel1;
        m_OwnOptimizedConvolution.Execute(_bitmap);
      }
      if ((m_nUsedKernels & 2) == 2) {
        m_OwnOptimizedConvolution.Kernel = aKernel2;
        m_OwnOptimizedConvolution.Execute(_bitmap);
      }
      if ((m_nUsedKernels & 4) == 4) {
        m_OwnOptimizedConvolution.Kernel = aKernel3;
        m_OwnOptimizedConvolution.Execute(_bitmap);
      }
      if ((m_nUsedKernels & 8) == 8) {
        m_OwnOptimizedConvolution.Kernel = aKernel4;
        m_OwnOptimizedConvolution.Execute(_bitmap);
      }

      return _bitmap;
    }

    public override object Clone() {
      return new FreiChenFilter(this);
    }
  }
}
