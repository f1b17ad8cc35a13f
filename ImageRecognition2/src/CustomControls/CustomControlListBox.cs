/*
 * Each ListBoxControlItem's controls become children of the list box and are placed over that
 * item's rectangle. OnMeasureItem makes each row as tall as its tallest control plus spacing.
 * LayoutRows runs again after handle creation, resizing, invalidation, each row draw and the
 * listed LB_* messages, so the controls follow scrolling and item changes. m_bInLayout makes a
 * nested call return at once. Controls get MouseDown and Enter handlers when first adopted, so
 * clicking or focusing one selects its row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageRecognition2.CustomControls
{
    /// <summary>
    /// A list box whose rows (ListBoxControlItem) hold real controls: each row's controls are
    /// children of the list box, laid out left to right at the row's place, and clicking a row
    /// (or one of its controls) selects it.
    /// </summary>
    public class CustomControlListBox : ListBox
    {
        #region Constants
        /// <summary>
        /// Gap in pixels before, between and after controls, also added to the height each control
        /// needs.
        /// </summary>
        private const int m_nSpacing = 4;
        /// <summary>
        /// Width per control when AutoSizeControls is off; labels take their preferred width
        /// instead.
        /// </summary>
        private const int m_nControlWidth = 50;
        #endregion

        #region Members
        private bool m_bAutoSizeControls = false;
        private bool m_bInLayout = false;
        #endregion

        #region Constructors
        public CustomControlListBox()
        {
            // OwnerDrawVariable makes WinForms raise MeasureItem per row, so rows can differ in
            // height.
            DrawMode = DrawMode.OwnerDrawVariable;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True: the controls of a row share the row's width; false: each keeps a fixed width
        /// (labels their own size).
        /// </summary>
        public bool AutoSizeControls
        {
            get { return m_bAutoSizeControls; }
            set { m_bAutoSizeControls = value; LayoutRows(); }
        }
        #endregion

        #region Overrides
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // ItemHeight is the floor: a control with a preferred height of 23 gives a row of 27
            // when ItemHeight is smaller.
            int nHeight = ItemHeight;
            ListBoxControlItem item = e.Index >= 0 && e.Index < Items.Count ? Items[e.Index] as ListBoxControlItem : null;
            if (item != null)
            {
                foreach (Control control in item.Controls)
                {
                    nHeight = Math.Max(nHeight, control.PreferredSize.Height + m_nSpacing);
                }
            }
            e.ItemHeight = nHeight;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Item text is never drawn; a row shows only background, highlight and focus rectangle
            // beneath its controls.
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count && (e.State & DrawItemState.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
            // Relaying out on every draw keeps the controls on their rows while the list scrolls.
            LayoutRows();
        }

        protected override void WndProc(ref Message m)
        {
            // Base first, so Items already reflects the added or removed string when the layout
            // runs.
            base.WndProc(ref m);
            // LB_ADDSTRING, LB_INSERTSTRING, LB_DELETESTRING, LB_RESETCONTENT: the rows changed.
            if (m.Msg == 0x180 || m.Msg == 0x181 || m.Msg == 0x182 || m.Msg == 0x184)
            {
                LayoutRows();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LayoutRows();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutRows();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // The repaint updates the highlight, and OnInvalidated then relays out the controls.
            Invalidate();
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            LayoutRows();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Places the controls of every row inside the row's bounds and removes the controls of
        /// rows that are gone.
        /// </summary>
        public void LayoutRows()
        {
            // GetItemRectangle needs a window handle, so nothing is placed before one exists.
            if (m_bInLayout || !IsHandleCreated) return;
            m_bInLayout = true;
            try
            {
                LayoutRowControls();
            }
            finally
            {
                m_bInLayout = false;
            }
        }

        private void LayoutRowControls()
        {
            // Controls of removed rows leave the list box.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                // Walking from the end lets RemoveAt drop an entry without shifting those still to
                // check. Any child that belongs to no row is removed.
                Control control = Controls[i];
                if (!ContainsControl(control))
                {
                    Controls.RemoveAt(i);
                }
            }

            for (int nIndex = 0; nIndex < Items.Count; nIndex++)
            {
                ListBoxControlItem item = Items[nIndex] as ListBoxControlItem;
                if (item == null) continue;

                Rectangle rectRow = GetItemRectangle(nIndex);
                int x = rectRow.Left + m_nSpacing;
                // Shares the row width: a row 300 wide with 3 controls gives (300 - 4) / 3 - 4 =
                // 94. The result never drops below 10.
                int nWidth = m_bAutoSizeControls && item.Controls.Count > 0
                    ? Math.Max(10, (rectRow.Width - m_nSpacing) / item.Controls.Count - m_nSpacing)
                    : m_nControlWidth;

                foreach (Control control in item.Controls)
                {
                    // The parent check means the handlers are added only once, when a control is
                    // first adopted.
                    if (control.Parent != this)
                    {
                        Control controlRow = control;
                        // SelectRow searches the rows at click time, so it still works after rows
                        // are inserted or removed.
                        control.MouseDown += delegate { SelectRow(controlRow); };
                        control.Enter += delegate { SelectRow(controlRow); };
                        Controls.Add(control);
                    }
                    int nControlWidth = !m_bAutoSizeControls && control is Label ? control.PreferredSize.Width : nWidth;
                    // Centres the control vertically: row top 20, row height 27, control height 23
                    // gives y = 22.
                    control.SetBounds(x, rectRow.Top + (rectRow.Height - control.Height) / 2, nControlWidth, control.Height);
                    // Rows scrolled outside the client area hide their controls.
                    control.Visible = rectRow.Bottom > 0 && rectRow.Top < ClientSize.Height;
                    x += nControlWidth + m_nSpacing;
                }
            }
        }

        private bool ContainsControl(Control _control)
        {
            foreach (object o in Items)
            {
                ListBoxControlItem item = o as ListBoxControlItem;
                if (item != null && item.Controls.Contains(_control)) return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the first row that holds the control; if no row holds it, the selection stays as
        /// it is.
        /// </summary>
        private void SelectRow(Control _control)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                ListBoxControlItem item = Items[i] as ListBoxControlItem;
                if (item != null && item.Controls.Contains(_control))
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }
        #endregion
    }
}
