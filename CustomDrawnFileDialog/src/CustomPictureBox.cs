/*
 * A PictureBox that draws a black border around its client area while it has focus.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CustomDrawnFileDialog
{
	internal class CustomPictureBox:PictureBox
	{
		public CustomPictureBox()
		{
		}

		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint( pe );
			if ( Focused )
			{
				Graphics grfx = pe.Graphics;
				// The pen width scales with horizontal DPI: 96 dpi gives 96 / 12 = 8.
				grfx.DrawRectangle( new Pen( Brushes.Black, grfx.DpiX / 12 ), ClientRectangle );

			}
		}
		protected override void OnPaintBackground( PaintEventArgs pevent )
		{
			base.OnPaintBackground( pevent );
		}
	}
}
