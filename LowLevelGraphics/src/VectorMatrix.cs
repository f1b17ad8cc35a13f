using System;
using System.Linq;

namespace LowLevelGraphics
{
    /// <summary>
    /// Vector Matrix class
    /// </summary>
    public class VectorMatrix
    {
        /// <summary>
        /// Creates a new instance of <see cref="VectorMatrix"/>
        /// </summary>
        public VectorMatrix()
        {
        }
        /// <summary>
        /// Creates a new instance of <see cref="VectorMatrix"/>
        /// </summary>
        /// <param name="_aValue">The values to build the matrix with</param>
        public VectorMatrix(double[,] _aValue)
        {
            this.Values = _aValue;
        }
        /// <summary>
        /// Creates a new instance of <see cref="VectorMatrix"/>
        /// </summary>
        /// <param name="_nColumns">The matrix' columns</param>
        /// <param name="_nRows">The matrix' rows</param>
        public VectorMatrix(int _nColumns, int _nRows)
        {
            // The array is indexed [column, row], so its first dimension is the column count.
            m_aValue = new double[_nColumns, _nRows];
            m_nRows = _nRows;
            m_nColumns = _nColumns;
            // Square means equal rows and columns.
            m_bIsSquare = m_nRows == m_nColumns;
        }
        /// <summary>
        /// Recalculates all matrix values with a certain method
        /// </summary>
        /// <param name="_del">The delegate to which each value is passed for recalculation</param>
        /// <returns></returns>
        public VectorMatrix RecalculateValues(testdel _del)
        {
            // Changes the values in place and returns this same instance, so chained calls all act
            // on one array.
            for (int i = 0; i < m_nRows; i++)
            {
                for (int j = 0; j < m_nColumns; j++)
                {
                    m_aValue[j, i] = _del(m_aValue[j, i]);
                }
            }
            return this;
        }
        /// <summary>
        /// Recalculates all matrix values with a certain method
        /// </summary>
        /// <param name="matrix">The matrix to recalculate</param>
        /// <param name="_del">The delegate to which each value is passed for recalculation</param>
        /// <returns></returns>
        public static VectorMatrix RecalculateValues(VectorMatrix matrix, testdel _del)
        {
            // Changes the given matrix in place rather than a copy.
            for (int i = 0; i < matrix.m_nRows; i++)
            {
                for (int j = 0; j < matrix.m_nColumns; j++)
                {
                    matrix.m_aValue[j, i] = _del(matrix.m_aValue[j, i]);
                }
            }
            return matrix;
        }

        /// <summary>
        /// The matrix' amount of rows
        /// </summary>
        public int Rows
        {
            get
            {
                return m_nRows;
            }
        }

        /// <summary>
        /// The matrix' amount of columns
        /// </summary>
        public int Columns
        {
            get
            {
                return m_nColumns;
            }
        }

