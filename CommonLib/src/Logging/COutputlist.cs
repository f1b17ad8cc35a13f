/*
 * Keeps a list of COutput targets and broadcasts log text to them: Init opens every listed output,
 * Write sends text to each active one, and Dispose closes them all. Outputs join the list only
 * through the second constructor or Add. The console, message box, XML, trace writer and default
 * file stream outputs are created as separate fields and exposed as properties. They are not put
 * in the list, so they receive text only if a caller adds them.
 */
namespace CommonLib.Logging
{
    using System;
    using System.Collections;
    using CommonLib.Logging.Outputs;

    public class COutputlist : CollectionBase, IDisposable
    {
        CConsoleOutput m_ConsoleOutput;
        CFileStreamOutput m_DefaultFileStreamOutput;
        CMessageBoxOutput m_MessageBoxOutput;
        CTraceWriterOutput m_TraceWriterOutput;
        XMLOutput m_XMLOutput;

        public
        COutputlist()
        {
            m_ConsoleOutput = new CConsoleOutput();
            m_MessageBoxOutput = new CMessageBoxOutput();
            m_XMLOutput = new XMLOutput();
            m_TraceWriterOutput = new CTraceWriterOutput();
            // Set to null here so InitDefaultOutputs creates a new file stream output named after
            // CDebugLog.LogFileName rather than renaming an existing one.
            m_DefaultFileStreamOutput = null;
            InitDefaultOutputs();
        }

        public
        COutputlist(COutput output)
        {
            m_ConsoleOutput = new CConsoleOutput();
            m_MessageBoxOutput = new CMessageBoxOutput();
            m_XMLOutput = new XMLOutput();
            m_TraceWriterOutput = new CTraceWriterOutput();
            m_DefaultFileStreamOutput = null;

            // The given output is added without the null check that Add performs.
            List.Add(output);
            InitDefaultOutputs();
        }
        public
        bool
        Add(COutput output)
        {
            // Null is refused and reported with false, so the list never gets a null from this
            // method.
            if (output == null)
                return false;
            List.Add(output);
            return true;
        }

        private
        void
        CloseOutput()
        {
            int count = List.Count;
            for (int i = 0; i < count; ++i)
            {
                COutput output = (COutput)List[i];
                output.Close();
            }
        }

        public
        void
        Dispose()
        {
            // Closes every output in the list but does not remove them, and leaves the field
            // outputs that were never added untouched.
            CloseOutput();
        }

        public
        bool
        Init()
        {
            // Always returns true; exceptions thrown while opening an output are not caught here.
            OpenOutput();
            return true;
        }

        private
        void
        InitDefaultOutputs()
        {
            if (m_DefaultFileStreamOutput == null)
                m_DefaultFileStreamOutput = new CFileStreamOutput(CDebugLog.LogFileName);
            else
                m_DefaultFileStreamOutput.FileName = CDebugLog.LogFileName;
        }

        private
        void
        OpenOutput()
        {
            int count = List.Count;
            for (int i = 0; i < count; ++i)
            {
                COutput output = (COutput)List[i];
                output.Open();
            }
        }

        public
        void
        Remove(COutput output)
        {
            List.Remove(output);
        }

        public
        bool
        Write(string sText)
        {
            // The result is true when at least one output is active; the outputs' own Write
            // results are ignored, so true does not mean any write succeeded.
            bool bWritten = false;
            int count = List.Count;
            for (int i = 0; i < count; ++i)
            {
                COutput output = (COutput)List[i];
                if (output.IsActive)
                {
                    output.Write(sText);
                    bWritten = true;
                }
            }

            return bWritten;
        }

        public
        COutput ConsoleOutput
        {
            get
            {
                return m_ConsoleOutput;
            }
        }

        public
        COutput DefaultFileStreamOutput
        {
            get
            {
                return m_DefaultFileStreamOutput;
            }
        }
        #region Properties
        public
        COutput this[int nIndex]
        {
            get
            {
                return (COutput)List[nIndex];
            }
        }

        public
        COutput this[string sName]
        {
            get
            {
                // Returns the first output whose Name equals sName, using ordinal string equality,
                // or null when none matches.
                int count = List.Count;
                for (int i = 0; i < count; ++i)
                {
                    COutput output = (COutput)List[i];
                    if (sName == output.Name)
                        return output;
                }
                return null;
            }
        }

        COutput Items
        {
            get
            {
                return null;
            }
        }

        public
        COutput MessageBoxOutput
        {
            get
            {
                return m_MessageBoxOutput;
            }
        }

        public
        COutput TraceWriterOutput
        {
            get
            {
                return m_TraceWriterOutput;
            }
        }

        public
        COutput XMLOutput
        {
            get
            {
                return m_XMLOutput;
            }
        }
        #endregion Properties
    }
}
