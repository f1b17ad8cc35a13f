namespace CustomDrawnFileDialog
{
    using System.Collections.Generic;

    /// <summary>
    /// Navigate like the frontforward buttons
    /// </summary>
    internal class PathHistoryList : List<string>
    {
        /// <summary>
        /// Stays -1 until the first Add, so Index reports -1 for an empty history.
        /// </summary>
        private int m_nIndex = -1;

        public PathHistoryList()
        {
            ;
        }
        public new void Add(string sPath)
        {
            base.Add(sPath);
            // Only the first Add moves the index to 0; later adds leave the current position where
            // it is.
            if (m_nIndex < 0)
            {
                m_nIndex = 0;
            }
        }

        public int Index
        {
            get { return m_nIndex; }
        }

        /// <summary>
        /// Steps forward one entry; at the last entry it stays put and returns the same path again.
        /// </summary>
        public string GetNext()
        {
            if (m_nIndex < Count-1)
            {
                return (this[++m_nIndex]);
            }
            else
                return this[m_nIndex];
        }

        /// <summary>
        /// Steps back one entry; at the first entry it stays put and returns the same path again.
        /// </summary>
        public string GetPrev()
        {
            if (m_nIndex > 0)
            {
                return (this[--m_nIndex]);
            }
            else
                return this[m_nIndex];
        }

        public string GetFirst()
        {
            return (this[0]);
        }

        public string GetLast()
        {
            return (this[Count - 1]);
        }
    }
}
