using System;

namespace ScriptCompiler2
{
    public delegate void TypeCreationErrorEventHandler(object sender, TypeCreationErrorEventArgs e);

    /// <summary>
    /// The name of a type that could not be found or created in the compiled assembly.
    /// </summary>
    public class TypeCreationErrorEventArgs : EventArgs
    {
        protected string m_sTypeName = string.Empty;

        public TypeCreationErrorEventArgs(string _sTypeName)
        {
            m_sTypeName = _sTypeName;
        }

        public string TypeName
        {
            get { return m_sTypeName; }
        }
    }
}
