/*
 * Plain data holder for one mail recipient: a name, an address and a copy flag. The defaults are
 * empty strings and false.
 */
using CommonLib.Logging;

namespace CommonLib.Logging.Outputs
{
	public class CRecipient
	{
		#region Members
		private bool	m_bCC;
		private string	m_sAddress;
		private string	m_sName;
		#endregion
		#region Constructors
		public CRecipient()
		{
			m_sName		= string.Empty;
			m_sAddress	= string.Empty;
			m_bCC		= false;
		}
		public CRecipient(string _sName)
		{
			m_sName		= string.Empty;
			m_sAddress	= string.Empty;
			m_bCC		= false;

			m_sName		= _sName;
		}
		public CRecipient(string _sName, string _sAddress)
		{
			m_sName		= string.Empty;
			m_sAddress	= string.Empty;
			m_bCC		= false;

			m_sName		= _sName;
			m_sAddress	= _sAddress;
		}
		/// <summary>
		/// Each constructor first resets all three fields to their defaults and then overwrites the
		/// ones it was given.
		/// </summary>
		public CRecipient(string _sName, string _sAddress, bool _bCC)
		{
			m_sName		= string.Empty;
			m_sAddress	= string.Empty;
			m_bCC		= false;

			m_sName		= _sName;
			m_sAddress	= _sAddress;
			m_bCC		= _bCC;
		}
		#endregion
		#region Properties
		public string Address
		{
			get	{ return m_sAddress; }
			set { m_sAddress = value; }
		}
		/// <summary>
		/// Backed by m_bCC and set by the _bCC constructor parameter. CMAPIEmailOutput passes it to
		/// CMapi.AddRecipient.
		/// </summary>
		public bool BCC
		{
			get	{ return m_bCC;	}
			set { m_bCC = value; }
		}
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}
		#endregion
	}
}
