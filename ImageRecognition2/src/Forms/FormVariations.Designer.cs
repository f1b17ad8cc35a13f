namespace ImageRecognition2.Forms
{
    partial class FormVariations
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbCurrentPick = new System.Windows.Forms.Label();
            this.lbOriginal = new System.Windows.Forms.Label();
            this.pbCurrentPick = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbMoreMagenta = new System.Windows.Forms.Label();
            this.lbMoreBlue = new System.Windows.Forms.Label();
            this.lbMoreRed = new System.Windows.Forms.Label();
            this.lbCurrentPick2 = new System.Windows.Forms.Label();
            this.lbMoreCyan = new System.Windows.Forms.Label();
            this.lbMoreYellow = new System.Windows.Forms.Label();
            this.lbGreen = new System.Windows.Forms.Label();
            this.pictureBoxMoreMagenty = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxMoreBlue = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxMoreRed = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBox6 = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxMoreCyan = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxMoreYellow = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxMoreGreen = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbDarker = new System.Windows.Forms.Label();
            this.lbLighter = new System.Windows.Forms.Label();
            this.pictureBoxLighter = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxDarker = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.pictureBoxCurrentPick = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.chkbShowClipping = new System.Windows.Forms.CheckBox();
            this.radShadows = new System.Windows.Forms.RadioButton();
            this.radMidtones = new System.Windows.Forms.RadioButton();
            this.radioHighlights = new System.Windows.Forms.RadioButton();
            this.radSaturation = new System.Windows.Forms.RadioButton();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.lbFIne = new System.Windows.Forms.Label();
            this.lbCoarse = new System.Windows.Forms.Label();
            this.pbOriginal = new LowLevelGraphics.CustomControls.SelectablePictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentPick)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreMagenty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreCyan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreYellow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreGreen)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLighter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDarker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCurrentPick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOriginal)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbCurrentPick);
            this.groupBox1.Controls.Add(this.lbOriginal);
            this.groupBox1.Controls.Add(this.pbCurrentPick);
            this.groupBox1.Controls.Add(this.pbOriginal);
            this.groupBox1.Location = new System.Drawing.Point(16, 26);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(447, 180);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lbCurrentPick
            // 
            this.lbCurrentPick.AutoSize = true;
            this.lbCurrentPick.Location = new System.Drawing.Point(260, 135);
            this.lbCurrentPick.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCurrentPick.Name = "lbCurrentPick";
            this.lbCurrentPick.Size = new System.Drawing.Size(85, 17);
            this.lbCurrentPick.TabIndex = 3;
            this.lbCurrentPick.Text = "Current Pick";
            // 
            // lbOriginal
            // 
            this.lbOriginal.AutoSize = true;
            this.lbOriginal.Location = new System.Drawing.Point(71, 135);
            this.lbOriginal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOriginal.Name = "lbOriginal";
            this.lbOriginal.Size = new System.Drawing.Size(57, 17);
            this.lbOriginal.TabIndex = 2;
            this.lbOriginal.Text = "Original";
            // 
            // pbCurrentPick
            // 
            this.pbCurrentPick.BackColor = System.Drawing.Color.Black;
            this.pbCurrentPick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCurrentPick.Location = new System.Drawing.Point(231, 9);
            this.pbCurrentPick.Margin = new System.Windows.Forms.Padding(4);
            this.pbCurrentPick.Name = "pbCurrentPick";
            this.pbCurrentPick.Size = new System.Drawing.Size(133, 123);
            this.pbCurrentPick.TabIndex = 1;
            this.pbCurrentPick.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbMoreMagenta);
            this.groupBox2.Controls.Add(this.lbMoreBlue);
            this.groupBox2.Controls.Add(this.lbMoreRed);
            this.groupBox2.Controls.Add(this.lbCurrentPick2);
            this.groupBox2.Controls.Add(this.lbMoreCyan);
            this.groupBox2.Controls.Add(this.lbMoreYellow);
            this.groupBox2.Controls.Add(this.lbGreen);
            this.groupBox2.Controls.Add(this.pictureBoxMoreMagenty);
            this.groupBox2.Controls.Add(this.pictureBoxMoreBlue);
            this.groupBox2.Controls.Add(this.pictureBoxMoreRed);
            this.groupBox2.Controls.Add(this.pictureBox6);
            this.groupBox2.Controls.Add(this.pictureBoxMoreCyan);
            this.groupBox2.Controls.Add(this.pictureBoxMoreYellow);
            this.groupBox2.Controls.Add(this.pictureBoxMoreGreen);
            this.groupBox2.Location = new System.Drawing.Point(16, 252);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(464, 593);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // lbMoreMagenta
            // 
            this.lbMoreMagenta.AutoSize = true;
            this.lbMoreMagenta.Location = new System.Drawing.Point(273, 560);
            this.lbMoreMagenta.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMoreMagenta.Name = "lbMoreMagenta";
            this.lbMoreMagenta.Size = new System.Drawing.Size(99, 17);
            this.lbMoreMagenta.TabIndex = 11;
            this.lbMoreMagenta.Text = "More Magenta";
            // 
            // lbMoreBlue
            // 
            this.lbMoreBlue.AutoSize = true;
            this.lbMoreBlue.Location = new System.Drawing.Point(77, 560);
            this.lbMoreBlue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMoreBlue.Name = "lbMoreBlue";
            this.lbMoreBlue.Size = new System.Drawing.Size(72, 17);
            this.lbMoreBlue.TabIndex = 10;
            this.lbMoreBlue.Text = "More Blue";
            // 
            // lbMoreRed
            // 
            this.lbMoreRed.AutoSize = true;
            this.lbMoreRed.Location = new System.Drawing.Point(343, 364);
            this.lbMoreRed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMoreRed.Name = "lbMoreRed";
            this.lbMoreRed.Size = new System.Drawing.Size(70, 17);
            this.lbMoreRed.TabIndex = 9;
            this.lbMoreRed.Text = "More Red";
            // 
            // lbCurrentPick2
            // 
            this.lbCurrentPick2.AutoSize = true;
            this.lbCurrentPick2.Location = new System.Drawing.Point(195, 364);
            this.lbCurrentPick2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCurrentPick2.Name = "lbCurrentPick2";
            this.lbCurrentPick2.Size = new System.Drawing.Size(85, 17);
            this.lbCurrentPick2.TabIndex = 4;
            this.lbCurrentPick2.Text = "Current Pick";
            // 
            // lbMoreCyan
            // 
            this.lbMoreCyan.AutoSize = true;
            this.lbMoreCyan.Location = new System.Drawing.Point(48, 364);
            this.lbMoreCyan.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMoreCyan.Name = "lbMoreCyan";
            this.lbMoreCyan.Size = new System.Drawing.Size(76, 17);
            this.lbMoreCyan.TabIndex = 8;
            this.lbMoreCyan.Text = "More Cyan";
            // 
            // lbMoreYellow
            // 
            this.lbMoreYellow.AutoSize = true;
            this.lbMoreYellow.Location = new System.Drawing.Point(280, 161);
            this.lbMoreYellow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMoreYellow.Name = "lbMoreYellow";
            this.lbMoreYellow.Size = new System.Drawing.Size(84, 17);
            this.lbMoreYellow.TabIndex = 7;
            this.lbMoreYellow.Text = "More Yellow";
            // 
            // lbGreen
            // 
            this.lbGreen.AutoSize = true;
            this.lbGreen.Location = new System.Drawing.Point(91, 150);
            this.lbGreen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGreen.Name = "lbGreen";
            this.lbGreen.Size = new System.Drawing.Size(84, 17);
            this.lbGreen.TabIndex = 6;
            this.lbGreen.Text = "More Green";
            // 
            // pictureBoxMoreMagenty
            // 
            this.pictureBoxMoreMagenty.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreMagenty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreMagenty.Location = new System.Drawing.Point(251, 433);
            this.pictureBoxMoreMagenty.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreMagenty.Name = "pictureBoxMoreMagenty";
            this.pictureBoxMoreMagenty.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreMagenty.TabIndex = 6;
            this.pictureBoxMoreMagenty.TabStop = false;
            // 
            // pictureBoxMoreBlue
            // 
            this.pictureBoxMoreBlue.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreBlue.Location = new System.Drawing.Point(49, 433);
            this.pictureBoxMoreBlue.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreBlue.Name = "pictureBoxMoreBlue";
            this.pictureBoxMoreBlue.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreBlue.TabIndex = 5;
            this.pictureBoxMoreBlue.TabStop = false;
            // 
            // pictureBoxMoreRed
            // 
            this.pictureBoxMoreRed.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreRed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreRed.Location = new System.Drawing.Point(313, 238);
            this.pictureBoxMoreRed.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreRed.Name = "pictureBoxMoreRed";
            this.pictureBoxMoreRed.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreRed.TabIndex = 4;
            this.pictureBoxMoreRed.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Black;
            this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox6.Location = new System.Drawing.Point(167, 238);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(133, 123);
            this.pictureBox6.TabIndex = 3;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBoxMoreCyan
            // 
            this.pictureBoxMoreCyan.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreCyan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreCyan.Location = new System.Drawing.Point(8, 238);
            this.pictureBoxMoreCyan.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreCyan.Name = "pictureBoxMoreCyan";
            this.pictureBoxMoreCyan.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreCyan.TabIndex = 2;
            this.pictureBoxMoreCyan.TabStop = false;
            // 
            // pictureBoxMoreYellow
            // 
            this.pictureBoxMoreYellow.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreYellow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreYellow.Location = new System.Drawing.Point(251, 23);
            this.pictureBoxMoreYellow.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreYellow.Name = "pictureBoxMoreYellow";
            this.pictureBoxMoreYellow.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreYellow.TabIndex = 1;
            this.pictureBoxMoreYellow.TabStop = false;
            // 
            // pictureBoxMoreGreen
            // 
            this.pictureBoxMoreGreen.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMoreGreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxMoreGreen.Location = new System.Drawing.Point(49, 23);
            this.pictureBoxMoreGreen.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxMoreGreen.Name = "pictureBoxMoreGreen";
            this.pictureBoxMoreGreen.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxMoreGreen.TabIndex = 0;
            this.pictureBoxMoreGreen.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lbDarker);
            this.groupBox3.Controls.Add(this.lbLighter);
            this.groupBox3.Controls.Add(this.pictureBoxLighter);
            this.groupBox3.Controls.Add(this.pictureBoxDarker);
            this.groupBox3.Controls.Add(this.pictureBoxCurrentPick);
            this.groupBox3.Location = new System.Drawing.Point(488, 252);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(425, 593);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(161, 324);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Current Pick";
            // 
            // lbDarker
            // 
            this.lbDarker.AutoSize = true;
            this.lbDarker.Location = new System.Drawing.Point(173, 489);
            this.lbDarker.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDarker.Name = "lbDarker";
            this.lbDarker.Size = new System.Drawing.Size(51, 17);
            this.lbDarker.TabIndex = 5;
            this.lbDarker.Text = "Darker";
            // 
            // lbLighter
            // 
            this.lbLighter.AutoSize = true;
            this.lbLighter.Location = new System.Drawing.Point(173, 165);
            this.lbLighter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLighter.Name = "lbLighter";
            this.lbLighter.Size = new System.Drawing.Size(52, 17);
            this.lbLighter.TabIndex = 4;
            this.lbLighter.Text = "Lighter";
            // 
            // pictureBoxLighter
            // 
            this.pictureBoxLighter.BackColor = System.Drawing.Color.Black;
            this.pictureBoxLighter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLighter.Location = new System.Drawing.Point(144, 38);
            this.pictureBoxLighter.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxLighter.Name = "pictureBoxLighter";
            this.pictureBoxLighter.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxLighter.TabIndex = 2;
            this.pictureBoxLighter.TabStop = false;
            // 
            // pictureBoxDarker
            // 
            this.pictureBoxDarker.BackColor = System.Drawing.Color.Black;
            this.pictureBoxDarker.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxDarker.Location = new System.Drawing.Point(144, 362);
            this.pictureBoxDarker.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxDarker.Name = "pictureBoxDarker";
            this.pictureBoxDarker.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxDarker.TabIndex = 1;
            this.pictureBoxDarker.TabStop = false;
            // 
            // pictureBoxCurrentPick
            // 
            this.pictureBoxCurrentPick.BackColor = System.Drawing.Color.Black;
            this.pictureBoxCurrentPick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxCurrentPick.Location = new System.Drawing.Point(144, 197);
            this.pictureBoxCurrentPick.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxCurrentPick.Name = "pictureBoxCurrentPick";
            this.pictureBoxCurrentPick.Size = new System.Drawing.Size(133, 123);
            this.pictureBoxCurrentPick.TabIndex = 0;
            this.pictureBoxCurrentPick.TabStop = false;
            // 
            // chkbShowClipping
            // 
            this.chkbShowClipping.AutoSize = true;
            this.chkbShowClipping.Location = new System.Drawing.Point(789, 224);
            this.chkbShowClipping.Margin = new System.Windows.Forms.Padding(4);
            this.chkbShowClipping.Name = "chkbShowClipping";
            this.chkbShowClipping.Size = new System.Drawing.Size(118, 21);
            this.chkbShowClipping.TabIndex = 3;
            this.chkbShowClipping.Text = "Show Clipping";
            this.chkbShowClipping.UseVisualStyleBackColor = true;
            this.chkbShowClipping.CheckedChanged += new System.EventHandler(this.chkbShowClipping_CheckedChanged);
            // 
            // radShadows
            // 
            this.radShadows.AutoSize = true;
            this.radShadows.Location = new System.Drawing.Point(488, 26);
            this.radShadows.Margin = new System.Windows.Forms.Padding(4);
            this.radShadows.Name = "radShadows";
            this.radShadows.Size = new System.Drawing.Size(86, 21);
            this.radShadows.TabIndex = 4;
            this.radShadows.TabStop = true;
            this.radShadows.Text = "Shadows";
            this.radShadows.UseVisualStyleBackColor = true;
            // 
            // radMidtones
            // 
            this.radMidtones.AutoSize = true;
            this.radMidtones.Location = new System.Drawing.Point(488, 54);
            this.radMidtones.Margin = new System.Windows.Forms.Padding(4);
            this.radMidtones.Name = "radMidtones";
            this.radMidtones.Size = new System.Drawing.Size(86, 21);
            this.radMidtones.TabIndex = 5;
            this.radMidtones.TabStop = true;
            this.radMidtones.Text = "Midtones";
            this.radMidtones.UseVisualStyleBackColor = true;
            // 
            // radioHighlights
            // 
            this.radioHighlights.AutoSize = true;
            this.radioHighlights.Location = new System.Drawing.Point(488, 82);
            this.radioHighlights.Margin = new System.Windows.Forms.Padding(4);
            this.radioHighlights.Name = "radioHighlights";
            this.radioHighlights.Size = new System.Drawing.Size(91, 21);
            this.radioHighlights.TabIndex = 6;
            this.radioHighlights.TabStop = true;
            this.radioHighlights.Text = "Highlights";
            this.radioHighlights.UseVisualStyleBackColor = true;
            // 
            // radSaturation
            // 
            this.radSaturation.AutoSize = true;
            this.radSaturation.Location = new System.Drawing.Point(488, 111);
            this.radSaturation.Margin = new System.Windows.Forms.Padding(4);
            this.radSaturation.Name = "radSaturation";
            this.radSaturation.Size = new System.Drawing.Size(94, 21);
            this.radSaturation.TabIndex = 7;
            this.radSaturation.TabStop = true;
            this.radSaturation.Text = "Saturation";
            this.radSaturation.UseVisualStyleBackColor = true;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(488, 190);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(4);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(139, 56);
            this.trackBar1.TabIndex = 8;
            // 
            // lbFIne
            // 
            this.lbFIne.AutoSize = true;
            this.lbFIne.Location = new System.Drawing.Point(488, 161);
            this.lbFIne.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbFIne.Name = "lbFIne";
            this.lbFIne.Size = new System.Drawing.Size(35, 17);
            this.lbFIne.TabIndex = 9;
            this.lbFIne.Text = "Fine";
            // 
            // lbCoarse
            // 
            this.lbCoarse.AutoSize = true;
            this.lbCoarse.Location = new System.Drawing.Point(579, 161);
            this.lbCoarse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCoarse.Name = "lbCoarse";
            this.lbCoarse.Size = new System.Drawing.Size(53, 17);
            this.lbCoarse.TabIndex = 10;
            this.lbCoarse.Text = "Coarse";
            // 
            // pbOriginal
            // 
            this.pbOriginal.AutoScroll = true;
            this.pbOriginal.AutoScrollMargin = new System.Drawing.Size(133, 123);
            this.pbOriginal.BackColor = System.Drawing.Color.Black;
            this.pbOriginal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbOriginal.FocusColor = System.Drawing.Color.White;
            this.pbOriginal.Image = null;
            this.pbOriginal.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.pbOriginal.Location = new System.Drawing.Point(29, 9);
            this.pbOriginal.Margin = new System.Windows.Forms.Padding(4);
            this.pbOriginal.Name = "pbOriginal";
            this.pbOriginal.Size = new System.Drawing.Size(133, 123);
            this.pbOriginal.TabIndex = 0;
            this.pbOriginal.TabStop = false;
            this.pbOriginal.Zoom = 1F;
            // 
            // FormVariations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 860);
            this.Controls.Add(this.lbCoarse);
            this.Controls.Add(this.lbFIne);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.radSaturation);
            this.Controls.Add(this.radioHighlights);
            this.Controls.Add(this.radMidtones);
            this.Controls.Add(this.radShadows);
            this.Controls.Add(this.chkbShowClipping);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormVariations";
            this.Text = "Variations";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentPick)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreMagenty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreCyan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreYellow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoreGreen)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLighter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDarker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCurrentPick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOriginal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pbCurrentPick;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pbOriginal;
        private System.Windows.Forms.GroupBox groupBox2;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreYellow;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreGreen;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreMagenty;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreBlue;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreRed;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBox6;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxMoreCyan;
        private System.Windows.Forms.GroupBox groupBox3;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxLighter;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxDarker;
        private LowLevelGraphics.CustomControls.SelectablePictureBox pictureBoxCurrentPick;
        private System.Windows.Forms.CheckBox chkbShowClipping;
        private System.Windows.Forms.Label lbCurrentPick;
        private System.Windows.Forms.Label lbOriginal;
        private System.Windows.Forms.Label lbLighter;
        private System.Windows.Forms.RadioButton radShadows;
        private System.Windows.Forms.RadioButton radMidtones;
        private System.Windows.Forms.RadioButton radioHighlights;
        private System.Windows.Forms.RadioButton radSaturation;
        private System.Windows.Forms.Label lbMoreCyan;
        private System.Windows.Forms.Label lbMoreYellow;
        private System.Windows.Forms.Label lbGreen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbDarker;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label lbFIne;
        private System.Windows.Forms.Label lbCoarse;
        private System.Windows.Forms.Label lbMoreMagenta;
        private System.Windows.Forms.Label lbMoreBlue;
        private System.Windows.Forms.Label lbMoreRed;
        private System.Windows.Forms.Label lbCurrentPick2;
    }
}
