using System;
using System.Runtime.InteropServices;

namespace Microsoft.Win32
{
    internal class DLLFunction
	{

        /// <summary>
        /// Returns a handle to the icon at nIconIndex in the file, or zero when there is none.
        /// CharSet is not set here, so the string is marshalled as ANSI.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ExtractIcon(IntPtr hInst, String lpszExeFileName, uint nIconIndex);

        /// <summary>
        /// Fills the two arrays with icon handles starting at nIconIndex, up to nIcons of each
        /// size; pass null for a size you do not want. The handles returned must be released by the
        /// caller.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    public static extern uint ExtractIconEx(
        String szFileName,              // name of file for extraction
        int nIconIndex,                 // index of icon
        IntPtr[] phiconLarge,           // dest. buffer for large icon
        IntPtr[] phiconSmall,           // dest. buffer for small icon
        uint nIcons);

        /// <summary>
        /// The ShellExecute function opens or prints a specified file. 
        /// The file can be an executable file, a document file, or a folder. 
        /// </summary>
        /// <param name="hwnd">[in] Handle to the parent window used for displaying a UI or error messages. 
        /// This value can be NULL if the operation is not associated with a window.</param>
        /// <param name="lpOperation">[in] Pointer to a null-terminated string, referred to in this case as a verb, 
        /// that specifies the action to be performed. The set of available verbs depends on the particular file or folder. 
        /// Generally, the actions available from an object's shortcut menu are available verbs. </param>
        /// <param name="lpFile">[in] Pointer to a null-terminated string that specifies the file or object on which 
        /// to execute the specified verb. To specify a Shell namespace object, pass the fully qualified parse name. 
        /// Note that not all verbs are supported on all objects. For example, not all document types support the "print" verb.</param>
        /// <param name="lpParameters">[in] If the lpFile parameter specifies an executable file, 
        /// lpParameters is a pointer to a null-terminated string that specifies parameters to be passed to the application. 
        /// The format of this string is determined by the verb that is to be invoked. If lpFile specifies a document file, lpParameters should be NULL.</param>
        /// <param name="lpDirectory">[in] Pointer to a null-terminated string that specifies the default (working) directory for the action.</param>
        /// <param name="nShowCmd">[in] Flags that specify how an application is to be displayed when it is opened. 
        /// If lpFile specifies a document file, the flag is simply passed to the associated application. 
        /// It is up to the application to decide how to handle it</param>
        /// <returns>If the function succeeds, it returns a value greater than 32. If the function fails, it returns 
        /// an error value that indicates the cause of the failure.</returns>
        [DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, 
            string lpDirectory, ShowCommands nShowCmd);

        /// <summary>
        /// Values match the Win32 SW_ constants passed to ShellExecute as nShowCmd. Several names
        /// share a value, such as SW_NORMAL and SW_SHOWNORMAL at 1, and SW_MAX equals the highest
        /// value, 11.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE             = 0,
            SW_SHOWNORMAL       = 1,
            SW_NORMAL           = 1,
            SW_SHOWMINIMIZED    = 2,
            SW_SHOWMAXIMIZED    = 3,
            SW_MAXIMIZE         = 3,
            SW_SHOWNOACTIVATE   = 4,
            SW_SHOW             = 5,
            SW_MINIMIZE         = 6,
            SW_SHOWMINNOACTIVE  = 7,
            SW_SHOWNA           = 8,
            SW_RESTORE          = 9,
            SW_SHOWDEFAULT      = 10,
            SW_FORCEMINIMIZE    = 11,
            SW_MAX              = 11
        }
	}
}
