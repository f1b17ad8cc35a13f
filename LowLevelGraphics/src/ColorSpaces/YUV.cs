using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
  /// <summary>
  /// color space YUV
  /// </summary>
  /// <remarks>documented at: http://en.wikipedia.org/wiki/YUV
  /// http://www.pfu-si.de/apex/dokum/resources/entw9.pdf
  /// http://www.afpp.net/cjc2003/chapo5g.pdf
  /// </remarks>
  [DebuggerDisplay("Y: {m_Y}, U: {m_U}, V: {m_V}" )]
  public class YUV : AbstractColorSpace
  {
    #region Members

    protected float m_Y = 0.0f;
    protected float m_U = 0.0f;
    protected float m_V = 0.0f;

    #endregion

    /// <summary>
    /// initialisation of class
    /// </summary>
    /// <param name="_color">color to convert in YUV color space</param>
    public YUV( Color _color ) : base( _color )
    {
    }

    /// <summary>
    /// init of class
    /// </summary>
    /// <param name="_Y">value for Y</param>
    /// <param name="_U">value for U</param>
    /// <param name="_V">value for V</param>
    public YUV( float _Y, float _U, float _V )
    {
      m_Y = _Y;
      m_U = _U;
      m_V = _V;
    }

    /// <summary>
    /// init of class from the given YUV object
    /// </summary>
    /// <param name="_yuv">YUV object to take the values from</param>
    internal YUV( YUV _yuv )
    {
      m_Color = _yuv.m_Color;
      m_Y = _yuv.m_Y;
      m_U = _yuv.m_U;
      m_V = _yuv.m_V;
    }

    /// <summary>
    /// convert a given color to a yuv color
    /// </summary>
    /// <param name="_color">color to convert from</param>
    /// <returns>YUV object</returns>
    public static explicit operator YUV( Color _color )
    {
      return new YUV( _color );
    }

    #region Properties

    public float Y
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

    public float U
    {
      get
      {
        return m_U;
      }

      set
      {
        m_U = value;
      }
    }

    public float V
    {
      get
      {
        return m_V;
      }

      set
      {
        m_V = value;
      }
    }

    #endregion

    #region Methods

    protected override void CalcValues()
    {
      // The V weights sum to 0, so grey gives V = 0. The U weights sum to 0.001, so white gives U
      // ≈ 0.255 rather than exactly 0. For byte input, U spans about -111.2..111.4 and V about
      // -156.8..156.8.
      m_Y = 0.299f * m_Color.R + 0.587f * m_Color.G + 0.114f *  m_Color.B;
      m_U = -0.147f * m_Color.R - 0.289f * m_Color.G + 0.437f * m_Color.B;
      m_V = 0.615f * m_Color.R - 0.515f * m_Color.G -0.100f * m_Color.B;
    }

    /// <summary>
    /// convert the yuv value back to rgb color
    /// </summary>
    /// <returns>converted Color</returns>
    public override Color ToColor()
    {
      // split operation for better comprehensablity
      float fR = ( 1.0f*m_Y + 0.000f * m_U + 1.140f * m_V );
      // As in the red line, the result can fall outside 0..255 when U or V did not come from a
      // real colour. The clamps below keep Color.FromArgb from throwing.
      float fG = ( 1.0f*m_Y - 0.394f * m_U - 0.581f * m_V );
      float fB = ( 1.0f*m_Y + 2.028f * m_U + 0.000f * m_V );

      if ( fR < 0 ) fR = 0;
      if ( fR > 255 )fR = 255;

      if ( fG < 0 )fG = 0;
      if ( fG > 255 )fG = 255;

      if ( fB < 0 )fB = 0;
      if ( fB > 255 )fB = 255;

      return  Color.FromArgb(  (int)fR,(int)fG,(int)fB );
    }
  /// <summary>
  /// normalize a YUV object to RGB model
  /// </summary>
  /// <returns></returns>
    public override AbstractColorSpace Normalize()
    {
      // This changes this instance in place and returns it, so a second call divides again. For
      // pure blue, U ≈ 111.4 becomes about 255.6.
      m_U /= 0.436f;
      m_V /= 0.615f;
      return this;
    }
    /// <summary>
    /// return the normalized yuv color as rgb color
    /// </summary>
    /// <returns></returns>
    public override Color NormalizeToRGBColor()
    {
      // After this call, U and V on this object hold the scaled values. The conversion back uses
      // the same coefficients as ToColor.
      return Normalize().ToColor();
    }
    /// <summary>
    /// string representation of yuv color
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return string.Format( "Color: Y: {0}, U: {1}, V: {2}", m_Y, m_U, m_V );
    }

    #endregion

    #region interface IColor

    public override object[] GetValues()
    {
      return new object[] { m_Y, m_U, m_V };
    }

    public override void SetValues( object[] _aObject )
    {
      // Each element must be a boxed float. A boxed double throws InvalidCastException.
      m_Y = ( float )_aObject[ 0 ];
      m_U = ( float )_aObject[ 1 ];
      m_V = ( float )_aObject[ 2 ];
    }

    /// <summary>
    /// create a deep copy of a YUV object
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      return new YUV( this );
    }

    #endregion
  }
}
