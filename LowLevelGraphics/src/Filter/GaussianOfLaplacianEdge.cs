namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// There is no Execute override and no fields here. Applying this filter runs whatever
    /// BaseImageFilter provides, and Clone returns a new instance.
    /// </summary>
    public class GaussianOfLaplacianEdge : BaseImageFilter
    {
        /// <summary>
        /// Empty constructor.
        /// </summary>
        public GaussianOfLaplacianEdge()
        {

        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        internal GaussianOfLaplacianEdge(GaussianOfLaplacianEdge _gaussianOfLaplacianEdge)
        {
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>New GaussianOfLaplacianEdge object.</returns>
        public override object Clone()
        {
            return new GaussianOfLaplacianEdge(this);
        }
    }
}
