/*
 * Send builds one MapiMessage per call from the two lists. Each list is copied into a block of
 * unmanaged memory, and every such block is freed in a finally once MAPISendMail returns or
 * throws. Logon stores the session handle and parent window that Send and Logoff then reuse, so
 * Logon comes first. Logoff sets the handle back to zero, so a second Logoff does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CommonLib.Networking.MAPI
{
    /// <summary>
    /// Simple MAPI (mapi32.dll) mail wrapper: log on to the mail client, send a message with its
    /// recipients and attachments, log off. Recipients and attachments stay for later sends.
    /// </summary>
    public class CMapi
    {
        #region Constants
        /// <summary>
        /// Flags passed to MAPILogon on every logon.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x00000001;
        /// <summary>
        /// Passed to MAPISendMail only when the message is not sent automatically; otherwise the
        /// flags are 0.
        /// </summary>
        private const int MAPI_DIALOG = 0x00000008;
        /// <summary>
        /// Recipient classes that AddRecipient stores in ulRecipClass.
        /// </summary>
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;
        /// <summary>
        /// Check treats every other return value of a MAPI call as failure.
        /// </summary>
        private const int SUCCESS_SUCCESS = 0;
        #endregion

        #region Members
        /// <summary>
        /// Filled through MAPILogon's out parameter; zero means no open session.
        /// </summary>
        private IntPtr m_ptrSession = IntPtr.Zero;
        /// <summary>
        /// Window given to Logon, reused as parent for MAPISendMail and MAPILogoff.
        /// </summary>
        private IntPtr m_ptrWindow = IntPtr.Zero;
        private List<MapiRecipDesc> m_aRecipient = new List<MapiRecipDesc>();
        private List<string> m_aAttachment = new List<string>();
        #endregion

        #region Methods
        /// <summary>
        /// Adds a recipient: as CC when _bCC is set, else as TO.
        /// </summary>
        public void AddRecipient(string _sName, string _sAddress, bool _bCC)
        {
            MapiRecipDesc recipient = new MapiRecipDesc();
            recipient.ulRecipClass = _bCC ? MAPI_CC : MAPI_TO;
            recipient.lpszName = _sName;
            // Only the address gets the "SMTP:" prefix; the display name is passed unchanged.
            recipient.lpszAddress = "SMTP:" + _sAddress;
            m_aRecipient.Add(recipient);
        }

        /// <summary>
        /// Adds a file to send with the message.
        /// </summary>
        public void Attach(string _sFilePath)
        {
            m_aAttachment.Add(_sFilePath);
        }

        /// <summary>
        /// Opens a MAPI session for the given parent window.
        /// </summary>
        public void Logon(IntPtr _hwnd)
        {
            m_ptrWindow = _hwnd;
            // The window is stored before the call, so it stays set even when Check throws.
            Check(MAPILogon(_hwnd, null, null, MAPI_LOGON_UI, 0, out m_ptrSession), "MAPILogon");
        }

        /// <summary>
        /// Sends the message; unless _bSendAutomatically is set, the mail client shows it first.
        /// </summary>
        public void Send(string _sSubject, string _sText, bool _bSendAutomatically)
        {
            MapiMessage message = new MapiMessage();
            message.lpszSubject = _sSubject;
            message.lpszNoteText = _sText;
            // Collects every block ToArray allocates, so the finally can free them even if
            // marshalling or the send throws.
            List<IntPtr> aAllocated = new List<IntPtr>();
            try
            {
                message.nRecipCount = m_aRecipient.Count;
                // With no recipients this gives IntPtr.Zero along with a count of 0.
                message.lpRecips = ToArray(m_aRecipient, aAllocated);
                List<MapiFileDesc> aFile = new List<MapiFileDesc>();
                foreach (string sPath in m_aAttachment)
                {
                    MapiFileDesc file = new MapiFileDesc();
                    // Every attachment gets -1 instead of a character position in the note text.
                    file.nPosition = -1;
                    file.lpszPathName = sPath;
                    // The file name shown is the last path segment: "C:\a\b.png" gives "b.png".
                    file.lpszFileName = Path.GetFileName(sPath);
                    aFile.Add(file);
                }
                message.nFileCount = aFile.Count;
                message.lpFiles = ToArray(aFile, aAllocated);
                Check(MAPISendMail(m_ptrSession, m_ptrWindow, message, _bSendAutomatically ? 0 : MAPI_DIALOG, 0), "MAPISendMail");
            }
            finally
            {
                foreach (IntPtr ptr in aAllocated) Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Closes the MAPI session.
        /// </summary>
        public void Logoff()
        {
            if (m_ptrSession == IntPtr.Zero) return;
            MAPILogoff(m_ptrSession, m_ptrWindow, 0, 0);
            m_ptrSession = IntPtr.Zero;
        }

        /// <summary>
        /// Writes the items one after another into a single AllocHGlobal block, item i at offset i
        /// * size. With a size of 40, item 2 starts at byte 80. An empty list allocates nothing and
        /// gives IntPtr.Zero.
        /// </summary>
        private static IntPtr ToArray<T>(List<T> _aItem, List<IntPtr> _aAllocated)
        {
            if (_aItem.Count == 0) return IntPtr.Zero;
            int nSize = Marshal.SizeOf(typeof(T));
            IntPtr ptrArray = Marshal.AllocHGlobal(nSize * _aItem.Count);
            _aAllocated.Add(ptrArray);
            for (int i = 0; i < _aItem.Count; i++)
            {
                // false because the block is fresh from AllocHGlobal and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(_aItem[i], (IntPtr)((long)ptrArray + i * nSize), false);
            }
            return ptrArray;
        }

        private static void Check(int _nResult, string _sFunction)
        {
            if (_nResult != SUCCESS_SUCCESS)
            {
                throw new InvalidOperationException(_sFunction + " failed with MAPI error " + _nResult);
            }
        }
        #endregion

        #region mapi32.dll
        /// <summary>
        /// A class rather than a struct, so the P/Invoke call hands MAPISendMail a pointer to it.
        /// The field order must match the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int ulReserved;
            public string lpszSubject;
            public string lpszNoteText;
            public string lpszMessageType;
            public string lpszDateReceived;
            public string lpszConversationID;
            public int flFlags;
            public IntPtr lpOriginator;
            public int nRecipCount;
            public IntPtr lpRecips;
            public int nFileCount;
            public IntPtr lpFiles;
        }

        /// <summary>
        /// Field order must match the native recipient layout; strings are marshalled as ANSI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int ulReserved;
            public int ulRecipClass;
            public string lpszName;
            public string lpszAddress;
            public int ulEIDSize;
            public IntPtr lpEntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int ulReserved;
            public int flFlags;
            public int nPosition;
            public string lpszPathName;
            public string lpszFileName;
            public IntPtr lpFileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPILogon(IntPtr _hwnd, string _sProfileName, string _sPassword, int _nFlags, int _nReserved, out IntPtr _ptrSession);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr _ptrSession, IntPtr _hwnd, MapiMessage _message, int _nFlags, int _nReserved);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPILogoff(IntPtr _ptrSession, IntPtr _hwnd, int _nFlags, int _nReserved);
        #endregion
    }
}
