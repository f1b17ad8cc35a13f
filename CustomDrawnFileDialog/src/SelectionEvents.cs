/*
 * Declares handler types: SelectionChanged passes a SelectionEventArgs, and FileOK passes a
 * CancelEventArgs that a handler can use to cancel.
 */
namespace CustomDrawnFileDialog
{
    using System.ComponentModel; // CancelEventArgs

   

    public delegate void SelectionChangedEventHandler(object sender, SelectionEventArgs e);

    #region events fired from resp sender

    public delegate void FileOKEventHandler(object sender, CancelEventArgs e);
    
    #endregion
}
