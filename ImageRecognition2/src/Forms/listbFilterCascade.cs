using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics.Filter;
using LowLevelGraphics.Extractors;

namespace ImageRecognition2.Forms {
    /// <summary>
    /// Crop dialog that takes its rectangle from the coordinate fields or from the filter cascade
    /// in listBox1.
    /// </summary>
    public class listbFilterCascade : FormFilter {
        private System.ComponentModel.IContainer components = null;

        public listbFilterCascade() {
            InitializeComponent();

            this.Shown += new System.EventHandler(this.FormCrop_Shown);
        }

        private void FormCrop_Shown(object sender, EventArgs e) {
            // A clone is kept so that later drawing does not touch the image shown in the active
            // picture box.
            m_ImageOriginal = (Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone();
        }

        protected void Crop() {
            Rectangle rect = Rectangle.Empty;

            if(chkbAutomatic.Checked) {
                rect = AutoCrop();
            }
            else {
                rect = ManualCrop(rect);
            }

            if(chkbPreview.Checked) {
                // The preview is drawn on a clone of the stored original, so m_ImageOriginal
                // itself stays unmarked; the clone is shown in the dialog's picture box.
                Bitmap preview = (Bitmap)m_ImageOriginal.Clone();
                Graphics graphics = Graphics.FromImage(preview);
                graphics.DrawRectangle(Pens.Red, rect);
                pictureBox1.BackgroundImage = preview;
            }
        }


        protected Rectangle ManualCrop(Rectangle rect) {
            // Without preview, the coordinate fields are not read and the incoming rectangle is
            // returned unchanged, which is Rectangle.Empty when called from Crop.
            if(chkbPreview.Checked) {
                // NumericUpDown values are decimals; the cast truncates toward zero, so 12.7
                // becomes 12.
                int xStart = (int)nudXStart.Value;
                int yStart = (int)nudYStart.Value;
                int xEnd = (int)nudXEnd.Value;
                int yEnd = (int)nudYEnd.Value;

                // FromLTRB takes end coordinates, not a size: a start of (10, 20) and an end of
                // (110, 70) give a 100 x 50 rectangle.
                rect = Rectangle.FromLTRB(xStart, yStart, xEnd, yEnd);

                // Like Crop, this draws on a clone, so m_ImageOriginal stays unmarked after the
                // preview.
                Graphics graphics = Graphics.FromImage((Bitmap)m_ImageOriginal.Clone());
                graphics.DrawRectangle(Pens.Red, rect);
            }

            return rect;
        }

        protected Rectangle AutoCrop() {

            List<IFilter> filters = new List<IFilter>();
            // Filters are passed in list box order, so the order of the items sets the order of
            // the cascade.
            foreach (IFilter item in listBox1.Items) {
                filters.Add(item);
            }

            AutoCrop crop = new AutoCrop(filters);
            if(chkbPreview.Checked)
                crop.DrawRectangle = true;

            return crop.CropRectangle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbYEnd = new System.Windows.Forms.Label();
            this.lbXEnd = new System.Windows.Forms.Label();
            this.lbYStart = new System.Windows.Forms.Label();
            this.lbXStart = new System.Windows.Forms.Label();
            this.nudYEnd = new System.Windows.Forms.NumericUpDown();
            this.nudYStart = new System.Windows.Forms.NumericUpDown();
            this.nudXEnd = new System.Windows.Forms.NumericUpDown();
            this.nudXStart = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radRightBottom = new System.Windows.Forms.RadioButton();
            this.radRightMiddle = new System.Windows.Forms.RadioButton();
            this.radRightTop = new System.Windows.Forms.RadioButton();
            this.radMiddleBottom = new System.Windows.Forms.RadioButton();
            this.radMiddleMiddle = new System.Windows.Forms.RadioButton();
            this.radMiddleTop = new System.Windows.Forms.RadioButton();
            this.radLeftBottom = new System.Windows.Forms.RadioButton();
            this.radLeftMiddle = new System.Windows.Forms.RadioButton();
            this.radLeftTop = new System.Windows.Forms.RadioButton();
            this.groupbAutomatic = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.lbTolerance = new System.Windows.Forms.Label();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.chkbAutomatic = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXStart)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupbAutomatic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            this.SuspendLayout();
            // 
            // trackbZoomSlider
            // 
            this.trackbZoomSlider.Location = new System.Drawing.Point(73, 93);
            // 
            // chkbPreview
            // 
            this.chkbPreview.Location = new System.Drawing.Point(286, 12);
            // 
            // cbCancel
            // 
            this.cbCancel.Location = new System.Drawing.Point(287, 64);
            // 
            // cbOK
            // 
            this.cbOK.Location = new System.Drawing.Point(287, 35);
            // 
            // lbAmount
            // 
            this.lbAmount.Location = new System.Drawing.Point(36, 97);
            this.lbAmount.Visible = false;
            // 
            // tbAmount
            // 
            this.tbAmount.Location = new System.Drawing.Point(198, 97);
            this.tbAmount.Visible = false;
            // 
            // cb100Percent
            // 
            this.cb100Percent.Location = new System.Drawing.Point(141, 97);
            // 
            // trackbAmount
            // 
            this.trackbAmount.Location = new System.Drawing.Point(25, 115);
            this.trackbAmount.Size = new System.Drawing.Size(266, 29);
            this.trackbAmount.Visible = false;
            //
            // pictureBox1
            //             
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Size = new System.Drawing.Size(263, 75);

            this.groupBox1.Controls.Add(this.lbYEnd);
            this.groupBox1.Controls.Add(this.lbXEnd);
            this.groupBox1.Controls.Add(this.lbYStart);
            this.groupBox1.Controls.Add(this.lbXStart);
            this.groupBox1.Controls.Add(this.nudYEnd);
            this.groupBox1.Controls.Add(this.nudYStart);
            this.groupBox1.Controls.Add(this.nudXEnd);
            this.groupBox1.Controls.Add(this.nudXStart);
            this.groupBox1.Location = new System.Drawing.Point(13, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 93);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dimension";
            // 
            // lbYEnd
            // 
            this.lbYEnd.AutoSize = true;
            this.lbYEnd.Location = new System.Drawing.Point(133, 56);
            this.lbYEnd.Name = "lbYEnd";
            this.lbYEnd.Size = new System.Drawing.Size(36, 13);
            this.lbYEnd.TabIndex = 1;
            this.lbYEnd.Text = "Y End";
            // 
            // lbXEnd
            // 
            this.lbXEnd.AutoSize = true;
            this.lbXEnd.Location = new System.Drawing.Point(133, 32);
            this.lbXEnd.Name = "lbXEnd";
            this.lbXEnd.Size = new System.Drawing.Size(36, 13);
            this.lbXEnd.TabIndex = 1;
            this.lbXEnd.Text = "X End";
            // 
            // lbYStart
            // 
            this.lbYStart.AutoSize = true;
            this.lbYStart.Location = new System.Drawing.Point(-1, 56);
            this.lbYStart.Name = "lbYStart";
            this.lbYStart.Size = new System.Drawing.Size(39, 13);
            this.lbYStart.TabIndex = 1;
            this.lbYStart.Text = "Y Start";
            // 
            // lbXStart
            // 
            this.lbXStart.AutoSize = true;
            this.lbXStart.Location = new System.Drawing.Point(-1, 32);
            this.lbXStart.Name = "lbXStart";
            this.lbXStart.Size = new System.Drawing.Size(39, 13);
            this.lbXStart.TabIndex = 1;
            this.lbXStart.Text = "X Start";
            // 
            // nudYEnd
            // 
            this.nudYEnd.Location = new System.Drawing.Point(174, 56);
            this.nudYEnd.Name = "nudYEnd";
            this.nudYEnd.Size = new System.Drawing.Size(82, 20);
            this.nudYEnd.TabIndex = 0;
            // 
            // nudYStart
            // 
            this.nudYStart.Location = new System.Drawing.Point(40, 56);
            this.nudYStart.Name = "nudYStart";
            this.nudYStart.Size = new System.Drawing.Size(82, 20);
            this.nudYStart.TabIndex = 0;
            // 
            // nudXEnd
            // 
            this.nudXEnd.Location = new System.Drawing.Point(174, 30);
            this.nudXEnd.Name = "nudXEnd";
            this.nudXEnd.Size = new System.Drawing.Size(82, 20);
            this.nudXEnd.TabIndex = 0;
            // 
            // nudXStart
            // 
            this.nudXStart.Location = new System.Drawing.Point(40, 30);
            this.nudXStart.Name = "nudXStart";
            this.nudXStart.Size = new System.Drawing.Size(82, 20);
            this.nudXStart.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radRightBottom);
            this.groupBox2.Controls.Add(this.radRightMiddle);
            this.groupBox2.Controls.Add(this.radRightTop);
            this.groupBox2.Controls.Add(this.radMiddleBottom);
            this.groupBox2.Controls.Add(this.radMiddleMiddle);
            this.groupBox2.Controls.Add(this.radMiddleTop);
            this.groupBox2.Controls.Add(this.radLeftBottom);
            this.groupBox2.Controls.Add(this.radLeftMiddle);
            this.groupBox2.Controls.Add(this.radLeftTop);
            this.groupBox2.Location = new System.Drawing.Point(12, 249);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(262, 85);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Alignment";
            // 
            // radRightBottom
            // 
            this.radRightBottom.AutoSize = true;
            this.radRightBottom.Location = new System.Drawing.Point(137, 57);
            this.radRightBottom.Name = "radRightBottom";
            this.radRightBottom.Size = new System.Drawing.Size(14, 13);
            this.radRightBottom.TabIndex = 0;
            this.radRightBottom.UseVisualStyleBackColor = true;
            // 
            // radRightMiddle
            // 
            this.radRightMiddle.AutoSize = true;
            this.radRightMiddle.Location = new System.Drawing.Point(137, 38);
            this.radRightMiddle.Name = "radRightMiddle";
            this.radRightMiddle.Size = new System.Drawing.Size(14, 13);
            this.radRightMiddle.TabIndex = 0;
            this.radRightMiddle.UseVisualStyleBackColor = true;
            // 
            // radRightTop
            // 
            this.radRightTop.AutoSize = true;
            this.radRightTop.Location = new System.Drawing.Point(137, 19);
            this.radRightTop.Name = "radRightTop";
            this.radRightTop.Size = new System.Drawing.Size(14, 13);
            this.radRightTop.TabIndex = 0;
            this.radRightTop.UseVisualStyleBackColor = true;
            // 
            // radMiddleBottom
            // 
            this.radMiddleBottom.AutoSize = true;
            this.radMiddleBottom.Location = new System.Drawing.Point(99, 57);
            this.radMiddleBottom.Name = "radMiddleBottom";
            this.radMiddleBottom.Size = new System.Drawing.Size(14, 13);
            this.radMiddleBottom.TabIndex = 0;
            this.radMiddleBottom.UseVisualStyleBackColor = true;
            // 
            // radMiddleMiddle
            // 
            this.radMiddleMiddle.AutoSize = true;
            this.radMiddleMiddle.Location = new System.Drawing.Point(99, 38);
            this.radMiddleMiddle.Name = "radMiddleMiddle";
            this.radMiddleMiddle.Size = new System.Drawing.Size(14, 13);
            this.radMiddleMiddle.TabIndex = 0;
            this.radMiddleMiddle.UseVisualStyleBackColor = true;
            // 
            // radMiddleTop
            // 
            this.radMiddleTop.AutoSize = true;
            this.radMiddleTop.Location = new System.Drawing.Point(99, 19);
            this.radMiddleTop.Name = "radMiddleTop";
            this.radMiddleTop.Size = new System.Drawing.Size(14, 13);
            this.radMiddleTop.TabIndex = 0;
            this.radMiddleTop.UseVisualStyleBackColor = true;
            // 
            // radLeftBottom
            // 
            this.radLeftBottom.AutoSize = true;
            this.radLeftBottom.Location = new System.Drawing.Point(61, 57);
            this.radLeftBottom.Name = "radLeftBottom";
            this.radLeftBottom.Size = new System.Drawing.Size(14, 13);
            this.radLeftBottom.TabIndex = 0;
            this.radLeftBottom.UseVisualStyleBackColor = true;
            // 
            // radLeftMiddle
            // 
            this.radLeftMiddle.AutoSize = true;
            this.radLeftMiddle.Location = new System.Drawing.Point(61, 38);
            this.radLeftMiddle.Name = "radLeftMiddle";
            this.radLeftMiddle.Size = new System.Drawing.Size(14, 13);
            this.radLeftMiddle.TabIndex = 0;
            this.radLeftMiddle.UseVisualStyleBackColor = true;
            // 
            // radLeftTop
            // 
            this.radLeftTop.AutoSize = true;
            this.radLeftTop.Checked = true;
            this.radLeftTop.Location = new System.Drawing.Point(61, 19);
            this.radLeftTop.Name = "radLeftTop";
            this.radLeftTop.Size = new System.Drawing.Size(14, 13);
            this.radLeftTop.TabIndex = 0;
            this.radLeftTop.TabStop = true;
            this.radLeftTop.UseVisualStyleBackColor = true;
            // 
            // groupbAutomatic
            // 
            this.groupbAutomatic.Controls.Add(this.label1);
            this.groupbAutomatic.Controls.Add(this.listBox1);
            this.groupbAutomatic.Controls.Add(this.lbTolerance);
            this.groupbAutomatic.Controls.Add(this.numericUpDown5);
            this.groupbAutomatic.Controls.Add(this.chkbAutomatic);
            this.groupbAutomatic.Location = new System.Drawing.Point(15, 340);
            this.groupbAutomatic.Name = "groupbAutomatic";
            this.groupbAutomatic.Size = new System.Drawing.Size(259, 100);
            this.groupbAutomatic.TabIndex = 18;
            this.groupbAutomatic.TabStop = false;
            this.groupbAutomatic.Text = "Automatic";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filter Cascade";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(96, 45);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(137, 43);
            this.listBox1.TabIndex = 3;
            // 
            // lbTolerance
            // 
            this.lbTolerance.AutoSize = true;
            this.lbTolerance.Location = new System.Drawing.Point(93, 21);
            this.lbTolerance.Name = "lbTolerance";
            this.lbTolerance.Size = new System.Drawing.Size(55, 13);
            this.lbTolerance.TabIndex = 2;
            this.lbTolerance.Text = "Tolerance";
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.Location = new System.Drawing.Point(151, 19);
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(82, 20);
            this.numericUpDown5.TabIndex = 1;
            // 
            // chkbAutomatic
            // 
            this.chkbAutomatic.AutoSize = true;
            this.chkbAutomatic.Location = new System.Drawing.Point(10, 19);
            this.chkbAutomatic.Name = "chkbAutomatic";
            this.chkbAutomatic.Size = new System.Drawing.Size(73, 17);
            this.chkbAutomatic.TabIndex = 0;
            this.chkbAutomatic.Text = "Automatic";
            this.chkbAutomatic.UseVisualStyleBackColor = true;
            // 
            // listbFilterCascade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 477);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupbAutomatic);
            this.Name = "listbFilterCascade";
            this.Text = "Crop";
            this.Controls.SetChildIndex(this.trackbZoomSlider, 0);
            this.Controls.SetChildIndex(this.trackbAmount, 0);
            this.Controls.SetChildIndex(this.lbAmount, 0);
            this.Controls.SetChildIndex(this.groupbAutomatic, 0);
            this.Controls.SetChildIndex(this.tbAmount, 0);
            this.Controls.SetChildIndex(this.cb100Percent, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.cbOK, 0);
            this.Controls.SetChildIndex(this.cbCancel, 0);
            this.Controls.SetChildIndex(this.chkbPreview, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXStart)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupbAutomatic.ResumeLayout(false);
            this.groupbAutomatic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbYEnd;
        private System.Windows.Forms.Label lbXEnd;
        private System.Windows.Forms.Label lbYStart;
        private System.Windows.Forms.Label lbXStart;
        private System.Windows.Forms.NumericUpDown nudYEnd;
        private System.Windows.Forms.NumericUpDown nudYStart;
        private System.Windows.Forms.NumericUpDown nudXEnd;
        private System.Windows.Forms.NumericUpDown nudXStart;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radRightBottom;
        private System.Windows.Forms.RadioButton radRightMiddle;
        private System.Windows.Forms.RadioButton radRightTop;
        private System.Windows.Forms.RadioButton radMiddleBottom;
        private System.Windows.Forms.RadioButton radMiddleMiddle;
        private System.Windows.Forms.RadioButton radMiddleTop;
        private System.Windows.Forms.RadioButton radLeftBottom;
        private System.Windows.Forms.RadioButton radLeftMiddle;
        private System.Windows.Forms.RadioButton radLeftTop;
        private System.Windows.Forms.GroupBox groupbAutomatic;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label lbTolerance;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.CheckBox chkbAutomatic;
    }
}
