using ImageRecognition2.CustomControls;

namespace ImageRecognition2.Forms
{
    partial class FormSingleLayerMultipleThreshold
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Benötigte Designervariable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor
        /// geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.customControlListBox1 = new CustomControlListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbAddRange = new System.Windows.Forms.Button();
            this.cbDeleteRange = new System.Windows.Forms.Button();
            this.cbClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Size = new System.Drawing.Size(413, 224);
            // 
            // trackbZoomSlider
            // 
            this.trackbZoomSlider.Location = new System.Drawing.Point(73, 319);
            // 
            // chkbPreview
            // 
            this.chkbPreview.Location = new System.Drawing.Point(435, 12);
            // 
            // cbCancel
            // 
            this.cbCancel.Location = new System.Drawing.Point(435, 64);
            // 
            // cbOK
            // 
            this.cbOK.Location = new System.Drawing.Point(435, 35);
            // 
            // tbAmount
            // 
            this.tbAmount.Location = new System.Drawing.Point(132, 328);
            // 
            // cb100Percent
            // 
            this.cb100Percent.Location = new System.Drawing.Point(178, 328);
            // 
            // trackbAmount
            // 
            this.trackbAmount.Location = new System.Drawing.Point(13, 370);
            this.trackbAmount.Size = new System.Drawing.Size(456, 45);
            // 
            // customControlListBox1
            // 
            this.customControlListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.customControlListBox1.AutoSizeControls = false;
            this.customControlListBox1.BackColor = System.Drawing.SystemColors.Control;
            this.customControlListBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.customControlListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.customControlListBox1.FormattingEnabled = true;
            this.customControlListBox1.Location = new System.Drawing.Point(11, 244);
            this.customControlListBox1.Name = "customControlListBox1";
            this.customControlListBox1.Size = new System.Drawing.Size(414, 69);
            this.customControlListBox1.TabIndex = 13;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRangeToolStripMenuItem,
            this.deleteRangeToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(151, 70);
            // 
            // addRangeToolStripMenuItem
            // 
            this.addRangeToolStripMenuItem.Name = "addRangeToolStripMenuItem";
            this.addRangeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.addRangeToolStripMenuItem.Text = "Add Range";
            this.addRangeToolStripMenuItem.Click += new System.EventHandler(this.addRangeToolStripMenuItem_Click);
            // 
            // deleteRangeToolStripMenuItem
            // 
            this.deleteRangeToolStripMenuItem.Name = "deleteRangeToolStripMenuItem";
            this.deleteRangeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.deleteRangeToolStripMenuItem.Text = "Delete Range";
            this.deleteRangeToolStripMenuItem.Click += new System.EventHandler(this.deleteRangeToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // cbAddRange
            // 
            this.cbAddRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAddRange.AutoSize = true;
            this.cbAddRange.Location = new System.Drawing.Point(435, 242);
            this.cbAddRange.Name = "cbAddRange";
            this.cbAddRange.Size = new System.Drawing.Size(26, 23);
            this.cbAddRange.TabIndex = 14;
            this.cbAddRange.Text = "+";
            this.cbAddRange.UseVisualStyleBackColor = true;
            this.cbAddRange.Click += new System.EventHandler(this.cbAddRange_Click);
            // 
            // cbDeleteRange
            // 
            this.cbDeleteRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDeleteRange.AutoSize = true;
            this.cbDeleteRange.Location = new System.Drawing.Point(435, 271);
            this.cbDeleteRange.Name = "cbDeleteRange";
            this.cbDeleteRange.Size = new System.Drawing.Size(26, 23);
            this.cbDeleteRange.TabIndex = 15;
            this.cbDeleteRange.Text = "-";
            this.cbDeleteRange.UseVisualStyleBackColor = true;
            this.cbDeleteRange.Click += new System.EventHandler(this.cbDeleteRange_Click);
            // 
            // cbClear
            // 
            this.cbClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClear.AutoSize = true;
            this.cbClear.Location = new System.Drawing.Point(431, 300);
            this.cbClear.Name = "cbClear";
            this.cbClear.Size = new System.Drawing.Size(38, 23);
            this.cbClear.TabIndex = 16;
            this.cbClear.Text = "CLR";
            this.cbClear.UseVisualStyleBackColor = true;
            this.cbClear.Click += new System.EventHandler(this.cbClear_Click);
            // 
            // FormSingleLayerMultipleThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(573, 424);
            this.Controls.Add(this.cbClear);
            this.Controls.Add(this.cbDeleteRange);
            this.Controls.Add(this.customControlListBox1);
            this.Controls.Add(this.cbAddRange);
            this.Name = "FormSingleLayerMultipleThreshold";
            this.Controls.SetChildIndex(this.cbOK, 0);
            this.Controls.SetChildIndex(this.cbCancel, 0);
            this.Controls.SetChildIndex(this.chkbPreview, 0);
            this.Controls.SetChildIndex(this.lbAmount, 0);
            this.Controls.SetChildIndex(this.tbAmount, 0);
            this.Controls.SetChildIndex(this.cb100Percent, 0);
            this.Controls.SetChildIndex(this.cbAddRange, 0);
            this.Controls.SetChildIndex(this.customControlListBox1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.trackbAmount, 0);
            this.Controls.SetChildIndex(this.trackbZoomSlider, 0);
            this.Controls.SetChildIndex(this.cbDeleteRange, 0);
            this.Controls.SetChildIndex(this.cbClear, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbZoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbAmount)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.Button cbAddRange;
        private System.Windows.Forms.Button cbDeleteRange;
        private System.Windows.Forms.Button cbClear;
        public CustomControlListBox customControlListBox1;

        protected LowLevelGraphics.Types.Interval.ByteInterval[] m_aR = null,
                                             m_aG = null,
                                             m_aB = null;
    }
}
