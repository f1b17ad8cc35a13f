/*
 * Shows the public instance methods of any object in a resizable tool-window list box. Each method
 * gets one line: its name, then its parameter types and names in parentheses. Reflection also
 * returns inherited members such as ToString and GetType, plus property accessors, and getters are
 * shortened to the bare property name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace CommonLib.Maths.Formulas.Forms
{
    public class FormCommandOverview : Form
    {
        private ListBox listBox1;
        private IContainer components = null;

        public FormCommandOverview()
        {
            InitializeComponent();
        }

        public FormCommandOverview(object o)
        {
            InitializeComponent();
            // Instance | Public includes methods inherited from base classes, so Object's public
            // methods are listed as well.
            MethodInfo[] mi = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < mi.Length; i++)
            {
                string s= mi[i].Name;
                string s1 = string.Empty;
                ParameterInfo[] pi = mi[i].GetParameters();
                s += "(";
                for (int j = 0; j < pi.Length; j++)
                {
                    s1 = pi[j].ParameterType.Name + " " + pi[j].Name + ",";
                    s += s1;
                }
                // Strips the comma left after the last parameter before the closing parenthesis is
                // added, e.g. "Pow(Double dValue1,Double dValue2," becomes "Pow(Double
                // dValue1,Double dValue2".
                s = s.Trim(new char[] { ',' });
                s += ")";
                // A parameterless getter such as "get_PI()" is shown as "PI"; setters keep their
                // "set_" prefix and parameter.
                if (s.StartsWith("get_")) s = s.Replace("get_","").Replace("()","");
                listBox1.Items.Add(s);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(13, 16);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(266, 238);
            this.listBox1.TabIndex = 0;
            // 
            // FormCommandOverview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FormCommandOverview";
            this.Text = "FormCommandOverview";
            this.ResumeLayout(false);
        }
    }
}
