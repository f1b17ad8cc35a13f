#region Using directives

using System.Windows.Forms;
using System.Drawing;

#endregion

namespace ImageRecognition2.Forms
{
	/// <summary>
	/// Summary description for FormReplaceColor.
	/// </summary>
	public class FormReplaceColor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TrackBar			trackbFuzziness;
		private System.Windows.Forms.Label				lbFuzziness;
		private System.Windows.Forms.Label				lbColor;
		private System.Windows.Forms.RadioButton		radSelection;
		private System.Windows.Forms.RadioButton		radImage;
		private System.Windows.Forms.TrackBar			trackbLightness;
		private System.Windows.Forms.TrackBar			trackbSaturation;
		private System.Windows.Forms.TextBox			tbHue;
		private System.Windows.Forms.TextBox			tbLightness;
		private System.Windows.Forms.TextBox			tbSaturation;
		private System.Windows.Forms.Panel				panelColor;
		private System.Windows.Forms.CheckBox			chkbPreview;
		private System.Windows.Forms.GroupBox			groupBoxSelection;
		private System.Windows.Forms.PictureBox			pictureBoxImage;
		private System.Windows.Forms.Label				lbHue;
		private System.Windows.Forms.Label				lbLightness;
		private System.Windows.Forms.TrackBar			trackBarHue;
		private System.Windows.Forms.Label				label1;
		private System.Windows.Forms.Label				label2;
		private System.Windows.Forms.GroupBox			groupBox1;
		private System.Windows.Forms.Panel				panelResult;
		private System.Windows.Forms.Label				lbResult;
		private System.Windows.Forms.Button				cbOK;
		private System.Windows.Forms.Button				cbCancel;
		private System.Windows.Forms.TextBox			tbFuzziness;
        private Button cbGray;
        private Button cbWhite;
        private Button cbBlack;
		private System.ComponentModel.IContainer components = null;

