/*
 * Reads a number from FormParameter and casts it to byte. It then creates the configured filter
 * type with that byte by reflection and runs the filter on the active picture box's background
 * image.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Forms;

#endregion

namespace ImageRecognition2.Action
{
  /// <summary>
  /// Summary description for ActionParameterByte.
  /// </summary>
  public class ActionParameterByte : AbstractCommand
  {
    Delegate    m_Delegate = null;
    Type        m_Type = typeof( void );
 
    public ActionParameterByte( Type _type )
    {
      m_Type = _type;
    }

    public override void Run( object sender, EventArgs e )
    {
      FormParameter dlg = new FormParameter();
      if( dlg.ShowDialog() == DialogResult.OK )
      {
        // Bitmap is sealed, so the later cast to UnsafeBitmap relies on a conversion operator
        // defined by UnsafeBitmap, not on inheritance.
        Bitmap             bitmap          = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
        // m_Type needs a constructor taking a single byte, or CreateInstance throws.
        IFilter            _filter         = (IFilter)Activator.CreateInstance( m_Type, (byte)dlg.nValue );
        UnsafeBitmap       _imageBitmap    = _filter.Execute( (UnsafeBitmap)bitmap );

        _imageBitmap.Dispose();
      }
    }
  }
}
