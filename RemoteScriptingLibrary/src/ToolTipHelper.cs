using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace RemoteScriptingLibrary
{
    /// <summary>
    /// Class that provides the ability to show a notify balloon in the Windows taskbar tooltip area.
    /// Icons can be tagged.
    /// </summary>
    public class ToolTipHelper
    {
        /// <summary>
        /// Show a notify tray icon with balloon tip text, using the icon associated with the given file.
        /// </summary>
        /// <param name="_sText"></param>
        public static void TrayTip(string _sText, string _sIconPath)
        {
            // A new icon is created for each call and is hidden and disposed once its balloon closes or is clicked.
            NotifyIcon notifyIcon = new NotifyIcon();
            System.EventHandler release = (s, e) => { notifyIcon.Visible = false; notifyIcon.Dispose(); };
            notifyIcon.BalloonTipClosed += release;
            notifyIcon.BalloonTipClicked += release;
            // The icon is made visible before the balloon is shown, since a balloon needs a
            // visible tray icon.
            notifyIcon.Visible = true;
            // Uses the icon Windows associates with the file; the file must exist.
            notifyIcon.Icon = Icon.ExtractAssociatedIcon(_sIconPath);
                //Here you specify the path of your icon, such as, "C:\\Icon1.ico"
            notifyIcon.BalloonTipText = _sText;
                // Here you specify the tool tip text of your task bar icon.
            notifyIcon.ShowBalloonTip(5000);
        }
    }
}
