using System.Collections;

namespace CommonLib.Logging
{
	/// <summary>Presents a list to manage the construction of a report based on
	/// Reflection. Absolutely essential to avoid circular dependencies.</summary>
	public class CReflectionNodeList : CollectionBase
	{
		/// <summary>Default constructor</summary>
		public CReflectionNodeList()
		{
		}
       
		/// <summary>Adds the array to the current collection</summary>
		/// <param name="_aReflectionNode">The array to add</param>
		public CReflectionNodeList(CReflectionNode[] _aReflectionNode)
		{
			// Keeps the order of the array, exactly as AddRange does on an empty list.
			AddRange(_aReflectionNode);
		}
        
		/// <summary>Adds an node to the collection</summary>
		/// <param name="_reflectionNode">The report node to add</param>
		public CReflectionNodeList(CReflectionNode _reflectionNode)
		{
			List.Add (_reflectionNode);
		}
        
		/// <summary>Ads an augmentation to the collection</summary>
		/// <param name="_reflectionNode">The report node to add</param>
		public void Add(CReflectionNode _reflectionNode)
		{
			List.Add(_reflectionNode);
		}
        
		/// <summary>Adds all augmentations in the array to the collection</summary>
		/// <param name="_aReflectionNode">The array of report nodes to add</param>
		public void AddRange(CReflectionNode[] _aReflectionNode)
		{
			// A null array throws here. Duplicates and null entries are added unchecked, because
			// the base list accepts any object.
			for(int i=0; i < _aReflectionNode.GetLength(0); i++)
			{
				List.Add(_aReflectionNode[i]);
			}
		}
	}
}
