/*
 * Mouse tool for a control whose mouse-down, mouse-up and paint handlers each pass straight to
 * MouseImageTool. It therefore behaves like the base tool.
 */
#region Using directives

using System.Windows.Forms;

using LowLevelGraphics;

#endregion

namespace ImageRecognition2.MouseImageTools
{
  /// <summary>
  /// Summary description for MoveTool.
  /// </summary>
  public class MoveTool : MouseImageTool
  {
    /// <summary>
    /// The control goes to the base class, and this class keeps no state of its own.
    /// </summary>
    public MoveTool( Control _control ) : base( _control ) {}

    public override void OnMouseDown( object sender, MouseEventArgs e )
    {
      base.OnMouseDown( sender, e );
    }

    public override void OnMouseUp( object sender, MouseEventArgs e )
    {
      base.OnMouseUp( sender, e );
    }

    public override void OnPaint( object sender, PaintEventArgs e )
    {
      base.OnPaint( sender, e );
    }

  }
}
