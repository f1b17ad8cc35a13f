namespace CommonLib.Iterators
{
    using System;
    using System.Collections;
    using CommonLib.Iterators.Interfaces;
    /// <summary>
    /// IEnumerator wrapping the enumerators a C#-for/Java-for loop<br/>
    /// over an enumerable sequence.
    /// </summary>
    class IterFor : IDirectIterator
    {
        #region Fields
        /// <summary>Index of first element in loop.</summary>
        protected int _iFrom;
        /// <summary>Index of last element in loop.</summary>
        protected int _iTo;
        /// <summary>The amount by which the index is incremented or decremented.</summary>
        protected int _iStep;
        /// <summary>The enumerators position (one step before 1st element initially).</summary>
        protected int _iCurr;
        /// <summary>Is enumerator is at end of enumerable, 1 past last element?</summary>
        protected bool _fAtEnd;
        #endregion Fields
        /// <summary>
        /// Initializes the IEnumerator to iterate over an enumerable sequence of<br/>
        /// integers, given a count.
        /// </summary>
        /// <param name="_nTimes">The count of the loop.</param>
        public IterFor(int _nTimes)
            : this(0, _nTimes-1, 1)
        {
        }

        /// <summary>
        /// Enumerate numbers from <c>_nFrom</c> to <c>_nTo</c>.
        /// </summary>
        /// <param name="_nFrom">The starting number of the enumerable List.</param>
        /// <param name="_nTo">The last number of the loop.</param>
        public IterFor(int _nFrom, int _nTo)
            : this(_nFrom, _nTo, 0)
        {
        }

        /// <summary>
        /// Enumerate numbers from <c>_nFrom</c> to <c>_nTo</c> by amount <c>_nStep</c>.<br/>
        /// </summary>
        /// <param name="_nFrom">The starting number of the enumerable List.</param>
        /// <param name="_nTo">The last number of the loop.</param>
        /// <param name="_nStep">The optional (increasing or decreasing) increment.</param>
        public IterFor(int _nFrom, int _nTo, int _nStep)
        {
            // A step of 0 means: count by 1 toward _nTo. For example IterFor(5, 2) yields 5, 4, 3,
            // 2.
            if(_nStep == 0) _nStep = _nFrom <= _nTo ? +1 : -1;
            _iStep = _nStep;
            _iFrom = _nFrom;
            _iTo = _nTo;
            Reset();
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is one before the
        /// first element in the collection.
        /// </summary>
        public void Reset()
        {
            // Starts one step before _iFrom, so the first MoveNext lands exactly on it.
            _iCurr = _iFrom - _iStep;
            _fAtEnd = false;
        }

        /// <summary>
        /// Advances the enumerator by the step amount.
        /// </summary>
        /// <returns><c>true</c> if the new position is still within the range</returns>
        public bool MoveNext()
        {
            _iCurr += _iStep;
            // The range includes _iTo. With from 0, to 9 and step 4 it yields 0, 4, 8.
            if(_iStep > 0) { if(_iCurr <= _iTo) return true; }
            else { if(_iCurr >= _iTo) return true; }
            // The first failed move leaves _iCurr one step past the range. Later failed moves undo
            // their own step, so the position stays there.
            if(_fAtEnd) _iCurr -= _iStep;
            else _fAtEnd = true;
            return false;
        }

        #region Methods
        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        public object Current
        {
            get { return _iCurr; }
        }

        /// <summary>
        /// Gets the ordinal index in the underlying enumerable of the<br/>
        /// current element.
        /// </summary>
        public int CurrentIndex
        {
            // With from 10 and step -2, the value 6 gives index (6 - 10) / -2 = 2.
            get { return (_iCurr - _iFrom) / _iStep; }
        }

        /// <summary>
        /// Gets the ordinal index, prior to any filtering, of the<br/>
        /// current element in the original, unfiltered sequence.
        /// </summary>
        public int OriginalIndex
        {
            get { return CurrentIndex; }
        }

        public IEnumerator GetEnumerator()
        {
            // Returns itself, so one instance cannot be enumerated twice at the same time, and a
            // second foreach resumes where the first stopped unless Reset is called.
            return this;
        }

        #endregion
    }
}
