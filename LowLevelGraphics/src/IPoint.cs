using System;
using System.Drawing;

namespace LowLevelGraphics
{
    /// <summary>
    /// A detected interest point with its position, scale, response, orientation and descriptor.
    /// </summary>
    public class IPoint
    {
        public float x, y; //! Coordinates of the detected interest point
        public float scale; //! Detected scale
        public float response; //! Response of the detected feature (strength)
        public float orientation; //! Orientation measured relative to positive X axis
        public int laplacian; //! Sign of laplacian for fast matching purposes
        public int descriptorLength; //! Size of the descriptor vector
        public float[] descriptor = null; //! Array of floats with the descriptor information
        public IPoint()
        {
            orientation = 0.0f;
        }
        /// <summary>
        /// Replaces descriptor with a zero-filled array of Size floats and keeps descriptorLength
        /// in step. A negative Size throws OverflowException.
        /// </summary>
        public void SetDescriptorLength(int Size)
        {
            descriptorLength = Size;
            descriptor = new float[Size];
        }
    }
}
