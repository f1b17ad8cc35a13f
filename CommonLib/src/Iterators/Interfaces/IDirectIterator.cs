namespace CommonLib.Iterators.Interfaces
{
    /// <summary>
    /// Iterator which allows Retrieving the original index of an item.
    /// </summary>
    public interface IDirectIterator : IIterator
    {
        /// <summary>
        /// The item's position in the source collection before any reordering.
        /// </summary>
        int OriginalIndex { get; }
    }
}
