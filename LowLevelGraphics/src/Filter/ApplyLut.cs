using System;
using System.Drawing;
using LowLevelGraphics.Extensions;
namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// This filter accesses the neighborhood of each bitmaps pixel. For accessing the neighborhood a number of offsets is needed.
    /// An offset is a common way to misdirect a pointer. This filter can build on lookup tables retrieved from a bitmap or it generates
    /// the tables itself. If the filter is generating the lookup table, a delegate is needed to calculate the values of the table. If 
    /// no offsets are defined zero values will applied such that the neighborhood itself will be accessed.
    /// 
    /// The table contains all possible pixel values resulted by the different combinations of pixel values and the given offsets. The lut
    /// structure could be envisioned like a picture. Each row is a possible pattern of the pixel neighborhood. The consecutive field in 
    /// one row indicates by the index of the field the possible value from 0-255. The value of the field is given by the delegate.
    /// 
    /// The value og the pixel is used as an index to the containig picture. 
    /// </summary>
    public class ApplyLut : BaseImageFilter
    {
        #region Members
        protected Neighbours m_aNeighbour = new Neighbours();
        protected NeighbouringDelegate m_NeighbouringDelegate = null;
        #endregion
        #region Konstruktor
        public ApplyLut()
        {
            m_NeighbouringDelegate = new NeighbouringDelegate(NeighbouringDefaultDelegateSignatur);
            m_aNeighbour = new Neighbours() { new Neighbour(3, 3), new Neighbour(-3, -3) };
            // This assignment replaces the previous one, so the default neighbors are (-3, 3) and
            // (3, -3).
            m_aNeighbour = new Neighbours() { new Neighbour(-3, 3), new Neighbour(3, -3) };
        }
        /// <summary>
        /// Copies the neighbors and the delegate of the given filter.
        /// </summary>
        internal ApplyLut(ApplyLut _applyLut)
        {
            m_aNeighbour = _applyLut.m_aNeighbour;
            m_NeighbouringDelegate = _applyLut.m_NeighbouringDelegate;
        }
        #endregion
        #region Properties
        public Neighbours Neighbours
        {
            get { return m_aNeighbour; }
            set { m_aNeighbour = value; }
        }
        public NeighbouringDelegate NeighbouringDelegate
        {
            get { return m_NeighbouringDelegate; }
            set { m_NeighbouringDelegate = value; }
        }
        #endregion
        #region Methods

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {

            int[] possible_pixelvalues = new int[5] { 0, 1, 0, 1, 0 };

            // Neighbors are read from a copy so that results written to the output do not feed
            // back into later pixels.
            UnsafeBitmap input = new UnsafeBitmap(((UnsafeBitmap)_bitmap.Clone()));
            UnsafeBitmap output = _bitmap;
            // Pixel.Bitmap and the neighbor set are static, so they are shared by every Pixel and
            // every filter that uses them.
            Pixel.Bitmap = input;
            Pixel.SetNeighbours(m_aNeighbour);

            Color newValue = Color.Transparent;
            foreach (Pixel pixel in input.GetPixels(new Rectangle(0, 0, input.Width, input.Height)))
            {
                int value_counter = 0;
                foreach(int possible_value in possible_pixelvalues)
                {
                    // Any positive ARGB value counts as 1. Opaque colors have a negative ARGB, so
                    // they count as 0.
                    if (possible_value == (pixel.Color.ToArgb() > 0 ? 1 : 0 )) // matlab image ist double / 255 wodurch die "ORIGINL" welchen zu eins werden
                    {
                    }
                
                }
            }
 
            // The working copy is disposed here, but the output is the caller's bitmap.
            input.Dispose();
            return _bitmap;
        }
        /// <summary>
        /// Averages brightness per channel over the neighbors and scales it to 0..256.
        /// </summary>
        private Color NeighbouringDefaultDelegateSignatur(UnsafeBitmap _bitmap, Pixel pixel)
        {
            float avg = 0.0f;
            Color pixelValue = Color.Transparent;
            Neighbour ne = null;
            while (pixel.Neighbours.MoveNext())
            {
                ne = pixel.Neighbours.Current as Neighbour;
                pixelValue = ne.Color;
                avg += Color.FromArgb((int)pixelValue.R, 0, 0).GetBrightness();
                avg += Color.FromArgb(0, (int)pixelValue.G, 0).GetBrightness();
                avg += Color.FromArgb(0, 0, (int)pixelValue.B).GetBrightness();
            }
            // The divisor is the neighbor count plus 3, not the number of samples added. With 2
            // neighbors each adding 3.0 the total is 6, and 6 / 5 * 256 = 307, which is out of
            // range for FromArgb.
            avg = (avg / (float)(m_aNeighbour.Count + 3) * 256.0f);

            int col = (int)avg;
            return Color.FromArgb(col, col, col);
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new ApplyLut(this);
        }
        #endregion
    }
}
