namespace ImageRecognition2.Forms
{
    partial class FormCalculations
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
            this.groupBoxSource1 = new System.Windows.Forms.GroupBox();
            this.lbChannel1 = new System.Windows.Forms.Label();
            this.lbLayer1 = new System.Windows.Forms.Label();
            this.chkbInvert1 = new System.Windows.Forms.CheckBox();
            this.cobChannel1 = new System.Windows.Forms.ComboBox();
            this.cobLayer1 = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbChannel2 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lbLayer2 = new System.Windows.Forms.Label();
            this.cobChannel2 = new System.Windows.Forms.ComboBox();
            this.cobLayer2 = new System.Windows.Forms.ComboBox();
            this.groupBoxBlending = new System.Windows.Forms.GroupBox();
            this.chkbMask = new System.Windows.Forms.CheckBox();
            this.tbOpacity = new System.Windows.Forms.TextBox();
            this.lbOpacity = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lbResult = new System.Windows.Forms.Label();
            this.chkbPreview = new System.Windows.Forms.CheckBox();
            this.groupBoxSource1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxBlending.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSource1
            // 
            this.groupBoxSource1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSource1.Controls.Add(this.lbChannel1);
            this.groupBoxSource1.Controls.Add(this.lbLayer1);
            this.groupBoxSource1.Controls.Add(this.chkbInvert1);
            this.groupBoxSource1.Controls.Add(this.cobChannel1);
            this.groupBoxSource1.Controls.Add(this.cobLayer1);
            this.groupBoxSource1.Location = new System.Drawing.Point(12, 21);
            this.groupBoxSource1.Name = "groupBoxSource1";
            this.groupBoxSource1.Size = new System.Drawing.Size(403, 112);
            this.groupBoxSource1.TabIndex = 0;
            this.groupBoxSource1.TabStop = false;
            this.groupBoxSource1.Text = "Source 1";
            // 
            // lbChannel1
            // 
            this.lbChannel1.AutoSize = true;
            this.lbChannel1.Location = new System.Drawing.Point(23, 73);
            this.lbChannel1.Name = "lbChannel1";
            this.lbChannel1.Size = new System.Drawing.Size(46, 13);
            this.lbChannel1.TabIndex = 4;
            this.lbChannel1.Text = "Channel";
            // 
            // lbLayer1
            // 
            this.lbLayer1.AutoSize = true;
            this.lbLayer1.Location = new System.Drawing.Point(23, 38);
            this.lbLayer1.Name = "lbLayer1";
            this.lbLayer1.Size = new System.Drawing.Size(33, 13);
            this.lbLayer1.TabIndex = 3;
            this.lbLayer1.Text = "Layer";
            // 
            // chkbInvert1
            // 
            this.chkbInvert1.AutoSize = true;
            this.chkbInvert1.Location = new System.Drawing.Point(321, 75);
            this.chkbInvert1.Name = "chkbInvert1";
            this.chkbInvert1.Size = new System.Drawing.Size(40, 14);
            this.chkbInvert1.TabIndex = 2;
            this.chkbInvert1.Text = "Invert";
            this.chkbInvert1.UseVisualStyleBackColor = true;
            // 
            // cobChannel1
            // 
            this.cobChannel1.FormattingEnabled = true;
            this.cobChannel1.Location = new System.Drawing.Point(80, 73);
            this.cobChannel1.Name = "cobChannel1";
            this.cobChannel1.Size = new System.Drawing.Size(235, 21);
            this.cobChannel1.TabIndex = 1;
            // 
            // cobLayer1
            // 
            this.cobLayer1.FormattingEnabled = true;
            this.cobLayer1.Location = new System.Drawing.Point(80, 36);
            this.cobLayer1.Name = "cobLayer1";
            this.cobLayer1.Size = new System.Drawing.Size(294, 21);
            this.cobLayer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbChannel2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.lbLayer2);
            this.groupBox1.Controls.Add(this.cobChannel2);
            this.groupBox1.Controls.Add(this.cobLayer2);
            this.groupBox1.Location = new System.Drawing.Point(12, 139);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 99);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source 2";
            // 
            // lbChannel2
            // 
            this.lbChannel2.AutoSize = true;
            this.lbChannel2.Location = new System.Drawing.Point(23, 58);
            this.lbChannel2.Name = "lbChannel2";
            this.lbChannel2.Size = new System.Drawing.Size(46, 13);
            this.lbChannel2.TabIndex = 6;
            this.lbChannel2.Text = "Channel";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(321, 60);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(40, 14);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Invert";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // lbLayer2
            // 
            this.lbLayer2.AutoSize = true;
            this.lbLayer2.Location = new System.Drawing.Point(23, 23);
            this.lbLayer2.Name = "lbLayer2";
            this.lbLayer2.Size = new System.Drawing.Size(33, 13);
            this.lbLayer2.TabIndex = 5;
            this.lbLayer2.Text = "Layer";
            // 
            // cobChannel2
            // 
            this.cobChannel2.FormattingEnabled = true;
            this.cobChannel2.Location = new System.Drawing.Point(80, 56);
            this.cobChannel2.Name = "cobChannel2";
            this.cobChannel2.Size = new System.Drawing.Size(235, 21);
            this.cobChannel2.TabIndex = 3;
            // 
            // cobLayer2
            // 
            this.cobLayer2.FormattingEnabled = true;
            this.cobLayer2.Location = new System.Drawing.Point(80, 19);
            this.cobLayer2.Name = "cobLayer2";
            this.cobLayer2.Size = new System.Drawing.Size(294, 21);
            this.cobLayer2.TabIndex = 2;
            // 
            // groupBoxBlending
            // 
            this.groupBoxBlending.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBlending.Controls.Add(this.chkbMask);
            this.groupBoxBlending.Controls.Add(this.tbOpacity);
            this.groupBoxBlending.Controls.Add(this.lbOpacity);
            this.groupBoxBlending.Controls.Add(this.comboBox2);
            this.groupBoxBlending.Location = new System.Drawing.Point(12, 244);
            this.groupBoxBlending.Name = "groupBoxBlending";
            this.groupBoxBlending.Size = new System.Drawing.Size(403, 99);
            this.groupBoxBlending.TabIndex = 7;
            this.groupBoxBlending.TabStop = false;
            this.groupBoxBlending.Text = "Blending";
            // 
            // chkbMask
            // 
            this.chkbMask.AutoSize = true;
            this.chkbMask.Location = new System.Drawing.Point(26, 56);
            this.chkbMask.Name = "chkbMask";
            this.chkbMask.Size = new System.Drawing.Size(39, 14);
            this.chkbMask.TabIndex = 7;
            this.chkbMask.Text = "Mask";
            this.chkbMask.UseVisualStyleBackColor = true;
            // 
            // tbOpacity
            // 
            this.tbOpacity.Location = new System.Drawing.Point(80, 29);
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Size = new System.Drawing.Size(40, 20);
            this.tbOpacity.TabIndex = 6;
            // 
            // lbOpacity
            // 
            this.lbOpacity.AutoSize = true;
            this.lbOpacity.Location = new System.Drawing.Point(23, 29);
            this.lbOpacity.Name = "lbOpacity";
            this.lbOpacity.Size = new System.Drawing.Size(43, 13);
            this.lbOpacity.TabIndex = 5;
            this.lbOpacity.Text = "Opacity";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(80, 0);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(145, 21);
            this.comboBox2.TabIndex = 2;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(99, 349);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(316, 21);
            this.comboBox1.TabIndex = 8;
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Location = new System.Drawing.Point(33, 352);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(37, 13);
            this.lbResult.TabIndex = 9;
            this.lbResult.Text = "Result";
            // 
            // chkbPreview
            // 
            this.chkbPreview.AutoSize = true;
            this.chkbPreview.Location = new System.Drawing.Point(12, -2);
            this.chkbPreview.Name = "chkbPreview";
            this.chkbPreview.Size = new System.Drawing.Size(64, 17);
            this.chkbPreview.TabIndex = 5;
            this.chkbPreview.Text = "Preview";
            this.chkbPreview.UseVisualStyleBackColor = true;
            // 
            // FormCalculations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 393);
            this.Controls.Add(this.chkbPreview);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.groupBoxBlending);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxSource1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormCalculations";
            this.Text = "Calculations";
            this.groupBoxSource1.ResumeLayout(false);
            this.groupBoxSource1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxBlending.ResumeLayout(false);
            this.groupBoxBlending.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
