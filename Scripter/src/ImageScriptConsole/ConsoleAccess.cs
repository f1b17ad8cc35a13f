/*
 * Writes error text to the console in the error color, then sets the foreground to the configured
 * normal color, not back to whatever was active before.
 */
using System;

namespace ImageScriptConsole
{
    public static class ConsoleAccess
    {
        public static ConsoleColor consoleForegroundColor = ConsoleColor.Green;
        public static ConsoleColor consoleBackgroundColor = ConsoleColor.Black;
        public static ConsoleColor consoleErrorForegroundColor = ConsoleColor.Red;

        public static void WriteErrorLine(String _sText)
        {
            WriteError(_sText);
            Console.WriteLine();
        }

        public static void WriteError(String _sText)
        {
            Console.ForegroundColor = consoleErrorForegroundColor;
            Console.Write(_sText);
            Console.ForegroundColor = consoleForegroundColor;
        }
    }
}
