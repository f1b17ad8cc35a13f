/*
 * Wires tool strip items and controls to commands. Each one stores its command in Tag, and on
 * click passes that Tag to ExecuteAction. ExecuteAction runs the command when it is an ICommand
 * and then raises the static handler event with it, so subscribers learn of every command executed
 * this way.
 */
using System;
using System.Windows.Forms;
using CommonLib.Action;

namespace CommonLib
{
    public static class GuiHelper
    {
        public static bool m_bOpenNewChildOnAction = true;

        public static string m_sFileName = string.Empty;
        public static bool m_bUseStandardFileDialog = true;

        public delegate void ExecutedCommandHandler(object _sender, ICommand _icommand);
        public static event ExecutedCommandHandler handler;

        public static void SetEventHandler(ToolStripItem _item, ICommand _icommand)
        {
            SetAction(_item, _icommand);
        }
        /// <summary>
        /// Setzt den EventHandler für das angegebene Item
        /// @Param _item Element, für das der Eventhandler gesetzt werden soll.
        /// @Param _icommand Kommando, das beim Klick ausgeführt wird. Bestehende Handler werden nicht ersetzt.
        /// </summary>
        private static void SetAction(ToolStripItem _item, ICommand _icommand)
        {
            // Tag enthält das Kommando des Items
            _item.Tag = _icommand;
            _item.Enabled = true;
            // The lambda reads Tag at click time, so assigning a different command to Tag later
            // changes what this click runs.
            _item.Click += (sender, e) => GuiHelper.ExecuteAction(_item.Tag, EventArgs.Empty);
        }
        public static void SetEventHandler(Control _control,ICommand _icommand)
        {
                // Same wiring as SetAction, applied to a Control instead of a tool strip item.
                _control.Tag = _icommand;
                _control.Enabled = true;
                _control.Click += (sender, e) => GuiHelper.ExecuteAction(_control.Tag, EventArgs.Empty);
        }

        /// <summary>
        /// A sender that is not an ICommand, null included, is ignored without running anything or
        /// raising the event.
        /// </summary>
        public static void ExecuteAction(object sender, EventArgs e)
        {
            object item = sender;
            ICommand icommand = sender as ICommand;
            if (icommand != null)
            {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                System.Diagnostics.Debug.Write(string.Format("Executing command {0}", icommand.Description));
                System.Diagnostics.Debug.WriteLine(string.Format("Execution time: {0}",sw.ElapsedTicks));
                // The command itself is passed to Run as sender, not the clicked item.
                icommand.Run(sender,e);
                OnExecutedCommand(icommand);
                sw.Stop();
            }
        }
        public static void OnExecutedCommand(ICommand _icommand)
        {
            if (handler != null)
            {
                // Listeners receive the GuiHelper type object as sender, since the class is static
                // and has no instance.
                handler(typeof(GuiHelper),_icommand);
            }
        }
    }
}
