namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// The 3x3 mask of SimpleConvolution. It is a <see cref="CConvMatrix"/>; the middle cells go by
    /// their longer names here (TopMiddle is CConvMatrix.TopMid, and so on).
    /// </summary>
    public class CSharpMask : CConvMatrix
    {
        public CSharpMask()
        {
        }

        #region properties
        public int TopMiddle
        {
            get { return TopMid; }
            set { TopMid = value; }
        }

        public int MiddleLeft
        {
            get { return MidLeft; }
            set { MidLeft = value; }
        }

        public int MiddleRight
        {
            get { return MidRight; }
            set { MidRight = value; }
        }

        public int BottomMiddle
        {
            get { return BottomMid; }
            set { BottomMid = value; }
        }
        #endregion
    }
}
