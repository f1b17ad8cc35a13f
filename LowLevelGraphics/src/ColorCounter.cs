/*
 * Counts how often each calculated value occurs among a bitmap's pixels. The keys are results of
 * the processing mode's colour calculation, and the values are pixel counts. Process clears the
 * counts, scans a rectangle, and after each increment reads the count that AddValue just changed,
 * through m_nCurrentObject, to update MaxCount and MinCount. GetValue applies the same calculation
 * to one colour and returns 0 when that value is absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LowLevelGraphics {
	public class ColorCounter : Dictionary<object, int> {
		
		private UnsafeBitmap m_Bitmap		= null;
		/// <summary>
		/// Starts at Int32.MaxValue; every count Process reads is at least 1, so it is 1 after the
		/// first pixel.
		/// </summary>
		protected int		m_nMinCount		= Int32.MaxValue;
		protected int		m_nMaxCount		= -1;
		protected Object	m_nCurrentObject = null;

		protected ColorCalculation				m_Calculation;
		protected PROCESSING_MODE				M_PROCESSING_MODE = PROCESSING_MODE.ColorCount;

		public ColorCounter( UnsafeBitmap _bitmap, PROCESSING_MODE _PROCESSINGMODE ) {
			m_Bitmap = _bitmap;
			M_PROCESSING_MODE = _PROCESSINGMODE;
			m_Calculation = Definitions.ColorCalculationDictionaryProcessingMode[M_PROCESSING_MODE];
		}

		#region [ Properties ]

		public PROCESSING_MODE ProcessingMode {
			get {
				return M_PROCESSING_MODE;
			}
			set {
				M_PROCESSING_MODE = value;
				m_Calculation = Definitions.ColorCalculationDictionaryProcessingMode[M_PROCESSING_MODE];
			}
		}

		public int MaxCount {
			get {
				return m_nMaxCount;
			}
		}

		public int MinCount {
			get {
				return m_nMinCount;
			}
		}
		#endregion

		#region [ Methodes ]

		public void Process() {
			Process( new Rectangle( 0, 0, m_Bitmap.Width, m_Bitmap.Height ) );
		}

		public void Process( Rectangle _rectangle ) {
			int nMinY		= -1;
			int nMaxY		= -1;
			Clear();
			// Right and Bottom are exclusive: Rectangle(2, 3, 4, 5) scans x 2 to 5 and y 3 to 7.
			int nHeight = _rectangle.Bottom;
			int nWidth	= _rectangle.Right;
			for( int y = _rectangle.Top; y < nHeight; y++ ) {
				for( int x = _rectangle.Left; x < nWidth; x++ ) {
					//Calcing
					AddValue( m_Calculation( m_Bitmap.GetPixel( x, y ) ) );
					int nTemp = this[m_nCurrentObject];
					if( nTemp > m_nMaxCount ) m_nMaxCount = nTemp;
					if( nTemp < m_nMinCount ) m_nMinCount = nTemp;
				}
			}
		}

		/// <summary>
		/// Returns the counted Value
		/// </summary>
		/// <param name="_color"></param>
		/// <returns></returns>
		public int GetValue( Color _color ) {
			float fRet = m_Calculation( _color );
			if( ContainsKey( fRet ) ) {
				return this[fRet];
			}
			return 0;
		}

		private void AddValue( Object _Oobject ) {
			if( !ContainsKey( _Oobject ) ) {
				Add( _Oobject, 1 );
			}
			else {
				this[_Oobject]++;
			}
			m_nCurrentObject = _Oobject;
		}

		#endregion
	}
}
