/*
 * Value holder implementing IParameter and IParameterType. It holds a value, a Type and a
 * description.
 */
using System;

namespace CommonLib
{
	public class Parameter : IParameter, IParameterType
	{
		private Type	m_Type;
		private object	m_oValue = null;
		/// <summary>
		/// Set only by the two-argument constructor; no member here exposes it.
		/// </summary>
		private string	m_sDescription = string.Empty;

		public Parameter()
		{
		}
		public Parameter(Object _oValue)
		{
			m_oValue		= _oValue;
		}
		public Parameter(Object _oValue, string _sDescription) : this(_oValue)
		{
			m_sDescription	= _sDescription;
		}

		#region Implementation IParameter
		public object Value
		{
			get
			{
				return m_oValue;
			}
			set
			{
				m_oValue = value;
			}
		}
		#endregion
		#region Implementation IParameterType
		/// <summary>
		/// Independent of Value: it is not inferred from the value and stays null until it is set.
		/// </summary>
		public Type Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		#endregion
	}
}
