using System;

namespace CommonLib.Iterators.Predicates
{
    /// <summary>
    /// Simiarity to .NET1.x predicate, but here instead of object type, a single object of any type can be checked.
    /// Typically used for searching a single object.
    /// This type of The type is a predicate of an object in iteration.
    /// When applied to an object it returns true if the condition set below is true.
    /// </summary>
    public delegate bool Predicate(Object obj);


}
