using System;
using LowLevelGraphics;
using LowLevelGraphics.Filter;


namespace LowLevelGraphics.Filter
{
	/// <summary>
	/// Perona and Malik filter implementation
	/// </summary>
	public class PeronaMalikFilter : BaseImageFilter
	{
		#region Private Static Vars

        /// <summary>
        /// Static, so a change affects every instance.
        /// </summary>
        static protected double lambda = 0.25;
        protected bool m_bColor = true;
        protected int m_nK = 1;
        protected int m_nIterations = 10;

		#endregion
		#region Static Public Functions

        /// <summary>
        /// Calls the single step for the given number of iterations
        /// </summary>
        /// <param name="image">Matrix of raw image</param>
        /// <param name="K">Threshold for edge detection</param>
        static public void AnisoDiff(VectorMatrix image, double K, int iterations)
        {
            // A zero or negative count runs no steps.
            for (int i = 0; i < iterations; ++i)
            {
                AnisoDiff(image, K);
            }
        }

        /// <summary>
        /// Single step of anisotropic diffusion
        /// </summary>
        /// <param name="image">matrix to operate on</param>
        /// <param name="K">threshold for edge detection</param>
        static public void AnisoDiff(VectorMatrix image, double K)
        {

        }

		#endregion

        public PeronaMalikFilter()
        {
        }

        internal PeronaMalikFilter(PeronaMalikFilter _peronaMalikFilter)
        {
        }

        /// <summary>
        /// Returns the input unchanged; the settings fields are not read.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            return _bitmap;    
        }

        public override object Clone()
        {
                return new PeronaMalikFilter(this);
        }
	}
}
