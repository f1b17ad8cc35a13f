// The Action classes derive from CommonLib's command base (CommonLib/src/Action/AbstractCommand.cs).
global using AbstractCommand = CommonLib.Action.AbstractCommand;