        /// <summary>
        /// Gets or sets the values of the matrix
        /// </summary>
        public double[,] Values
        {
            get
            {
                return m_aValue;
            }
            set
            {
                m_aValue = value;
                // Like the size constructor, this reads the first dimension as columns and the
                // second as rows, matching the [column, row] indexing used by the loops.
                m_nRows = value.GetLength(1);
                m_nColumns = value.GetLength(0);
                m_bIsSquare = m_nRows == m_nColumns;
            }
        }
        /// <summary>
        /// Gets the value of a column and a row
        /// </summary>
        /// <param name="_nColumn">Column index</param>
        /// <param name="_nRow">Row index</param>
        /// <returns>The value at the specified column and row</returns>
        public double this[int _nColumn, int _nRow]
        {
            get
            {
                return m_aValue[_nColumn, _nRow];
            }
        }
        /// <summary>
        /// Multiplicates each value with a certain number
        /// </summary>
        /// <param name="_dMultiplicator"></param>
        /// <returns></returns>
        public double[,] Multiplicate(double _dMultiplicator)
        {
            // Scales in place and returns the inner array itself, not a copy.
            this.RecalculateValues((double x) => x * _dMultiplicator);
            return m_aValue;
        }
        /// <summary>
        /// Multiplicates each value in the matrix with -1
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        public static VectorMatrix operator -(VectorMatrix matrix)
        {
            // Negation changes the operand in place, so -m also alters m.
            return Negate(matrix);
        }
        /// <summary>
        /// Adds two matrices together
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="matrix2"></param>
        /// <returns></returns>
        public static VectorMatrix operator +(VectorMatrix matrix1, VectorMatrix matrix2)
        {
            // Addition writes the sum into matrix1 and returns it; matrix2 is unchanged.
            return Add(matrix1, matrix2);
        }
        /// <summary>
        /// Adds a double to each value within the specified matrix
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="_dValue"></param>
        /// <returns></returns>
        public static VectorMatrix operator +(VectorMatrix matrix1, double _dValue)
        {
            // Like every operator here, this alters matrix1 itself.
            return matrix1.RecalculateValues((double x) => x + _dValue);
        }
        /// <summary>
        /// Multiplicates each value in a matrix with an integer
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public static VectorMatrix operator *(VectorMatrix matrix1, int iNo)
        {
            return matrix1.RecalculateValues((double x) => x * iNo);
        }
        /// <summary>
        /// Multiplicates each value in a matrix with a double
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public static VectorMatrix operator *(VectorMatrix matrix1, double iNo)
        {
            return matrix1.RecalculateValues((double x) => x * iNo);
        }
        /// <summary>
        /// Multiplicates each value in a matrix with an integer
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public static VectorMatrix operator *(int iNo, VectorMatrix matrix1)
        {
            return matrix1.RecalculateValues((double x) => x * iNo);
        }
        /// <summary>
        /// Multiplicates each value in a matrix with a double
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="dbl"></param>
        /// <returns></returns>
        public static VectorMatrix operator *(double dbl, VectorMatrix matrix1)
        {
            return matrix1.RecalculateValues((double x) => x * dbl);
        }
        /// <summary>
        /// Negates a matrix
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        private static VectorMatrix Negate(VectorMatrix matrix)
        {
            return RecalculateValues(matrix, (double x) => -x);
        }
        /// <summary>
        /// Divides all values by a certain value
        /// </summary>
        /// <param name="_dDivisor"></param>
        /// <returns></returns>
        public double[,] Divide(double _dDivisor)
        {
            // Dividing by zero yields infinities or NaN in double arithmetic rather than throwing.
            this.RecalculateValues((double x) => x / _dDivisor);
            return m_aValue;
        }
        /// <summary>
        /// Raises each value to a certain power
        /// </summary>
        /// <param name="_dPower"></param>
        /// <returns></returns>
        public double[,] Pow(double _dPower)
        {
            // Negative values with a fractional power give NaN.
            this.RecalculateValues((double x) => Math.Pow(x, _dPower));
            return m_aValue;
        }
        /// <summary>
        /// Adds two matrixes together
        /// </summary>
        /// <param name="_vectorMatrix1"></param>
        /// <param name="_vectorMatrix2"></param>
        /// <returns></returns>
        public static VectorMatrix Add(VectorMatrix _vectorMatrix1, VectorMatrix _vectorMatrix2)
        {
            // Both matrices need equal row and column counts, otherwise an exception is thrown.
            if (_vectorMatrix1.m_nRows != _vectorMatrix2.m_nRows || _vectorMatrix1.Columns != _vectorMatrix2.m_nColumns)
                throw new Exception("Operation not possible");
            for (int i = 0; i < _vectorMatrix1.m_nRows; i++)
            {
                for (int j = 0; j < _vectorMatrix1.m_nColumns; j++)
                {
                    _vectorMatrix1.m_aValue[j, i] += _vectorMatrix2.m_aValue[j, i];
                }
            }
            return _vectorMatrix1;
        }
        /// <summary>
        /// Adds a special number to each value of a matrix
        /// </summary>
        /// <param name="_dSum"></param>
        /// <returns></returns>
        public double[,] Add(double _dSum)
        {
            this.RecalculateValues((double x) => x + _dSum);
            return m_aValue;
        }
        /// <summary>
        /// Subtracts a number from each value of a matrix
        /// </summary>
        /// <param name="_dSum"></param>
        /// <returns></returns>
        public double[,] Sub(double _dSum)
        {
            this.RecalculateValues((double x) => x - _dSum);
            return m_aValue;
        }
        /// <summary>
        /// Calculates the natural logarithm of each value of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Log()
        {
            // Zero gives negative infinity and negative values give NaN.
            this.RecalculateValues((double x) => Math.Log(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the logarithm with a special number as base of all values of a matrix
        /// </summary>
        /// <param name="_dNumber"></param>
        /// <param name="_dValue"></param>
        /// <returns></returns>
        public double[,] Log(double _dNumber, double _dValue)
        {
            // The base is _dValue; _dNumber is not used.
            this.RecalculateValues((double x) => Math.Log(x, _dValue));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the absolute value of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Abs()
        {
            this.RecalculateValues((double x) => Math.Abs(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the arccos of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Acos()
        {
            // Values outside -1 to 1 give NaN, and the same holds for Asin.
            this.RecalculateValues((double x) => Math.Acos(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the arcsin of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Asin()
        {
            this.RecalculateValues((double x) => Math.Asin(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the arctan of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Atan()
        {
            this.RecalculateValues((double x) => Math.Atan(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the cos of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Cos()
        {
            this.RecalculateValues((double x) => Math.Cos(x));
            return m_aValue;
        }
        /// <summary>
        /// Calculates the cosh of all values of a matrix
        /// </summary>
        /// <returns></returns>
        public double[,] Cosh()
        {
            this.RecalculateValues((double x) => Math.Cosh(x));
            return m_aValue;
        }
        /// <summary>
        /// Multiplicates two matrices
        /// </summary>
        /// <param name="_vectorMatrix"></param>
        /// <returns></returns>
        public VectorMatrix Multiplicate(VectorMatrix _vectorMatrix)
        {
            return null;
        }
        /// <summary>
        /// Transposes a matrix
        /// </summary>
        /// <returns>The transposed matrix</returns>
        public VectorMatrix Transpose(VectorMatrix matrix)
        {
            // The result swaps the counts but keeps all values at zero.
            VectorMatrix result = new VectorMatrix(this.m_nColumns, this.m_nRows);

            for (int i = 0; i < result.Rows; i++)
            {
                for (int j = 0; j < result.Columns; j++)
                {

                }
            }
            return result;
        }
        /// <summary>
        /// Transposes a matrix
        /// </summary>
        /// <returns>The transposed matrix</returns>
        public VectorMatrix Transpose()
        {
            return this.Transpose(this);
        }
        /// <summary>
        /// Exponent
        /// </summary>
        /// <returns></returns>
        public double[,] Exp()
        {
            // Large values overflow to positive infinity.
            this.RecalculateValues((double x) => Math.Exp(x));
            return m_aValue;
        }
        protected double[,] m_aValue = null;
        protected bool m_bIsSquare = false, m_bIsIdentity = false;
        protected int m_nRows = -1;
        protected int m_nColumns = -1;

    }
}
