/*
 * A Windows Forms editor where the user keeps a list of named variables, types a formula and has
 * it computed by a CReflectiveEvaluator, and can save or load the formula with its variables as an
 * XML file. The list box is the one store of variables: adding, changing and deleting edit it, and
 * each evaluation copies its items into the evaluator's Variables list just before Eval runs. Only
 * one of the Add and Change buttons is enabled at a time: double-clicking an item loads it into
 * the text boxes and enables Change, while Change or New enables Add again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Xml;

namespace CommonLib.Maths.Formulas.Forms
{
	/// <summary>
	/// Formeleditor.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tbVarName;
		private System.Windows.Forms.Label lbVar;
		private System.Windows.Forms.Label lbValue;
		private System.Windows.Forms.TextBox tbValue;
		private System.Windows.Forms.Button cbAddVar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbFormula;
		private System.Windows.Forms.TextBox tbResult;
		private System.Windows.Forms.Label lbResult;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cbChange;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem befehlsübersichtToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem commandOverviewToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem formulaOverviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newFormulaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		/// <summary>
		/// One evaluator serves every calculation on this form; EvaluateFormula refills its
		/// variable list before each run.
		/// </summary>
		private CReflectiveEvaluator m_ReflectiveEvaluator = new CReflectiveEvaluator();			// Auswerter

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		public Form1()
		{
			InitializeComponent();

			// für Reflection
			Type type = typeof(System.Math); 
			// Change starts disabled and is enabled only by PrepareToChangeValue once an item is
			// selected.
			cbChange.Enabled = false;
		}

		private void cbAddVar_Click(object sender, EventArgs e)
		{
			// Only the name is validated here; the value goes in as raw text. The list box accepts
			// repeated names, but CBaseEvaluator's handler for its list's inserted event throws
			// DuplicateVariableException when a name occurs twice, so repeats surface at
			// evaluation.
			Variable var = new Variable(this.tbVarName.Text, this.tbValue.Text);

			if(CheckVar(var) == false)
			{
				MessageBox.Show("Der Name für die Variable ist ungültig");
				return;
			}

			this.listBox1.Items.Add(var);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from compiling, running or converting the result is caught below
				// and shown, and tbResult keeps its old text.
				object result = EvaluateFormula();
				this.tbResult.Text = result.ToString();
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			
		}

		private object EvaluateFormula()
		{
			// Clearing first keeps the evaluator in step with the list box; without it, variables
			// from an earlier run would stay and re-adding them would count as duplicates.
			this.m_ReflectiveEvaluator.Variables.Clear();

			foreach(Variable var in listBox1.Items)
			{
				this.m_ReflectiveEvaluator.Variables.Add(var);				
			}

			// Eval builds one "double name = value;" declaration per variable, using the invariant
			// culture, and compiles it together with the formula. For example, x = 2 and the
			// formula x*3 produce the declaration "double x = 2;" placed before the formula.
			object result = this.m_ReflectiveEvaluator.Eval(this.tbFormula.Text);

			return result;
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.listBox1.Items.Remove(this.listBox1.SelectedItem);
		}

		private void listBox1_DoubleClick(object sender, EventArgs e)
		{
			PrepareToChangeValue();						
		}

		private void PrepareToChangeValue()
		{
			// SelectedItem is null when nothing is selected, in which case the text boxes and
			// buttons are left unchanged.
			Variable variable  = (Variable)this.listBox1.SelectedItem;

			if(variable == null)
			{
				return;
			}

			this.tbVarName.Text = variable.Name;
			this.tbValue.Text = variable.Value.ToString();

			// entsprechenden Button aktivieren

			this.cbAddVar.Enabled = false;
			this.cbChange.Enabled = true;
		}

		private void cbChange_Click(object sender, EventArgs e)
		{
			ChangeValue();
		}

		private void ChangeValue()
		{
			Variable var = new Variable(this.tbVarName.Text, this.tbValue.Text);
			
			// Name prüfen
			if(CheckVar(var) == false)
			{
				MessageBox.Show("Der Name für die Variable ist ungültig!");
				return;
			}

			// With no selection (index -1) the edited variable is appended instead of replacing an
			// item.
			if(this.listBox1.SelectedIndex < 0)
			{
				this.listBox1.Items.Add(var);
			}
			else
			{
				this.listBox1.Items[this.listBox1.SelectedIndex] = var;
			}

			// Buttons entsprechend stellen
			this.cbAddVar.Enabled = true;
			this.cbChange.Enabled = false;
		}

		private bool CheckVar(Variable var)
		{
			// Names become variable names in compiled code, so only ASCII letters, digits and
			// underscore are allowed, with no digit first. For example, "2x" fails at its first
			// character and "x-1" fails at '-'.
			const string allowedChars = "abcdefghijklmnopqrstuvwxyz_0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

			if(string.IsNullOrEmpty(var.Name) == true)
			{
				return false;
			}

			// Erstes Zeichen darf keine Ziffer sein
			if(Char.IsDigit(var.Name[0])== true)
			{
				return false;
			}

			for(int i=0; i<var.Name.Length; i++)
			{
				if(allowedChars.IndexOf(var.Name[i].ToString()) < 0)
				{
					return false;
				}
			}

			return true;			
		}

		private void commandOverviewToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// A fresh evaluator with no variables; GetClassObject compiles a fixed formula only to
			// obtain an instance of the compiled class for the overview dialog.
			CReflectiveEvaluator evaluator = new CReflectiveEvaluator();

			using(Form frm = new FormCommandOverview(evaluator.GetClassObject()))
			{
				frm.ShowDialog();
			}
		}


		// Speichert Formel mit Variablen in angegebene XML-Datei
		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(IsItOkToSave() == true)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					Save(dlg.FileName);
				}
			}
			else
			{
				MessageBox.Show("Sie haben keine Formel eingegeben.");
			}
		}


		private bool IsItOkToSave()
		{
			// Prüfen ob vollständig
			if(string.IsNullOrEmpty(this.tbFormula.Text) == true)
			{
				return false;
			}

			return true;
		}

		private void Save(string _sFileName)
		{
		
			// sicherstellen, dass die Datei die richtige
			// Endung hat
			if(_sFileName.ToLower().EndsWith(".xml") == false)
			{
				// The extension check ignores case: "calc" becomes "calc.xml", while "A.XML" is
				// kept as it is.
				_sFileName += ".xml";
			}

			// Variablen
			XmlTextWriter writer = new XmlTextWriter(_sFileName, System.Text.Encoding.ASCII);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("Data"); 
			// Layout: a Data root holding Variables, with one Variable element per item, and
			// Formulas, holding a single Formula element.
			writer.WriteStartElement("Variables"); 
			
			foreach(Variable v in this.listBox1.Items)
			{
				writer.WriteStartElement("Variable"); 					
				// Each variable becomes one attribute named after the variable, e.g. x = 2 gives
				// Variable x="2"; LoadFile reads it back as Attributes[0].
				writer.WriteAttributeString(v.Name, v.Value.ToString()); 
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			writer.WriteStartElement("Formulas");
			writer.WriteElementString("Formula", this.tbFormula.Text);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}

	
		private void loadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					LoadFile(dlg.FileName);
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
			}
		}

		public void LoadFile(string _sFileName)
		{
			// lädt die xml-Datei
			XmlDocument doc = new XmlDocument();
			// With no resolver, no external DTDs or entities are fetched while the file is parsed.
			doc.XmlResolver = null;
			doc.Load(_sFileName);

			// Every child of Variables is read, whatever its element name.
			XmlNodeList variables = doc.SelectNodes("/Data/Variables/*");

			// erst mal die vorhandenen Variablen entfernen
			this.listBox1.Items.Clear();

			// baue Variablenliste auf
			for(int i=0; i<variables.Count; i++)
			{
				this.listBox1.Items.Add(new Variable(variables[i].Attributes[0].Name, variables[i].Attributes[0].Value.ToString()));
			}

			//lade die Formel
			XmlNode node = doc.SelectSingleNode("/Data/Formulas/Formula");
			// An empty Formula element has no child node, so this throws;
			// loadToolStripMenuItem_Click shows the message, and the list box has already been
			// refilled by then.
			this.tbFormula.Text = node.ChildNodes[0].Value;
		}

		private void newFormulaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ResetControls();
		}

		private void ResetControls()
		{
			this.tbFormula.ResetText();
			this.tbValue.ResetText();
			this.tbVarName.ResetText();
			this.listBox1.Items.Clear();
			// Restores the starting button state so a new variable is added rather than replacing
			// one.
			this.cbAddVar.Enabled = true;
			this.cbChange.Enabled = false;
		}

		private void Form1_Load(object sender, EventArgs e)
		{

		}
        
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der
		/// Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tbVarName = new System.Windows.Forms.TextBox();
			this.lbVar = new System.Windows.Forms.Label();
			this.lbValue = new System.Windows.Forms.Label();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.cbAddVar = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tbFormula = new System.Windows.Forms.TextBox();
			this.tbResult = new System.Windows.Forms.TextBox();
			this.lbResult = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbChange = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.befehlsübersichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.commandOverviewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newFormulaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.formulaOverviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbVarName
			// 
			this.tbVarName.Location = new System.Drawing.Point(20, 36);
			this.tbVarName.Name = "tbVarName";
			this.tbVarName.Size = new System.Drawing.Size(67, 20);
			this.tbVarName.TabIndex = 0;
			// 
			// lbVar
			// 
			this.lbVar.AutoSize = true;
			this.lbVar.Location = new System.Drawing.Point(25, 16);
			this.lbVar.Name = "lbVar";
			this.lbVar.Size = new System.Drawing.Size(45, 13);
			this.lbVar.TabIndex = 1;
			this.lbVar.Text = "Variable";
			// 
			// lbValue
			// 
			this.lbValue.AutoSize = true;
			this.lbValue.Location = new System.Drawing.Point(119, 16);
			this.lbValue.Name = "lbValue";
			this.lbValue.Size = new System.Drawing.Size(30, 13);
			this.lbValue.TabIndex = 3;
			this.lbValue.Text = "Wert";
			// 
			// tbValue
			// 
			this.tbValue.Location = new System.Drawing.Point(114, 36);
			this.tbValue.Name = "tbValue";
			this.tbValue.Size = new System.Drawing.Size(67, 20);
			this.tbValue.TabIndex = 2;
			// 
			// cbAddVar
			// 
			this.cbAddVar.Location = new System.Drawing.Point(334, 33);
			this.cbAddVar.Name = "cbAddVar";
			this.cbAddVar.Size = new System.Drawing.Size(75, 23);
			this.cbAddVar.TabIndex = 4;
			this.cbAddVar.Text = "Hinzufügen";
			this.cbAddVar.UseVisualStyleBackColor = true;
			this.cbAddVar.Click += new System.EventHandler(this.cbAddVar_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Formel";
			// 
			// tbFormula
			// 
			this.tbFormula.Location = new System.Drawing.Point(6, 41);
			this.tbFormula.Name = "tbFormula";
			this.tbFormula.Size = new System.Drawing.Size(338, 20);
			this.tbFormula.TabIndex = 6;
			// 
			// tbResult
			// 
			this.tbResult.Location = new System.Drawing.Point(6, 81);
			this.tbResult.Name = "tbResult";
			this.tbResult.Size = new System.Drawing.Size(419, 20);
			this.tbResult.TabIndex = 7;
			// 
			// lbResult
			// 
			this.lbResult.AutoSize = true;
			this.lbResult.Location = new System.Drawing.Point(3, 65);
			this.lbResult.Name = "lbResult";
			this.lbResult.Size = new System.Drawing.Size(48, 13);
			this.lbResult.TabIndex = 8;
			this.lbResult.Text = "Ergebnis";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(350, 38);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 9;
			this.button1.Text = "Berechnen";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listBox1
			// 
			this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(21, 63);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(388, 121);
			this.listBox1.TabIndex = 10;
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.deleteToolStripMenuItem.Text = "Löschen";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbChange);
			this.groupBox1.Controls.Add(this.listBox1);
			this.groupBox1.Controls.Add(this.lbValue);
			this.groupBox1.Controls.Add(this.cbAddVar);
			this.groupBox1.Controls.Add(this.tbValue);
			this.groupBox1.Controls.Add(this.lbVar);
			this.groupBox1.Controls.Add(this.tbVarName);
			this.groupBox1.Location = new System.Drawing.Point(10, 15);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(429, 213);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Variablen";
			// 
			// cbChange
			// 
			this.cbChange.Location = new System.Drawing.Point(187, 36);
			this.cbChange.Name = "cbChange";
			this.cbChange.Size = new System.Drawing.Size(75, 23);
			this.cbChange.TabIndex = 11;
			this.cbChange.Text = "Ändern";
			this.cbChange.UseVisualStyleBackColor = true;
			this.cbChange.Click += new System.EventHandler(this.cbChange_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.lbResult);
			this.groupBox2.Controls.Add(this.tbResult);
			this.groupBox2.Controls.Add(this.tbFormula);
			this.groupBox2.Location = new System.Drawing.Point(8, 250);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(431, 107);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Berechnung";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.befehlsübersichtToolStripMenuItem,
            this.dateiToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(501, 24);
			this.menuStrip1.TabIndex = 13;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// befehlsübersichtToolStripMenuItem
			// 
			this.befehlsübersichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandOverviewToolStripMenuItem1});
			this.befehlsübersichtToolStripMenuItem.Name = "befehlsübersichtToolStripMenuItem";
			this.befehlsübersichtToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.befehlsübersichtToolStripMenuItem.Text = "Ansicht";
			// 
			// commandOverviewToolStripMenuItem1
			// 
			this.commandOverviewToolStripMenuItem1.Name = "commandOverviewToolStripMenuItem1";
			this.commandOverviewToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
			this.commandOverviewToolStripMenuItem1.Text = "Befehlsübersicht";
			this.commandOverviewToolStripMenuItem1.Click += new System.EventHandler(this.commandOverviewToolStripMenuItem1_Click);
			// 
			// dateiToolStripMenuItem
			// 
			this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFormulaToolStripMenuItem,
            this.toolStripMenuItem2,
            this.loadToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.formulaOverviewToolStripMenuItem});
			this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
			this.dateiToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.dateiToolStripMenuItem.Text = "Formeln";
			// 
			// newFormulaToolStripMenuItem
			// 
			this.newFormulaToolStripMenuItem.Name = "newFormulaToolStripMenuItem";
			this.newFormulaToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.newFormulaToolStripMenuItem.Text = "Neu";
			this.newFormulaToolStripMenuItem.Click += new System.EventHandler(this.newFormulaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
			// 
			// loadToolStripMenuItem
			// 
			this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
			this.loadToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.loadToolStripMenuItem.Text = "Laden...";
			this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveAsToolStripMenuItem.Text = "Speichern als...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
			// 
			// formulaOverviewToolStripMenuItem
			// 
			this.formulaOverviewToolStripMenuItem.Name = "formulaOverviewToolStripMenuItem";
			this.formulaOverviewToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.formulaOverviewToolStripMenuItem.Text = "Übersicht";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(501, 392);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "Formeleditor";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
		#endregion
	}
}
