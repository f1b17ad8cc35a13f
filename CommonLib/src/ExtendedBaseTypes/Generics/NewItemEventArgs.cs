/*
 * Carries the position and value of an item that has just been added, for use as event data; both
 * can be changed after construction, and the Serializable attribute lets instances be serialized.
 */
namespace CommonLib.ExtendedBaseTypes.Generics
{
    using System;

    /// <summary>
    /// EventArgs describing a newly added item
    /// </summary>
    [Serializable]
    public class NewItemEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// -1 is only the initial value; every constructor call overwrites it with the given index.
        /// </summary>
        private int m_nIndex = -1;
        private object m_oValue = null;
        #endregion

        #region Constructor
        public NewItemEventArgs(int _nIndex, object _oValue)
        {
            m_nIndex = _nIndex;
            m_oValue = _oValue;
        }
        #endregion

        #region Properties
        public int Index
        {
            get
            {
                return m_nIndex;
            }
            set
            {
                m_nIndex = value;
            }
        }

        public object Value
        {
            get
            {
                return m_oValue;
            }
            set
            {
                m_oValue = value;
            }
        }
        #endregion
    }
}
