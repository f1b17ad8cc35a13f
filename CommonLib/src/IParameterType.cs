/*
 * Exposes a readable and writable runtime Type.
 */
using System;


namespace CommonLib
{
    public interface IParameterType
    {

        Type Type { get;set; }

    }


}
