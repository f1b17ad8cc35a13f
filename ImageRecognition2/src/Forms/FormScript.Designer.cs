namespace ImageRecognition2.Forms
{
    partial class FormScript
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
            this.cbExecute = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cbAdd = new System.Windows.Forms.Button();
            this.cbDelete = new System.Windows.Forms.Button();
            this.cbPropertyGrid = new System.Windows.Forms.Button();
            this.cbExecuteSelectedFilter = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.cobProcessingMode = new System.Windows.Forms.ComboBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.radCompile = new System.Windows.Forms.RadioButton();
            this.radInterpret = new System.Windows.Forms.RadioButton();
            this.cbExecuteAddedFilters = new System.Windows.Forms.Button();
            this.chkbExecuteOnReturn = new System.Windows.Forms.CheckBox();
            this.chkbA = new System.Windows.Forms.CheckBox();
            this.chkbR = new System.Windows.Forms.CheckBox();
            this.chkbG = new System.Windows.Forms.CheckBox();
            this.chkB = new System.Windows.Forms.CheckBox();
            this.chkbMask = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbInsert = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbExecute
            // 
            this.cbExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbExecute.Location = new System.Drawing.Point(656, 422);
            this.cbExecute.Name = "cbExecute";
            this.cbExecute.Size = new System.Drawing.Size(75, 23);
            this.cbExecute.TabIndex = 1;
            this.cbExecute.Text = "&Execute";
            this.cbExecute.UseVisualStyleBackColor = true;
            this.cbExecute.Click += new System.EventHandler(this.cbExecute_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(596, 21);
            this.comboBox1.Sorted = true;
            this.comboBox1.TabIndex = 2;
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            // 
            // cbAdd
            // 
            this.cbAdd.Location = new System.Drawing.Point(12, 40);
            this.cbAdd.Name = "cbAdd";
            this.cbAdd.Size = new System.Drawing.Size(87, 23);
            this.cbAdd.TabIndex = 3;
            this.cbAdd.Text = "&Add";
            this.cbAdd.UseVisualStyleBackColor = true;
            this.cbAdd.Click += new System.EventHandler(this.cbAdd_Click);
            // 
            // cbDelete
            // 
            this.cbDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDelete.Location = new System.Drawing.Point(12, 422);
            this.cbDelete.Name = "cbDelete";
            this.cbDelete.Size = new System.Drawing.Size(75, 23);
            this.cbDelete.TabIndex = 4;
            this.cbDelete.Text = "&Delete";
            this.cbDelete.UseVisualStyleBackColor = true;
            this.cbDelete.Click += new System.EventHandler(this.cbDelete_Click);
            // 
            // cbPropertyGrid
            // 
            this.cbPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPropertyGrid.Location = new System.Drawing.Point(93, 422);
            this.cbPropertyGrid.Name = "cbPropertyGrid";
            this.cbPropertyGrid.Size = new System.Drawing.Size(75, 23);
            this.cbPropertyGrid.TabIndex = 5;
            this.cbPropertyGrid.Text = "&Property grid";
            this.cbPropertyGrid.UseVisualStyleBackColor = true;
            this.cbPropertyGrid.Click += new System.EventHandler(this.cbPropertyGrid_Click);
            // 
            // cbExecuteSelectedFilter
            // 
            this.cbExecuteSelectedFilter.Location = new System.Drawing.Point(105, 40);
            this.cbExecuteSelectedFilter.Name = "cbExecuteSelectedFilter";
            this.cbExecuteSelectedFilter.Size = new System.Drawing.Size(75, 23);
            this.cbExecuteSelectedFilter.TabIndex = 6;
            this.cbExecuteSelectedFilter.Text = "&Execute";
            this.cbExecuteSelectedFilter.UseVisualStyleBackColor = true;
            this.cbExecuteSelectedFilter.Click += new System.EventHandler(this.cbExecuteSelectedFilter_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 69);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer1.Panel2.Controls.Add(this.cobProcessingMode);
            this.splitContainer1.Panel2.Controls.Add(this.textBox2);
            this.splitContainer1.Size = new System.Drawing.Size(719, 347);
            this.splitContainer1.SplitterDistance = 73;
            this.splitContainer1.TabIndex = 7;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(381, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(335, 270);
            this.propertyGrid1.TabIndex = 11;
            // 
            // cobProcessingMode
            // 
            this.cobProcessingMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cobProcessingMode.FormattingEnabled = true;
            this.cobProcessingMode.Location = new System.Drawing.Point(3, 246);
            this.cobProcessingMode.Name = "cobProcessingMode";
            this.cobProcessingMode.Size = new System.Drawing.Size(372, 21);
            this.cobProcessingMode.TabIndex = 10;
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.BackColor = System.Drawing.Color.Black;
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.textBox2.Location = new System.Drawing.Point(0, 0);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(377, 270);
            this.textBox2.TabIndex = 9;
            // 
            // radCompile
            // 
            this.radCompile.AutoSize = true;
            this.radCompile.Location = new System.Drawing.Point(361, 43);
            this.radCompile.Name = "radCompile";
            this.radCompile.Size = new System.Drawing.Size(62, 17);
            this.radCompile.TabIndex = 8;
            this.radCompile.Text = "&Compile";
            this.radCompile.UseVisualStyleBackColor = true;
            // 
            // radInterpret
            // 
            this.radInterpret.AutoSize = true;
            this.radInterpret.Checked = true;
            this.radInterpret.Location = new System.Drawing.Point(429, 43);
            this.radInterpret.Name = "radInterpret";
            this.radInterpret.Size = new System.Drawing.Size(64, 17);
            this.radInterpret.TabIndex = 9;
            this.radInterpret.TabStop = true;
            this.radInterpret.Text = "&Interpret";
            this.radInterpret.UseVisualStyleBackColor = true;
            // 
            // cbExecuteAddedFilters
            // 
            this.cbExecuteAddedFilters.Location = new System.Drawing.Point(186, 40);
            this.cbExecuteAddedFilters.Name = "cbExecuteAddedFilters";
            this.cbExecuteAddedFilters.Size = new System.Drawing.Size(75, 23);
            this.cbExecuteAddedFilters.TabIndex = 10;
            this.cbExecuteAddedFilters.Text = "TEST";
            this.cbExecuteAddedFilters.UseVisualStyleBackColor = true;
            this.cbExecuteAddedFilters.Click += new System.EventHandler(this.cbExecuteAddedFilters_Click);
            // 
            // chkbExecuteOnReturn
            // 
            this.chkbExecuteOnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbExecuteOnReturn.AutoSize = true;
            this.chkbExecuteOnReturn.Location = new System.Drawing.Point(616, 14);
            this.chkbExecuteOnReturn.Name = "chkbExecuteOnReturn";
            this.chkbExecuteOnReturn.Size = new System.Drawing.Size(115, 17);
            this.chkbExecuteOnReturn.TabIndex = 11;
            this.chkbExecuteOnReturn.Text = "Execute on &Return";
            this.chkbExecuteOnReturn.UseVisualStyleBackColor = true;
            // 
            // chkbA
            // 
            this.chkbA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkbA.AutoSize = true;
            this.chkbA.Location = new System.Drawing.Point(284, 426);
            this.chkbA.Margin = new System.Windows.Forms.Padding(2);
            this.chkbA.Name = "chkbA";
            this.chkbA.Size = new System.Drawing.Size(33, 17);
            this.chkbA.TabIndex = 12;
            this.chkbA.Text = "&A";
            this.chkbA.UseVisualStyleBackColor = true;
            // 
            // chkbR
            // 
            this.chkbR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkbR.AutoSize = true;
            this.chkbR.Location = new System.Drawing.Point(318, 426);
            this.chkbR.Margin = new System.Windows.Forms.Padding(2);
            this.chkbR.Name = "chkbR";
            this.chkbR.Size = new System.Drawing.Size(34, 17);
            this.chkbR.TabIndex = 13;
            this.chkbR.Text = "&R";
            this.chkbR.UseVisualStyleBackColor = true;
            // 
            // chkbG
            // 
            this.chkbG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkbG.AutoSize = true;
            this.chkbG.Location = new System.Drawing.Point(353, 426);
            this.chkbG.Margin = new System.Windows.Forms.Padding(2);
            this.chkbG.Name = "chkbG";
            this.chkbG.Size = new System.Drawing.Size(34, 17);
            this.chkbG.TabIndex = 14;
            this.chkbG.Text = "&G";
            this.chkbG.UseVisualStyleBackColor = true;
            // 
            // chkB
            // 
            this.chkB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkB.AutoSize = true;
            this.chkB.Location = new System.Drawing.Point(388, 426);
            this.chkB.Margin = new System.Windows.Forms.Padding(2);
            this.chkB.Name = "chkB";
            this.chkB.Size = new System.Drawing.Size(33, 17);
            this.chkB.TabIndex = 15;
            this.chkB.Text = "&B";
            this.chkB.UseVisualStyleBackColor = true;
            // 
            // chkbMask
            // 
            this.chkbMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkbMask.AutoSize = true;
            this.chkbMask.Location = new System.Drawing.Point(420, 426);
            this.chkbMask.Margin = new System.Windows.Forms.Padding(2);
            this.chkbMask.Name = "chkbMask";
            this.chkbMask.Size = new System.Drawing.Size(52, 17);
            this.chkbMask.TabIndex = 16;
            this.chkbMask.Text = "&Mask";
            this.chkbMask.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(267, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(88, 23);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // cbInsert
            // 
            this.cbInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbInsert.Location = new System.Drawing.Point(174, 422);
            this.cbInsert.Name = "cbInsert";
            this.cbInsert.Size = new System.Drawing.Size(49, 23);
            this.cbInsert.TabIndex = 18;
            this.cbInsert.Text = "&Insert";
            this.cbInsert.UseVisualStyleBackColor = true;
            this.cbInsert.Click += new System.EventHandler(this.cbInsert_Click);
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(379, 73);
            this.textBox1.TabIndex = 1;
            // 
            // FormScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 457);
            this.Controls.Add(this.cbInsert);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkbMask);
            this.Controls.Add(this.chkB);
            this.Controls.Add(this.chkbG);
            this.Controls.Add(this.chkbR);
            this.Controls.Add(this.chkbA);
            this.Controls.Add(this.chkbExecuteOnReturn);
            this.Controls.Add(this.cbExecuteAddedFilters);
            this.Controls.Add(this.radInterpret);
            this.Controls.Add(this.radCompile);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cbExecuteSelectedFilter);
            this.Controls.Add(this.cbPropertyGrid);
            this.Controls.Add(this.cbDelete);
            this.Controls.Add(this.cbAdd);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.cbExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormScript";
            this.Text = "Script";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cbExecute;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button cbAdd;
        private System.Windows.Forms.Button cbDelete;
        private System.Windows.Forms.Button cbPropertyGrid;
        private System.Windows.Forms.Button cbExecuteSelectedFilter;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.RadioButton radCompile;
        private System.Windows.Forms.RadioButton radInterpret;
        private System.Windows.Forms.Button cbExecuteAddedFilters;
        private System.Windows.Forms.CheckBox chkbExecuteOnReturn;
        private System.Windows.Forms.CheckBox chkbA;
        private System.Windows.Forms.CheckBox chkbR;
        private System.Windows.Forms.CheckBox chkbG;
        private System.Windows.Forms.CheckBox chkB;
        private System.Windows.Forms.CheckBox chkbMask;
        private System.Windows.Forms.ComboBox cobProcessingMode;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button cbInsert;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
