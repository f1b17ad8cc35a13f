/*
 * Event arguments carrying an item, its position, or both; whichever a constructor leaves out
 * stays at its default.
 */
using System;

namespace CommonLib.ExtendedBaseTypes.Generics
{

    [Serializable]
    public class ItemEventArgs : EventArgs
    {


        public ItemEventArgs(object _oObject)
        {
            m_oObject = _oObject;
        }
        public ItemEventArgs(int _nIndex, object _oObject)
        {
            m_nIndex = _nIndex;
            m_oObject = _oObject;
        }

        public ItemEventArgs(int _nIndex)
        {
            m_nIndex = _nIndex;
            m_oObject = null;
        }

        private object m_oObject = null;
        /// <summary>
        /// Stays -1 when only an item is given, and the index-only constructor leaves Item null, so
        /// -1 and null mark an unset value.
        /// </summary>
        private int m_nIndex = -1;

        public object Item
        {
            get { return m_oObject; }
            set { m_oObject = value; }
        }
        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }



    }

}
