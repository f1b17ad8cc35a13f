using System;
using System.Collections;

namespace CommonLib.Iterators.Interfaces
{

    public interface IIterator : IEnumerable, IEnumerator
    {

        /// <summary>
        /// Retrieven den angefragten Index.
        /// </summary>
        int CurrentIndex { get; }
    }


}
