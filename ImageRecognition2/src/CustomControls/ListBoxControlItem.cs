using System.Collections.Generic;
using System.Windows.Forms;

namespace ImageRecognition2.CustomControls
{
    /// <summary>
    /// One row of a CustomControlListBox: the controls it shows, left to right, in the order given.
    /// </summary>
    public class ListBoxControlItem
    {
        #region Members
        private List<Control> m_aControls = new List<Control>();
        #endregion

        #region Constructors
        /// <summary>
        /// A row holding the given controls.
        /// </summary>
        /// <param name="_aControl">The controls, left to right.</param>
        public ListBoxControlItem(Control[] _aControl)
        {
            m_aControls.AddRange(_aControl);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The row's controls in the order they were given.
        /// </summary>
        public IList<Control> Controls
        {
            get { return m_aControls; }
        }
        #endregion

        /// <summary>
        /// The row as text: the texts of its controls.
        /// </summary>
        public override string ToString()
        {
            List<string> aText = new List<string>();
            foreach (Control control in m_aControls)
            {
                aText.Add(control.Text);
            }
            return string.Join(" ", aText.ToArray());
        }
    }
}
