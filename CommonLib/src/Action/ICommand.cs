/*
 * Contract for a runnable command with description, owner, parameters and a result;
 * GuiHelper.ExecuteAction calls Run and then raises its executed event.
 */
using System;
using System.Collections.Generic;
namespace CommonLib.Action
{
    public interface ICommand
    {
        string Description { get; set; }
        object Owner { get; set; }
        void Run(object sender, EventArgs e);
        string CommandName { get; }
       
        
        List<IParameter> Parameters {get; set;}
        object Result { get;}

    }
}
