/*
 * Declares SHGetFileInfo with the flag and attribute constants callers OR together, and the
 * SHFILEINFO struct it fills. A caller passes the struct by ref together with its marshalled size
 * as cbFileInfo and reads hIcon, iIcon or the names from it afterwards.
 */
namespace CustomDrawnFileDialog
{
    using System;
    using System.Runtime.InteropServices;   // Marshal

    #region Shell32 Dll
    /// <summary>
    ///  Imports from shell32.dll
    /// </summary>
    public class Shell32
    {
        /// <summary>
        /// Character length of the inline szDisplayName buffer.
        /// </summary>
        public const int MAX_PATH = 260;
        /// <summary>
        /// Character length of the inline szTypeName buffer.
        /// </summary>
        public const int NAMESIZE = 80;

        //Flags for SHGetFileInfo
        public const uint SHGFI_ICON = 0x000000100;
        public const uint SHGFI_LINKOVERLAY = 0x000008000;
        public const uint SHGFI_SMALLICON = 0x000000001;
        public const uint SHGFI_OPENICON = 0x000000002;
        /// <summary>
        /// With this flag, SHGetFileInfo takes the attributes from dwFileAttributes instead of
        /// reading the file.
        /// </summary>
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

        //File attributes
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        /// <summary>
        /// Passed as dwFileAttributes for plain files; FILE_ATTRIBUTE_DIRECTORY is used for
        /// folders.
        /// </summary>
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        /// <summary>
        /// Filled by SHGetFileInfo; hIcon must be released with User32.DestroyIcon.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// ByValTStr embeds a fixed character array in the struct, whose character width
            /// follows CharSet.Auto.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAMESIZE)]
            public string szTypeName;
        };

        //Icons
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
    }
    #endregion
}
