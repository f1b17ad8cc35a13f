/*
 * Offers member-name suggestions. A control's text is split at dots, and when the period key goes
 * down the first segment is resolved by short name through TypeCreationFactory. The public
 * instance and static method and property names of that type are then shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Scripter
{
    public class IntellisenseHelper
    {
        private BindingFlags m_BindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;

        public IntellisenseHelper()
        {
            
        }

        /// <summary>
        /// The parameterless constructor hooks no control.
        /// </summary>
        public IntellisenseHelper(Control _control)
        {
            _control.KeyDown += new KeyEventHandler(_control_KeyDown);
        }

        void _control_KeyDown(object sender, KeyEventArgs e)
        {
            string s = ((Control)sender).Text;

            // "Bitmap.Width" gives "Bitmap" and "Width"; only the first part is looked up. KeyDown
            // fires before the period reaches the text.
            var aTypeNames = Regex.Split(s,@"\.");

            if (e.KeyCode == Keys.OemPeriod)
            {
                var sugg = Suggestions(aTypeNames[0]);
                if (sugg == null) return;

                MessageBox.Show(string.Join(Environment.NewLine, sugg.ToArray()));
            }
        }

        private Type GetType(string _sType)
        {
            var type = TypeCreationFactory.GetType(_sType, false);
            return type;
        }

        public List<string> Suggestions(string _sType)
        {
            return Suggestions(GetType(_sType));
        }

        /// <summary>
        /// Null for an unknown type; otherwise method names, then property names, each listed once.
        /// Property accessors such as get_Width appear as methods, since GetMethods returns them.
        /// </summary>
        public List<string> Suggestions(Type _type)
        {
            if (_type == null) return null;

            var aMethods = _type.GetMethods(m_BindingFlags);
            var aProperties = _type.GetProperties(m_BindingFlags);

            var list = new List<string>();
            foreach (var method in aMethods)
            {
                if (!list.Contains(method.Name))
                    list.Add(method.Name);
            }

            foreach (var property in aProperties)
            {
                if (!list.Contains(property.Name))
                    list.Add(property.Name);
            }

            return list;
        }

        public void NavigateTypes()
        {
        }
    }
}
