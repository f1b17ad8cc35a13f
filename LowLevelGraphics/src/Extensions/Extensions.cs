using System;

namespace LowLevelGraphics.Extensions
{
    /// <summary>
    /// Holds the namespace LowLevelGraphics.Extensions, which the library's files and the script
    /// templates in Definitions (ScripterScript, FormulaScript) import.
    /// </summary>
    internal static class Extensions
    {
    }
}
