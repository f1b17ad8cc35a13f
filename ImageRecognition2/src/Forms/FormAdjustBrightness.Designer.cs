using ImageRecognition2.Forms;

namespace ImageRecognition2.Forms {
  partial class FormAdjustBrightness {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            this.gbManual = new System.Windows.Forms.GroupBox();
            this.chkbLockSliders = new System.Windows.Forms.CheckBox();
            this.lbB = new System.Windows.Forms.Label();
            this.lbG = new System.Windows.Forms.Label();
            this.lbR = new System.Windows.Forms.Label();
            this.trackbBrightnessB = new System.Windows.Forms.TrackBar();
            this.radManual = new System.Windows.Forms.RadioButton();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.lbBrightness = new System.Windows.Forms.Label();
            this.trackbBrightnessR = new System.Windows.Forms.TrackBar();
            this.gbAutomatic = new System.Windows.Forms.GroupBox();
            this.trackbNoiseThreshold = new System.Windows.Forms.TrackBar();
            this.lbNoiseThreshold = new System.Windows.Forms.Label();
            this.nudNoiseThreshold = new System.Windows.Forms.NumericUpDown();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radAutoAdjust = new System.Windows.Forms.RadioButton();
            this.trackbBrightnessG = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessR)).BeginInit();
            this.gbAutomatic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbNoiseThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoiseThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessG)).BeginInit();
            this.SuspendLayout();
            // 
            // trackbZoomSlider
            // 
            this.trackbZoomSlider.Location = new System.Drawing.Point(97, 435);
            this.trackbZoomSlider.Margin = new System.Windows.Forms.Padding(5);
            this.trackbZoomSlider.Size = new System.Drawing.Size(83, 68);
            // 
            // chkbPreview
            // 
            this.chkbPreview.Location = new System.Drawing.Point(601, 15);
            this.chkbPreview.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cbCancel
            // 
            this.cbCancel.Location = new System.Drawing.Point(603, 79);
            this.cbCancel.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cbOK
            // 
            this.cbOK.Location = new System.Drawing.Point(603, 43);
            this.cbOK.Margin = new System.Windows.Forms.Padding(5);
            // 
            // lbAmount
            // 
            this.lbAmount.Location = new System.Drawing.Point(32, 475);
            this.lbAmount.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // tbAmount
            // 
            this.tbAmount.Location = new System.Drawing.Point(359, 475);
            this.tbAmount.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cb100Percent
            // 
            this.cb100Percent.Location = new System.Drawing.Point(188, 440);
            this.cb100Percent.Margin = new System.Windows.Forms.Padding(5);
            // 
            // trackbAmount
            // 
            this.trackbAmount.Location = new System.Drawing.Point(17, 498);
            this.trackbAmount.Margin = new System.Windows.Forms.Padding(5);
            this.trackbAmount.Size = new System.Drawing.Size(395, 36);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(5);
            this.pictureBox1.Size = new System.Drawing.Size(252, 413);
            // 
            // gbManual
            // 
            this.gbManual.Controls.Add(this.chkbLockSliders);
            this.gbManual.Controls.Add(this.lbB);
            this.gbManual.Controls.Add(this.lbG);
            this.gbManual.Controls.Add(this.lbR);
            this.gbManual.Controls.Add(this.trackbBrightnessB);
            this.gbManual.Controls.Add(this.radManual);
            this.gbManual.Controls.Add(this.nudBrightness);
            this.gbManual.Controls.Add(this.lbBrightness);
            this.gbManual.Controls.Add(this.trackbBrightnessR);
            this.gbManual.Location = new System.Drawing.Point(281, 15);
            this.gbManual.Margin = new System.Windows.Forms.Padding(4);
            this.gbManual.Name = "gbManual";
            this.gbManual.Padding = new System.Windows.Forms.Padding(4);
            this.gbManual.Size = new System.Drawing.Size(289, 206);
            this.gbManual.TabIndex = 16;
            this.gbManual.TabStop = false;
            this.gbManual.Text = "Manual";
            // 
            // chkbLockSliders
            // 
            this.chkbLockSliders.AutoSize = true;
            this.chkbLockSliders.Location = new System.Drawing.Point(183, 178);
            this.chkbLockSliders.Name = "chkbLockSliders";
            this.chkbLockSliders.Size = new System.Drawing.Size(107, 21);
            this.chkbLockSliders.TabIndex = 20;
            this.chkbLockSliders.Text = "Lock Sliders";
            this.chkbLockSliders.UseVisualStyleBackColor = true;
            // 
            // lbB
            // 
            this.lbB.AutoSize = true;
            this.lbB.Location = new System.Drawing.Point(17, 155);
            this.lbB.Name = "lbB";
            this.lbB.Size = new System.Drawing.Size(17, 17);
            this.lbB.TabIndex = 19;
            this.lbB.Text = "B";
            // 
            // lbG
            // 
            this.lbG.AutoSize = true;
            this.lbG.Location = new System.Drawing.Point(17, 107);
            this.lbG.Name = "lbG";
            this.lbG.Size = new System.Drawing.Size(19, 17);
            this.lbG.TabIndex = 19;
            this.lbG.Text = "G";
            // 
            // lbR
            // 
            this.lbR.AutoSize = true;
            this.lbR.Location = new System.Drawing.Point(16, 66);
            this.lbR.Name = "lbR";
            this.lbR.Size = new System.Drawing.Size(18, 17);
            this.lbR.TabIndex = 19;
            this.lbR.Text = "R";
            // 
            // trackbBrightnessB
            // 
            this.trackbBrightnessB.Location = new System.Drawing.Point(41, 142);
            this.trackbBrightnessB.Margin = new System.Windows.Forms.Padding(4);
            this.trackbBrightnessB.Maximum = 255;
            this.trackbBrightnessB.Minimum = -255;
            this.trackbBrightnessB.Name = "trackbBrightnessB";
            this.trackbBrightnessB.Size = new System.Drawing.Size(240, 56);
            this.trackbBrightnessB.TabIndex = 18;
            this.trackbBrightnessB.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // radManual
            // 
            this.radManual.AutoSize = true;
            this.radManual.Location = new System.Drawing.Point(17, 14);
            this.radManual.Margin = new System.Windows.Forms.Padding(4);
            this.radManual.Name = "radManual";
            this.radManual.Size = new System.Drawing.Size(75, 21);
            this.radManual.TabIndex = 3;
            this.radManual.TabStop = true;
            this.radManual.Text = "Manual";
            this.radManual.UseVisualStyleBackColor = true;
            // 
            // nudBrightness
            // 
            this.nudBrightness.Location = new System.Drawing.Point(91, 38);
            this.nudBrightness.Margin = new System.Windows.Forms.Padding(4);
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(160, 22);
            this.nudBrightness.TabIndex = 2;
            // 
            // lbBrightness
            // 
            this.lbBrightness.AutoSize = true;
            this.lbBrightness.Location = new System.Drawing.Point(8, 38);
            this.lbBrightness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbBrightness.Name = "lbBrightness";
            this.lbBrightness.Size = new System.Drawing.Size(75, 17);
            this.lbBrightness.TabIndex = 1;
            this.lbBrightness.Text = "Brightness";
            // 
            // trackbBrightnessR
            // 
            this.trackbBrightnessR.Location = new System.Drawing.Point(41, 58);
            this.trackbBrightnessR.Margin = new System.Windows.Forms.Padding(4);
            this.trackbBrightnessR.Maximum = 255;
            this.trackbBrightnessR.Minimum = -255;
            this.trackbBrightnessR.Name = "trackbBrightnessR";
            this.trackbBrightnessR.Size = new System.Drawing.Size(240, 56);
            this.trackbBrightnessR.TabIndex = 0;
            this.trackbBrightnessR.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // gbAutomatic
            // 
            this.gbAutomatic.Controls.Add(this.trackbNoiseThreshold);
            this.gbAutomatic.Controls.Add(this.lbNoiseThreshold);
            this.gbAutomatic.Controls.Add(this.nudNoiseThreshold);
            this.gbAutomatic.Controls.Add(this.radioButton2);
            this.gbAutomatic.Controls.Add(this.radioButton1);
            this.gbAutomatic.Controls.Add(this.radAutoAdjust);
            this.gbAutomatic.Location = new System.Drawing.Point(289, 229);
            this.gbAutomatic.Margin = new System.Windows.Forms.Padding(4);
            this.gbAutomatic.Name = "gbAutomatic";
            this.gbAutomatic.Padding = new System.Windows.Forms.Padding(4);
            this.gbAutomatic.Size = new System.Drawing.Size(289, 199);
            this.gbAutomatic.TabIndex = 17;
            this.gbAutomatic.TabStop = false;
            this.gbAutomatic.Text = "Automatic";
            // 
            // trackbNoiseThreshold
            // 
            this.trackbNoiseThreshold.Location = new System.Drawing.Point(12, 137);
            this.trackbNoiseThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.trackbNoiseThreshold.Name = "trackbNoiseThreshold";
            this.trackbNoiseThreshold.Size = new System.Drawing.Size(273, 56);
            this.trackbNoiseThreshold.TabIndex = 3;
            this.trackbNoiseThreshold.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // lbNoiseThreshold
            // 
            this.lbNoiseThreshold.AutoSize = true;
            this.lbNoiseThreshold.Location = new System.Drawing.Point(8, 112);
            this.lbNoiseThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbNoiseThreshold.Name = "lbNoiseThreshold";
            this.lbNoiseThreshold.Size = new System.Drawing.Size(112, 17);
            this.lbNoiseThreshold.TabIndex = 3;
            this.lbNoiseThreshold.Text = "Noise Threshold";
            // 
            // nudNoiseThreshold
            // 
            this.nudNoiseThreshold.Location = new System.Drawing.Point(121, 112);
            this.nudNoiseThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.nudNoiseThreshold.Name = "nudNoiseThreshold";
            this.nudNoiseThreshold.Size = new System.Drawing.Size(160, 22);
            this.nudNoiseThreshold.TabIndex = 3;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(17, 80);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(116, 21);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Shift To Black";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(17, 52);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(118, 21);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Shift To White";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radAutoAdjust
            // 
            this.radAutoAdjust.AutoSize = true;
            this.radAutoAdjust.Location = new System.Drawing.Point(17, 23);
            this.radAutoAdjust.Margin = new System.Windows.Forms.Padding(4);
            this.radAutoAdjust.Name = "radAutoAdjust";
            this.radAutoAdjust.Size = new System.Drawing.Size(101, 21);
            this.radAutoAdjust.TabIndex = 0;
            this.radAutoAdjust.TabStop = true;
            this.radAutoAdjust.Text = "Auto Adjust";
            this.radAutoAdjust.UseVisualStyleBackColor = true;
            // 
            // trackbBrightnessG
            // 
            this.trackbBrightnessG.Location = new System.Drawing.Point(322, 110);
            this.trackbBrightnessG.Margin = new System.Windows.Forms.Padding(4);
            this.trackbBrightnessG.Maximum = 255;
            this.trackbBrightnessG.Minimum = -255;
            this.trackbBrightnessG.Name = "trackbBrightnessG";
            this.trackbBrightnessG.Size = new System.Drawing.Size(240, 56);
            this.trackbBrightnessG.TabIndex = 4;
            this.trackbBrightnessG.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // FormAdjustBrightness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 564);
            this.Controls.Add(this.trackbBrightnessG);
            this.Controls.Add(this.gbManual);
            this.Controls.Add(this.gbAutomatic);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormAdjustBrightness";
            this.Text = "Adjust Brightness (Intensity)";
            this.Controls.SetChildIndex(this.gbAutomatic, 0);
            this.Controls.SetChildIndex(this.gbManual, 0);
            this.Controls.SetChildIndex(this.trackbBrightnessG, 0);
            this.Controls.SetChildIndex(this.cbOK, 0);
            this.Controls.SetChildIndex(this.cbCancel, 0);
            this.Controls.SetChildIndex(this.chkbPreview, 0);
            this.Controls.SetChildIndex(this.trackbAmount, 0);
            this.Controls.SetChildIndex(this.lbAmount, 0);
            this.Controls.SetChildIndex(this.tbAmount, 0);
            this.Controls.SetChildIndex(this.trackbZoomSlider, 0);
            this.Controls.SetChildIndex(this.cb100Percent, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbManual.ResumeLayout(false);
            this.gbManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessR)).EndInit();
            this.gbAutomatic.ResumeLayout(false);
            this.gbAutomatic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbNoiseThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoiseThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbBrightnessG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
      
    }

    #endregion

    public System.Windows.Forms.TrackBar trackbBrightnessR;
    public System.Windows.Forms.CheckBox chkbLockSliders;
    public System.Windows.Forms.TrackBar trackbBrightnessB;
    public System.Windows.Forms.TrackBar trackbBrightnessG;
  }
}
