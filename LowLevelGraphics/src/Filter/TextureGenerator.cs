/*
 * Filter holding an ITextureCreator. Execute asks it for a float array sized to the bitmap's width
 * and height and returns the bitmap unchanged.
 */
namespace LowLevelGraphics.Filter
{
    public class TextureGenerator : BaseImageFilter
    {
        protected ITextureCreator m_TextureCreator = null;

        public TextureGenerator(ITextureCreator _textureCreator)
        {
            m_TextureCreator = _textureCreator;
        }

        /// <summary>
        /// The clone shares the same creator instance, not a copy of it.
        /// </summary>
        internal TextureGenerator(TextureGenerator _textureGenerator)
        {
            m_TextureCreator = _textureGenerator.m_TextureCreator;
        }

        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            int nWidth = _bitmap.Width;
            int nHeight = _bitmap.Height;

            float[,] dummy = m_TextureCreator.Create(nWidth, nHeight);

            return _bitmap;
        }

        public override object Clone()
        {
            return new TextureGenerator(this);
        }

    }
}
