/*
 * After the IsoIterAll base fills m_alItems, reverses that list in place so iteration runs from
 * last to first.
 */
using System;

namespace CommonLib.Iterators
{
	/// <summary>
	/// Reverse Iterator Class.
	/// </summary>
	internal class IsoIterReverse : IsoIterAll
	{
		public IsoIterReverse(System.Collections.IEnumerable _enumerable) : base(_enumerable)
		{
			m_alItems.Reverse();
		}
	}
}
