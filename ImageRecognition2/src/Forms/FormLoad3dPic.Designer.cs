namespace ImageRecognition2.Forms
{
	partial class FormLoad3dPic
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoad3dPic));
			this.groupBoxPreferences = new System.Windows.Forms.GroupBox();
			this.chkbMatchSize = new System.Windows.Forms.CheckBox();
			this.chkbTwoPics = new System.Windows.Forms.CheckBox();
			this.chkbSwap = new System.Windows.Forms.CheckBox();
			this.lbAnaglyphMode = new System.Windows.Forms.Label();
			this.cobAnaglyphMode = new System.Windows.Forms.ComboBox();
			this.chkbPreview = new System.Windows.Forms.CheckBox();
			this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
			this.cbOK = new System.Windows.Forms.Button();
			this.cbCancel = new System.Windows.Forms.Button();
			this.cbLoadPictureLeft = new System.Windows.Forms.Button();
			this.pictureBoxResult = new System.Windows.Forms.PictureBox();
			this.cbLoadPictureRight = new System.Windows.Forms.Button();
			this.pictureBoxRight = new System.Windows.Forms.PictureBox();
			this.cbLeftLeft = new System.Windows.Forms.Button();
			this.cbLeftRight = new System.Windows.Forms.Button();
			this.cbLeftUp = new System.Windows.Forms.Button();
			this.cbLeftDown = new System.Windows.Forms.Button();
			this.cbRightDown = new System.Windows.Forms.Button();
			this.cbRightUp = new System.Windows.Forms.Button();
			this.cbRightRight = new System.Windows.Forms.Button();
			this.cbRightLeft = new System.Windows.Forms.Button();
			this.tbLeft = new System.Windows.Forms.TextBox();
			this.tbRight = new System.Windows.Forms.TextBox();
			this.cbLeftAnaglyph = new System.Windows.Forms.Button();
			this.cbRightAnaglyph = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.cbReloadLeft = new System.Windows.Forms.Button();
			this.cbReloadRight = new System.Windows.Forms.Button();
			this.groupBoxPreferences.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxPreferences
			// 
			this.groupBoxPreferences.Controls.Add(this.chkbMatchSize);
			this.groupBoxPreferences.Controls.Add(this.chkbTwoPics);
			this.groupBoxPreferences.Controls.Add(this.chkbSwap);
			this.groupBoxPreferences.Controls.Add(this.lbAnaglyphMode);
			this.groupBoxPreferences.Controls.Add(this.cobAnaglyphMode);
			this.groupBoxPreferences.Controls.Add(this.chkbPreview);
			this.groupBoxPreferences.Location = new System.Drawing.Point(12, 12);
			this.groupBoxPreferences.Name = "groupBoxPreferences";
			this.groupBoxPreferences.Size = new System.Drawing.Size(268, 109);
			this.groupBoxPreferences.TabIndex = 0;
			this.groupBoxPreferences.TabStop = false;
			this.groupBoxPreferences.Text = "Preferences";
			// 
			// chkbMatchSize
			// 
			this.chkbMatchSize.AutoSize = true;
			this.chkbMatchSize.Location = new System.Drawing.Point(68, 80);
			this.chkbMatchSize.Name = "chkbMatchSize";
			this.chkbMatchSize.Size = new System.Drawing.Size(79, 17);
			this.chkbMatchSize.TabIndex = 8;
			this.chkbMatchSize.Text = "Match Size";
			this.chkbMatchSize.UseVisualStyleBackColor = true;
			// 
			// chkbTwoPics
			// 
			this.chkbTwoPics.AutoSize = true;
			this.chkbTwoPics.Location = new System.Drawing.Point(127, 80);
			this.chkbTwoPics.Name = "chkbTwoPics";
			this.chkbTwoPics.Size = new System.Drawing.Size(67, 17);
			this.chkbTwoPics.TabIndex = 3;
			this.chkbTwoPics.Text = "TwoPics";
			this.chkbTwoPics.UseVisualStyleBackColor = true;
			// 
			// chkbSwap
			// 
			this.chkbSwap.AutoSize = true;
			this.chkbSwap.Location = new System.Drawing.Point(9, 80);
			this.chkbSwap.Name = "chkbSwap";
			this.chkbSwap.Size = new System.Drawing.Size(53, 17);
			this.chkbSwap.TabIndex = 2;
			this.chkbSwap.Text = "Swap";
			this.chkbSwap.UseVisualStyleBackColor = true;
			// 
			// lbAnaglyphMode
			// 
			this.lbAnaglyphMode.AutoSize = true;
			this.lbAnaglyphMode.Location = new System.Drawing.Point(6, 37);
			this.lbAnaglyphMode.Name = "lbAnaglyphMode";
			this.lbAnaglyphMode.Size = new System.Drawing.Size(81, 13);
			this.lbAnaglyphMode.TabIndex = 1;
			this.lbAnaglyphMode.Text = "Anaglyph Mode";
			// 
			// cobAnaglyphMode
			// 
			this.cobAnaglyphMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobAnaglyphMode.FormattingEnabled = true;
			this.cobAnaglyphMode.Location = new System.Drawing.Point(6, 53);
			this.cobAnaglyphMode.Name = "cobAnaglyphMode";
			this.cobAnaglyphMode.Size = new System.Drawing.Size(188, 21);
			this.cobAnaglyphMode.TabIndex = 0;
			this.cobAnaglyphMode.SelectedIndexChanged += new System.EventHandler(this.cobAnaglyphMode_SelectedIndexChanged);
			// 
			// chkbPreview
			// 
			this.chkbPreview.AutoSize = true;
			this.chkbPreview.Checked = true;
			this.chkbPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkbPreview.Location = new System.Drawing.Point(132, 30);
			this.chkbPreview.Name = "chkbPreview";
			this.chkbPreview.Size = new System.Drawing.Size(64, 17);
			this.chkbPreview.TabIndex = 7;
			this.chkbPreview.Text = "&Preview";
			this.chkbPreview.UseVisualStyleBackColor = true;
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLeft.Location = new System.Drawing.Point(12, 156);
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.Size = new System.Drawing.Size(121, 135);
			this.pictureBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxLeft.TabIndex = 2;
			this.pictureBoxLeft.TabStop = false;
			// 
			// cbOK
			// 
			this.cbOK.Location = new System.Drawing.Point(12, 510);
			this.cbOK.Name = "cbOK";
			this.cbOK.Size = new System.Drawing.Size(75, 23);
			this.cbOK.TabIndex = 3;
			this.cbOK.Text = "&OK";
			this.cbOK.UseVisualStyleBackColor = true;
			this.cbOK.Click += new System.EventHandler(this.cbOK_Click);
			// 
			// cbCancel
			// 
			this.cbCancel.Location = new System.Drawing.Point(190, 510);
			this.cbCancel.Name = "cbCancel";
			this.cbCancel.Size = new System.Drawing.Size(75, 23);
			this.cbCancel.TabIndex = 4;
			this.cbCancel.Text = "&Cancel";
			this.cbCancel.UseVisualStyleBackColor = true;
			this.cbCancel.Click += new System.EventHandler(this.cbCancel_Click);
			// 
			// cbLoadPictureLeft
			// 
			this.cbLoadPictureLeft.Location = new System.Drawing.Point(12, 127);
			this.cbLoadPictureLeft.Name = "cbLoadPictureLeft";
			this.cbLoadPictureLeft.Size = new System.Drawing.Size(25, 23);
			this.cbLoadPictureLeft.TabIndex = 5;
			this.cbLoadPictureLeft.Text = "...";
			this.cbLoadPictureLeft.UseVisualStyleBackColor = true;
			this.cbLoadPictureLeft.Click += new System.EventHandler(this.cbLoadPictureLeft_Click);
			// 
			// pictureBoxResult
			// 
			this.pictureBoxResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxResult.Location = new System.Drawing.Point(12, 402);
			this.pictureBoxResult.Name = "pictureBoxResult";
			this.pictureBoxResult.Size = new System.Drawing.Size(253, 102);
			this.pictureBoxResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxResult.TabIndex = 6;
			this.pictureBoxResult.TabStop = false;
			// 
			// cbLoadPictureRight
			// 
			this.cbLoadPictureRight.Location = new System.Drawing.Point(144, 127);
			this.cbLoadPictureRight.Name = "cbLoadPictureRight";
			this.cbLoadPictureRight.Size = new System.Drawing.Size(25, 23);
			this.cbLoadPictureRight.TabIndex = 8;
			this.cbLoadPictureRight.Text = "...";
			this.cbLoadPictureRight.UseVisualStyleBackColor = true;
			this.cbLoadPictureRight.Click += new System.EventHandler(this.cbLoadPictureRight_Click);
			// 
			// pictureBoxRight
			// 
			this.pictureBoxRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxRight.Location = new System.Drawing.Point(144, 156);
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.Size = new System.Drawing.Size(121, 135);
			this.pictureBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxRight.TabIndex = 9;
			this.pictureBoxRight.TabStop = false;
			// 
			// cbLeftLeft
			// 
			this.cbLeftLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbLeftLeft.Image = ((System.Drawing.Image)(resources.GetObject("cbLeftLeft.Image")));
			this.cbLeftLeft.Location = new System.Drawing.Point(31, 318);
			this.cbLeftLeft.Name = "cbLeftLeft";
			this.cbLeftLeft.Size = new System.Drawing.Size(25, 23);
			this.cbLeftLeft.TabIndex = 10;
			this.cbLeftLeft.UseVisualStyleBackColor = true;
			this.cbLeftLeft.Click += new System.EventHandler(this.cbLeftLeft_Click);
			// 
			// cbLeftRight
			// 
			this.cbLeftRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbLeftRight.Image = ((System.Drawing.Image)(resources.GetObject("cbLeftRight.Image")));
			this.cbLeftRight.Location = new System.Drawing.Point(93, 318);
			this.cbLeftRight.Name = "cbLeftRight";
			this.cbLeftRight.Size = new System.Drawing.Size(25, 23);
			this.cbLeftRight.TabIndex = 11;
			this.cbLeftRight.UseVisualStyleBackColor = true;
			this.cbLeftRight.Click += new System.EventHandler(this.cbLeftRight_Click);
			// 
			// cbLeftUp
			// 
			this.cbLeftUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbLeftUp.Image = ((System.Drawing.Image)(resources.GetObject("cbLeftUp.Image")));
			this.cbLeftUp.Location = new System.Drawing.Point(62, 297);
			this.cbLeftUp.Name = "cbLeftUp";
			this.cbLeftUp.Size = new System.Drawing.Size(25, 23);
			this.cbLeftUp.TabIndex = 12;
			this.cbLeftUp.UseVisualStyleBackColor = true;
			// 
			// cbLeftDown
			// 
			this.cbLeftDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbLeftDown.Image = ((System.Drawing.Image)(resources.GetObject("cbLeftDown.Image")));
			this.cbLeftDown.Location = new System.Drawing.Point(62, 340);
			this.cbLeftDown.Name = "cbLeftDown";
			this.cbLeftDown.Size = new System.Drawing.Size(25, 23);
			this.cbLeftDown.TabIndex = 13;
			this.cbLeftDown.UseVisualStyleBackColor = true;
			this.cbLeftDown.Click += new System.EventHandler(this.cbLeftDown_Click);
			// 
			// cbRightDown
			// 
			this.cbRightDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRightDown.Image = ((System.Drawing.Image)(resources.GetObject("cbRightDown.Image")));
			this.cbRightDown.Location = new System.Drawing.Point(190, 340);
			this.cbRightDown.Name = "cbRightDown";
			this.cbRightDown.Size = new System.Drawing.Size(25, 23);
			this.cbRightDown.TabIndex = 17;
			this.cbRightDown.UseVisualStyleBackColor = true;
			this.cbRightDown.Click += new System.EventHandler(this.cbRightDown_Click);
			// 
			// cbRightUp
			// 
			this.cbRightUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRightUp.Image = ((System.Drawing.Image)(resources.GetObject("cbRightUp.Image")));
			this.cbRightUp.Location = new System.Drawing.Point(190, 297);
			this.cbRightUp.Name = "cbRightUp";
			this.cbRightUp.Size = new System.Drawing.Size(25, 23);
			this.cbRightUp.TabIndex = 16;
			this.cbRightUp.UseVisualStyleBackColor = true;
			this.cbRightUp.Click += new System.EventHandler(this.cbRightUp_Click);
			// 
			// cbRightRight
			// 
			this.cbRightRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRightRight.Image = ((System.Drawing.Image)(resources.GetObject("cbRightRight.Image")));
			this.cbRightRight.Location = new System.Drawing.Point(221, 318);
			this.cbRightRight.Name = "cbRightRight";
			this.cbRightRight.Size = new System.Drawing.Size(25, 23);
			this.cbRightRight.TabIndex = 15;
			this.cbRightRight.UseVisualStyleBackColor = true;
			this.cbRightRight.Click += new System.EventHandler(this.cbRightRight_Click);
			// 
			// cbRightLeft
			// 
			this.cbRightLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRightLeft.Image = ((System.Drawing.Image)(resources.GetObject("cbRightLeft.Image")));
			this.cbRightLeft.Location = new System.Drawing.Point(159, 318);
			this.cbRightLeft.Name = "cbRightLeft";
			this.cbRightLeft.Size = new System.Drawing.Size(25, 23);
			this.cbRightLeft.TabIndex = 14;
			this.cbRightLeft.UseVisualStyleBackColor = true;
			this.cbRightLeft.Click += new System.EventHandler(this.cbRightLeft_Click);
			// 
			// tbLeft
			// 
			this.tbLeft.Location = new System.Drawing.Point(58, 320);
			this.tbLeft.Name = "tbLeft";
			this.tbLeft.Size = new System.Drawing.Size(32, 20);
			this.tbLeft.TabIndex = 18;
			this.tbLeft.Text = "0";
			// 
			// tbRight
			// 
			this.tbRight.Location = new System.Drawing.Point(187, 320);
			this.tbRight.Name = "tbRight";
			this.tbRight.Size = new System.Drawing.Size(32, 20);
			this.tbRight.TabIndex = 19;
			this.tbRight.Text = "0";
			// 
			// cbLeftAnaglyph
			// 
			this.cbLeftAnaglyph.Location = new System.Drawing.Point(56, 369);
			this.cbLeftAnaglyph.Name = "cbLeftAnaglyph";
			this.cbLeftAnaglyph.Size = new System.Drawing.Size(34, 23);
			this.cbLeftAnaglyph.TabIndex = 20;
			this.cbLeftAnaglyph.Text = ">>";
			this.cbLeftAnaglyph.UseVisualStyleBackColor = true;
			this.cbLeftAnaglyph.Click += new System.EventHandler(this.cbLeftAnaglyph_Click);
			// 
			// cbRightAnaglyph
			// 
			this.cbRightAnaglyph.Location = new System.Drawing.Point(187, 369);
			this.cbRightAnaglyph.Name = "cbRightAnaglyph";
			this.cbRightAnaglyph.Size = new System.Drawing.Size(34, 23);
			this.cbRightAnaglyph.TabIndex = 21;
			this.cbRightAnaglyph.Text = ">>";
			this.cbRightAnaglyph.UseVisualStyleBackColor = true;
			this.cbRightAnaglyph.Click += new System.EventHandler(this.cbRightAnaglyph_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(116, 369);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(41, 23);
			this.button1.TabIndex = 22;
			this.button1.Text = "Both";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// cbReloadLeft
			// 
			this.cbReloadLeft.Location = new System.Drawing.Point(43, 127);
			this.cbReloadLeft.Name = "cbReloadLeft";
			this.cbReloadLeft.Size = new System.Drawing.Size(75, 23);
			this.cbReloadLeft.TabIndex = 23;
			this.cbReloadLeft.Text = "Reload";
			this.cbReloadLeft.UseVisualStyleBackColor = true;
			this.cbReloadLeft.Click += new System.EventHandler(this.cbReloadLeft_Click);
			// 
			// cbReloadRight
			// 
			this.cbReloadRight.Location = new System.Drawing.Point(175, 127);
			this.cbReloadRight.Name = "cbReloadRight";
			this.cbReloadRight.Size = new System.Drawing.Size(75, 23);
			this.cbReloadRight.TabIndex = 24;
			this.cbReloadRight.Text = "Reload";
			this.cbReloadRight.UseVisualStyleBackColor = true;
			this.cbReloadRight.Click += new System.EventHandler(this.cbReloadRight_Click);
			// 
			// FormLoad3dPic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(275, 545);
			this.Controls.Add(this.cbReloadRight);
			this.Controls.Add(this.cbReloadLeft);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.cbRightAnaglyph);
			this.Controls.Add(this.cbLeftAnaglyph);
			this.Controls.Add(this.tbRight);
			this.Controls.Add(this.tbLeft);
			this.Controls.Add(this.cbRightDown);
			this.Controls.Add(this.cbRightUp);
			this.Controls.Add(this.cbRightRight);
			this.Controls.Add(this.cbRightLeft);
			this.Controls.Add(this.cbLeftDown);
			this.Controls.Add(this.cbLeftUp);
			this.Controls.Add(this.cbLeftRight);
			this.Controls.Add(this.cbLeftLeft);
			this.Controls.Add(this.pictureBoxRight);
			this.Controls.Add(this.cbLoadPictureRight);
			this.Controls.Add(this.pictureBoxResult);
			this.Controls.Add(this.cbLoadPictureLeft);
			this.Controls.Add(this.cbCancel);
			this.Controls.Add(this.cbOK);
			this.Controls.Add(this.pictureBoxLeft);
			this.Controls.Add(this.groupBoxPreferences);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormLoad3dPic";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "3d Pic";
			this.groupBoxPreferences.ResumeLayout(false);
			this.groupBoxPreferences.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxPreferences;
		private System.Windows.Forms.Label lbAnaglyphMode;
		private System.Windows.Forms.ComboBox cobAnaglyphMode;
		private System.Windows.Forms.CheckBox chkbSwap;
		private System.Windows.Forms.PictureBox pictureBoxLeft;
		private System.Windows.Forms.Button cbOK;
		private System.Windows.Forms.Button cbCancel;
		private System.Windows.Forms.Button cbLoadPictureLeft;
		private System.Windows.Forms.PictureBox pictureBoxResult;
		private System.Windows.Forms.CheckBox chkbPreview;
		private System.Windows.Forms.Button cbLoadPictureRight;
		private System.Windows.Forms.PictureBox pictureBoxRight;
		private System.Windows.Forms.Button cbLeftLeft;
		private System.Windows.Forms.Button cbLeftRight;
		private System.Windows.Forms.Button cbLeftUp;
		private System.Windows.Forms.Button cbLeftDown;
		private System.Windows.Forms.Button cbRightDown;
		private System.Windows.Forms.Button cbRightUp;
		private System.Windows.Forms.Button cbRightRight;
		private System.Windows.Forms.Button cbRightLeft;
		private System.Windows.Forms.TextBox tbLeft;
		private System.Windows.Forms.TextBox tbRight;
		private System.Windows.Forms.Button cbLeftAnaglyph;
		private System.Windows.Forms.Button cbRightAnaglyph;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox chkbTwoPics;
		private System.Windows.Forms.CheckBox chkbMatchSize;
		private System.Windows.Forms.Button cbReloadLeft;
		private System.Windows.Forms.Button cbReloadRight;
	}
}
