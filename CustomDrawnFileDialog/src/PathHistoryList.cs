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
            // Reading the entry GetPrev or GetNext moved to keeps the history; any other path drops
            // the entries after the current one and becomes the newest entry.
            if (m_nIndex >= 0 && this[m_nIndex] == sPath)
                return;
            RemoveRange(m_nIndex + 1, Count - m_nIndex - 1);
            base.Add(sPath);
            m_nIndex = Count - 1;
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
