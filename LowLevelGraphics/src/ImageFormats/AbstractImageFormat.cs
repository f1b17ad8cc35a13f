/*
 * Base for image formats: each subclass supplies a file extension and a Save to a file name.
 */
namespace LowLevelGraphics.ImageFormats
{
    public abstract class AbstractImageFormat : IImageFormat
    {
        protected AbstractImageFormat()
        {
        }

        public abstract string Extension { get; }
        public abstract bool Save(string _sFileName);
    }
}
