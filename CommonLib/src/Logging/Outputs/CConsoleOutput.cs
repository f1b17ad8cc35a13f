/*
 * Writes text to the console with no newline added and always reports success.
 */
namespace CommonLib.Logging.Outputs
{
    using System;
    public class CConsoleOutput : COutput
    {
        public override
        bool
        Write(string _sText)
        {
            Console.Write(_sText);
            return true;
        }
    }
}
