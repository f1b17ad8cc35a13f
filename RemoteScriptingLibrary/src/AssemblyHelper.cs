using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;


namespace RemoteScriptingLibrary
{
	/// <summary>
	/// Helper Tools for Working with Assemblies.
	/// The class can be used to get a list of all the methods and
	/// their parameters available in a specified type.
	/// </summary>
	public class AssemblyHelper
	{
		/// <summary>
		/// Climbs from _type toward the root. Returns _matchingType if it is in the chain,
		/// otherwise the topmost type reached.
		/// </summary>
		private static System.Type BaseType(System.Type _type, System.Type _matchingType)
		{
			for( // walk backwards to find the type definition...
				;
				_type.BaseType != null && _type != _matchingType; 
				_type = _type.BaseType
				)
			{
				// empty on purpose
			}
			return _type;
		}

		// internal dictionary for commands
		private static SortedDictionary<string,List<int>> aCommand 
			= new SortedDictionary<string,List<int>>();

		/// <summary>
		/// Gets a list of Commands from a specified type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns>Key-Value pairs with method name and parameter count in list.</returns>
		public static SortedDictionary<string, List<int>> GetCommandsFromType(Type type)
		{
			MethodInfo objMethod;
			String sCommand;
			int iParameterCount;
			aCommand = new SortedDictionary<string,List<int>>();

			// list the public methods of the type
			MethodInfo[] aMethods = (MethodInfo[])type.GetMethods();
			// Overloads share one key that holds each distinct parameter count once, so ToString()
			// and ToString(string) give ToString -> 0 and 1.
			for(int iCommand = 0; iCommand < aMethods.Length; iCommand++)
			{
				objMethod = aMethods[iCommand];
				sCommand = objMethod.Name;
				iParameterCount = objMethod.GetParameters().Length;

				// Add to dictionary of commands
				if(aCommand.ContainsKey(sCommand))
				{
					// Command method exists
					if(!aCommand[sCommand].Contains(iParameterCount))
					{
						// but parameter count is different
						aCommand[sCommand].Add(iParameterCount);
					}
				}
				else
				{
					// not in dictionary, it is new
					aCommand.Add(sCommand,new List<int>(new int[]{iParameterCount}));
				}
			}
			// The dictionary is built anew on each call, so it holds only this type's methods.
			return aCommand;
		}


		/// <summary>
		/// Converts the list of MethodInfo objects into a string.
		/// </summary>
		/// <param name="methods"></param>
		/// <returns></returns>
		public static string PrintMethodInfo(params MethodInfo[] methods)
		{
			// A null array gives an empty string, and null entries inside it are skipped.
			if(methods==null)
				return string.Empty; // empty string

			StringBuilder sb = new StringBuilder();
			string sOutput = string.Empty;

			foreach(MethodInfo objMethod in methods)
			{
				if(objMethod==null)
					continue;

				if(objMethod.IsStatic)
					sb.AppendLine(string.Format("Static Method: {0}", objMethod.Name));
				else
					sb.AppendLine(string.Format("Method: {0}", objMethod.Name));
				sb.AppendLine(string.Format("\tReturns {0}",objMethod.ReturnType.FullName));

				ParameterInfo[] aParams = objMethod.GetParameters();
				// Parameterless methods end here, without the blank separator line.
				if(aParams.Length==0)
				{
					sb.AppendLine("\tNo Parameters");
					continue;
				}
				sb.AppendLine("\tParameter List:");
				foreach(ParameterInfo objParam in aParams)
				{
					sb.AppendLine(string.Format("\t\t{0} {1}", 
						objParam.ParameterType.FullName,objParam.Name));
				}
				sb.AppendLine();
			}
			sOutput = sb.ToString();
			return sOutput;
		}

	}// class


}// namespace
