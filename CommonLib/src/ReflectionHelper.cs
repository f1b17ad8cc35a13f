/*
 * Builds a sorted table of command objects, keyed by name, by scanning every type in the assembly
 * that defines the given type. It creates an instance of each concrete type that implements
 * ICommand and whose module path does not contain "commonlib".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using CommonLib.IO;

namespace CommonLib
{
    public class ReflectionHelper
    {
        public SortedList<string, CommonLib.Action.ICommand> CreateCommandList(Type _type)
        {
            SortedList<string, CommonLib.Action.ICommand> commandList = new SortedList<string, CommonLib.Action.ICommand>();
            Assembly assembly = Assembly.GetAssembly(_type);
            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                // The interface is looked up by its short name, then compared with the CommonLib
                // ICommand type.
                if (!type.IsAbstract && typeof(CommonLib.Action.ICommand) == type.GetInterface("ICommand") && type.Module.FullyQualifiedName.ToLower().Contains("commonlib") == false)
                {
                    // Each type needs a public parameterless constructor, and a repeated
                    // CommandName makes Add throw.
                    CommonLib.Action.ICommand command = (CommonLib.Action.ICommand)Activator.CreateInstance(type);
                    string sKey = command.CommandName;
                    commandList.Add(sKey, command);
                }
            }
            return commandList;
        }
    }
}
