/*
 * Declares the file dialog contract. IFileDialog gives a filter, a file name and a modal
 * ShowDialog, and ICustomFileDialog adds a SelectionChanged event that carries a
 * SelectionEventArgs.
 */
namespace CustomDrawnFileDialog
{
    using System.Windows.Forms;
    using System.ComponentModel;    // CancelEventArgs

    #region Interfaces

    public interface ICustomFileDialog : IFileDialog
    {
        event SelectionChangedEventHandler SelectionChanged;
    }


    public interface IFileDialog 
    {
        string Filter { get; set;}

        DialogResult ShowDialog();

        string FileName
        {
            get;
            set;
        }
    }
    #endregion
}
