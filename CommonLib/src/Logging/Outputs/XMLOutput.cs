/*
 * Logs each message as a Log element under a LogFile root element held in an in-memory
 * XmlDocument. Init loads an existing non-empty file or starts a new document, and makes sure the
 * root exists. Open then creates the writer, which replaces the file, and Close writes the whole
 * document, old entries and new, through it. Because of this order, entries reach the disk only at
 * Close, even though Write flushes the writer.
 */
namespace CommonLib.Logging.Outputs
{
    using CommonLib.IO;
    using System;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// writes the output as log entries to an XML file
    /// </summary>
    public class XMLOutput : COutput
    {
        #region Fields
        bool m_bAppend;
        string m_sLogEntryNodeName;
        string m_sMainNodeName;
        XmlDocument m_xmlDoc;
        XmlNode m_xmlNodeMain;
        XmlTextWriter m_XmlTextWriter;
        #endregion Fields
        public
        XMLOutput()
        {
            m_XmlTextWriter = null;
            m_xmlDoc = new XmlDocument();
            m_bAppend = false;
            m_xmlNodeMain = null;
            m_sMainNodeName = "LogFile";
            m_sLogEntryNodeName = "Log";
            // The node names are set first because Init looks up the root through MainNodeName; a
            // null name makes the file ErrorLog.Xml.
            Init(null);
        }

        /// <param name="sFileName">the name of the XML log file</param>
        public
        XMLOutput(string sFileName)
        {
            m_XmlTextWriter = null;
            m_xmlDoc = new XmlDocument();
            m_bAppend = false;
            m_xmlNodeMain = null;
            m_sMainNodeName = "LogFile";
            m_sLogEntryNodeName = "Log";
            Init(sFileName);
        }

        void CheckFileName()
        {
            // A null or empty name falls back to ErrorLog.Xml, so the loader and the writer always
            // get a file name.
            if(m_sFileName == null || m_sFileName == "")
            {
                m_sFileName = "ErrorLog.Xml";
            }
        }

        public override
        void
        Close()
        {
            if(null != m_XmlTextWriter)
            {
                // The whole document is written only here, so an output that was opened but never
                // closed leaves no entries in its file.
                m_xmlDoc.WriteContentTo(m_XmlTextWriter);
                m_XmlTextWriter.Flush();
                m_XmlTextWriter.Close();
            }
            base.Close();
        }

        private
        void
        Init(string sFileName)
        {

            FileName = sFileName;
            // Loading first keeps earlier entries, since Open later recreates the file and Close
            // writes them back with the new ones.
            if(File.Exists(FileName) && false == CIO.IsEmpty(FileName))
            {
                m_xmlDoc.Load(FileName);
            }
            else
            {
                m_xmlDoc = new XmlDocument();
            }
            m_xmlNodeMain = m_xmlDoc.SelectSingleNode(MainNodeName);
            if(null == m_xmlNodeMain)
            {
                XmlNode node = m_xmlDoc.CreateElement(MainNodeName);
                m_xmlNodeMain = m_xmlDoc.AppendChild(node);
            }
        }

        public override
        void
        Open()
        {
            // Creating the XmlTextWriter overwrites the file, so it must follow Init, which has
            // already read the old contents.
            m_XmlTextWriter = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
            m_XmlTextWriter.Formatting = Formatting.Indented;
            m_bIsOpen = true;
        }

        public override
        bool
        Write(string sText)
        {
            // When not open, the entry is skipped but base.Write still runs.
            if(IsOpen)
            {
                XmlNode xmlNode = m_xmlDoc.CreateElement("Log");
                if(CDebugLog.LogDateTime)
                {
                    XmlAttribute timeAttrib = m_xmlDoc.CreateAttribute("time");
                    timeAttrib.Value = DateTime.Now.ToString();
                    xmlNode.Attributes.Append(timeAttrib);
                }
                xmlNode.InnerText = sText;
                m_xmlNodeMain.AppendChild(xmlNode);
                m_XmlTextWriter.Flush();
            }
            return base.Write(sText);
        }
        #region Properties
        public bool Append
        {
            get
            {
                return m_bAppend;
            }
            set
            {
                m_bAppend = value;
            }
        }

        public override string
        FileName
        {
            get
            {
                CheckFileName();
                return base.FileName;
            }
            set
            {
                base.FileName = value;
                CheckFileName();
            }
        }

        string
        LogEntryNodeName
        {
            get
            {
                return m_sLogEntryNodeName;
            }
        }

        string
        MainNodeName
        {
            get
            {
                return m_sMainNodeName;
            }
        }
        #endregion Properties
    }
}
