/*
 * Lets the user define a list of R, G and B byte ranges, one list row per range, and exposes them
 * as parallel arrays. Each row holds labels plus six NumericUpDown controls limited to 0–255. A
 * change in any of them rebuilds all three arrays from every row and sets the picture box to a
 * fresh copy of m_ImageOriginal from the FormFilter base. Rows are added, removed or cleared with
 * buttons, and the constructor starts with one row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LowLevelGraphics.Types.Interval;

namespace ImageRecognition2.Forms
{
    public partial class FormColorFilter : FormFilter
    {
        // Private fields
        protected ByteInterval[] m_aR = null;
        /// <summary>
        /// Together with m_aR and m_aB this stays null until the first value change; after that,
        /// index i of all three arrays comes from list row i.
        /// </summary>
        protected ByteInterval[] m_aG = null;
        protected ByteInterval[] m_aB = null;
        private ComboBox comboBox1;
        private Label lbColorSpace;
        private Button cbClear;
        private Button cbDeleteRange;
        private CustomControls.CustomControlListBox customControlListBox1;
        private Button cbAddRange;



        public FormColorFilter()
        {
            // Must run first, because the combo box and list box filled below are created here.
            InitializeComponent();

            // Fill color spaces combobox
            foreach (var cs in LowLevelGraphics.Definitions.ColorSpaces)
                comboBox1.Items.Add(new ColorSpaceItem(cs));

            InsertListBoxItem();
                
          
        }

        /// <summary>
        /// The row layout is label, min, max for each channel in R, G, B order;
        /// CreateRangeIntervals reads the six up-downs by position, so reordering them here changes
        /// which channel each value lands in.
        /// </summary>
        void InsertListBoxItem()
        {
            Label lbR = new Label();
            Label lbG = new Label();
            Label lbB = new Label();

            lbR.Text = "R-Int.";
            lbR.AutoSize = true;
            lbG.Text = "G-Int.";
            lbG.AutoSize = true;
            lbB.Text = "B-Int.";
            lbB.AutoSize = true;

            // Store Controls in one ListBoxItem
            customControlListBox1.Items.Add(
                new CustomControls.ListBoxControlItem(
                    new Control[]
                    {
                        lbR,
                        CreateNumericUpDown(),
                        CreateNumericUpDown(),
                        lbG,
                        CreateNumericUpDown(),
                        CreateNumericUpDown(),
                        lbB,
                        CreateNumericUpDown(),
                        CreateNumericUpDown()
                    }));
        }

        NumericUpDown CreateNumericUpDown()
        {
            return CreateNumericUpDown(0, 255);
        }

        /// <summary>
        /// The handler is attached only after Minimum and Maximum are set, so building a row raises
        /// no ValueChanged call.
        /// </summary>
        NumericUpDown CreateNumericUpDown(int _nMin, int _nMax)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = _nMin;
            nud.Maximum = _nMax;
            nud.ValueChanged += nud_ValueChanged;

            return nud;
        }

        /// <summary>
        /// Every change rebuilds the intervals of all rows, not just the edited one.
        /// </summary>
        void nud_ValueChanged(object sender, EventArgs e)
        {
            // Work with intervals
            CreateRangeIntervals();

            Bitmap preview = (Bitmap)m_ImageOriginal.Clone();
            pictureBox1.BackgroundImage = preview;
        }

        /// <summary>
        /// Returns the array from the latest CreateRangeIntervals call; each call allocates new
        /// arrays, so a reference held earlier does not follow later edits.
        /// </summary>
        public ByteInterval[] R
        {
            get { return m_aR; }
        }

        public ByteInterval[] G
        {
            get { return m_aG; }
        }

        public ByteInterval[] B
        {
            get { return m_aB; }
        }

        private void addRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Add a new list box item
            InsertListBoxItem();
        }

        private void cbAddRange_Click(object sender, EventArgs e)
        {
            // Add a new list box item
            InsertListBoxItem();
        }

        private void cbDeleteRange_Click(object sender, EventArgs e)
        {
            RemoveItem();
        }

        /// <summary>
        /// Only the rows are removed; R, G and B keep their last arrays until an up-down in a new
        /// row changes.
        /// </summary>
        private void cbClear_Click(object sender, EventArgs e)
        {
            customControlListBox1.Items.Clear();
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clear listbox
            customControlListBox1.Items.Clear();
        }

        /// <summary>
        /// Does nothing when no row is selected or the selection is not a ListBoxControlItem.
        /// </summary>
        void RemoveItem()
        {
            var selectedItem = customControlListBox1.SelectedItem as CustomControls.ListBoxControlItem;

            if (selectedItem != null)
                customControlListBox1.Items.Remove(selectedItem);
        }


        /// <summary>
        /// Example: with two rows, the second set to R 10 and 200, all three arrays get length 2
        /// and m_aR[1] is built from 10 and 200. An empty list gives zero-length arrays. Each row
        /// needs at least six NumericUpDowns, as rows from InsertListBoxItem have; the byte casts
        /// stay in range because CreateNumericUpDown limits values to 0–255.
        /// </summary>
        protected void CreateRangeIntervals()
        {
            int nNumControlItems = customControlListBox1.Items.Count;

            m_aR = new ByteInterval[nNumControlItems];
            m_aG = new ByteInterval[nNumControlItems];
            m_aB = new ByteInterval[nNumControlItems];

            int nCurrentIndex = 0;

            foreach (CustomControls.ListBoxControlItem item in customControlListBox1.Items)
            {
                // Get all numeric up downs (ignore labels)
                List<NumericUpDown> numericItems = new List<NumericUpDown>();


                foreach (Control itemControl in item.Controls)
                {
                    // Skip labels
                    NumericUpDown nud = itemControl as NumericUpDown;

                    if (nud == null)
                        continue;

                    // Add to final list
                    numericItems.Add(nud);
                }

                // Create intervals for each range control
                m_aR[nCurrentIndex] = new ByteInterval((byte)numericItems[0].Value, (byte)numericItems[1].Value);
                m_aG[nCurrentIndex] = new ByteInterval((byte)numericItems[2].Value, (byte)numericItems[3].Value);
                m_aB[nCurrentIndex] = new ByteInterval((byte)numericItems[4].Value, (byte)numericItems[5].Value);

                nCurrentIndex++;
            }
        }
    }
}
