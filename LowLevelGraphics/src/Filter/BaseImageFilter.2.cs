using System;
using System.Drawing.Imaging;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Defines the <b>abstraction layer</b> for <b>IMAGE FILTERS</b>.
    /// </summary>
    ///
    /// <remarks><para>This abstract class is implemented by all classes which
    /// need to implement image filtering functionality. Classes, which implement this
    /// interface, can be applied to any image through <see cref="Execute(UnsafeBitmap)"/> method.</para>
    /// </remarks>
    ///
    public abstract class BaseImageFilter : ICloneable
    {

        /// <summary>
        /// This Method applies the current filter to a desired source image.
        /// </summary>
        ///
        /// <param name="_bitmap">Source image to process.</param>
        ///
        /// <returns>Returns processed image.</returns>
        ///
        public abstract UnsafeBitmap Execute(UnsafeBitmap _bitmap);

        #region ICloneable Members

        /// <summary>
        /// This Method creates a new instance of this object.
        /// </summary>
        public abstract object Clone();

        #endregion
    }
}
