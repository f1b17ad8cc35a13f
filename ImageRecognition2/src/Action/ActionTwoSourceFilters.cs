/*
 * Combines the active picture box's image with the image of another child window, using a
 * two-source filter given at construction. Run hands off to Composing, which lets the user pick a
 * window from FormChildList. Composing stops quietly on cancel or when nothing was picked, and
 * refuses the pick when both images are the same object. Otherwise it runs the filter on both
 * images, puts the result's bitmap into the active picture box and repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

using ImageRecognition2.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;


namespace ImageRecognition2.Action
{
	/// <summary>
	/// Summary description for ActionTwoSourceFilters.
	/// </summary>
	public class ActionTwoSourceFilters : AbstractCommand
	{
        #region Attributes: protected LowLevelGraphics.Filter.ITwoSourceFilter m_Filter = null;
        protected LowLevelGraphics.Filter.ITwoSourceFilter m_Filter = null;
        #endregion

		#region Constructors: public ActionTwoSourceFilters( LowLevelGraphics.Filter.ITwoSourceFilter _filter )
        public ActionTwoSourceFilters( LowLevelGraphics.Filter.ITwoSourceFilter _filter )
        {
            m_Filter = _filter;
		}
		#endregion

		#region Method: public override void Run( object sender, EventArgs e ) public override
		public override void Run( object sender, System.EventArgs e )
		{
			Composing( m_Filter );
		}
        #endregion

        #region Method: private void Composing( LowLevelGraphics.Filter.ITwoSourceFilter _filter )
        private void Composing( LowLevelGraphics.Filter.ITwoSourceFilter _filter )
        {
            Image bitmapThis = MainFormSingleton.ActivePictureBox.BackgroundImage;
            FormChildList childList = new FormChildList();

            DialogResult dlgrslt = childList.ShowDialog();
            if ( dlgrslt != DialogResult.OK )
            {
                return;
            }

            FormItem item = childList.FormItem;
            if ( item == null )
            {
                return;
            }

            Image bitmapPrevious = item.Form.pictureBox1.BackgroundImage;

            // This is a reference comparison, so two distinct Image objects with identical pixels
            // still pass.
            if ( bitmapPrevious == bitmapThis )
            {
                MessageBox.Show( "Please choose different pictures", "Result" );
                return;
            }

                // Each Image is converted through the library's explicit cast. unsafeBmpPrevious
                // wraps the active picture box's image and unsafeBmpThis the chosen window's, and
                // Process receives them in that order.
                LowLevelGraphics.UnsafeBitmap unsafeBmpPrevious = (UnsafeBitmap)bitmapThis;
                LowLevelGraphics.UnsafeBitmap unsafeBmpThis = (UnsafeBitmap)bitmapPrevious;
                LowLevelGraphics.UnsafeBitmap unsafeBmpResult = m_Filter.Process( unsafeBmpPrevious, unsafeBmpThis );
                unsafeBmpThis.Dispose();
                unsafeBmpPrevious.Dispose();
                unsafeBmpResult.Dispose();

                MainFormSingleton.ActivePictureBox.BackgroundImage = unsafeBmpResult.InternalBitmap;
                MainFormSingleton.ActivePictureBox.Invalidate();
            }
        #endregion
    }
}
