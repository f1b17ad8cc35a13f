/*
 * Log output that collects entries in an XmlDocument and writes the whole document to a file on
 * Close. Construction loads an existing non-empty file and then opens an XmlTextWriter on the same
 * path, which truncates it. The loaded entries therefore live only in memory until Close writes
 * them back. Write appends one Log element under the LogFile root, stamped with the time when that
 * option is on. A null or empty file name falls back to ErrorLog.Xml.
 */
using System;
using System.Xml;
using System.IO;
using CommonLib.IO;
using System.Text;

namespace CommonLib.Logging
{
	public class XMLOutput : COutput, IDisposable
	{
		#region Constructors
		public XMLOutput()
		{
			m_XmlTextWriter = null;
			m_xmlDoc		= new XmlDocument();
			m_bAppend		= false;
			m_xmlNodeMain	= null;

			// if you change that, don't forget to change the dtd files (if any)!
			m_sMainNodeName		= "LogFile";
			m_sLogEntryNodeName	= "Log";

			// With a null name, CheckFileName makes FileName resolve to ErrorLog.Xml.
			Init(null);
		}

		public XMLOutput(string sFileName)
		{
			m_XmlTextWriter	= null;
			m_xmlDoc		= new XmlDocument();
			m_bAppend		= false;
			m_xmlNodeMain	= null;

			// if you change that, don't forget to change the dtd files (if any)!
			m_sMainNodeName		= "LogFile";
			m_sLogEntryNodeName	= "Log";

			FileName		= sFileName;
			
			Init(sFileName);
		}
		#endregion
		#region Helper methods
		/// <summary>
		/// Substitutes the default name for a null or empty name. Both FileName accessors call
		/// this, so reads never return an empty name.
		/// </summary>
		private void CheckFileName()
		{
			if (m_sFileName == null || m_sFileName == "")
			{
				m_sFileName = "ErrorLog.Xml";
			}
		}
		#endregion
		#region Implementation COutput
		public override void Open()
		{
			m_XmlTextWriter = new XmlTextWriter(FileName, System.Text.Encoding.Default);
			m_XmlTextWriter.Formatting = Formatting.Indented;
			m_bIsOpen = true;
		}
		public override void Close()
		{
			if (m_XmlTextWriter!= null)
			{
				// Everything, including the entries loaded at start, is written in one pass here.
				m_xmlDoc.WriteContentTo(m_XmlTextWriter);
				m_XmlTextWriter.Flush();
				m_XmlTextWriter.Close();
			}
			// By this point the writer is closed, so Dispose sees WriteState.Closed and only drops
			// the writer and the document.
			Dispose();
			base.Close();
		}
		#endregion

		private void Init(string sFileName)
		{
			FileName = sFileName;

			if (File.Exists(FileName) && !CIO.IsEmpty(FileName))
			{
				// A null resolver keeps Load from fetching external resources, such as a
				// referenced DTD.
				m_xmlDoc.XmlResolver = null;
				m_xmlDoc.Load(FileName);
			}
			else
			{
				m_xmlDoc = new XmlDocument();
			}

			// this will overwrite a once existing file! 
			Open();

			// Create main node
			m_xmlNodeMain	= m_xmlDoc.SelectSingleNode(MainNodeName);
			// A new or empty document has no LogFile root, so one is created and appended.
			if (m_xmlNodeMain == null)
			{
				XmlNode nodeTemp = m_xmlDoc.CreateElement(MainNodeName);
				m_xmlNodeMain	 = m_xmlDoc.AppendChild(nodeTemp);
				m_xmlDoc.AppendChild(m_xmlNodeMain);
			}
		}

		#region Properties
		public bool Append
		{
			get { return m_bAppend; }
			set { m_bAppend = value; }
		}
		public override string FileName
		{
			get { CheckFileName(); return base.FileName; }
			set { base.FileName = value; CheckFileName(); }
		}
		private string LogEntryNodeName
		{
			get { return m_sLogEntryNodeName; }
		}
		private string MainNodeName
		{
			get { return m_sMainNodeName; }
		}
		#endregion
		#region Overridden methods
		public override bool Write(string sText)
		{
			// Entries are added only while the output is open; base.Write runs either way.
			if (IsOpen)
			{
				XmlNode xmlNodeCurrent = null;

				xmlNodeCurrent = m_xmlDoc.CreateElement(LogEntryNodeName);
				XmlAttribute xmlAttrib = null;
				// CDebugLog.LogDateTime is a shared switch. The time is formatted in the current
				// culture.
				if (CDebugLog.LogDateTime)
				{
					xmlAttrib = m_xmlDoc.CreateAttribute("time");
					xmlAttrib.Value = DateTime.Now.ToString();
					xmlNodeCurrent.Attributes.Append(xmlAttrib);
				}
				xmlNodeCurrent.InnerText = sText;
		
				m_xmlNodeMain.AppendChild(xmlNodeCurrent);
			}
			return base.Write(sText);
		}
		#endregion

		#region Members
		private bool		m_bAppend;
		private string		m_sLogEntryNodeName;
		private string		m_sMainNodeName;
		private XmlDocument m_xmlDoc;
		private XmlNode		m_xmlNodeMain;
		private XmlTextWriter m_XmlTextWriter;
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			// Disposing while the writer is open goes through Close, which saves the document and
			// calls back here. On that second pass the writer is closed, so the fields are
			// cleared.
			if (m_XmlTextWriter != null && m_XmlTextWriter.WriteState != WriteState.Closed)
			{
				Close();
				return;
			}
			m_XmlTextWriter = null;
			m_xmlDoc		= null;
		}
		#endregion
	}
}
