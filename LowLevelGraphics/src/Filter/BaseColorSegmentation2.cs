/*
 * Replaces each pixel with a fixed colour chosen by the letter key that
 * ColorFunctions.RGBMaxLetters returns for it, looked up in aColorAssignment. With the pure-colour
 * option on, the pixel keeps that colour only when every channel outside the key, as listed in
 * aComplementChannel, is zero; any other pixel becomes Definitions.Black. Both dictionaries are
 * filled once in the constructor and only read afterwards.
 */
using System.Collections.Generic;

using System.Drawing;

namespace LowLevelGraphics.Filter
{
    public class BaseColorSegmentation2 : BaseColorSegmentation
    {
        /// <summary>
        /// Keys must match the spelling RGBMaxLetters returns, such as RB and BG; a key that is
        /// missing makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, Color> aColorAssignment = new Dictionary<string, Color>();
        protected bool m_bOnlyPureColors = false;
        protected Dictionary<string, string> aComplementChannel = new Dictionary<string, string>();

        public BaseColorSegmentation2()
        {
            aColorAssignment.Add("R", Color.Red);
            aColorAssignment.Add("G", Color.Green);
            aColorAssignment.Add("B", Color.Blue);
            aColorAssignment.Add("RG", Color.Yellow);
            aColorAssignment.Add("RB", Color.Magenta);
            aColorAssignment.Add("BG", Color.Cyan);
            aColorAssignment.Add("RBG", Color.Gray);

            aComplementChannel.Add("R", "GB");
            aComplementChannel.Add("G", "RB");
            aComplementChannel.Add("B", "RG");
            aComplementChannel.Add("RG", "B");
            aComplementChannel.Add("RB", "G");
            aComplementChannel.Add("BG", "R");
            // The three-channel key has no complement, so its zero count of 0 always equals the
            // empty length and such pixels get Gray even with pure colours on.
            aComplementChannel.Add("RBG", "");


        }
        public BaseColorSegmentation2(bool _bOnlyPureColors)
            : this()
        {
            m_bOnlyPureColors = _bOnlyPureColors;
        }

        #region execute
        /// <summary>
        /// Overrides the base segmentation, so the mode and thresholds set there play no part here.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bmpRetVal = _bitmap;

            #region setup
            int nHeight = bmpRetVal.Height;
            int nWidth = bmpRetVal.Width;

            Color colPrev = Color.Transparent;
            Color colCurr = Color.Transparent;
            string sTemp = string.Empty;
            #endregion
            // for all rows
            for (int y = 0; y < nHeight; y++)
            {
                // for all pixels
                for (int x = 0; x < nWidth; x++)
                {
                    colCurr = bmpRetVal.GetPixel(x, y);
                    sTemp = ColorFunctions.RGBMaxLetters(colCurr);              
                    Color newCol = aColorAssignment[sTemp];
                    if (m_bOnlyPureColors == true)
                    {
                        string sComp = string.Empty;
                        int nCount = 0;
                        PureColor(colCurr, sTemp, out sComp, out nCount);
                        // For a pixel (200, 0, 0) under key R the complement GB has two zero
                        // channels, and 2 equals the length 2, so it turns Red; (200, 10, 0)
                        // counts 1 and turns black.
                        bmpRetVal.SetPixel(x, y, (nCount == sComp.Length) ? newCol : Definitions.Black);
                    }
                    else
                    {
                        bmpRetVal.SetPixel(x, y, newCol);
                    }
                }
            }
            return _bitmap;
        }

        private void PureColor(string sTemp, out string sComplement, out int nCount)
        {
            sComplement = aComplementChannel[sTemp];
            nCount = 0;
            foreach (char c in sComplement)
            {
                nCount += (ColorFunctions.GetChannel(c) == 0) ? 1 : 0;
            }
        }

        /// <summary>
        /// Counts how many complement channels of the given pixel colour are zero.
        /// </summary>
        private void PureColor(Color _color, string sTemp, out string sComplement, out int nCount)
        {
            // Each complement letter selects R, G or, for any other character, B.
            sComplement = aComplementChannel[sTemp];
            nCount = 0;
            foreach (char c in sComplement)
            {
                int nValue = (c == 'R') ? _color.R : (c == 'G') ? _color.G : _color.B;
                nCount += (nValue == 0) ? 1 : 0;
            }
        }
        #endregion
    }
}
