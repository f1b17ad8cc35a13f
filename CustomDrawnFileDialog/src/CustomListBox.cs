/*
 * An owner-drawn ListBox whose items must be CListBoxItem objects. MeasureItem sizes each row from
 * its image, and OnDrawItem draws the image with the text below it and outlines the selected row
 * in black. Positions are centred on the control's Width rather than on the item bounds, so each
 * entry sits in the middle of the list.
 */
namespace CustomDrawnFileDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #region CustomListBox
    /**
        Creates a listbox with the ability to draw icons as items
     * */
    internal class CustomListBox : ListBox 
    {
        private string m_sCurrentSelected = "";

        #region contructor
        public CustomListBox()
        {
            // OwnerDrawVariable makes the list raise MeasureItem once per item, which lets rows
            // with and without images have different heights.
            DrawMode = DrawMode.OwnerDrawVariable;
            BackColor = SystemColors.ControlLight;
            BorderStyle = BorderStyle.None;
            DoubleBuffered = true;
            
            MeasureItem += new MeasureItemEventHandler(CustomListBox_MeasureItem);
            MouseMove +=new MouseEventHandler(CustomListBox_MouseMove);

        }

        private void CustomListBox_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /**
            Image plus text gives size
         * */
        void CustomListBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            object item = Items[e.Index];
            CListBoxItem boxItem = (CListBoxItem)item;

            if (item == null)
                return;

            if (boxItem.Image == null)
                return;
            // With the 32x32 images that CListBoxItem stores, rows become 72 pixels high. Items
            // without an image keep the default height.
            e.ItemHeight = boxItem.Image.Height + 40;
        }
        #endregion

        #region OnDrawItem
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            object item = Items[e.Index];
            e.DrawBackground();
            CListBoxItem listBoxItem = (CListBoxItem)item;
            SizeF sizeText = e.Graphics.MeasureString(listBoxItem.Text, Font);
            Size toShow = Size.Ceiling(sizeText);
            Image image = listBoxItem.Image;

            // The image top is Bounds.Y + Height / 2 - 10, which is 6 pixels below the row top for
            // a 32-pixel image. Horizontally, half the image width is subtracted from the
            // control's centre.
            if (image != null)
            {
                // for bmp images
                e.Graphics.DrawImage(
                    new Bitmap(image, new Size(32,32)),
                    new Point(e.Bounds.Location.X + Width / 2 - image.Width / 2,
                    e.Bounds.Location.Y + image.Height / 2 - 10));
            }
            // The text offset is 22 plus half the image height. In a row starting at Y 72 with a
            // 32-pixel image, the image sits at 78 and the text at 110.
            e.Graphics.DrawString(
                listBoxItem.Text,
                Font,
                new SolidBrush(Color.Black),
                new Point(e.Bounds.Location.X + Width / 2 - toShow.Width / 2,
                e.Bounds.Location.Y + 8 + 14 + (image != null ? image.Height / 2 : 0))
                );


            // here goes the rectangle on item selection
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                Pen p = new Pen(Brushes.Black,1);
                // The outline is 4 pixels narrower than the row.
                e.Graphics.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height);
            }
            else if ((e.State & DrawItemState.HotLight) != DrawItemState.HotLight)
            {
                // A row that is neither selected nor hot-tracked gets a white outline in the same
                // rectangle, so only the selected row shows a dark frame.
                Pen p = new Pen(Brushes.White,1);
                e.Graphics.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height);
            }
            
            e.DrawFocusRectangle();


        }

        public string CurrentSelected 
        {
            get { return m_sCurrentSelected; }
            set { m_sCurrentSelected = value; }
        }


        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

    }
    #endregion
}
