using System;
using System.Drawing;
using System.Windows.Forms;

namespace Intillisense
{
    /// <summary>
    /// An element class for the GList control
    /// </summary>
    public class GListBoxItem
    {
        private string _myText;
        private int _myImageIndex;

        /// <summary>
        /// The text to be displayed in the list
        /// </summary>
        public string Text
        {
            get { return _myText; }
            set { _myText = value; }
        }

        /// <summary>
        /// Index to the image to be drawn
        /// </summary>
        public int ImageIndex
        {
            get { return _myImageIndex; }
            set { _myImageIndex = value; }
        }

        /// <summary>
        /// Allows text and image index to be set.
        /// </summary>
        /// <param name="text">Text to be displayed</param>
        /// <param name="index">Index to the image to be drawn</param>
        public GListBoxItem(string text, int index)
        {
            _myText = text;
            _myImageIndex = index;
        }

        /// <summary>
        /// An index of -1 means the item is drawn without an image.
        /// </summary>
        public GListBoxItem(string text)
        : this(text, -1)
        {
        }

        public GListBoxItem()
        : this("")
        {
        }

        public override string ToString()
        {
            return _myText;
        }
    }

    /// <summary>
    /// A list box that draws an image from ImageList in front of each item's text.
    /// </summary>
    public class GListBox : ListBox
	{
		private ImageList _myImageList;
		public System.Windows.Forms.ImageList ImageList
		{
			get { return _myImageList;}
			set { _myImageList= value;}
		}
		
		public GListBox() 
		{
			// Owner drawing is needed for OnDrawItem to be called.
			this.DrawMode =  System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs e) 
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			GListBoxItem myItem;
			Rectangle r = e.Bounds;
			// ImageList must be set before the first item is drawn; this line runs outside the
			// try.
			Size mySize = _myImageList.ImageSize;

			// Items that are not GListBoxItem fail the cast and are drawn from their ToString
			// text. An index of -1, for an empty list, draws the control text.
			try 
			{
				myItem = (GListBoxItem) this.Items[e.Index];
				if (myItem.ImageIndex != -1) 
				{
					_myImageList.Draw(e.Graphics, r.Left, r.Top, myItem.ImageIndex);

					// The text is moved right by the image width so the two do not overlap.
					e.Graphics.DrawString (myItem.Text, e.Font, 
						new SolidBrush(e.ForeColor),
						r.Left + mySize.Width, r.Top);
				}
				else
				{
					e.Graphics.DrawString (myItem.Text, e.Font, 
						new SolidBrush(e.ForeColor),
						r.Left, r.Top);
				}
			}
			catch
			{
				if (e.Index != -1) 
				{
					e.Graphics.DrawString (this.Items[e.Index].ToString(), e.Font, 
						new SolidBrush(e.ForeColor),
						r.Left, r.Top);
				}
				else
				{
					e.Graphics.DrawString (this.Text, e.Font, 
						new SolidBrush(e.ForeColor),
						r.Left, r.Top);
				}
			}
			base.OnDrawItem (e);
		}
	}
}
