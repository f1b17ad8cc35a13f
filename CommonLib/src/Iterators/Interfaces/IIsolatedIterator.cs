namespace CommonLib.Iterators.Interfaces
{
    /// <summary>
    /// Iterator which iterates a snapshot of its source, so later changes to the source
    /// do not affect an iteration already in progress.
    /// </summary>
    public interface IIsolatedIterator : IIterator
    {
    }
}
