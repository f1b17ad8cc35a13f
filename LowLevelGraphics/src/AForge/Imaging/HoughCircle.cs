using System;

namespace AForge.Imaging
{
	/// <summary>
    /// Circle detected by Hough algoritm
    /// </summary>
    public class HoughCircle : IComparable
    {
        /// <summary>
        /// X coordinate of detected circle
        /// </summary>
        public readonly int X;
        /// <summary>
        /// Y coordinate of detected circle
        /// </summary>
        public readonly int Y;
        /// <summary>
        /// Radius of detected circle
        /// </summary>
        public readonly int Radius;
        /// <summary>
        /// Quantity of highlighted pixels corresponding to the detected circle in the Hough accumulator
        /// </summary>
        public readonly short Intensity;
        /// <summary>
        /// The ratio of the number of highlighted pixels corresponding to the detected circle to the maximum quantity of highlighted pixels corresponding to the detected circles in the Hough accumulator
        /// </summary>
        public readonly double RelativeIntensity;
        /// <summary>
        /// Initialize the circle
        /// </summary>
        public HoughCircle(int x, int y, int radius, short intensity, double relativeIntensity)
        {
            // All fields are readonly and are set only here, so a circle never changes after
            // construction.
            this.X = x;
			this.Y = y;
            this.Radius = radius;
            this.Intensity = intensity;
            this.RelativeIntensity = relativeIntensity;
        }
        /// <summary>
        /// Compare class copies
        /// </summary>
        public int CompareTo(object value)
        {
            // The negation makes sorting put the highest Intensity first. A null argument throws
            // NullReferenceException, and a non-HoughCircle argument throws InvalidCastException.
            return -Intensity.CompareTo(((HoughCircle)value).Intensity);
        }
    }
}
