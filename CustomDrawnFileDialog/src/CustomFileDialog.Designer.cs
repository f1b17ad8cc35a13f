namespace CustomDrawnFileDialog
{
    public partial class CustomFileDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbSearchIn = new System.Windows.Forms.Label();
            this.cobSearchIn = new System.Windows.Forms.ComboBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.lbFileType = new System.Windows.Forms.Label();
            this.cobFileName = new System.Windows.Forms.ComboBox();
            this.cobFileType = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuStripNoItemSelected = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miniaturansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kachelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symboleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symboleAnordnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.größeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.änderungsdatumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualisierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verknüpfungEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textdokumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eigenschaftenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cbOpen = new System.Windows.Forms.Button();
            this.cbCancel = new System.Windows.Forms.Button();
            this.contextMenuStripItemSelected = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.öffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.umbenennenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbLevelUp = new System.Windows.Forms.Button();
            this.cbNewFolder = new System.Windows.Forms.Button();
            this.cbView = new System.Windows.Forms.Button();
            this.cbBack = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.contextMenuStripNoItemSelected.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStripItemSelected.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSearchIn
            // 
            this.lbSearchIn.AutoSize = true;
            this.lbSearchIn.Location = new System.Drawing.Point(126, 23);
            this.lbSearchIn.Name = "lbSearchIn";
            this.lbSearchIn.Size = new System.Drawing.Size(58, 13);
            this.lbSearchIn.TabIndex = 0;
            this.lbSearchIn.Text = "Suchen in:";
            // 
            // cobSearchIn
            // 
            this.cobSearchIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cobSearchIn.FormattingEnabled = true;
            this.cobSearchIn.Location = new System.Drawing.Point(190, 20);
            this.cobSearchIn.Name = "cobSearchIn";
            this.cobSearchIn.Size = new System.Drawing.Size(392, 21);
            this.cobSearchIn.TabIndex = 1;
            // 
            // lbFileName
            // 
            this.lbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(123, 213);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(61, 13);
            this.lbFileName.TabIndex = 2;
            this.lbFileName.Text = "Dateiname:";
            // 
            // lbFileType
            // 
            this.lbFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFileType.AutoSize = true;
            this.lbFileType.Location = new System.Drawing.Point(123, 238);
            this.lbFileType.Name = "lbFileType";
            this.lbFileType.Size = new System.Drawing.Size(49, 13);
            this.lbFileType.TabIndex = 3;
            this.lbFileType.Text = "Dateityp:";
            // 
            // cobFileName
            // 
            this.cobFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cobFileName.FormattingEnabled = true;
            this.cobFileName.Location = new System.Drawing.Point(190, 210);
            this.cobFileName.Name = "cobFileName";
            this.cobFileName.Size = new System.Drawing.Size(466, 21);
            this.cobFileName.TabIndex = 4;
            this.cobFileName.SelectedIndexChanged += new System.EventHandler(this.cobFileName_SelectedIndexChanged);
            this.cobFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cobFileName_KeyDown);
            // 
            // cobFileType
            // 
            this.cobFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cobFileType.FormattingEnabled = true;
            this.cobFileType.Location = new System.Drawing.Point(190, 238);
            this.cobFileType.Name = "cobFileType";
            this.cobFileType.Size = new System.Drawing.Size(466, 21);
            this.cobFileType.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(108, 247);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.ContextMenuStrip = this.contextMenuStripNoItemSelected;
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Location = new System.Drawing.Point(129, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(608, 157);
            this.panel2.TabIndex = 7;
            // 
            // contextMenuStripNoItemSelected
            // 
            this.contextMenuStripNoItemSelected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ansichtToolStripMenuItem,
            this.symboleAnordnenToolStripMenuItem,
            this.aktualisierenToolStripMenuItem,
            this.einfügenToolStripMenuItem,
            this.verknüpfungEinfügenToolStripMenuItem,
            this.neuToolStripMenuItem,
            this.eigenschaftenToolStripMenuItem});
            this.contextMenuStripNoItemSelected.Name = "contextMenuStripNoItemSelected";
            this.contextMenuStripNoItemSelected.Size = new System.Drawing.Size(204, 158);
            // 
            // ansichtToolStripMenuItem
            // 
            this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miniaturansichtToolStripMenuItem,
            this.kachelnToolStripMenuItem,
            this.symboleToolStripMenuItem,
            this.listeToolStripMenuItem,
            this.detailsToolStripMenuItem});
            this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
            this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ansichtToolStripMenuItem.Text = "Ansicht";
            // 
            // miniaturansichtToolStripMenuItem
            // 
            this.miniaturansichtToolStripMenuItem.Name = "miniaturansichtToolStripMenuItem";
            this.miniaturansichtToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.miniaturansichtToolStripMenuItem.Text = "Miniaturansicht";
            // 
            // kachelnToolStripMenuItem
            // 
            this.kachelnToolStripMenuItem.Name = "kachelnToolStripMenuItem";
            this.kachelnToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.kachelnToolStripMenuItem.Text = "Kacheln";
            this.kachelnToolStripMenuItem.Click += new System.EventHandler(this.kachelnToolStripMenuItem_Click);
            // 
            // symboleToolStripMenuItem
            // 
            this.symboleToolStripMenuItem.Name = "symboleToolStripMenuItem";
            this.symboleToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.symboleToolStripMenuItem.Text = "Symbole";
            this.symboleToolStripMenuItem.Click += new System.EventHandler(this.symboleToolStripMenuItem_Click);
            // 
            // listeToolStripMenuItem
            // 
            this.listeToolStripMenuItem.Name = "listeToolStripMenuItem";
            this.listeToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.listeToolStripMenuItem.Text = "Liste";
            this.listeToolStripMenuItem.Click += new System.EventHandler(this.listeToolStripMenuItem_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            this.detailsToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.detailsToolStripMenuItem.Text = "Details";
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // symboleAnordnenToolStripMenuItem
            // 
            this.symboleAnordnenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameToolStripMenuItem,
            this.größeToolStripMenuItem,
            this.typToolStripMenuItem,
            this.änderungsdatumToolStripMenuItem});
            this.symboleAnordnenToolStripMenuItem.Name = "symboleAnordnenToolStripMenuItem";
            this.symboleAnordnenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.symboleAnordnenToolStripMenuItem.Text = "Symbole anordnen nach";
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.nameToolStripMenuItem.Text = "Name";
            // 
            // größeToolStripMenuItem
            // 
            this.größeToolStripMenuItem.Name = "größeToolStripMenuItem";
            this.größeToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.größeToolStripMenuItem.Text = "Größe";
            // 
            // typToolStripMenuItem
            // 
            this.typToolStripMenuItem.Name = "typToolStripMenuItem";
            this.typToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.typToolStripMenuItem.Text = "Typ";
            // 
            // änderungsdatumToolStripMenuItem
            // 
            this.änderungsdatumToolStripMenuItem.Name = "änderungsdatumToolStripMenuItem";
            this.änderungsdatumToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.änderungsdatumToolStripMenuItem.Text = "Änderungsdatum";
            // 
            // aktualisierenToolStripMenuItem
            // 
            this.aktualisierenToolStripMenuItem.Name = "aktualisierenToolStripMenuItem";
            this.aktualisierenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.aktualisierenToolStripMenuItem.Text = "Aktualisieren";
            this.aktualisierenToolStripMenuItem.Click += new System.EventHandler(this.aktualisierenToolStripMenuItem_Click);
            // 
            // einfügenToolStripMenuItem
            // 
            this.einfügenToolStripMenuItem.Name = "einfügenToolStripMenuItem";
            this.einfügenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.einfügenToolStripMenuItem.Text = "Einfügen";
            // 
            // verknüpfungEinfügenToolStripMenuItem
            // 
            this.verknüpfungEinfügenToolStripMenuItem.Name = "verknüpfungEinfügenToolStripMenuItem";
            this.verknüpfungEinfügenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.verknüpfungEinfügenToolStripMenuItem.Text = "Verknüpfung einfügen";
            // 
            // neuToolStripMenuItem
            // 
            this.neuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textdokumentToolStripMenuItem});
            this.neuToolStripMenuItem.Name = "neuToolStripMenuItem";
            this.neuToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.neuToolStripMenuItem.Text = "Neu";
            // 
            // textdokumentToolStripMenuItem
            // 
            this.textdokumentToolStripMenuItem.Name = "textdokumentToolStripMenuItem";
            this.textdokumentToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.textdokumentToolStripMenuItem.Text = "Textdokument";
            // 
            // eigenschaftenToolStripMenuItem
            // 
            this.eigenschaftenToolStripMenuItem.Name = "eigenschaftenToolStripMenuItem";
            this.eigenschaftenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.eigenschaftenToolStripMenuItem.Text = "Eigenschaften";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(608, 157);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 0;
            // 
            // cbOpen
            // 
            this.cbOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cbOpen.Location = new System.Drawing.Point(662, 208);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Size = new System.Drawing.Size(75, 23);
            this.cbOpen.TabIndex = 9;
            this.cbOpen.Text = "&Öffnen";
            this.cbOpen.UseVisualStyleBackColor = true;
            this.cbOpen.Click += new System.EventHandler(this.cbOpen_Click);
            this.cbOpen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbOpen_KeyDown);
            // 
            // cbCancel
            // 
            this.cbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbCancel.Location = new System.Drawing.Point(662, 236);
            this.cbCancel.Name = "cbCancel";
            this.cbCancel.Size = new System.Drawing.Size(75, 23);
            this.cbCancel.TabIndex = 10;
            this.cbCancel.Text = "&Abbrechen";
            this.cbCancel.UseVisualStyleBackColor = true;
            this.cbCancel.Click += new System.EventHandler(this.cbCancel_Click);
            // 
            // contextMenuStripItemSelected
            // 
            this.contextMenuStripItemSelected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.öffnenToolStripMenuItem,
            this.umbenennenToolStripMenuItem});
            this.contextMenuStripItemSelected.Name = "contextMenuStripNoItemSelected";
            this.contextMenuStripItemSelected.Size = new System.Drawing.Size(147, 48);
            // 
            // öffnenToolStripMenuItem
            // 
            this.öffnenToolStripMenuItem.Name = "öffnenToolStripMenuItem";
            this.öffnenToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.öffnenToolStripMenuItem.Text = "Öffnen";
            this.öffnenToolStripMenuItem.Click += new System.EventHandler(this.öffnenToolStripMenuItem_Click);
            // 
            // umbenennenToolStripMenuItem
            // 
            this.umbenennenToolStripMenuItem.Name = "umbenennenToolStripMenuItem";
            this.umbenennenToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.umbenennenToolStripMenuItem.Text = "Umbennenen";
            this.umbenennenToolStripMenuItem.Click += new System.EventHandler(this.umbenennenToolStripMenuItem_Click);
            // 
            // cbLevelUp
            // 
            this.cbLevelUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLevelUp.Location = new System.Drawing.Point(641, 20);
            this.cbLevelUp.Name = "cbLevelUp";
            this.cbLevelUp.Size = new System.Drawing.Size(25, 23);
            this.cbLevelUp.TabIndex = 12;
            this.cbLevelUp.UseVisualStyleBackColor = true;
            this.cbLevelUp.Click += new System.EventHandler(this.btLevelUp_Click);
            // 
            // cbNewFolder
            // 
            this.cbNewFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNewFolder.Location = new System.Drawing.Point(669, 20);
            this.cbNewFolder.Name = "cbNewFolder";
            this.cbNewFolder.Size = new System.Drawing.Size(25, 23);
            this.cbNewFolder.TabIndex = 13;
            this.cbNewFolder.UseVisualStyleBackColor = true;
            // 
            // cbView
            // 
            this.cbView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbView.Location = new System.Drawing.Point(698, 20);
            this.cbView.Name = "cbView";
            this.cbView.Size = new System.Drawing.Size(25, 23);
            this.cbView.TabIndex = 14;
            this.cbView.UseVisualStyleBackColor = true;
            // 
            // cbBack
            // 
            this.cbBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBack.Location = new System.Drawing.Point(610, 20);
            this.cbBack.Name = "cbBack";
            this.cbBack.Size = new System.Drawing.Size(25, 23);
            this.cbBack.TabIndex = 15;
            this.cbBack.UseVisualStyleBackColor = true;
            this.cbBack.Click += new System.EventHandler(this.cbBack_Click);
            // 
            // CustomFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cbCancel;
            this.ClientSize = new System.Drawing.Size(749, 271);
            this.Controls.Add(this.cbBack);
            this.Controls.Add(this.cbView);
            this.Controls.Add(this.cbLevelUp);
            this.Controls.Add(this.cbNewFolder);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cobFileType);
            this.Controls.Add(this.cobFileName);
            this.Controls.Add(this.cbCancel);
            this.Controls.Add(this.cbOpen);
            this.Controls.Add(this.lbFileType);
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.cobSearchIn);
            this.Controls.Add(this.lbSearchIn);
            this.Name = "CustomFileDialog";
            this.Text = "CustomFileDialog";
            this.Load += new System.EventHandler(this.CustomFileDialog_Load);
            this.panel2.ResumeLayout(false);
            this.contextMenuStripNoItemSelected.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStripItemSelected.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSearchIn;
        private System.Windows.Forms.ComboBox cobSearchIn;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.Label lbFileType;
        private System.Windows.Forms.ComboBox cobFileName;
        private System.Windows.Forms.ComboBox cobFileType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNoItemSelected;
        private System.Windows.Forms.ToolStripMenuItem ansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miniaturansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kachelnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem symboleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem symboleAnordnenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem größeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem typToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem änderungsdatumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualisierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verknüpfungEinfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textdokumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eigenschaftenToolStripMenuItem;
        private System.Windows.Forms.Button cbOpen;
        private System.Windows.Forms.Button cbCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripItemSelected;
        private System.Windows.Forms.ToolStripMenuItem öffnenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem umbenennenToolStripMenuItem;
        private System.Windows.Forms.Button cbLevelUp;
        private System.Windows.Forms.Button cbNewFolder;
        private System.Windows.Forms.Button cbView;
        private System.Windows.Forms.Button cbBack;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
