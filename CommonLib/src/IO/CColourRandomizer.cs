/*
 * Produces random background colours and picks a black or white font colour to contrast with a
 * given background. Callers reach one shared instance through Instance. Each read of BackColour
 * draws a fresh colour from that instance's single Random and stores it in m_oBackColour.
 * GetFontColour overwrites the same field with its argument, so the field holds whichever value
 * was set last.
 */
using System;
using System.Drawing;

namespace CommonLib.IO
{
    public class CColourRandomizer
    {
        #region Fields

        private static CColourRandomizer m_oColorRandomizer = null;

        private Random m_oRandom = null;

        private Color m_oBackColour;

        public Color BackColour
        {
           get { return this.GetBackColor(); }
        }
        
        private Color m_oFontColour;

        #endregion Fields

        #region Constructors        

        private CColourRandomizer()
        {
            this.m_oRandom = new Random();     

        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The instance is created on the first read and reused on every later read.
        /// </summary>
        public static CColourRandomizer Instance
        {
            get
            {
                if (CColourRandomizer.m_oColorRandomizer == null)
                    CColourRandomizer.m_oColorRandomizer = new CColourRandomizer();

                return CColourRandomizer.m_oColorRandomizer;
            }
        }

        #endregion Properties 

        #region Methods

        private Color GetBackColor()
        {
            this.m_oBackColour =  Color.FromArgb(this.GetRandomAlphaValue(), this.GetRandomColourValue(), this.GetRandomColourValue(), this.GetRandomColourValue());

            return this.m_oBackColour;
        }

        private int GetRandomColourValue()
        {
            // The upper bound of Random.Next is exclusive, so each colour channel falls in 0..254.
            return this.m_oRandom.Next(0, 255);
        }

        private int GetRandomAlphaValue()
        {
            // Alpha falls in 50..254, so no background is more transparent than 50.
            return this.m_oRandom.Next(50, 255);
        }

        public Color GetFontColour(Color _oBackColour)
        {
             this.m_oBackColour = _oBackColour;

             // Example: a background with A=80 and R=200 gets black. A=80 with every channel at or
             // below 125, or any alpha of 100 or more, gets white.
             if (this.m_oBackColour.A < 100 && (this.m_oBackColour.R > 125 || this.m_oBackColour.G > 125 || this.m_oBackColour.B > 125))
                 this.m_oFontColour = Color.Black;
             else
                 this.m_oFontColour = Color.White;

             return this.m_oFontColour;
        }
        #endregion Methods
    }
}