		public FormReplaceColor()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReplaceColor));
            this.trackbFuzziness = new System.Windows.Forms.TrackBar();
            this.lbFuzziness = new System.Windows.Forms.Label();
            this.lbColor = new System.Windows.Forms.Label();
            this.radSelection = new System.Windows.Forms.RadioButton();
            this.radImage = new System.Windows.Forms.RadioButton();
            this.trackbLightness = new System.Windows.Forms.TrackBar();
            this.trackbSaturation = new System.Windows.Forms.TrackBar();
            this.tbHue = new System.Windows.Forms.TextBox();
            this.tbLightness = new System.Windows.Forms.TextBox();
            this.tbSaturation = new System.Windows.Forms.TextBox();
            this.panelColor = new System.Windows.Forms.Panel();
            this.chkbPreview = new System.Windows.Forms.CheckBox();
            this.groupBoxSelection = new System.Windows.Forms.GroupBox();
            this.cbGray = new System.Windows.Forms.Button();
            this.cbWhite = new System.Windows.Forms.Button();
            this.cbBlack = new System.Windows.Forms.Button();
            this.tbFuzziness = new System.Windows.Forms.TextBox();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.lbHue = new System.Windows.Forms.Label();
            this.lbLightness = new System.Windows.Forms.Label();
            this.trackBarHue = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelResult = new System.Windows.Forms.Panel();
            this.lbResult = new System.Windows.Forms.Label();
            this.cbOK = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackbFuzziness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbLightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbSaturation)).BeginInit();
            this.groupBoxSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackbFuzziness
            // 
            this.trackbFuzziness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackbFuzziness.Location = new System.Drawing.Point(21, 140);
            this.trackbFuzziness.Margin = new System.Windows.Forms.Padding(4);
            this.trackbFuzziness.Name = "trackbFuzziness";
            this.trackbFuzziness.Size = new System.Drawing.Size(249, 56);
            this.trackbFuzziness.TabIndex = 0;
            this.trackbFuzziness.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // lbFuzziness
            // 
            this.lbFuzziness.AutoSize = true;
            this.lbFuzziness.Location = new System.Drawing.Point(35, 119);
            this.lbFuzziness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbFuzziness.Name = "lbFuzziness";
            this.lbFuzziness.Size = new System.Drawing.Size(71, 17);
            this.lbFuzziness.TabIndex = 1;
            this.lbFuzziness.Text = "Fuzziness";
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(136, 46);
            this.lbColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(41, 17);
            this.lbColor.TabIndex = 2;
            this.lbColor.Text = "Color";
            // 
            // radSelection
            // 
            this.radSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.radSelection.AutoSize = true;
            this.radSelection.Checked = true;
            this.radSelection.Location = new System.Drawing.Point(36, 496);
            this.radSelection.Margin = new System.Windows.Forms.Padding(4);
            this.radSelection.Name = "radSelection";
            this.radSelection.Size = new System.Drawing.Size(87, 21);
            this.radSelection.TabIndex = 3;
            this.radSelection.TabStop = true;
            this.radSelection.Text = "Selection";
            this.radSelection.UseVisualStyleBackColor = true;
            // 
            // radImage
            // 
            this.radImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.radImage.AutoSize = true;
            this.radImage.Location = new System.Drawing.Point(165, 496);
            this.radImage.Margin = new System.Windows.Forms.Padding(4);
            this.radImage.Name = "radImage";
            this.radImage.Size = new System.Drawing.Size(67, 21);
            this.radImage.TabIndex = 4;
            this.radImage.Text = "Image";
            this.radImage.UseVisualStyleBackColor = true;
            // 
            // trackbLightness
            // 
            this.trackbLightness.Location = new System.Drawing.Point(21, 207);
            this.trackbLightness.Margin = new System.Windows.Forms.Padding(4);
            this.trackbLightness.Name = "trackbLightness";
            this.trackbLightness.Size = new System.Drawing.Size(247, 56);
            this.trackbLightness.TabIndex = 6;
            this.trackbLightness.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // trackbSaturation
            // 
            this.trackbSaturation.AutoSize = false;
            this.trackbSaturation.Location = new System.Drawing.Point(21, 133);
            this.trackbSaturation.Margin = new System.Windows.Forms.Padding(4);
            this.trackbSaturation.Name = "trackbSaturation";
            this.trackbSaturation.Size = new System.Drawing.Size(249, 42);
            this.trackbSaturation.TabIndex = 7;
            this.trackbSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbHue
            // 
            this.tbHue.Location = new System.Drawing.Point(208, 28);
            this.tbHue.Margin = new System.Windows.Forms.Padding(4);
            this.tbHue.Name = "tbHue";
            this.tbHue.Size = new System.Drawing.Size(52, 22);
            this.tbHue.TabIndex = 8;
            // 
            // tbLightness
            // 
            this.tbLightness.Location = new System.Drawing.Point(208, 182);
            this.tbLightness.Margin = new System.Windows.Forms.Padding(4);
            this.tbLightness.Name = "tbLightness";
            this.tbLightness.Size = new System.Drawing.Size(52, 22);
            this.tbLightness.TabIndex = 9;
            // 
            // tbSaturation
            // 
            this.tbSaturation.Location = new System.Drawing.Point(208, 101);
            this.tbSaturation.Margin = new System.Windows.Forms.Padding(4);
            this.tbSaturation.Name = "tbSaturation";
            this.tbSaturation.Size = new System.Drawing.Size(52, 22);
            this.tbSaturation.TabIndex = 10;
            // 
            // panelColor
            // 
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColor.Location = new System.Drawing.Point(197, 25);
            this.panelColor.Margin = new System.Windows.Forms.Padding(4);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(66, 61);
            this.panelColor.TabIndex = 11;
            // 
            // chkbPreview
            // 
            this.chkbPreview.AutoSize = true;
            this.chkbPreview.Location = new System.Drawing.Point(285, 15);
            this.chkbPreview.Margin = new System.Windows.Forms.Padding(4);
            this.chkbPreview.Name = "chkbPreview";
            this.chkbPreview.Size = new System.Drawing.Size(79, 21);
            this.chkbPreview.TabIndex = 12;
            this.chkbPreview.Text = "Preview";
            this.chkbPreview.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Controls.Add(this.cbGray);
            this.groupBoxSelection.Controls.Add(this.cbWhite);
            this.groupBoxSelection.Controls.Add(this.cbBlack);
            this.groupBoxSelection.Controls.Add(this.tbFuzziness);
            this.groupBoxSelection.Controls.Add(this.pictureBoxImage);
            this.groupBoxSelection.Controls.Add(this.trackbFuzziness);
            this.groupBoxSelection.Controls.Add(this.lbFuzziness);
            this.groupBoxSelection.Controls.Add(this.radImage);
            this.groupBoxSelection.Controls.Add(this.panelColor);
            this.groupBoxSelection.Controls.Add(this.lbColor);
            this.groupBoxSelection.Controls.Add(this.radSelection);
            this.groupBoxSelection.Location = new System.Drawing.Point(16, 15);
            this.groupBoxSelection.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxSelection.Size = new System.Drawing.Size(295, 524);
            this.groupBoxSelection.TabIndex = 13;
            this.groupBoxSelection.TabStop = false;
            this.groupBoxSelection.Text = "Selection";
            // 
            // cbGray
            // 
            this.cbGray.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbGray.Image = ((System.Drawing.Image)(resources.GetObject("cbGray.Image")));
            this.cbGray.Location = new System.Drawing.Point(56, 41);
            this.cbGray.Margin = new System.Windows.Forms.Padding(4);
            this.cbGray.Name = "cbGray";
            this.cbGray.Size = new System.Drawing.Size(27, 25);
            this.cbGray.TabIndex = 14;
            this.cbGray.UseVisualStyleBackColor = true;
            // 
            // cbWhite
            // 
            this.cbWhite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbWhite.Image = ((System.Drawing.Image)(resources.GetObject("cbWhite.Image")));
            this.cbWhite.Location = new System.Drawing.Point(91, 41);
            this.cbWhite.Margin = new System.Windows.Forms.Padding(4);
            this.cbWhite.Name = "cbWhite";
            this.cbWhite.Size = new System.Drawing.Size(27, 25);
            this.cbWhite.TabIndex = 13;
            this.cbWhite.UseVisualStyleBackColor = true;
            // 
            // cbBlack
            // 
            this.cbBlack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBlack.Image = global::ImageRecognition2.Properties.Resources.BlackPointSample;
            this.cbBlack.Location = new System.Drawing.Point(21, 41);
            this.cbBlack.Margin = new System.Windows.Forms.Padding(4);
            this.cbBlack.Name = "cbBlack";
            this.cbBlack.Size = new System.Drawing.Size(27, 25);
            this.cbBlack.TabIndex = 12;
            this.cbBlack.UseVisualStyleBackColor = true;
            // 
            // tbFuzziness
            // 
            this.tbFuzziness.Location = new System.Drawing.Point(197, 116);
            this.tbFuzziness.Margin = new System.Windows.Forms.Padding(4);
            this.tbFuzziness.Name = "tbFuzziness";
            this.tbFuzziness.Size = new System.Drawing.Size(52, 22);
            this.tbFuzziness.TabIndex = 6;
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackColor = System.Drawing.Color.Black;
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxImage.Location = new System.Drawing.Point(25, 203);
            this.pictureBoxImage.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(235, 285);
            this.pictureBoxImage.TabIndex = 5;
            this.pictureBoxImage.TabStop = false;
            // 
            // lbHue
            // 
            this.lbHue.AutoSize = true;
            this.lbHue.Location = new System.Drawing.Point(24, 28);
            this.lbHue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbHue.Name = "lbHue";
            this.lbHue.Size = new System.Drawing.Size(37, 17);
            this.lbHue.TabIndex = 14;
            this.lbHue.Text = "HUE";
            // 
            // lbLightness
            // 
            this.lbLightness.AutoSize = true;
            this.lbLightness.Location = new System.Drawing.Point(25, 178);
            this.lbLightness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLightness.Name = "lbLightness";
            this.lbLightness.Size = new System.Drawing.Size(69, 17);
            this.lbLightness.TabIndex = 16;
            this.lbLightness.Text = "Lightness";
            // 
            // trackBarHue
            // 
            this.trackBarHue.AutoSize = false;
            this.trackBarHue.Location = new System.Drawing.Point(25, 54);
            this.trackBarHue.Margin = new System.Windows.Forms.Padding(4);
            this.trackBarHue.Name = "trackBarHue";
            this.trackBarHue.Size = new System.Drawing.Size(236, 36);
            this.trackBarHue.TabIndex = 5;
            this.trackBarHue.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 14;
            this.label1.Text = "HUE";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 103);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "Saturation";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelResult);
            this.groupBox1.Controls.Add(this.lbResult);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbLightness);
            this.groupBox1.Controls.Add(this.trackbLightness);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.trackBarHue);
            this.groupBox1.Controls.Add(this.trackbSaturation);
            this.groupBox1.Controls.Add(this.lbHue);
            this.groupBox1.Controls.Add(this.tbHue);
            this.groupBox1.Controls.Add(this.tbLightness);
            this.groupBox1.Controls.Add(this.tbSaturation);
            this.groupBox1.Location = new System.Drawing.Point(16, 546);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(551, 270);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Replacement";
            // 
            // panelResult
            // 
            this.panelResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelResult.Location = new System.Drawing.Point(315, 28);
            this.panelResult.Margin = new System.Windows.Forms.Padding(4);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(66, 61);
            this.panelResult.TabIndex = 13;
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Location = new System.Drawing.Point(311, 105);
            this.lbResult.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(48, 17);
            this.lbResult.TabIndex = 12;
            this.lbResult.Text = "Result";
            // 
            // cbOK
            // 
            this.cbOK.Location = new System.Drawing.Point(463, 23);
            this.cbOK.Margin = new System.Windows.Forms.Padding(4);
            this.cbOK.Name = "cbOK";
            this.cbOK.Size = new System.Drawing.Size(100, 28);
            this.cbOK.TabIndex = 18;
            this.cbOK.Text = "&OK";
            this.cbOK.UseVisualStyleBackColor = true;
            // 
            // cbCancel
            // 
            this.cbCancel.Location = new System.Drawing.Point(463, 73);
            this.cbCancel.Margin = new System.Windows.Forms.Padding(4);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(100, 28);
            this.cbCancel.TabIndex = 19;
            this.cbCancel.Text = "&Cancel";
            this.cbCancel.UseVisualStyleBackColor = true;
            // 
            // FormReplaceColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 831);
            this.Controls.Add(this.cbCancel);
            this.Controls.Add(this.cbOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxSelection);
            this.Controls.Add(this.chkbPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormReplaceColor";
            this.Text = "Replace Color";
            ((System.ComponentModel.ISupportInitialize)(this.trackbFuzziness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbLightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbSaturation)).EndInit();
            this.groupBoxSelection.ResumeLayout(false);
            this.groupBoxSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
