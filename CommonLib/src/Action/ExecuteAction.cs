/*
 * Event-style callback signature that ActionExecuteDelegate calls directly with sender and
 * arguments.
 */
namespace CommonLib.Action
{
    public delegate void ExecuteAction(object sender, System.EventArgs e);
}
