/*
 * Delegate shape of an ordinary event handler, taking a sender and event arguments.
 */
using System;

namespace ImageRecognition2.Action
{
    public delegate void ExecuteAction(object sender, EventArgs e);
}
