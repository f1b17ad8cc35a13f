// This class holds the information passed to the ApplyConvMatrix function. 

namespace LowLevelGraphics
{
    /// <summary>
    /// Nine 3x3 kernel weights named by their position around the centre pixel, plus a Factor and
    /// an Offset.
    /// </summary>
    public class CConvMatrix
    {
        public int TopLeft, TopMid, TopRight;
        public int MidLeft, Pixel, MidRight;
        public int BottomLeft, BottomMid, BottomRight;
        public int Factor, Offset;

        /// <summary>
        /// Builds a new array on each read, row by row from top left, so Pixel sits at index 4;
        /// edits to that array don't reach the fields.
        /// </summary>
        public int[] Kernel
        {
            get
            {
                int[] values = new int[3*3];
                values[0] = TopLeft;
                values[1] = TopMid;
                values[2] = TopRight;
                values[3] = MidLeft;
                values[4] = Pixel;
                values[5] = MidRight;
                values[6] = BottomLeft;
                values[7] = BottomMid;
                values[8] = BottomRight;

                return values;
            }
        }
        
      
        public CConvMatrix()
        {
            // Defaults to the identity kernel: centre weight 1, all others 0.
            this.TopLeft = this.TopMid = this.TopRight = this.MidLeft = this.MidRight = this.BottomLeft = this.BottomMid = this.BottomRight = 0;
            this.Pixel = 1;

            this.Factor = 1;
            this.Offset = 0;
        }

        public CConvMatrix(int _nSetAllValuesTo)
            : this()
        {
            // Runs after this(), so Factor 1 and Offset 0 stay; SetAll changes only the nine
            // weights.
            SetAll(_nSetAllValuesTo);
        }

        public void SetAll(int nVal)
        {
            this.TopLeft = this.TopMid = this.TopRight = this.MidLeft = this.Pixel = this.MidRight = this.BottomLeft = this.BottomMid = this.BottomRight = nVal;
        }
    }
}
