using System.Drawing;
using System.Diagnostics;

namespace LowLevelGraphics.ColorSpaces
{
  /// <summary>
  /// color space YIQ
  /// </summary>
  [DebuggerDisplay("Y: {m_Y}, I: {m_I}, Q: {m_Q}" )]
  public class YIQ : AbstractColorSpace
  {
    #region Members

    protected float m_Y = 0.0f;
    protected float m_I = 0.0f;
    protected float m_Q = 0.0f;

    #endregion

    /// <summary>
    /// initialisation of class
    /// </summary>
    /// <param name="_color">color to convert in YIQ color space</param>
    public YIQ( Color _color ) : base( _color )
    {
    }

    /// <summary>
    /// init of class
    /// </summary>
    /// <param name="_Y">value for Y</param>
    /// <param name="_I">value for I</param>
    /// <param name="_Q">value for Q</param>
    public YIQ( float _Y, float _I, float _Q )
    {
      m_Y = _Y;
      m_I = _I;
      m_Q = _Q;
    }

    /// <summary>
    /// init of class from the given YIQ object
    /// </summary>
    /// <param name="_yiq">YIQ object to take the values from</param>
    internal YIQ( YIQ _yiq )
    {
      // The source colour is copied along with the three components, so a clone keeps the colour
      // it was computed from.
      m_Color = _yiq.m_Color;
      m_Y = _yiq.m_Y;
      m_I = _yiq.m_I;
      m_Q = _yiq.m_Q;
    }

    /// <summary>
    /// convert a given color to a yiq color
    /// </summary>
    /// <param name="_color">color to convert from</param>
    /// <returns>YIQ object</returns>
    public static explicit operator YIQ( Color _color )
    {
      return new YIQ( _color );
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

    public float I
    {
      get
      {
        return m_I;
      }

      set
      {
        m_I = value;
      }
    }

    public float Q
    {
      get
      {
        return m_Q;
      }

      set
      {
        m_Q = value;
      }
    }

    #endregion

    #region Methods

    protected override void CalcValues()
    {
      m_Y = 0.299f * m_Color.R + 0.587f * m_Color.G + 0.114f * m_Color.B;
      m_I = 0.596f * m_Color.R - 0.274f * m_Color.G - 0.322f * m_Color.B;
      m_Q = 0.212f * m_Color.R - 0.523f * m_Color.G + 0.311f * m_Color.B;
    }

    /// <summary>
    /// convert the yiq value back to rgb color
    /// </summary>
    /// <returns>converted Color</returns>
    public override Color ToColor()
    {
      // Values set by hand or through SetValues can land outside 0..255 here. They are clamped
      // below because Color.FromArgb throws for components outside that range.
      float fR = ( 1.0f*m_Y + 0.956f*m_I	+ 0.621f*m_Q );
      float fG = ( 1.0f*m_Y - 0.272f*m_I - 0.647f*m_Q );
      float fB = ( 1.0f*m_Y - 1.105f*m_I + 1.702f*m_Q );

      if ( fR < 0 ) fR = 0;
      if ( fR > 255 )fR = 255;

      if ( fG < 0 )fG = 0;
      if ( fG > 255 )fG = 255;

      if ( fB < 0 )fB = 0;
      if ( fB > 255 )fB = 255;

      // The int casts truncate toward zero, so 254.9 becomes 254.
      return  Color.FromArgb(  (int)fR,(int)fG,(int)fB );
    }

    /// <summary>
    /// string representation of yiq color
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return string.Format("Color Y = {0}, I = {1}, Q = {2}", m_Y, m_I, m_Q );
    }

    #endregion

    #region interface IColor

    public override object[] GetValues()
    {
      return new object[] { m_Y, m_I, m_Q };
    }

    public override void SetValues( object[] _aObject )
    {
      // Each element must be a boxed float. Unboxing a boxed double or int throws
      // InvalidCastException.
      m_Y = ( float )_aObject[ 0 ];
      m_I = ( float )_aObject[ 1 ];
      m_Q = ( float )_aObject[ 2 ];
    }

    /// <summary>
    /// create a deep copy of a YIQ object
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      return new YIQ( this );
    }

    #endregion
  }
}
