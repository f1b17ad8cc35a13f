/*
 * Extends the FormFilter dialog with noise settings. It adds a Distribution group of mutually
 * exclusive radio buttons (Uniform, Gaussian, and Mode, which is preselected and paired with a
 * combo box) plus a Monochromatic check box. InitializeComponent also resizes inherited controls
 * and brings each control to the front in turn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Forms
{
	public class FormAddNoise : FormFilter 
	{
        private GroupBox groupBox1;
        private RadioButton radGaussian;
        private RadioButton radUniform;
        private CheckBox chkbMonochromatic;
        private RadioButton radMode;
        private ComboBox comboBox1;
        #region | private-Attribute
        private System.ComponentModel.IContainer components = null;
		#endregion

        
		#region | Konstruktoren
		public FormAddNoise() 
		{
           InitializeComponent();
		}
		#endregion

		#region | Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Container components are released only on an explicit Dispose, before the base form
			// does its own cleanup.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radMode = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radGaussian = new System.Windows.Forms.RadioButton();
            this.radUniform = new System.Windows.Forms.RadioButton();
            this.chkbMonochromatic = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackbZoomSlider
            // 
            this.trackbZoomSlider.Margin = new System.Windows.Forms.Padding(4);
            this.trackbZoomSlider.Size = new System.Drawing.Size(62, 55);
            // 
            // tbAmount
            // 
            this.tbAmount.Margin = new System.Windows.Forms.Padding(4);
            // 
            // trackbAmount
            // 
            this.trackbAmount.Margin = new System.Windows.Forms.Padding(4);
            this.trackbAmount.Size = new System.Drawing.Size(175, 36);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radMode);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.radGaussian);
            this.groupBox1.Controls.Add(this.radUniform);
            this.groupBox1.Location = new System.Drawing.Point(15, 247);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 62);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Distribution";
            // 
            // radMode
            // 
            this.radMode.AutoSize = true;
            this.radMode.Checked = true;
            this.radMode.Location = new System.Drawing.Point(87, 12);
            this.radMode.Name = "radMode";
            this.radMode.Size = new System.Drawing.Size(52, 17);
            this.radMode.TabIndex = 3;
            this.radMode.TabStop = true;
            this.radMode.Text = "Mode";
            this.radMode.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(87, 35);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 2;
            // 
            // radGaussian
            // 
            this.radGaussian.AutoSize = true;
            this.radGaussian.Location = new System.Drawing.Point(6, 37);
            this.radGaussian.Name = "radGaussian";
            this.radGaussian.Size = new System.Drawing.Size(69, 17);
            this.radGaussian.TabIndex = 1;
            this.radGaussian.Text = "Gaussian";
            this.radGaussian.UseVisualStyleBackColor = true;
            // 
            // radUniform
            // 
            this.radUniform.AutoSize = true;
            this.radUniform.Location = new System.Drawing.Point(6, 12);
            this.radUniform.Name = "radUniform";
            this.radUniform.Size = new System.Drawing.Size(61, 17);
            this.radUniform.TabIndex = 0;
            this.radUniform.Text = "Uniform";
            this.radUniform.UseVisualStyleBackColor = true;
            // 
            // chkbMonochromatic
            // 
            this.chkbMonochromatic.AutoSize = true;
            this.chkbMonochromatic.Location = new System.Drawing.Point(21, 315);
            this.chkbMonochromatic.Name = "chkbMonochromatic";
            this.chkbMonochromatic.Size = new System.Drawing.Size(99, 17);
            this.chkbMonochromatic.TabIndex = 8;
            this.chkbMonochromatic.Text = "Monochromatic";
            this.chkbMonochromatic.UseVisualStyleBackColor = true;
            // 
            // FormAddNoise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 342);
            this.Controls.Add(this.chkbMonochromatic);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormAddNoise";
            this.Text = "Add Noise";
            this.Controls.SetChildIndex(this.trackbAmount, 0);
            this.Controls.SetChildIndex(this.cbOK, 0);
            this.Controls.SetChildIndex(this.cbCancel, 0);
            this.Controls.SetChildIndex(this.chkbPreview, 0);
            this.Controls.SetChildIndex(this.lbAmount, 0);
            this.Controls.SetChildIndex(this.tbAmount, 0);
            this.Controls.SetChildIndex(this.cb100Percent, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.chkbMonochromatic, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.trackbZoomSlider, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
    }
}
