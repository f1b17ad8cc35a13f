using System;
using System.ComponentModel;

namespace LowLevelGraphics.ColorSpaces
{
    /// <summary>
    /// Converter for the channel enums shown in a property grid.
    /// </summary>
    public class EnumTypeConverter<T> : EnumConverter
    {
        public EnumTypeConverter()
            : base(typeof(T))
        {
        }
    }
}
