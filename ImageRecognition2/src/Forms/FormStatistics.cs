/*
 * The constructor copies the picture into an UnsafeBitmap and scans every pixel once. For each
 * channel it keeps the minimum, maximum, sum and sum of squares, and it collects the set of RGB
 * values. It then disposes the copy and fills the list with a row for each channel, followed by
 * Pixels and Colors rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics;

namespace ImageRecognition2.Forms
{
    /// <summary>
    /// Shows per-channel minimum, maximum, mean and standard deviation of a picture, its pixel
    /// count and its number of distinct colours (Analysis > Image statistics).
    /// </summary>
    public class FormStatistics : Form
    {
        #region Members
        private ListView listView1;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderMin;
        private ColumnHeader columnHeaderMax;
        private ColumnHeader columnHeaderMean;
        private ColumnHeader columnHeaderStdDev;
        #endregion

        #region Constructors
        public FormStatistics(Image _image)
        {
            InitializeComponent();

            // A copy is read, so the shown picture is not locked meanwhile.
            UnsafeBitmap bitmap = new UnsafeBitmap(new Bitmap(_image));
            int nWidth = bitmap.Width;
            int nHeight = bitmap.Height;
            // The product is taken as long so that a large picture cannot overflow int.
            long nPixelCount = (long)nWidth * nHeight;
            // Minimums start at 255 and maximums at 0, so the first pixel replaces both.
            int[] aMin = { 255, 255, 255 };
            int[] aMax = { 0, 0, 0 };
            double[] aSum = new double[3];
            double[] aSumSquares = new double[3];
            HashSet<int> aColor = new HashSet<int>();
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    Color color = bitmap.GetPixel(x, y);
                    int[] aValue = { color.R, color.G, color.B };
                    for (int i = 0; i < 3; i++)
                    {
                        aMin[i] = Math.Min(aMin[i], aValue[i]);
                        aMax[i] = Math.Max(aMax[i], aValue[i]);
                        aSum[i] += aValue[i];
                        // The square of a channel value, at most 65025, fits in int before it is
                        // added to the double total.
                        aSumSquares[i] += aValue[i] * aValue[i];
                    }
                    // Masking off alpha makes pixels that differ only in alpha count as one
                    // colour.
                    aColor.Add(color.ToArgb() & 0xFFFFFF);
                }
            }
            bitmap.Dispose();

            string[] aChannel = { "Red", "Green", "Blue" };
            for (int i = 0; i < 3; i++)
            {
                double dMean = aSum[i] / nPixelCount;
                // Population standard deviation computed as sqrt(E[x²] − mean²); Math.Max clamps a
                // small negative difference from rounding. Values 0 and 255 give mean 127.5 and
                // deviation 127.5.
                double dStdDev = Math.Sqrt(Math.Max(0, aSumSquares[i] / nPixelCount - dMean * dMean));
                listView1.Items.Add(new ListViewItem(new string[] { aChannel[i], aMin[i].ToString(), aMax[i].ToString(), dMean.ToString("0.00"), dStdDev.ToString("0.00") }));
            }
            // Only two cells are filled, so the Min through Std. deviation columns stay empty for
            // this row.
            listView1.Items.Add(new ListViewItem(new string[] { "Pixels", nPixelCount.ToString() }));
            listView1.Items.Add(new ListViewItem(new string[] { "Colors", aColor.Count.ToString() }));
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMax = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMean = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStdDev = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderMin,
            this.columnHeaderMax,
            this.columnHeaderMean,
            this.columnHeaderStdDev});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // column headers
            // 
            this.columnHeaderName.Text = "Channel";
            this.columnHeaderName.Width = 70;
            this.columnHeaderMin.Text = "Min";
            this.columnHeaderMin.Width = 50;
            this.columnHeaderMax.Text = "Max";
            this.columnHeaderMax.Width = 50;
            this.columnHeaderMean.Text = "Mean";
            this.columnHeaderMean.Width = 70;
            this.columnHeaderStdDev.Text = "Std. deviation";
            this.columnHeaderStdDev.Width = 90;
            // 
            // FormStatistics
            // 
            this.ClientSize = new System.Drawing.Size(350, 160);
            this.Controls.Add(this.listView1);
            this.Name = "FormStatistics";
            this.Text = "Image statistics";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
