namespace ImageRecognition2.Forms
{
    partial class FormColorFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lbColorSpace = new System.Windows.Forms.Label();
            this.cbClear = new System.Windows.Forms.Button();
            this.cbDeleteRange = new System.Windows.Forms.Button();
            this.customControlListBox1 = new ImageRecognition2.CustomControls.CustomControlListBox();
            this.cbAddRange = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // trackbZoomSlider
            // 
            this.trackbZoomSlider.Location = new System.Drawing.Point(348, 281);
            this.trackbZoomSlider.Margin = new System.Windows.Forms.Padding(5);
            this.trackbZoomSlider.Size = new System.Drawing.Size(83, 68);
            // 
            // chkbPreview
            // 
            this.chkbPreview.Location = new System.Drawing.Point(401, 10);
            this.chkbPreview.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cbCancel
            // 
            this.cbCancel.Location = new System.Drawing.Point(815, 503);
            this.cbCancel.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cbOK
            // 
            this.cbOK.Location = new System.Drawing.Point(707, 503);
            this.cbOK.Margin = new System.Windows.Forms.Padding(5);
            // 
            // lbAmount
            // 
            this.lbAmount.Location = new System.Drawing.Point(35, 464);
            this.lbAmount.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // tbAmount
            // 
            this.tbAmount.Location = new System.Drawing.Point(384, 464);
            this.tbAmount.Margin = new System.Windows.Forms.Padding(5);
            this.tbAmount.Visible = false;
            // 
            // cb100Percent
            // 
            this.cb100Percent.Location = new System.Drawing.Point(439, 281);
            this.cb100Percent.Margin = new System.Windows.Forms.Padding(5);
            // 
            // trackbAmount
            // 
            this.trackbAmount.Location = new System.Drawing.Point(20, 476);
            this.trackbAmount.Margin = new System.Windows.Forms.Padding(5);
            this.trackbAmount.Size = new System.Drawing.Size(619, 55);
            this.trackbAmount.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(16, 68);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(5);
            this.pictureBox1.Size = new System.Drawing.Size(871, 206);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(123, 34);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(377, 24);
            this.comboBox1.TabIndex = 0;
            // 
            // lbColorSpace
            // 
            this.lbColorSpace.AutoSize = true;
            this.lbColorSpace.Location = new System.Drawing.Point(16, 34);
            this.lbColorSpace.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColorSpace.Name = "lbColorSpace";
            this.lbColorSpace.Size = new System.Drawing.Size(85, 17);
            this.lbColorSpace.TabIndex = 1;
            this.lbColorSpace.Text = "Color Space";
            // 
            // cbClear
            // 
            this.cbClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClear.AutoSize = true;
            this.cbClear.Location = new System.Drawing.Point(836, 407);
            this.cbClear.Margin = new System.Windows.Forms.Padding(4);
            this.cbClear.Name = "cbClear";
            this.cbClear.Size = new System.Drawing.Size(51, 28);
            this.cbClear.TabIndex = 20;
            this.cbClear.Text = "CLR";
            this.cbClear.UseVisualStyleBackColor = true;
            this.cbClear.Click += new System.EventHandler(this.cbClear_Click);
            // 
            // cbDeleteRange
            // 
            this.cbDeleteRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDeleteRange.AutoSize = true;
            this.cbDeleteRange.Location = new System.Drawing.Point(836, 372);
            this.cbDeleteRange.Margin = new System.Windows.Forms.Padding(4);
            this.cbDeleteRange.Name = "cbDeleteRange";
            this.cbDeleteRange.Size = new System.Drawing.Size(35, 28);
            this.cbDeleteRange.TabIndex = 19;
            this.cbDeleteRange.Text = "-";
            this.cbDeleteRange.UseVisualStyleBackColor = true;
            this.cbDeleteRange.Click += new System.EventHandler(this.cbDeleteRange_Click);
            // 
            // customControlListBox1
            // 
            this.customControlListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.customControlListBox1.AutoSizeControls = false;
            this.customControlListBox1.BackColor = System.Drawing.SystemColors.Control;
            this.customControlListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.customControlListBox1.FormattingEnabled = true;
            this.customControlListBox1.Location = new System.Drawing.Point(16, 336);
            this.customControlListBox1.Margin = new System.Windows.Forms.Padding(4);
            this.customControlListBox1.Name = "customControlListBox1";
            this.customControlListBox1.Size = new System.Drawing.Size(789, 84);
            this.customControlListBox1.TabIndex = 17;
            // 
            // cbAddRange
            // 
            this.cbAddRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAddRange.AutoSize = true;
            this.cbAddRange.Location = new System.Drawing.Point(836, 336);
            this.cbAddRange.Margin = new System.Windows.Forms.Padding(4);
            this.cbAddRange.Name = "cbAddRange";
            this.cbAddRange.Size = new System.Drawing.Size(35, 28);
            this.cbAddRange.TabIndex = 18;
            this.cbAddRange.Text = "+";
            this.cbAddRange.UseVisualStyleBackColor = true;
            this.cbAddRange.Click += new System.EventHandler(this.cbAddRange_Click);
            // 
            // FormColorFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 546);
            this.Controls.Add(this.cbClear);
            this.Controls.Add(this.cbDeleteRange);
            this.Controls.Add(this.customControlListBox1);
            this.Controls.Add(this.cbAddRange);
            this.Controls.Add(this.lbColorSpace);
            this.Controls.Add(this.comboBox1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormColorFilter";
            this.Text = "Color Filter";
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.lbColorSpace, 0);
            this.Controls.SetChildIndex(this.cbAddRange, 0);
            this.Controls.SetChildIndex(this.customControlListBox1, 0);
            this.Controls.SetChildIndex(this.cbDeleteRange, 0);
            this.Controls.SetChildIndex(this.cbClear, 0);
            this.Controls.SetChildIndex(this.trackbAmount, 0);
            this.Controls.SetChildIndex(this.lbAmount, 0);
            this.Controls.SetChildIndex(this.tbAmount, 0);
            this.Controls.SetChildIndex(this.trackbZoomSlider, 0);
            this.Controls.SetChildIndex(this.cbOK, 0);
            this.Controls.SetChildIndex(this.cbCancel, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.cb100Percent, 0);
            this.Controls.SetChildIndex(this.chkbPreview, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
