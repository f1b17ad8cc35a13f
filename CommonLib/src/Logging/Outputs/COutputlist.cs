/*
 * Keeps an ordered list of log outputs and sends each written message to every active one.
 * Construction builds console, message-box, XML and trace-writer outputs, plus a file-stream
 * output named from CDebugLog.LogFileName. Those outputs are only held in fields and exposed
 * through properties; the list holds just what is passed to the constructor or to Add. Init opens
 * every listed output and Dispose closes them, so Init comes before writing. Outputs can be looked
 * up by position, by name or by runtime type.
 */
using System.Collections;
using System;
using System.Windows.Forms;


namespace CommonLib.Logging.Outputs
{
	/// <summary>
	/// Summary description for COutputlist.
	/// </summary>
    public class COutputlist : System.Collections.CollectionBase, IDisposable
    {
        /// <summary>
        /// Steps through the list by position, starting before the first entry. MoveNext stops once
        /// the position would reach Count.
        /// </summary>
        public class COutputlistEnumerator : IEnumerator
        {
            public object Current
            {
                get
                {
                    // Reads from the outer list on each access, so changes to the list show
                    // through.
                    return m_OutputList[m_nPos];
                }
            }

            public COutputlistEnumerator(COutputlist _outputList, System.Type _type)
            {
                this.m_OutputList = _outputList;
            }

            int m_nPos = -1;
            
            private COutputlist m_OutputList = null;

            private Type m_Type = typeof(void);

            public bool MoveNext()
            {
                if (m_nPos + 1 < m_OutputList.Count)
                {
                    m_nPos++;
                    return true;
                }

                return false;
            }

            public void Reset()
            {
                m_nPos = -1;
            }
        }

        #region Fields

        CConsoleOutput m_ConsoleOutput             = null;
        CFileStreamOutput m_DefaultFileStreamOutput   = null;
        CMessageBoxOutput m_MessageBoxOutput          = null;
        CTraceWriterOutput m_TraceWriterOutput         = null;
        XMLOutput m_XMLOutput                 = null;

        #endregion

        public COutputlist()
            :base()
        {
            
            m_ConsoleOutput       = new CConsoleOutput();
            m_MessageBoxOutput    = new CMessageBoxOutput();
            m_XMLOutput           = new XMLOutput();
            m_TraceWriterOutput   = new CTraceWriterOutput();
            m_DefaultFileStreamOutput = null;
            // The file-stream output depends on the log file name, so it is set up in its own
            // method.
            InitDefaultOutputs();
        }

        public COutputlist(COutput output)
        {

            m_ConsoleOutput = new CConsoleOutput();
            m_MessageBoxOutput  = new CMessageBoxOutput();
            m_XMLOutput         = new XMLOutput();
            m_TraceWriterOutput = new CTraceWriterOutput();
            m_DefaultFileStreamOutput = null;
            // The given output becomes the first listed entry. The default outputs built above are
            // not added to the list.
            List.Add(output);
            InitDefaultOutputs();
        }

        #region Methods

        public bool Add(COutput output)
        {
            // Null is refused with false instead of being stored.
            if (output == null)
            {
                return false;
            }
                
            List.Add(output);
            return true;
        }

        public bool Add(COutput _output, bool _bIfOutputIsNotInList)
        {
            // The output is added only when the flag is true and it is not already listed. With
            // the flag false, nothing is added and false is returned.
            if (_bIfOutputIsNotInList && ! List.Contains(_output))
            {
                this.Add(_output);
                return true;
            }
            return false;
        }

        private void CloseOutput()
        {
            for (int i = 0; i < List.Count; i++)
            {
                ((COutput)List[i]).Close();
            }
        }

        /// <summary>
        /// Returns true when any listed output's exact runtime type equals one of the given types,
        /// so subclasses do not match. Passing no types, or an empty list, gives false.
        /// </summary>
        public bool Contains(params Type[] _aType)
        {
            foreach (object oObject in this.List)
            {
                foreach (Type _type in _aType)
                {
                    if (oObject.GetType() == _type)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool Contains(COutput _output)
        {
            return List.Contains(_output);
        }

        public bool ContainsOnly(COutput _output)
        {
            // True only for a one-entry list that holds this output.
            return List.Contains(_output) && List.Count == 1;
        }

        public bool ContainsOnly(params Type[] _aOutputType)
        {
             // With exactly one entry, true when that entry's type is among those given.
             return Contains(_aOutputType) && List.Count == 1;
        }

        public void Dispose()
        {
            CloseOutput();
        }

        public bool Init()
        {
            OpenOutput();
            return true;
        }

        private void InitDefaultOutputs()
        {
            if (m_DefaultFileStreamOutput == null)
            {
                // Both constructors set the field to null beforehand, so they always take the
                // creating branch.
                m_DefaultFileStreamOutput = new CFileStreamOutput(CDebugLog.LogFileName);
            }
            else
            {
                m_DefaultFileStreamOutput.FileName = CDebugLog.LogFileName;
            }
        }

        private void OpenOutput()
        {
            for (int i = 0; i < List.Count; i++)
            {
                ((COutput)List[i]).Open();
            }

        }       

        public void Remove(COutput output)
        {
            List.Remove(output);
        }

        public bool Write(string sText)
        {
            // Reports whether at least one active output received the text. Inactive outputs are
            // skipped and an empty list gives false. Each output's own Write result is not
            // checked.
            bool bWriten = false;
            for(int i = 0; i < List.Count; i++)
            {
                COutput output = (COutput)List[i];
                
                if (output.IsActive)
                {
                    output.Write(sText);
                    bWriten = true;
                }
                
            }
            return bWriten;
        }

        #endregion

        #region Properties

        public COutput ConsoleOutput
        {
            get
            {
                return m_ConsoleOutput;
            }
        }

        public COutput DefaultFileStreamOutput
        {
            get
            {
                return m_DefaultFileStreamOutput;
            }
        }

		public COutput this[int nIndex]
		{
			get{ return (COutput)List[nIndex];}
		}

		public COutput this[string _sName]
		{
			// Name lookup defaults to case-sensitive.
			get{return this[_sName,true];}
		}

		public COutput this[string sName, bool _bCaseSensitive]
		{
			get
			{
				for (int i = 0; i < List.Count; i++)
				{
					COutput output = (COutput)List[i];
					
					// The third argument of String.Compare is ignoreCase, hence the negation. The
					// first match in list order is returned, or null when there is none.
					if ( String.Compare(sName,output.Name,!_bCaseSensitive) == 0 )
					{
						return output;
					}
				}

				return null;
			}
		}

        private COutput Items
        {
            get{ return null;}
        }

        public COutput MessageBoxOutput
        {
            get
            {
                return m_MessageBoxOutput;
            }
        }

        public COutput TraceWriterOutput
        {
            get
            {
                return m_TraceWriterOutput;
            }
        }

        public COutput XMLOutput
        {
            get
            {
                return m_XMLOutput;
            }
        }

        #endregion
    }
}
