/*
 * Runs test bodies against the main form on its own STA thread, with helpers that reach its
 * controls through reflection and pump the message loop. Gui builds and shows the form, runs the
 * body, and closes every open form. It then rethrows on the calling thread any error from a dialog
 * callback, which takes precedence, or else any error from the body. OnDialog must be called
 * before the step that opens a modal dialog, because its timer only fires inside that dialog's
 * modal loop. AnswerFileDialog builds on OnDialog, and Click and Wait pump pending messages so
 * handlers run before the test checks results.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageRecognition2;

namespace Tests
{
    /// <summary>
    /// Drives the desktop program's main form in the tests of ImageRecognition2 (needs DISPLAY).
    /// </summary>
    static class DesktopProgram
    {
        /// <summary>
        /// Set by a dialog callback on the GUI thread and read by Gui after Join; Gui clears it
        /// first so an error from an earlier run is not rethrown.
        /// </summary>
        static Exception s_DialogError = null;

        /// <summary>Runs the body on an STA thread with a started, shown main form.</summary>
        public static void Gui(Action<Form1> _body)
        {
            Exception error = null;
            s_DialogError = null;
            Thread thread = new Thread(() =>
            {
                Form1 form = null;
                try
                {
                    form = new Form1();
                    form.Show();
                    Application.DoEvents();
                    _body(form);
                }
                catch (Exception ex) { error = ex; }
                finally
                {
                    // Closes dialogs the body left open as well as the main form; copying to an
                    // array first keeps closing from changing the collection being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
                    if (form != null) form.Dispose();
                }
            });
            // WinForms controls and common dialogs require a single-threaded apartment, so the
            // thread must be STA before it starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // Wrapping the ToString text keeps the inner stack trace in the message raised on the
            // test thread.
            if (s_DialogError != null) throw new Exception(s_DialogError.ToString());
            if (error != null) throw new Exception(error.ToString());
        }

        public static T Field<T>(object _object, string _sName)
        {
            // Reaches non-public designer fields such as menu items; a misspelled name yields a
            // null FieldInfo and so a NullReferenceException.
            return (T)_object.GetType().GetField(_sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_object);
        }

        /// <summary>Clicks the menu or tool-strip item, or the button, of the main form.</summary>
        public static void Click(Form1 _form, string _sItem)
        {
            object o = Field<object>(_form, _sItem);
            // Anything that is not a ToolStripItem is cast to Button, so any other control type
            // throws InvalidCastException.
            if (o is ToolStripItem) ((ToolStripItem)o).PerformClick(); else ((Button)o).PerformClick();
            Application.DoEvents();
        }

        /// <summary>When the next dialog opens, runs the action on it (a timer ticks in its modal loop).</summary>
        public static void OnDialog(Action<Form> _action)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Forms already open before the call are excluded, so the main form never matches;
                // the type-name test also accepts a visible DialogForm whose Modal flag is false.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && (f.Modal || f.GetType().Name == "DialogForm"));
                if (dialog == null) return;
                timer.Stop();
                // BeginInvoke lets the tick return before the action runs from the dialog's own
                // loop; on failure the error is stored and the dialog closed so the modal call
                // returns and Gui can rethrow it.
                dialog.BeginInvoke(new MethodInvoker(() =>
                {
                    try { _action(dialog); }
                    catch (Exception ex) { s_DialogError = ex; dialog.Close(); }
                }));
            };
            timer.Start();
        }

        public static Control Find(Control _parent, Func<Control, bool> _match)
        {
            foreach (Control c in _parent.Controls)
            {
                if (_match(c)) return c;
                Control inner = Find(c, _match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>Answers the next open or save file dialog with the file name.</summary>
        public static void AnswerFileDialog(string _sFile)
        {
            OnDialog(d =>
            {
                // The only editable drop-down combo box in the dialog is taken to be the file-name
                // box, and the Open or Save button then accepts it.
                Find(d, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = _sFile;
                ((Button)Find(d, c => c is Button && (c.Text == "Open" || c.Text == "Save"))).PerformClick();
            });
        }

        public static void Wait(Func<bool> _cond)
        {
            // Gives up silently after 200 tries of 50 ms, about 10 seconds, so callers must check
            // the condition again afterwards.
            for (int i = 0; i < 200 && !_cond(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }
    }
}
