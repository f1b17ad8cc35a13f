using System;
using System.Runtime.InteropServices;

namespace Win32API.Win32
{
    /// <summary>
    /// Provides access to function exposed by USER32.dll, a low level client server
    /// libary responsible for handling mouse, keyboard, window messages and display
    /// input.
    /// </summary>
    public class User32
    {
        /// <summary>
        /// Adds the specified window to the chain of clipboard viewers.
        /// Clipboard viewer windows receive a WM_DRAWCLIPBOARD message
        /// whenever the content of the clipboard changes. This function
        /// is used for backward compatibility with applications that do
        /// not support the newer clipboard format listener mechanism. 
        /// </summary>
        /// <param name="hWnd">Handle to the window to be added to the
        /// clipboard chain.</param>
        /// <returns>If successful, returns the handle to the next window
        /// in the chain.
        /// The return value is null if there are no other windows in the
        /// clipboard chain, if an error occurs, or if the clipboard owner
        /// processes the WM_CHANGECBCHAIN message.</returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetClipboardViewer(IntPtr hWnd);

        /// <summary>
        /// Removes the specified window from the chain of clipboard viewers.
        /// </summary>
        /// <param name="hWndRemove">Handle to the window to be removed</param>
        /// <param name="hWndNewNext">Handle to the window that follows the
        /// window being removed.</param>
        /// <returns>If successful, the return value is non zero.
        /// If unsuccessful, the return value is zero. To get extended
        /// error information, call GetLastError.</returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        /// <summary>
        /// Sends the specified message to a window or windows. The SendMessage
        /// function calls the window procedure for the specified window and
        /// does not return until the window procedure has processed the message.
        /// </summary>
        /// <param name="hwnd">Handle to the window whose window procedure will
        /// receive the message. If this parameter is HWND_BROADCAST ((HWND)0xffff), 
        /// the message is sent to all top-level windows in the system,
        /// including disabled or invisible unowned windows, overlapped
        /// windows, and pop-up windows; but the message is not sent to
        /// child windows. </param>
        /// <param name="wMsg">Specifies the message to be sent.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="lParam">Specifies additional message-specific information.</param>
        /// <returns>The return value specifies the result of the message processing;
        /// it depends on the message sent.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
    }
}
