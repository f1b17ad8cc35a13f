using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
  /// <summary>
  /// return the YPbPr value for a given color
  /// </summary>
  [DebuggerDisplay("Y: {m_Y}, Pb: {m_Pb}, Pr: {m_Pr}" )]
  public class YPbPr : AbstractColorSpace
  {
    #region Members

    protected double  m_Y  = 0.0;
    protected double  m_Pb = 0.0;
    protected double  m_Pr = 0.0;

    #endregion

    /// <summary>
    /// init YPbPr class
    /// </summary>
    /// <param name="_color"></param>
    public YPbPr( Color _color ) : base( _color )
    {
    }

    /// <summary>
    /// init class
    /// </summary>
    /// <param name="_Y">value for Y</param>
    /// <param name="_Pb">value for Pb</param>
    /// <param name="_Pr">value for Pr</param>
    public YPbPr( int _Y, int _Pb, int _Pr )
    {
      // The int arguments are stored as doubles, so fractional Y, Pb and Pr can only be set
      // through the properties or SetValues.
      m_Y = _Y;  
      m_Pb = _Pb; 
      m_Pr = _Pr;  
    }

    /// <summary>
    /// init class from given _ypbpr object
    /// </summary>
    /// <param name="_ypbpr">object to take the initial values</param>
    public YPbPr( YPbPr _ypbpr )
    {
      m_Color = _ypbpr.m_Color;
      m_Y  = _ypbpr.m_Y;
      m_Pb = _ypbpr.m_Pb;
      m_Pr = _ypbpr.m_Pr;
    }

    protected override void CalcValues()
    {
      // The Pb and Pr weights each sum to 0, so a grey input gives Pb = Pr = 0. Y runs 0..255, and
      // Pb and Pr stay within about -127.5..127.5. Some constants are float literals, but the
      // arithmetic is done in double.
      m_Y  = 0.299f * m_Color.R + 0.587f * m_Color.G + 0.114f * m_Color.B;
      m_Pb = -0.168736 * m_Color.R - 0.331264f * m_Color.G + 0.500f   * m_Color.B;
      m_Pr = 0.500f * m_Color.R - 0.418688 * m_Color.G - 0.081312 * m_Color.B;
    }

    public double Y
    {
      get
      {
        return m_Y;
      }

      set
      {
        m_Y = value;
      }
    }

    public double Pb
    {
      get
      {
        return m_Pb;
      }

      set
      {
        m_Pb = value;
      }
    }

    public double Pr
    {
      get
      {
        return m_Pr;
      }

      set
      {
        m_Pr = value;
      }
    }

    /// <summary>
    /// return the original color from given tristimulus values
    /// </summary>
    /// <returns>original color</returns>
    public override Color ToColor()
    {
      // The inverse of CalcValues. Nothing is clamped here, so Color.FromArgb throws unless
      // every result lies in 0..255, as it does for values CalcValues made.
      double R = m_Y + 1.402 * m_Pr;
      double G = m_Y - 0.344136 * m_Pb - 0.714136 * m_Pr;
      double B = m_Y + 1.772 * m_Pb;

      return Color.FromArgb( (int)System.Math.Round(R), (int)System.Math.Round(G), (int)System.Math.Round(B) );
    }

    /// <summary>
    /// string representation of YPbPr class
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return string.Format("Color Y = {0}, Pb = {1}, Pr = {2}", m_Y, m_Pb, m_Pr );
    }

    #region interface IColor

    public override object[] GetValues()
    {
      return new object[] { m_Y, m_Pb, m_Pr };
    }

    public override void SetValues( object[] _aObject )
    {
      // Each element must be a boxed double, which is what GetValues returns. Boxed floats or ints
      // throw InvalidCastException.
      m_Y = ( double )_aObject[ 0 ];
      m_Pb = ( double )_aObject[ 1 ];
      m_Pr = ( double )_aObject[ 2 ];
    }

    /// <summary>
    /// create a deep copy of a YPbPr object
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      return new YPbPr( this );
    }

    #endregion

  }
}
