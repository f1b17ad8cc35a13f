/*
 * Writes error text to the console in the error color, then switches to the normal foreground
 * color from these shared fields, which Program also applies at startup.
 */
using System;

namespace ImageScriptConsole
{
    public static class ConsoleAccess
    {
        public static ConsoleColor consoleForegroundColor       = ConsoleColor.Green;
        public static ConsoleColor consoleBackgroundColor       = ConsoleColor.Black;
        public static ConsoleColor consoleErrorForegroundColor  = ConsoleColor.Red;

        public static void WriteErrorLine(string _sText)
        {
            WriteError(_sText);
            Console.WriteLine();
        }

        public static void WriteError(string _sText)
        {
            Console.ForegroundColor = consoleErrorForegroundColor;
            Console.Write(_sText);
            // Restores the configured normal color, not whatever color was active before the call.
            Console.ForegroundColor = consoleForegroundColor;
        }
    }
}
