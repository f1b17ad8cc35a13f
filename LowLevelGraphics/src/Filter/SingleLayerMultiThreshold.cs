using System.Drawing;
using LowLevelGraphics.Types.Interval;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Thresholds with several ranges in one layer: a pixel becomes white if its R, G and B lie in
    /// the R, G and B intervals of the same index, for any index; otherwise it becomes black.
    /// </summary>
    public class SingleLayerMultiThreshold : BaseImageFilter
    {
        #region Fields
        protected ByteInterval[] m_aR = null;
        protected ByteInterval[] m_aG = null;
        protected ByteInterval[] m_aB = null;
        #endregion

        #region Constructors
        public SingleLayerMultiThreshold(ByteInterval[] _aR, ByteInterval[] _aG, ByteInterval[] _aB)
        {
            m_aR = _aR;
            m_aG = _aG;
            m_aB = _aB;
        }

        internal SingleLayerMultiThreshold(SingleLayerMultiThreshold _singleLayerMultiThreshold)
            : this(_singleLayerMultiThreshold.m_aR, _singleLayerMultiThreshold.m_aG, _singleLayerMultiThreshold.m_aB)
        {
        }
        #endregion

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;
            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    _bitmap.SetPixel(x, y, IsInside(_bitmap.GetPixel(x, y)) ? Definitions.White : Definitions.Black);
                }
            }
            return _bitmap;
        }

        /// <summary>
        /// True if the colour lies inside one of the interval triples.
        /// </summary>
        protected bool IsInside(Color _color)
        {
            for (int i = 0; i < m_aR.Length; i++)
            {
                if (m_aR[i].Contains(_color.R) && m_aG[i].Contains(_color.G) && m_aB[i].Contains(_color.B))
                {
                    return true;
                }
            }
            return false;
        }

        public override object Clone()
        {
            return new SingleLayerMultiThreshold(this);
        }
    }
}
