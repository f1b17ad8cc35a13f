using System;

namespace FourierTools.DSP
{
    /// <summary>
    /// Single-precision complex number (real part Re, imaginary part Im).
    /// </summary>
    [Serializable]
    public struct ComplexF
    {
        #region Fields
        /// <summary>
        /// Real part
        /// </summary>
        public float Re;

        /// <summary>
        /// Imaginary part
        /// </summary>
        public float Im;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexF"/> struct.
        /// </summary>
        public ComplexF(float _fRe, float _fIm)
        {
            Re = _fRe;
            Im = _fIm;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Length of the number in the complex plane: sqrt(Re² + Im²).
        /// </summary>
        public float GetModulus()
        {
            return (float)Math.Sqrt(Re * Re + Im * Im);
        }

        /// <summary>
        /// Angle of the number in the complex plane, in radians.
        /// </summary>
        public float GetArgument()
        {
            return (float)Math.Atan2(Im, Re);
        }
        #endregion

        #region Operators
        public static ComplexF operator *(ComplexF _a, float _fFactor)
        {
            return new ComplexF(_a.Re * _fFactor, _a.Im * _fFactor);
        }

        public static ComplexF operator *(ComplexF _a, ComplexF _b)
        {
            return new ComplexF(_a.Re * _b.Re - _a.Im * _b.Im, _a.Re * _b.Im + _a.Im * _b.Re);
        }

        public static ComplexF operator +(ComplexF _a, ComplexF _b)
        {
            return new ComplexF(_a.Re + _b.Re, _a.Im + _b.Im);
        }

        public static ComplexF operator -(ComplexF _a, ComplexF _b)
        {
            return new ComplexF(_a.Re - _b.Re, _a.Im - _b.Im);
        }
        #endregion

        public override string ToString()
        {
            return string.Format("({0}, {1})", Re, Im);
        }
    }
}
