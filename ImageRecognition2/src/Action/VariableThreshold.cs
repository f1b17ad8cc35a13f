/*
 * Applies a per-pixel colour threshold: a pixel passes only when its red, green and blue channels
 * each exceed their own threshold. Execute walks the bitmap row by row and writes each pixel back
 * in place. A passing pixel becomes either itself (KeepColors) or the foreground colour, and any
 * other pixel becomes the background colour. Execute then returns the same bitmap it was given.
 * The thresholds, formula and keep flag are set through the full constructor, the properties, or
 * the copy constructor that Clone uses.
 */
using System;
using System.Drawing;

using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace ImageRecognition2.Action
{
    /// <summary>
    /// Summary description for VariableThreshold.
    /// </summary>
    public class VariableThreshold : BaseForeBackgroundColorFilter
    {
        #region Attributes: protected int m_nR = 127;
        /// <summary>
        /// The three thresholds default to 127 and use strict greater-than, so a channel exactly at
        /// its threshold fails. A negative threshold lets every value of that channel pass, and one
        /// of 255 or more lets none pass.
        /// </summary>
        protected int m_nR = 127;
        #endregion

        #region Attributes: protected int m_nG = 127;
        protected int m_nG = 127;
        #endregion

        #region Attributes: protected int m_nB = 127;
        protected int m_nB = 127;
        #endregion

        #region Attributes: protected string m_sFormula = string.Empty;
        protected string m_sFormula = string.Empty;
        #endregion

        #region Attributes: protected bool m_bKeepColors = false;
        protected bool m_bKeepColors = false;
        #endregion

        #region Constructors: public VariableThreshold()
        public VariableThreshold()
        {
        }
        #endregion

        #region Constructors: public VariableThreshold( bool _bKeepColors, int _nR, int _nG, int _nB, string _sFormula )
        public VariableThreshold( bool _bKeepColors, int _nR, int _nG, int _nB, string _sFormula )
        {
            m_bKeepColors = _bKeepColors;
            m_nR = _nR;
            m_nG = _nG;
            m_nB = _nB;
            m_sFormula = _sFormula;
        }
        #endregion

        #region Properties: public int R
        /// <summary>
        /// R ...
        /// </summary>
        public int R
        {
            get
            {
                return m_nR;
            }
            set
            {
                m_nR = value;
            }
        }
        #endregion

        #region Properties: public int G
        /// <summary>
        /// G ...
        /// </summary>
        public int G
        {
            get
            {
                return m_nG;
            }
            set
            {
                m_nG = value;
            }
        }
        #endregion

        #region Properties: public int B
        /// <summary>
        /// B ...
        /// </summary>
        public int B
        {
            get
            {
                return m_nB;
            }
            set
            {
                m_nB = value;
            }
        }
        #endregion

        #region Properties: public string Formula
        /// <summary>
        /// get/set the boolean formula
        /// </summary>
        public string Formula
        {
            get
            {
                return m_sFormula;
            }
            set
            {
                m_sFormula = value;
            }
        }
        #endregion

        #region Properties: public bool KeepColors
        /// <summary>
        /// True -> maintain the RGB of meeting pixels; otherwise only the ForegroundColor is set
        /// </summary>
        public bool KeepColors
        {
            get
            {
                return m_bKeepColors;
            }
            set
            {
                m_bKeepColors = value;
            }
        }
        #endregion

        #region Constructors: internal VariableThreshold( VariableThreshold _variableThreshold )
        /// <summary>
        /// Copies only the five fields declared here. The foreground and background colours are
        /// whatever the base class's parameterless constructor sets.
        /// </summary>
        internal VariableThreshold( VariableThreshold _variableThreshold )
        {
            this.m_nR = _variableThreshold.m_nR;
            this.m_nG = _variableThreshold.m_nG;
            this.m_nB = _variableThreshold.m_nB;
            this.m_sFormula = _variableThreshold.m_sFormula;
            this.m_bKeepColors = _variableThreshold.m_bKeepColors;
        }
        #endregion

        #region Methods: public override LowLevelGraphics.UnsafeBitmap Execute( LowLevelGraphics.UnsafeBitmap _bitmap ) public override
        /// <summary>
        /// Execute ...
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override LowLevelGraphics.UnsafeBitmap Execute( LowLevelGraphics.UnsafeBitmap _bitmap )
        {
            // A zero width or height skips both loops and returns the bitmap unchanged.
            int height = _bitmap.Height;
            int width = _bitmap.Width;
            int x = 0;
            int y = 0;
            Color pixel = Color.Transparent;

            for ( y = 0; y < height; y++ )
            {
                for ( x = 0; x < width; x++ )
                {
                    pixel = _bitmap.GetPixel( x, y );

                    if ( m_bKeepColors == true )
                    {
                        // With the default thresholds, (200, 130, 128) passes and is kept as is.
                        // (200, 127, 255) fails on green and becomes the background colour.
                        _bitmap.SetPixel( x, y, ( pixel.R > m_nR && pixel.G > m_nG && pixel.B > m_nB ) ? pixel : m_ColorBackground );
                    }
                    else
                    {
                        // Same test as above, but a passing pixel is replaced by the foreground
                        // colour, so the output has only two colours.
                        _bitmap.SetPixel( x, y, ( pixel.R > m_nR && pixel.G > m_nG && pixel.B > m_nB ) ? m_ColorForeground : m_ColorBackground );
                    }
                }
            }

            // The input is modified and returned, so the caller's bitmap and the result are the
            // same object.
            return _bitmap;
        }
        #endregion

        #region Methods: public override object Clone() public override
        /// <summary>
        /// Clone ...
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new VariableThreshold( this );
        }
        #endregion
    }
}
