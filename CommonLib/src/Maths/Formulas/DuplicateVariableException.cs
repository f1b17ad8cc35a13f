/*
 * Exception carrying the Variable that was defined twice, either passed in or built from a name
 * and value.
 */
namespace CommonLib.Maths.Formulas
{
	public class DuplicateVariableException : System.Exception
	{
		#region public properties
		public Variable Variable
		{
			get { return m_Variable; }
		}
		#endregion

		#region private members
		private Variable m_Variable = null;
		#endregion

		#region c-tor
		public DuplicateVariableException(Variable _variable)
		{
			m_Variable = _variable;
		}
		public DuplicateVariableException(string _sName, object _oValue)
		{
			m_Variable = new Variable(_sName, _oValue);
		}
		#endregion

		#region Override the base Message property
		public override string Message
		{
			// Replaces the base message with one built from the stored variable; for name x and
			// value 5 it reads "Variable x with value 5 has already been defined".
			get { return string.Format("Variable {0} with value {1} has already been defined", 
				m_Variable.Name, m_Variable.Value); }
		}

		#endregion//message

	}
}
