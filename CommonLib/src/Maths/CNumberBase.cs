/*
 * Converts a stored long into a digit string whose alphabet length sets the base. Each ToX method
 * first stores its alphabet in a shared field and then calls ToBase(). ToBase() takes remainders
 * as digits from the low end and reverses them. ConvertBase reads a digit string into a long
 * first, then writes that long in the target base.
 */
using System;

namespace CommonLib.Maths
{
	/// <summary>
	/// Converts a number into other number bases.
	/// </summary>
	public class CNumberBase
	{
		private const string m_sDefault = "0123456789ABCDEF";
		private long m_lBase = 0;
		private string m_sAllowed = "0123456789ABCDEF";

		public CNumberBase( long lBase )
		{
			m_lBase = lBase;
		}

		public static implicit operator CNumberBase( long lBase )
		{
			return new CNumberBase( lBase );
		}

		public static implicit operator CNumberBase( string sBase )
		{
			long lBase = Convert.ToInt64( sBase );
			return new CNumberBase( lBase );
		}

		public string ToBase( string sAllowed )
		{
			m_sAllowed = sAllowed;
			return ToBase();
		}

		public string ToHex()	// Sixteen
		{
			m_sAllowed = m_sDefault;
			return ToBase();
		}

		public string ToDec() // Ten
		{
			m_sAllowed = "0123456789";
			return ToBase();
		}

		public string ToBin() // Two
		{
			m_sAllowed = "01";
			return ToBase();
		}

		public string ToOct() // Eight
		{	
			m_sAllowed = "01234567";
			return ToBase();
		}

		public string ToBase( int n )
		{
			if(n > 10)
				throw new Exception("You can't get a base bigger than 10 with this method! Please use ToBase(string sAllowed) instead!");
			
			m_sAllowed = "0123456789".Substring( 0, n );


			return ToBase();
		}

		
		public string ToBase()
		{
			string sNumber = m_lBase.ToString();
			string sReturnNumber = "";
			long lValue = m_lBase;

			// Zero or negative values skip the loop and give an empty string rather than "0".
			// Example: 6 over "01" gives remainders 0, 1, 1, which reverse to "110".
			while( lValue > 0 )
			{
				long lTemp = lValue / m_sAllowed.Length;
				long lRest = lValue % m_sAllowed.Length;

				lValue /= m_sAllowed.Length;

				sReturnNumber += m_sAllowed[(int)lRest].ToString();
			}

			return Revert( sReturnNumber );
		}

		public string ConvertBase( int nFromBase, int nToBase )
		{
			return ConvertBase( m_lBase.ToString(), nFromBase, nToBase );
		}

		/// <summary>
		/// Digits are looked up in "0123456789ABCDEF", so lower-case letters are not found and give
		/// index -1. Example: "1A" from base 16 reverses to "A1", giving 10*1 + 1*16 = 26.
		/// </summary>
		public static string ConvertBase( string sNumber, int nFromBase, int nToBase )
		{
			string sBase10 = m_sDefault;

			sNumber = Revert( sNumber );

			long lTempNumber = 0;

			for( int i = 0; i < sNumber.Length; i++ )
			{
                // find index in returnNumber
				int index = sBase10.IndexOf(sNumber[i]);

				lTempNumber += index * ( long ) Math.Pow( nFromBase, i );
			}

			CNumberBase Base = new CNumberBase( lTempNumber );

			return Base.ToBase( m_sDefault.Substring( 0, nToBase ) );

		}

		private static string Revert( string sNormal )
		{
			string sReturn = "";

			for( int i = 0; i < sNormal.Length; i++ )
			{
				sReturn += sNormal[ sNormal.Length - i - 1 ].ToString();
			}

			return sReturn;
		}
	}
}
