/*
 * Lets the user define a list of RGB ranges and shows a live preview of the
 * SingleLayerMultiThreshold filter built from them. Each list row holds six NumericUpDown
 * controls: a lower and upper bound for R, G and B. Every value change, and the OK button, calls
 * CreateRangeIntervals. That rebuilds the three interval arrays from the rows, in list order, and
 * the arrays are exposed through R, G and B. Rows are added, removed or cleared through the
 * buttons and the context menu.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using ImageRecognition2.CustomControls;
using System.Collections.Generic;
using LowLevelGraphics.Types.Interval;


namespace ImageRecognition2.Forms
{
    public partial class FormSingleLayerMultipleThreshold : FormFilter
    {
        #region Konstruktoren und Dekonstruktoren

        public FormSingleLayerMultipleThreshold()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base receives 0 and 255 as bounds, and the form starts with one row so the user has
        /// a range to edit.
        /// </summary>
        public FormSingleLayerMultipleThreshold(Bitmap _bitmap) : base(_bitmap, 0, 255)
        {
            InitializeComponent();

            customControlListBox1.AutoSizeControls = true;

            InsertListBoxItem();

            // Builds the intervals once more on OK, so R, G and B hold the final values even if no
            // spinner was changed.
            cbOK.Click += (sender, e) =>
            {
                CreateRangeIntervals();
            };
        }

        #endregion

        #region Schnittstelle

        /// <summary>
        /// Arrays are replaced, not resized, so their length always equals the current row count;
        /// after a clear they are empty.
        /// </summary>
        protected void CreateRangeIntervals()
        {
            int nItemCount = customControlListBox1.Items.Count;
            m_aR = new ByteInterval[nItemCount];
            m_aG = new ByteInterval[nItemCount];
            m_aB = new ByteInterval[nItemCount];

            int i = 0;

            foreach (ListBoxControlItem item in customControlListBox1.Items)
            {
                List<NumericUpDown> listNud = new List<NumericUpDown>();

                // Labels are skipped, so listNud keeps only the six spinners in the order
                // InsertListBoxItem adds them.
                foreach (Control control in item.Controls)
                {
                    if (!(control is NumericUpDown))
                        continue;

                    listNud.Add(control as NumericUpDown);
                }

                // Index pairs 0/1, 2/3 and 4/5 are lower and upper bounds; spinners limited to
                // 0..255 make the byte casts lossless.
                m_aR[i] = new ByteInterval((byte) listNud[0].Value, (byte) listNud[1].Value);
                m_aG[i] = new ByteInterval((byte) listNud[2].Value, (byte) listNud[3].Value);
                m_aB[i] = new ByteInterval((byte) listNud[4].Value, (byte) listNud[5].Value);

                i++;
            }
        }

        private void InsertListBoxItem()
        {
            Label labelR = new Label();
                  labelR.Name = "LabelRInterval";
                  labelR.Text = "R-Int.";
                  labelR.AutoSize = true;

            Label labelG = new Label();
                  labelG.Name = "LabelGInterval";
                  labelG.Text = "G-Int.";
                  labelG.AutoSize = true;

            Label labelB = new Label();
                  labelB.Name = "LabelBInterval";
                  labelB.Text = "B-Int.";
                  labelB.AutoSize = true;

            // The control order here fixes which spinner CreateRangeIntervals reads for each
            // channel bound.
            customControlListBox1.Items.Add(new ListBoxControlItem(new Control[]
            {
                labelR, CreateNumericUpDown(), CreateNumericUpDown(),
                labelG, CreateNumericUpDown(), CreateNumericUpDown(),
                labelB, CreateNumericUpDown(), CreateNumericUpDown()
            }));
        }

        /// <summary>
        /// Default range 0..255 matches one colour channel byte.
        /// </summary>
        private NumericUpDown CreateNumericUpDown()
        {
            return CreateNumericUpDown(0, 255);
        }

        private NumericUpDown CreateNumericUpDown(int _nMin, int _nMax)
        {
            NumericUpDown obj = new NumericUpDown();
            obj.Minimum = _nMin;
            obj.Maximum = _nMax;
            obj.ValueChanged += new EventHandler(nud_ValueChanged);

            return obj;
        }

        /// <summary>
        /// Each change rebuilds all intervals and refilters a fresh clone, so the preview never
        /// builds on an earlier result.
        /// </summary>
        private void nud_ValueChanged(object sender, EventArgs e)
        {
            CreateRangeIntervals();
            // Only the clone goes to the filter, which leaves m_ImageOriginal unchanged; the
            // object Execute returns is disposed and the clone is shown.
            Bitmap bmpTmp = (Bitmap) m_ImageOriginal.Clone();

            ((BaseImageFilter) new SingleLayerMultiThreshold(R, G, B)).Execute((UnsafeBitmap) bmpTmp).Dispose();
            pictureBox1.BackgroundImage = bmpTmp;
        }

        #endregion

        #region Eigenschaften


        /// <summary>
        /// Null until CreateRangeIntervals has run at least once.
        /// </summary>
        public ByteInterval[] R
        {
            get
            {
                return m_aR;
            }
        }

        public ByteInterval[] G
        {
            get
            {
                return m_aG;
            }
        }

        public ByteInterval[] B
        {
            get
            {
                return m_aB;
            }
        }

        #endregion

        // Die nächsten Methoden können Sie verwenden, um Listeneinräge manuell per Buttons oder dem ContextMenuStrip hinzuzufügen 
        #region Menu -und Button-Ereignisse

        private void addRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertListBoxItem();
        }

        private void cbAddRange_Click(object sender, EventArgs e)
        {
            InsertListBoxItem();    
        }

        private void cbDeleteRange_Click(object sender, EventArgs e)
        {
            RemoveItem();
        }

        private void cbClear_Click(object sender, EventArgs e)
        {
            customControlListBox1.Items.Clear();
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            customControlListBox1.Items.Clear();
        }

        private void deleteRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveItem();
        }

        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void RemoveItem()
        {
            ListBoxControlItem item = customControlListBox1.SelectedItem as ListBoxControlItem;

            if (item == null)
                return;

            customControlListBox1.Items.Remove(item);
        }

        #endregion
    }
}
