using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.CSharp;

namespace ScriptCompiler2
{
    /// <summary>
    /// Compiles C# source at runtime (CodeDom), creates a type of the compiled assembly and calls
    /// one of its methods.
    /// </summary>
    public class CReflectiveEvaluator
    {
        #region Fields
        protected CSharpCodeProvider m_CSharpCodeProvider = new CSharpCodeProvider();
        protected List<string> m_aReferencedAssembly = new List<string> { "System.dll", "System.Core.dll" };
        #endregion

        #region Events
        public event EventHandler CompilerSuccess;
        public event CompilerErrorEventHandler CompilerError;
        public event TypeCreationErrorEventHandler TypeCreationError;
        #endregion

        #region Methods
        /// <summary>
        /// Adds an assembly (file name or path) the compiled source references.
        /// </summary>
        /// <param name="_sAssembly"></param>
        public void AddUsing(string _sAssembly)
        {
            if (!m_aReferencedAssembly.Contains(_sAssembly))
            {
                m_aReferencedAssembly.Add(_sAssembly);
            }
        }

        /// <summary>
        /// Compiles the source, creates the type and invokes the method whose parameters fit the
        /// arguments. Returns the method's result, or null if compiling or creating failed.
        /// </summary>
        /// <param name="_sSource"></param>
        /// <param name="_sTypeName"></param>
        /// <param name="_sMethodName"></param>
        /// <param name="_aArgument"></param>
        /// <returns></returns>
        public object Eval(string _sSource, string _sTypeName, string _sMethodName, params object[] _aArgument)
        {
            CompilerParameters compilerParameters = new CompilerParameters(m_aReferencedAssembly.ToArray());
            compilerParameters.GenerateInMemory = true;
            compilerParameters.GenerateExecutable = false;

            CompilerResults compilerResults = m_CSharpCodeProvider.CompileAssemblyFromSource(compilerParameters, _sSource);
            if (compilerResults.Errors.HasErrors)
            {
                if (CompilerError != null)
                {
                    CompilerError(this, new CompilerErrorEventArgs(_sSource, compilerResults.Errors));
                }
                return null;
            }
            if (CompilerSuccess != null)
            {
                CompilerSuccess(this, EventArgs.Empty);
            }

            Type type = compilerResults.CompiledAssembly.GetType(_sTypeName);
            object instance = null;
            try
            {
                instance = type == null ? null : Activator.CreateInstance(type);
            }
            catch (Exception)
            {
            }
            if (instance == null)
            {
                if (TypeCreationError != null)
                {
                    TypeCreationError(this, new TypeCreationErrorEventArgs(_sTypeName));
                }
                return null;
            }

            Type[] aType = Array.ConvertAll(_aArgument ?? new object[0], o => o == null ? typeof(object) : o.GetType());
            MethodInfo methodInfo = type.GetMethod(_sMethodName, aType) ?? type.GetMethod(_sMethodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            return methodInfo.Invoke(instance, _aArgument);
        }
        #endregion
    }
}
