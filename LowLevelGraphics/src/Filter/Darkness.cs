/*
 * Darkens an image in place by a share of each channel set through Intensity. Execute visits every
 * pixel, with x running over rows and y over columns, and writes the reduced color back to the
 * same bitmap. Alpha becomes opaque because the color is rebuilt from RGB only.
 */
#region

using System;
using System.Drawing;

#endregion

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Darkens each channel by subtracting c*amount/255, floored at 0. With amount 10, R = 255
    /// becomes 245 and R = 30 becomes 29.
    /// </summary>
    public class Darkness : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public Darkness() : this(10)
        {
        }

        #region variables

        /// <summary>
        /// Amount out of 255: 0 leaves channels unchanged and 255 turns them all to 0.
        /// </summary>
        protected int m_nAmount = 10;

        #endregion

        public Darkness(int _nAmount)
        {
            m_nAmount = _nAmount;
        }

        internal Darkness(Darkness _darkness)
        {
            m_nAmount = _darkness.m_nAmount;
        }

        public int Intensity
        {
            get { return m_nAmount; }
            set { m_nAmount = value; }
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nColor = 0;
            UnsafeBitmap bitmap = _bitmap;
            int height = bitmap.Height;
            int width = bitmap.Width;
            int x = 0;
            int y = 0;
            Color col1 = Color.Transparent;
            // The loop names are swapped: x runs over the height and is passed as the y
            // coordinate, so every pixel is still visited once.
            for (x = 0; x < height; x++)
                for (y = 0; y < width; y++)
                {
                    col1 = bitmap.GetPixel(y, x);
                    // The product is divided by 255 with integer division, so small channels lose
                    // nothing; with amount 10, a channel of 20 gives 200 / 255 = 0 and stays 20.
                    bitmap.SetPixel(y, x,
                                    Color.FromArgb(Math.Max(col1.R - ((col1.R*m_nAmount)/255), 0),
                                                   Math.Max(col1.G - ((col1.G*m_nAmount)/255), 0),
                                                   Math.Max(col1.B - ((col1.B*m_nAmount)/255), 0)));
                }
            return _bitmap;
        }

        public override object Clone()
        {
            return new Darkness(this);
        }
    }
}
