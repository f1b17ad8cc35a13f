/*
 * Joins a window to the Windows clipboard viewer chain and turns its clipboard messages into
 * ClipboardDataEvent notifications. The constructor registers the given handle and stores the
 * handle of the next viewer. The owning form must pass each message from its own window procedure
 * to WndProc. WndProc raises the event on WM_DRAWCLIPBOARD and keeps the chain intact by
 * forwarding messages or updating the stored next handle. Dispose takes the window back out of the
 * chain using the same two handles.
 */
namespace CommonLib
{
    using System;
    using System.Windows.Forms;
    using Win32 = Win32API.Win32;

    /// <summary>
    /// EventArgs for the ClipboardDataEvent
    /// </summary>
    public class ClipboardViewerDataEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Holds the raw window message, so handlers can read its WParam and LParam.
        /// </summary>
        Message m_Message;
        #endregion

        #region Constructor
        public ClipboardViewerDataEventArgs(Message m)
        {
            m_Message = m;
        }
        #endregion

        #region Properties
        public Message Message
        {
            get
            {
                return m_Message;
            }
        }
        #endregion
    }

    /// <summary>
    /// for primitiv usage of the ClipboardMonitoring
    /// </summary>
    public class ClipboardMonitor : IDisposable
    {
        #region Fields
        IntPtr m_ptrHandle = IntPtr.Zero;
        /// <summary>
        /// Handle of the next window in the viewer chain, as returned at registration; it can be
        /// zero when this window is the only viewer, and WndProc replaces it when that window
        /// leaves.
        /// </summary>
        IntPtr m_ptrClipboardViewerNext;
        #endregion

        #region Delegates
        public delegate void ClipboardDataEventHandler(object sender, ClipboardViewerDataEventArgs e);
        #endregion Delegates

        #region Events
        public event ClipboardDataEventHandler ClipboardDataEvent = null;
        #endregion

        #region Constructor
        public ClipboardMonitor(IntPtr _handle)
        {
            RegisterClipboardViewer(_handle);
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// gets the handle
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return m_ptrHandle;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// registers this instance as viewer to the clipboard
        /// </summary>
        /// <param name="_handle">the intPtr instance (winform handle)</param>
        private void RegisterClipboardViewer(IntPtr _handle)
        {
            m_ptrHandle = _handle;
            m_ptrClipboardViewerNext = Win32.User32.SetClipboardViewer(_handle);
        }

        private void UnregisterClipboardViewer()
        {
            Win32.User32.ChangeClipboardChain(m_ptrHandle, m_ptrClipboardViewerNext);
        }

        /// <summary>
        /// dispatch the message to the next viewer in the clipboard chain
        /// </summary>
        public bool
        WndProc(ref Message m)
        {
            bool ret = false;
            // Any other message leaves ret false, telling the caller it was not handled here.
            switch((Win32.Msgs)m.Msg)
            {
                case Win32.Msgs.WM_DRAWCLIPBOARD:
                    System.Diagnostics.Debug.WriteLine("WindowProc DRAWCLIPBOARD: " + m.Msg.ToString(), "WndProc");
                    if(ClipboardDataEvent != null)
                    {
                        ClipboardDataEvent(this, new ClipboardViewerDataEventArgs(m));
                    }
                    // The notification is passed to the next viewer after the handlers run, so
                    // later windows in the chain still see the change.
                    Win32.User32.SendMessage(m_ptrClipboardViewerNext, m.Msg, m.WParam, m.LParam);
                    ret = true;
                    break;
                case Win32.Msgs.WM_CHANGECBCHAIN:
                    System.Diagnostics.Debug.WriteLine("WM_CHANGECBCHAIN: lParam: " + m.LParam, "WndProc");
                    // WParam names the window leaving the chain and LParam the window after it; if
                    // the leaving window is our next one, we link past it, otherwise the message
                    // travels on down the chain.
                    if(m.WParam == m_ptrClipboardViewerNext)
                    {
                        m_ptrClipboardViewerNext = m.LParam;
                    }
                    else
                    {
                        Win32.User32.SendMessage(m_ptrClipboardViewerNext, m.Msg, m.WParam, m.LParam);
                    }
                    ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// removes this instance from the clipboard viewer chain
        /// </summary>
        public void
        Dispose()
        {
            UnregisterClipboardViewer();
        }
        #endregion
    }
}
