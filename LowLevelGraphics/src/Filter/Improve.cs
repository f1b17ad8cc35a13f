using System.Drawing.Imaging;
using LowLevelGraphics.Filter;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Macrofilter intended as a preset of filters to improve the quality of images.<br></br>
    /// Use this filter to improve the image.
    /// </summary>
    public class Improve : MacroFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Improve"/> class.
        /// </summary>
        public Improve()
        {
        }
    }
}
