/*
 * Plain data types for describing a file type. A CommandList pairs two ArrayLists, one of captions
 * and one of commands, and a FileType groups an extension, several names, a content type, and an
 * icon path and index with one CommandList. Every property only reads or writes its public field.
 * Because both types are structs, copies get their own strings but share the same ArrayList
 * objects.
 */
using System.Collections;
using System.Windows.Forms;

namespace CommonLib.IO
{
	// Here's our class for what those structures will look like
	struct CommandList
	{
		/// <summary>
		/// Both lists are null in a default CommandList and must be assigned before use. Nothing
		/// here keeps the two lists the same length.
		/// </summary>
		public ArrayList m_aCaption;
		public ArrayList m_aCommand;
		

		public ArrayList Captions
		{
			get { return m_aCaption; }
			set { m_aCaption = value; }
		}
		
		public ArrayList Commands
		{
			get { return m_aCommand; }
			set { m_aCommand = value; }
		}
	}
		
	struct FileType
	{
		public CommandList Commands;
		public string m_sExtension;
		public string m_sProperName;
		public string m_sFullName;
		public string m_sContentType;
		public string m_sIconPath;
		public short m_shIconIndex;
		
		public string Extension
		{
			get { return m_sExtension; }
			set { m_sExtension = value; }
		}

		public string ProperName
		{
			get { return m_sProperName; }
			set { m_sProperName = value; }
		}
		
		public string FullName
		{
			get { return m_sFullName; }
			set { m_sFullName = value; }
		}

		public string ContentType
		{
			get { return m_sContentType; }
			set { m_sContentType = value; }
		}

		public string IconPath
		{
			get { return m_sIconPath; }
			set { m_sIconPath = value; }
		}
		
		public short IconIndex
		{
			get { return m_shIconIndex; }
			set { m_shIconIndex = value; }
		}
	}
}
