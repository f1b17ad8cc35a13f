/*
 * Hosts a small script editor for image filters. At construction it finds the concrete IFilter
 * types in the filter namespace, creates one instance of each and lists them in a sorted
 * drop-down, keeping a constructor signature string for each. The user builds a script in the
 * upper text box by appending filter names. The script then runs through the reflective evaluator
 * against the bitmap shown as the PictureBox's background, or one selected filter runs directly.
 * Only the PictureBox constructor configures the evaluator and fills the list, so every execute
 * path assumes that constructor was used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using ScriptCompiler2;


namespace ImageRecognition2.Forms
{
    public class FormScript : Form
    {
        #region console stuff

        /// <summary>
        /// Mirrors the native console coordinate pair of two 16-bit values; here it holds the font
        /// cell size inside CONSOLE_FONT_INFO_EX.
        /// </summary>
        public struct COORD
        {
            public short X;
            public short Y;

            public COORD(short X, short Y)
            {
                this.X = X;
                this.Y = Y;
            }
        };

        /// <summary>
        /// With SetLastError set, the native failure code can be read through
        /// Marshal.GetLastWin32Error after the call returns false.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetCurrentConsoleFontEx(IntPtr ConsoleOutput, bool MaximumWindow, CONSOLE_FONT_INFO_EX ConsoleCurrentFontEx);

        /// <summary>
        /// Sequential Unicode layout keeps the fields in declaration order with a wide-character
        /// face name; the native side expects cbSize to hold the marshalled size of this structure.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct CONSOLE_FONT_INFO_EX
        {
            public uint cbSize;
            public uint nFont;
            public COORD dwFontSize;
            public ushort FontFamily;
            public ushort FontWeight;
            /// <summary>
            /// Marshalled as an inline buffer of 32 characters, matching the fixed-size face name
            /// array of the native structure.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            private string FaceName;
        }
        #endregion

        /// <summary>
        /// Designer components are disposed only on the explicit path, not from a finalizer, before
        /// the base form releases its handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designeruntersttzung

        /// <summary>
        /// Erforderliche Methode fr die Designeruntersttzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge”ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            cbExecute = new System.Windows.Forms.Button();
            comboBox1 = new System.Windows.Forms.ComboBox();
            cbAdd = new System.Windows.Forms.Button();
            cbDelete = new System.Windows.Forms.Button();
            cbPropertyGrid = new System.Windows.Forms.Button();
            cbExecuteSelectedFilter = new System.Windows.Forms.Button();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            textBox1 = new System.Windows.Forms.TextBox();
            textBox2 = new System.Windows.Forms.TextBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // cbExecute
            // 
            cbExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cbExecute.Location = new System.Drawing.Point(298, 428);
            cbExecute.Name = "cbExecute";
            cbExecute.Size = new System.Drawing.Size(75, 23);
            cbExecute.TabIndex = 1;
            cbExecute.Text = "&Ausführen";
            cbExecute.UseVisualStyleBackColor = true;
            cbExecute.Click += new System.EventHandler(cbExecute_Click);
            // 
            // comboBox1
            // 
            comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(12, 12);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(268, 21);
            comboBox1.Sorted = true;
            comboBox1.TabIndex = 2;
            // 
            // cbAdd
            // 
            cbAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cbAdd.Location = new System.Drawing.Point(12, 40);
            cbAdd.Name = "cbAdd";
            cbAdd.Size = new System.Drawing.Size(87, 23);
            cbAdd.TabIndex = 3;
            cbAdd.Text = "&Übernehmen";
            cbAdd.UseVisualStyleBackColor = true;
            cbAdd.Click += new System.EventHandler(cbAdd_Click);
            // 
            // cbDelete
            // 
            cbDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            cbDelete.Location = new System.Drawing.Point(12, 428);
            cbDelete.Name = "cbDelete";
            cbDelete.Size = new System.Drawing.Size(75, 23);
            cbDelete.TabIndex = 4;
            cbDelete.Text = "&Löschen";
            cbDelete.UseVisualStyleBackColor = true;
            cbDelete.Click += new System.EventHandler(cbDelete_Click);
            // 
            // cbPropertyGrid
            // 
            cbPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            cbPropertyGrid.Location = new System.Drawing.Point(93, 428);
            cbPropertyGrid.Name = "cbPropertyGrid";
            cbPropertyGrid.Size = new System.Drawing.Size(75, 23);
            cbPropertyGrid.TabIndex = 5;
            cbPropertyGrid.Text = "&Property grid";
            cbPropertyGrid.UseVisualStyleBackColor = true;
            cbPropertyGrid.Click += new System.EventHandler(cbPropertyGrid_Click);
            // 
            // cbExecuteSelectedFilter
            // 
            cbExecuteSelectedFilter.Location = new System.Drawing.Point(105, 40);
            cbExecuteSelectedFilter.Name = "cbExecuteSelectedFilter";
            cbExecuteSelectedFilter.Size = new System.Drawing.Size(75, 23);
            cbExecuteSelectedFilter.TabIndex = 6;
            cbExecuteSelectedFilter.Text = "&Ausführen";
            cbExecuteSelectedFilter.UseVisualStyleBackColor = true;
            cbExecuteSelectedFilter.Click += new System.EventHandler(cbExecuteSelectedFilter_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            splitContainer1.Location = new System.Drawing.Point(12, 69);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(textBox1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(textBox2);
            splitContainer1.Size = new System.Drawing.Size(361, 353);
            splitContainer1.SplitterDistance = 176;
            splitContainer1.TabIndex = 7;
            // 
            // textBox1
            // 
            textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox1.Location = new System.Drawing.Point(0, 0);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(361, 176);
            textBox1.TabIndex = 1;
            // 
            // textBox2
            // 
            textBox2.BackColor = System.Drawing.Color.Black;
            textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            textBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            textBox2.Location = new System.Drawing.Point(0, 0);
            textBox2.Multiline = true;
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(361, 173);
            textBox2.TabIndex = 9;
            // 
            // FormScript
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(385, 463);
            Controls.Add(splitContainer1);
            Controls.Add(cbExecuteSelectedFilter);
            Controls.Add(cbPropertyGrid);
            Controls.Add(cbDelete);
            Controls.Add(cbAdd);
            Controls.Add(comboBox1);
            Controls.Add(cbExecute);
            Name = "FormScript";
            Text = "Script";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button cbExecute;
        private System.Windows.Forms.ComboBox comboBox1;

        /// <summary>
        /// Maps each created filter to its signature string; the same instances are the items of
        /// comboBox1, so the property grid and single-filter runs act on these objects.
        /// </summary>
        Dictionary<IFilter, string> m_aFilter = new Dictionary<IFilter, string>();
        private System.Windows.Forms.Button cbAdd;
        private System.Windows.Forms.Button cbDelete;
        private System.Windows.Forms.Button cbPropertyGrid;
        private System.Windows.Forms.Button cbExecuteSelectedFilter;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;


        protected CReflectiveEvaluator m_ReflectiveEvaluator = new CReflectiveEvaluator();
        protected PictureBox m_PictureBox = null;

        public FormScript()
        {
            InitializeComponent();


        }


        /// <summary>
        /// Keeps the PictureBox whose BackgroundImage every execute button reads, configures the
        /// evaluator, then scans the assembly that defines BaseImageFilter.
        /// </summary>
        public FormScript(PictureBox _pictureBox)
        {
            InitializeComponent();
            m_PictureBox = _pictureBox;
            InitializeCompiler();

            var asm = Assembly.GetAssembly(typeof(BaseImageFilter));
            var s = string.Empty;

            foreach (var t in asm.GetTypes())
            {
                if (t.IsAbstract || t.IsInterface || t.GetInterface("IFilter") == null)
                    continue;

                // The namespace must match exactly, so types in nested namespaces are skipped.
                if (t.Namespace == "LowLevelGraphics.Filter")
                {
                    s = CreateSyntaxString(t);
                    try
                    {
                        // Null arguments select the parameterless constructor; types without one,
                        // or whose constructor throws, are skipped by the empty catch.
                        var filter = Activator.CreateInstance(t, null) as IFilter;
                        m_aFilter.Add(filter, s);
                        // The combo is sorted and shows each item through its ToString, which is
                        // also the text cbAdd appends to the script.
                        comboBox1.Items.Add(filter);

                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// LowLevelGraphics.dll is referenced from the application's startup folder, so it must sit
        /// next to the executable.
        /// </summary>
        private void InitializeCompiler()
        {
            string sPath = Application.StartupPath + @"\" + @"LowLevelGraphics.dll";

            m_ReflectiveEvaluator.AddUsing("System.Windows.Forms.dll");
            m_ReflectiveEvaluator.AddUsing(@"System.Drawing.dll");
            m_ReflectiveEvaluator.AddUsing(@"" + sPath);
            m_ReflectiveEvaluator.CompilerSuccess += new EventHandler(m_ReflectiveEvaluator_CompilerSuccess);
            m_ReflectiveEvaluator.CompilerError += new CompilerErrorEventHandler(m_ReflectiveEvaluator_CompilerError);
            m_ReflectiveEvaluator.TypeCreationError += new TypeCreationErrorEventHandler(m_ReflectiveEvaluator_TypeCreationError);
        }

        private void m_ReflectiveEvaluator_TypeCreationError(object sender, TypeCreationErrorEventArgs e)
        {
            MessageBox.Show(String.Format("Der Typ '{0}' konnte nicht erstellt werden.", e.TypeName));

        }

        /// <summary>
        /// This event is thrown, whenever there is a compile error. It copies the script to the clipboard
        /// for debug purpose.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ReflectiveEvaluator_CompilerError(object sender, CompilerErrorEventArgs e)
        {
            Clipboard.SetText(e.Source);
        }

        private void m_ReflectiveEvaluator_CompilerSuccess(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Successfull!");
        }

        /// <summary>
        /// Merges the parameters of all public constructors into one list. Example: constructors ()
        /// and (int n) give "Foo (System.Int32 n )"; a type with only a parameterless one gives
        /// "Foo ( )".
        /// </summary>
        private static string CreateSyntaxString(Type type)
        {
            var s = type.Name + " (";
            var cinfos = type.GetConstructors();
            foreach (var cinfo in cinfos)
            {
                var aParameterInfo = cinfo.GetParameters();
                foreach (var p in aParameterInfo)
                {
                    s += string.Format("{0} {1}", p.ParameterType.FullName, p.Name) + ",";
                }
            }
            s = s.TrimEnd(new char[] { ',' });

            s += " )";
            return s;
        }

        /// <summary>
        /// Requires m_PictureBox to be set and its BackgroundImage to be a Bitmap; the UnsafeBitmap
        /// wrapper is disposed once the script returns.
        /// </summary>
        private void cbExecute_Click(object sender, EventArgs e)
        {
            string[] s = textBox1.Lines;

            Bitmap bitmap = (Bitmap)m_PictureBox.BackgroundImage;

            UnsafeBitmap unsafeBitmap = ExecuteCompiledScript(bitmap);
            unsafeBitmap.Dispose();
        }

        private UnsafeBitmap ExecuteCompiledScript(Bitmap bitmap)
        {
            // The template must contain the literal "//{0}" marker; without it Replace changes
            // nothing and the user's text is never compiled.
            string s = Definitions.ScripterScript;

            //{0} represents textBox1.Lines converted into one string
            s = s.Replace("//{0}", textBox1.Text);

            var unsafeBitmap = new UnsafeBitmap(bitmap);

            // Invokes Execute on type ScripterScript with the wrapper as its single argument; the
            // caller owns and disposes the returned wrapper.
            m_ReflectiveEvaluator.Eval(s, "ScripterScript", "Execute", new object[] { unsafeBitmap });
            return unsafeBitmap;
        }

        /// <summary>
        /// Returns the first filter, in dictionary order, whose signature string contains the
        /// argument; an empty string matches the first entry, and no match gives null.
        /// </summary>
        public IFilter GetFilter(string _sFilter)
        {
            foreach (KeyValuePair<IFilter, string> pair in m_aFilter)
            {
                var b = pair.Value.Contains(_sFilter);

                if (b) return pair.Key;
            }
            return null;
        }

        private void cbAdd_Click(object sender, EventArgs e)
        {
            textBox1.AppendText(comboBox1.Text);
            textBox1.AppendText(Environment.NewLine);
        }

        private void cbDelete_Click(object sender, EventArgs e)
        {
            textBox1.Clear();
        }

        /// <summary>
        /// Opens a non-modal window owned by this form, with a grid bound to the selected instance;
        /// edits change that instance, so later single-filter runs use them.
        /// </summary>
        private void cbPropertyGrid_Click(object sender, EventArgs e)
        {
            Form form = new Form();
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = comboBox1.SelectedItem as IFilter;
            grid.Parent = form;
            form.Show(this);
        }

        /// <summary>
        /// Disposes the filter's result at once; does nothing when no filter is selected.
        /// </summary>
        private void cbExecuteSelectedFilter_Click(object sender, EventArgs e)
        {
            Bitmap bmp = (Bitmap)m_PictureBox.BackgroundImage;
            var filter = comboBox1.SelectedItem as IFilter;
            if (filter != null)
            {
                filter.Execute(bmp).Dispose();
            }
        }
    }
}
