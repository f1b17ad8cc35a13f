/*
 * Asks for a number through FormParameter, then creates the filter type given at construction by
 * reflection and runs it on the active picture box's background image. If extra constructor
 * arguments were given, the first of them and the entered value go to the filter's constructor.
 * Otherwise the value alone is passed as an sbyte.
 */
#region Using directives

using System;
using System.Windows.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

#endregion

namespace ImageRecognition2.Action
{
  /// <summary>
  /// Summary description for ActionParameter.
  /// </summary>
  public class ActionParameter : AbstractCommand
  {
    /// <summary>
    /// Passing a lone null to the params array leaves m_aParam null, so Run takes the sbyte path.
    /// </summary>
    public ActionParameter( Type type ) : this( type, null ) {}

    Type        m_Type = typeof( void );
    object[]    m_aParam = null;

    public ActionParameter( Type type, params object[] args )
    {
      m_aParam  = args;
      m_Type    = type;
    }

    public override void Run( object sender, EventArgs e )
    {
      FormParameter dlg = new FormParameter();
      if( dlg.ShowDialog() == DialogResult.OK )
      {
        UnsafeBitmap   _unsafeBitmap   = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
        IFilter        _filter         = null;
        // Activator picks the filter constructor by these argument types, so m_Type must declare a
        // matching one or CreateInstance throws.
        if( m_aParam != null )
          _filter = (IFilter)Activator.CreateInstance( m_Type, m_aParam[0], dlg.nValue );
        else
          _filter = (IFilter)Activator.CreateInstance( m_Type, (sbyte)dlg.nValue );
        UnsafeBitmap   _imageBitmap    = _filter.Execute( _unsafeBitmap );
        _imageBitmap.Dispose();
      }
    }
  }
}
