/*
 * Commands run with event-handler arguments, carry a description and an owner, and can be cloned.
 */
using System;

namespace ImageRecognition2.Action
{
	/// <summary>
	/// Mediator Pattern
	/// </summary>
	public interface ICommand
	{
		string Description { get; set;}
        object Owner { get; set; }
        void Run(object sender, EventArgs e);
        object Clone();
	}
}
