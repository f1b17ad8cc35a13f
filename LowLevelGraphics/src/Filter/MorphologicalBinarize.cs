namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// From Matlab: http://www.mathworks.com/access/helpdesk/help/toolbox/images/index.html
    /// For images of any numeric class, this command returns a binary image, BW2, in which 
    /// the foreground is made up of those pixels in BW1 that are not part of the border. 
    /// A pixel belongs to the border if it has the value 1 and at least one of its 
    /// 8-connected neighbors is 0.
    /// 
    /// Can be usefull to determine which pixels are reachable and which are not.
    /// </summary>
    public class MorphologicalBinarize : BaseForeBackgroundColorFilter
    {
        #region Constructor

        public MorphologicalBinarize()
        {
        }

        internal MorphologicalBinarize(MorphologicalBinarize _morphologicalBinarize)
        {
        }
        #endregion

        /// <summary>
        /// Delegates to the base foreground and background filter; no border removal is done in
        /// this class.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
 	         return base.Execute(_bitmap);
        }

        /// <summary>
        /// The copy constructor takes no settings from the source.
        /// </summary>
        public override object Clone()
        {
	        return new MorphologicalBinarize(this);
        }
    }
}
