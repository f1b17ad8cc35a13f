/*
 * A tree node that holds a text label and a child list, and that prints as its label.
 */
namespace CommonLib.Logging 
{
    public class CReflectionNode
    {
        private CReflectionNodeList m_Nodes = null;
        private string m_sText = null;

        public CReflectionNode(string _sText)
        {
            m_sText = _sText;
        }

        public CReflectionNodeList Nodes
        {
            get 
            {
                // The list is made on first access, so a leaf never allocates one and Nodes never
                // returns null.
                if (m_Nodes == null)
                {
                    m_Nodes = new CReflectionNodeList();
                }
                return m_Nodes;
            }
        }

        public override string ToString()
        {
            return m_sText;
        }
    }
}
