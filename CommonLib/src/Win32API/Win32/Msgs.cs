namespace Win32API.Win32
{
    /// <summary>
    /// Window message ids (WM_*) as USER32.dll sends them to a window procedure.
    /// </summary>
    public enum Msgs : int
    {
        /// <summary>
        /// Sent to the first window of the clipboard viewer chain when the clipboard content changes.
        /// </summary>
        WM_DRAWCLIPBOARD = 0x0308,

        /// <summary>
        /// Sent to the first window of the clipboard viewer chain when a window leaves the chain.
        /// </summary>
        WM_CHANGECBCHAIN = 0x030D
    }
}
