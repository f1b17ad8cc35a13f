/*
 * Carries a failed compilation to CompilerError subscribers: CReflectiveEvaluator.Eval raises that
 * event with the source it compiled and the compiler's error collection, then returns null. The
 * args only hold these two values, read-only.
 */
using System;
using System.CodeDom.Compiler;

namespace ScriptCompiler2
{
    public delegate void CompilerErrorEventHandler(object sender, CompilerErrorEventArgs e);

    /// <summary>
    /// The source that failed to compile and the compiler's errors.
    /// </summary>
    public class CompilerErrorEventArgs : EventArgs
    {
        protected string m_sSource = string.Empty;
        protected CompilerErrorCollection m_CompilerErrorCollection = null;

        public CompilerErrorEventArgs(string _sSource, CompilerErrorCollection _compilerErrorCollection)
        {
            m_sSource = _sSource;
            m_CompilerErrorCollection = _compilerErrorCollection;
        }

        public string Source
        {
            get { return m_sSource; }
        }

        /// <summary>
        /// This is the compile result's Errors collection itself, so entries with IsWarning set may
        /// appear beside the errors.
        /// </summary>
        public CompilerErrorCollection CompilerErrorCollection
        {
            get { return m_CompilerErrorCollection; }
        }
    }
}
