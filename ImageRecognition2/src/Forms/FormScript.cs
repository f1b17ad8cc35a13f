/*
 * A filter workbench over the active picture box's background image. A filter name typed in the
 * combo box is resolved by GetFilter to one cached instance per exact text. That same instance is
 * shown in the property grid, run directly (plainly, per ARGB channel, or through a mask taken
 * from another window), or added to a static list that the TEST button runs in order. Two script
 * paths also act on the image. The compile path splices textBox1 into the
 * Definitions.ScripterScript template and evaluates it through CReflectiveEvaluator. The interpret
 * path feeds textBox2, which Insert fills with filter property lines, to a RuntimeInterpreter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.CustomControls;
using LowLevelGraphics.Filter;
using ScriptCompiler2;


namespace ImageRecognition2.Forms
{
    public partial class FormScript : Form
    {
        /// <summary>
        /// Shared by every FormScript instance: filters added in one window stay in the list
        /// executed by another, until Delete clears it.
        /// </summary>
        private static List<IFilter> aFilter = new List<IFilter>();
        /// <summary>
        /// Cache keyed by the exact combo box text. A resolved name always yields the same
        /// instance, so property grid edits carry over to later Add and Execute calls.
        /// </summary>
        private Dictionary<string, IFilter> m_aFilter = new Dictionary<string, IFilter>();
        protected CReflectiveEvaluator m_ReflectiveEvaluator = new CReflectiveEvaluator();
        /// <summary>
        /// Fully qualified filter type names read from the definitions file. This list stays empty
        /// when the parameterless constructor is used.
        /// </summary>
        List<String> m_StringList = new List<string>();
        /// <summary>
        /// Replaced by a new interpreter on every interpreted run.
        /// </summary>
        Scripter.Interpreter.RuntimeInterpreter r = null;

        /// <summary>
        /// Loads neither the name list nor the compiler setup. With the cache also empty, GetFilter
        /// returns null for every name.
        /// </summary>
        public FormScript()
        {
            InitializeComponent();
            propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
        }

        /// <summary>
        /// Expects MainFormSingleton.ActivePictureBox to be set, because its background image is
        /// read for the preview below.
        /// </summary>
        public FormScript(SelectablePictureBox _pictureBox)
        {
            InitializeComponent();
            propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
            InitializeCompiler();
            {
                // Each line of this file is expected to be a fully qualified filter type name; the
                // file is read (and closed again) for every construction.
                StreamReader sr = new StreamReader(ImageRecognition2Definitions.FilterTypeStringListFile);
                string sInput = sr.ReadToEnd();
                sr.Close();
                // A file ending in a newline leaves an empty last entry. That entry never ends
                // with "." plus a name, so it never matches.
                string[] saStrings = System.Text.RegularExpressions.Regex.Split(sInput, Environment.NewLine);
                m_StringList.AddRange(saStrings);
            }
            {
                // Suggestions come from Definitions, not from m_StringList, which is what
                // GetFilter actually searches.
                AutoCompleteStringCollection completeString = Definitions.GetAutoCompleteFromFilterList();
                comboBox1.AutoCompleteCustomSource = completeString;
                comboBox1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                comboBox1.AutoCompleteSource = AutoCompleteSource.CustomSource;
                pictureBox1.BackgroundImage = MainFormSingleton.ActivePictureBox.BackgroundImage;
                pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
                foreach (var x in Enum.GetValues(typeof(PROCESSING_MODE)))
                {
                    cobProcessingMode.Items.Add(x);
                }
                // Every PROCESSING_MODE value is listed and UNSAFE_RGB is preselected.
                cobProcessingMode.SelectedItem = PROCESSING_MODE.UNSAFE_RGB;
            }
        }

        /// <summary>
        /// Must run before any Eval. It registers the two framework assemblies by file name and
        /// LowLevelGraphics.dll by full path beside the executable, then hooks the result events.
        /// </summary>
        private void InitializeCompiler()
        {
            string a_sLowLevelGraphicsDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LowLevelGraphics.dll");

            m_ReflectiveEvaluator.AddUsing("System.Windows.Forms.dll");
            m_ReflectiveEvaluator.AddUsing("System.Drawing.dll");
            m_ReflectiveEvaluator.AddUsing(a_sLowLevelGraphicsDll);

            m_ReflectiveEvaluator.CompilerSuccess += new EventHandler(m_ReflectiveEvaluator_CompilerSuccess);
            m_ReflectiveEvaluator.CompilerError += new CompilerErrorEventHandler(m_ReflectiveEvaluator_CompilerError);
            m_ReflectiveEvaluator.TypeCreationError += new TypeCreationErrorEventHandler(m_ReflectiveEvaluator_TypeCreationError);
        }


        private void m_ReflectiveEvaluator_TypeCreationError(object sender, TypeCreationErrorEventArgs e)
        {
            MessageBox.Show(string.Format("Der Typ '{0}' konnte nicht erstellt werden.", e.TypeName));
        }

        /// <summary>
        /// Only the first error is printed, so this expects the collection to hold at least one
        /// error.
        /// </summary>
        private void m_ReflectiveEvaluator_CompilerError(object sender, CompilerErrorEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(e.Source + Environment.NewLine + e.CompilerErrorCollection[0].ErrorText);
        }

        private void m_ReflectiveEvaluator_CompilerSuccess(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Successfull!");
        }

        /// <summary>
        /// Parameters of all constructors go into one list. For example, Foo(int a) and Foo(string
        /// b) give "Foo (System.Int32 a,System.String b )", and a type with only a parameterless
        /// constructor gives "Foo ( )".
        /// </summary>
        private static string CreateSyntaxString(Type type)
        {
            ConstructorInfo conInfo;
            ParameterInfo paramInfo;
            ConstructorInfo[] a_Con = type.GetConstructors();
            string sRet = type.Name + " (";
            for (int i = 0; i < a_Con.Length; i++)
            {
                conInfo = a_Con[i];
                ParameterInfo[] paramInfoarray = conInfo.GetParameters();
                for (int j = 0; j < paramInfoarray.Length; j++)
                {
                    paramInfo = paramInfoarray[j];
                    sRet += string.Format("{0} {1}", paramInfo.ParameterType.FullName, paramInfo.Name) + ",";
                }
            }
            sRet = sRet.TrimEnd(new char[] { ',' });
            sRet += " )";
            return sRet;
        }

        /// <summary>
        /// The radio buttons choose the source: compile reads textBox1, interpret reads textBox2.
        /// The returned wrapper is disposed before the repaint is requested.
        /// </summary>
        private void cbExecute_Click(object sender, EventArgs e)
        {
            string[] textboxlines = textBox1.Lines;
            {
                if (MainFormSingleton.ActivePictureBox == null) return;
                Bitmap bitmap = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                UnsafeBitmap ub = null;
                if (radCompile.Checked)
                {
                    ub = ExecuteCompiledScript(bitmap);
                }
                else
                {
                    ub = ExecuteInterpretedScript(bitmap);
                }
                ub.Dispose();
                MainFormSingleton.ActivePictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Replace targets the literal "//{0}", so the template's other braces are never treated as
        /// format items. The wrapper is passed to the Execute method named in the Eval call.
        /// </summary>
        private UnsafeBitmap ExecuteCompiledScript(Bitmap bitmap)
        {
            {
                string stext = Definitions.ScripterScript;
                stext = stext.Replace("//{0}", textBox1.Text);
                UnsafeBitmap rb = new UnsafeBitmap(bitmap);
                this.m_ReflectiveEvaluator.Eval(stext, "ScripterScript", "Execute", rb);
                return rb;
            }
        }

        /// <summary>
        /// Each line is joined with a trailing newline, so "A x=1" and "B" become "A x=1\r\nB\r\n".
        /// The interpreter works on the active picture's background image cast to UnsafeBitmap, and
        /// the result is whatever its Bitmap holds after Interpret.
        /// </summary>
        private UnsafeBitmap ExecuteInterpretedScript(Bitmap bitmap)
        {
            string stext = string.Empty;
            foreach (Object o in textBox2.Lines)
            {
                stext += o.ToString() + Environment.NewLine;
            }

            string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LowLevelGraphics.dll");
            Assembly a = Assembly.LoadFrom(sPath);

            r = new Scripter.Interpreter.RuntimeInterpreter(stext, a);
            r.Bitmap = (UnsafeBitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            r.Interpret();
            return r.Bitmap;
        }

        private void cbAdd_Click(object sender, EventArgs e)
        {
            AddFilter();
        }
        /// <summary>
        /// Unknown names are ignored. Adding the same name twice appends the same cached instance
        /// twice, and textBox1 gains one ToString line per add.
        /// </summary>
        private void AddFilter()
        {
            IFilter f = GetFilter(comboBox1.Text);
            if (f == null) return;

            aFilter.Add(f);
            textBox1.AppendText(f.ToString());
            textBox1.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Because aFilter is static, this empties the run list for every FormScript window.
        /// </summary>
        private void cbDelete_Click(object sender, EventArgs e)
        {
            textBox1.Clear();
            aFilter.Clear();
        }

        private void cbPropertyGrid_Click(object sender, EventArgs e)
        {
            ShowFilterProperties();
        }

        /// <summary>
        /// The cache is checked first. Otherwise every list entry containing the text
        /// case-insensitively is collected, and the first one ending with "." plus the exact text
        /// wins. For example, "Blur" picks "X.Filter.Blur" over "X.Filter.GaussianBlur", while
        /// "blur" matches neither suffix and returns null.
        /// </summary>
        private IFilter GetFilter(string _sText)
        {
            String foundSTring = string.Empty;
            IFilter filter = null;
            if (m_aFilter.ContainsKey(_sText))
            {
                filter = m_aFilter[_sText];
            }
            else
            {
                List<string> found = m_StringList.FindAll(delegate(string _sString)
                {
                    return (_sString.ToLower().Contains(_sText.ToLower()));
                });
                foreach (var item in found)
                {
                    if (item.EndsWith("." + _sText))
                    {
                        foundSTring = item;
                        break;
                    }
                }

                if (foundSTring.Length == 0)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("Filter {0} not found", _sText));
                    return null;
                }
            }
            // This check runs even for cached filters, so no filter is returned without an active
            // picture box.
            if (MainFormSingleton.ActivePictureBox == null) return null;
            Bitmap bitmap = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            if (filter == null)
            {
                // The type is created by full name from Definitions.Assembly through its
                // parameterless constructor.
                filter = (IFilter)Activator.CreateInstance(Definitions.Assembly.GetName().FullName, foundSTring).Unwrap();
            }

            if (!m_aFilter.ContainsKey(_sText))
                m_aFilter.Add(_sText, filter);

            return filter;
        }

    #region Propertygrid
        /// <summary>
        /// Shows the same cached instance that Add and Execute use.
        /// </summary>
        private void ShowFilterProperties()
        {
            propertyGrid1.SelectedObject = GetFilter(comboBox1.Text);
        }

        /// <summary>
        /// Every grid edit reapplies the filter at once to the active image and disposes the
        /// result. This expects the selected object to be an IFilter and an active picture box to
        /// exist.
        /// </summary>
        void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            IFilter filter = GetPropertyGridSelectedFilter(s);
            filter.Execute((UnsafeBitmap)(MainFormSingleton.ActivePictureBox.BackgroundImage)).Dispose();
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        private static IFilter GetPropertyGridSelectedFilter(object s)
        {
            return (IFilter)((PropertyGrid)s).SelectedObject;
        }
    #endregion


        private void cbExecuteSelectedFilter_Click(object sender, EventArgs e)
        {
            ExecuteSelectedFilter(comboBox1.Text);
        }

        /// <summary>
        /// Masking takes priority over channels, and channels take priority over a plain run.
        /// bChannelled is true when any of A, R, G or B is checked, since mixing || and | gives the
        /// same boolean here.
        /// </summary>
        void ExecuteSelectedFilter(string _sText)
        {
            if (MainFormSingleton.ActivePictureBox == null) return;
            string sText = _sText;
            Bitmap bitmap = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
            IFilter filter = GetFilter(_sText);
            if (filter != null)
            {
                Boolean bChannelled = chkbA.Checked || chkbR.Checked | chkbG.Checked ? true :
                                      chkB.Checked ? true :
                                      false;
                Boolean bMasked = chkbMask.Checked;

                if (bMasked)
                {
                    // The user picks another window whose picture supplies the mask. Cancelling or
                    // picking nothing returns before the repaint.
                    FormChildList fcl = new FormChildList();
                    if (fcl.ShowDialog() != DialogResult.OK) return;
                    FormItem formitem = fcl.FormItem;
                    if (formitem == null) return;

                    Image i = formitem.Form.pictureBox1.BackgroundImage;
                    UnsafeBitmap masking = (UnsafeBitmap)i;
                    // The channel flags are passed as they are, so with no channel boxes checked
                    // all four arrive as false.
                    filter.ExecutedMaskedChannelled((UnsafeBitmap)bitmap, masking,
                                                    chkbA.Checked,
                                                    chkbR.Checked,
                                                    chkbG.Checked,
                                                    chkB.Checked);
                    masking.UnlockImage();
                }
                else if (bChannelled)
                {
                    filter.ExecuteChannelled((UnsafeBitmap)bitmap,
                                             chkbA.Checked,
                                             chkbR.Checked,
                                             chkbG.Checked,
                                             chkB.Checked);
                }
                else
                {
                    filter.Execute((UnsafeBitmap)bitmap).Dispose();
                }
                System.Diagnostics.Debug.WriteLine(filter.ToString());
            }
            filter = null;
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        /// <summary>
        /// Active only while the checkbox is set. The name has usually been resolved and cached
        /// already by TextChanged.
        /// </summary>
        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!chkbExecuteOnReturn.Checked) return;
            if (e.KeyCode == Keys.Return)
            {
                ExecuteSelectedFilter(comboBox1.Text);
            }
        }

        private void cbExecuteAddedFilters_Click(object sender, EventArgs e)
        {
            ExecuteAddedFilters();
        }

        /// <summary>
        /// Runs the filters in insertion order and rereads the background image on each pass. This
        /// expects an active picture box.
        /// </summary>
        private void ExecuteAddedFilters()
        {
            foreach (IFilter f in aFilter)
            {
                Bitmap bitmap = (Bitmap)MainFormSingleton.ActivePictureBox.BackgroundImage;
                f.Execute((UnsafeBitmap)bitmap).Dispose();
            }
            MainFormSingleton.ActivePictureBox.Invalidate();
        }

        /// <summary>
        /// Builds one interpreter line from the public instance properties declared on the filter's
        /// own type; DeclaredOnly leaves out inherited ones. SomeFilter with Size=3 and Mode=Fast
        /// gives "SomeFilter Size=3 Mode=Fast ", appended without a newline. A null value formats
        /// as empty.
        /// </summary>
        private void cbInsert_Click(object sender, EventArgs e)
        {
            IFilter f = propertyGrid1.SelectedObject as IFilter;
            if (f == null) return;
            PropertyInfo[] pis = f.GetType().GetProperties(BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance);
            string sPara = string.Empty;
            foreach (PropertyInfo pi in pis)
            {
                object o = pi.GetValue(f, null);
                sPara += string.Format("{0}={1}", pi.Name, o) + " ";
            }
            String sCode = string.Format("{0} {1}", f.GetType().Name, sPara);
            textBox2.AppendText(sCode);
        }

        /// <summary>
        /// Runs on every keystroke. A text that does not resolve sets the grid to null, which
        /// clears it.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = GetFilter(comboBox1.Text);
        }
    }
}
