/*
 * Wraps shell calls that fetch system icons for a file name or for folders, and opens image files
 * through BinaryCoder. Both icon methods clone the icon from the returned handle and then destroy
 * that handle, so each returned Icon owns its own copy.
 */
namespace CustomDrawnFileDialog
{
    using System;
    using System.Runtime.InteropServices;   // Marshal
    using System.Drawing;
    using System.Windows.Forms;

    internal class cTools
    {
        //Enums
        public enum FolderType
        {
            Open,
            Closed
        }

        //Enums
        public enum IconSize
        {
            Large,
            Small
        }

        //Functions
        public static System.Drawing.Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // SHGFI_USEFILEATTRIBUTES makes the shell pick the icon from the name and the
            // attribute passed in, so the file need not exist: any "x.txt" gives the text-file
            // icon.
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (true == linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;

            /* Check the size specified for return. */
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }

            Shell32.SHGetFileInfo(name,
                Shell32.FILE_ATTRIBUTE_NORMAL,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags
                );
            // Icon.FromHandle does not take ownership of the handle. The clone is an independent
            // copy, which is why DestroyIcon can follow.
            System.Drawing.Icon ico = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();

            // Now destroy the icon handle
            User32.DestroyIcon(shfi.hIcon);
            return ico;
        }

        public static System.Drawing.Icon GetFolderIcon(IconSize size, FolderType folderType)
        {
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (FolderType.Open == folderType)
            {
                flags += Shell32.SHGFI_OPENICON;
            }

            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }

            // Get the folder icon
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // A null name with the directory attribute asks for the generic folder icon, open or
            // closed according to the flags above.
            Shell32.SHGetFileInfo(null, Shell32.FILE_ATTRIBUTE_DIRECTORY,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            System.Drawing.Icon.FromHandle(shfi.hIcon);
            System.Drawing.Icon ico = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
            // Now destroy the icon handle
            User32.DestroyIcon(shfi.hIcon);
            return ico;
        }

        #region Coding
        public static Image OpenCoded(string _sFileName)
        {
            try
            {
                BinaryCoder coder = new BinaryCoder();
                Image image = coder.GetAsImage(_sFileName);
                return image;
            }
            catch (Exception e)
            {
                // Any failure, from reading the file to parsing the image, is shown in a message
                // box and null is returned, so callers must check for null.
                MessageBox.Show(string.Format("{0} oder falsches Format",e.Message));
                return null;
            }
        }
        #endregion
    }
}
