namespace CustomDrawnFileDialog
{
    using System;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;   // Marshal
    using System.Windows.Forms;

    #region User32 Dll
    /// <summary>
	///  Imports from user32.dll
	/// </summary>
    public class User32
    {
        
        //Icons
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
    #endregion

}
