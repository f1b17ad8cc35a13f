/*
 * Lets the user pick an odd kernel size, edit the weights in a grid and apply them to the active
 * picture as often as wanted without closing. Changing the size rebuilds the grid as an identity
 * kernel and discards typed values. Apply commits the cell being edited, reads Kernel, passes the
 * picture to OwnOptimizedConvolutionInt and repaints the box. Close carries the OK result, and
 * Escape presses it.
 */
using System;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// A convolution kernel of free (odd) size, typed into a grid and applied to the active
    /// picture with OwnOptimizedConvolutionInt (the sum is divided by the kernel's sum).
    /// </summary>
    public class FormCustomConvolution : Form
    {
        #region Members
        private NumericUpDown nudSize;
        private Label lbSize;
        private DataGridView dataGridView1;
        private Button cbApply;
        private Button cbClose;
        #endregion

        #region Constructors
        public FormCustomConvolution()
        {
            InitializeComponent();
            CreateKernelGrid((int)nudSize.Value);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The kernel as typed, [row, column]; empty or unreadable cells count 0.
        /// </summary>
        public int[,] Kernel
        {
            get
            {
                // The grid is square, so the row count also gives the column count.
                int nSize = dataGridView1.RowCount;
                int[,] aKernel = new int[nSize, nSize];
                for (int y = 0; y < nSize; y++)
                {
                    for (int x = 0; x < nSize; x++)
                    {
                        int nValue = 0;
                        object oValue = dataGridView1.Rows[y].Cells[x].Value;
                        // Text such as 1.5, or a blank cell, fails TryParse, which leaves nValue
                        // at 0.
                        if (oValue != null) int.TryParse(oValue.ToString(), out nValue);
                        aKernel[y, x] = nValue;
                    }
                }
                return aKernel;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A grid of the given size, all 0 except a 1 in the middle (the identity).
        /// </summary>
        private void CreateKernelGrid(int _nSize)
        {
            dataGridView1.Columns.Clear();
            for (int x = 0; x < _nSize; x++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Width = 36;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns.Add(column);
            }
            for (int y = 0; y < _nSize; y++)
            {
                object[] aRow = new object[_nSize];
                for (int x = 0; x < _nSize; x++)
                {
                    // For size 5, the 1 lands at row 2, column 2.
                    aRow[x] = x == _nSize / 2 && y == _nSize / 2 ? 1 : 0;
                }
                dataGridView1.Rows.Add(aRow);
            }
        }

        private void nudSize_ValueChanged(object sender, EventArgs e)
        {
            // Only odd sizes have a middle.
            if (nudSize.Value % 2 == 0)
            {
                // Setting Value raises ValueChanged again, and that second call rebuilds the grid,
                // so this call returns. Typing 4 becomes 5; the maximum, 15, is odd, so no even
                // value above it can be reached.
                nudSize.Value = nudSize.Value + 1;
                return;
            }
            CreateKernelGrid((int)nudSize.Value);
        }

        private void cbApply_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its text is in Value before Kernel reads it.
            dataGridView1.EndEdit();
            UnsafeBitmap bitmap = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            new OwnOptimizedConvolutionInt(Kernel).Execute(bitmap);
            bitmap.Dispose();
            // Repaints the box so the filtered pixels show.
            MainFormSingleton.ActivePictureBox.Invalidate();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.nudSize = new System.Windows.Forms.NumericUpDown();
            this.lbSize = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cbApply = new System.Windows.Forms.Button();
            this.cbClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSize
            // 
            this.lbSize.Location = new System.Drawing.Point(8, 12);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(70, 20);
            this.lbSize.Text = "Kernel size";
            // 
            // nudSize
            // 
            this.nudSize.Location = new System.Drawing.Point(80, 10);
            this.nudSize.Minimum = 1;
            this.nudSize.Maximum = 15;
            this.nudSize.Increment = 2;
            this.nudSize.Value = 3;
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new System.Drawing.Size(50, 20);
            this.nudSize.ValueChanged += new System.EventHandler(this.nudSize_ValueChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Location = new System.Drawing.Point(8, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(384, 240);
            // 
            // cbApply
            // 
            this.cbApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbApply.Location = new System.Drawing.Point(236, 288);
            this.cbApply.Name = "cbApply";
            this.cbApply.Size = new System.Drawing.Size(75, 23);
            this.cbApply.Text = "Apply";
            this.cbApply.Click += new System.EventHandler(this.cbApply_Click);
            // 
            // cbClose
            // 
            this.cbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbClose.Location = new System.Drawing.Point(317, 288);
            this.cbClose.Name = "cbClose";
            this.cbClose.Size = new System.Drawing.Size(75, 23);
            this.cbClose.Text = "Close";
            // 
            // FormCustomConvolution
            // 
            this.CancelButton = this.cbClose;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.nudSize);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.cbApply);
            this.Controls.Add(this.cbClose);
            this.Name = "FormCustomConvolution";
            this.Text = "Custom convolution";
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
