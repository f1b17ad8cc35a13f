/*
 * Orders dictionary keys by the values they map to and hands the value comparison to the supplied
 * IComparer, for example to sort a key array by value.
 */
using System.Collections;

namespace CommonLib.Iterators
{
    public class DictValueComparer: IComparer
    {
        private IDictionary m_Dictionary;
        private IComparer   m_Comparer;

        public DictValueComparer(IDictionary _dict, IComparer _comparer)
	    {
	        this.m_Dictionary   = _dict;
            this.m_Comparer     = _comparer;
	    }
        public int Compare(object _objKey1, object _objKey2)
        {
            return this.m_Comparer.Compare(this.m_Dictionary[_objKey1], this.m_Dictionary[_objKey2]);
        }
    }
}
