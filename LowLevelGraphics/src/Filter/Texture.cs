/*
 * Overlays a texture image on the bitmap in place. The stored texture goes through GrayScale and
 * is copied into a 32bpp ARGB bitmap. Each pixel's alpha is then rewritten from its first byte,
 * scaled by the transparency factor. The result is tiled over the whole source image with a
 * TextureBrush. Execute throws if either image is null or the factor lies outside 0..1. It draws
 * into the bitmap's InternalBitmap and returns the same object it was given.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Texture Filter.
    /// </summary>
    public class Texture : BaseImageFilter
    {
        /// <summary>
        /// Factor applied to each texture pixel's first byte to form its alpha. For example, a byte
        /// of 200 at the default 0.5 gives an alpha of 100. Execute accepts only 0 to 1 inclusive.
        /// </summary>
        protected float m_fTextureTransparency = 0.5f;
        /// <summary>
        /// Default texture is a blank 100x100 bitmap. The two-argument constructor or the
        /// TextureImage setter replaces it.
        /// </summary>
        protected Image m_TextureImage = new Bitmap( 100, 100 );
        protected GrayScale m_Grayscale = new GrayScale();

        public Texture()
        {

        }

        public Texture( Image _texture, float _textureTransparency )
        {
            m_TextureImage = _texture;
            m_fTextureTransparency = _textureTransparency;
        }

        /// <summary>
        /// Copies nothing, so the new instance keeps the field defaults. Clone uses the
        /// two-argument constructor instead.
        /// </summary>
        internal Texture( Texture _texture )
        {

        }

        public float TextureTransparency
        {
            get
            {
                return m_fTextureTransparency;
            }
            set
            {
                m_fTextureTransparency = value;
            }
        }

        public Image TextureImage
        {
            get
            {
                return m_TextureImage;
            }
            set
            {
                m_TextureImage = value;
            }
        }

        public unsafe override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            Image srcImg = (Image)_bitmap.InternalBitmap;
            if( srcImg == null || m_TextureImage == null )
            {
                throw new ArgumentNullException();
            }
            if( ( this.m_fTextureTransparency < 0 ) || ( this.m_fTextureTransparency > 1 ) )
            {
                throw new ArgumentOutOfRangeException( "Value must be between 0 and 1." );
            }

            // convert Bitmap to grayscale for better processing (only grayscale supported)
            m_Grayscale.Execute((UnsafeBitmap) m_TextureImage).Dispose();

            Bitmap imgTexture = new Bitmap( m_TextureImage );

            int height = imgTexture.Height;
            int width = imgTexture.Width;

            // Locking as Format32bppArgb gives exactly 4 bytes per pixel whatever the texture's
            // own format. The pointer step of 4 below relies on that.
            BitmapData texData = imgTexture.LockBits( new Rectangle( 0, 0, imgTexture.Width, imgTexture.Height ),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb );
            int texOffset = texData.Stride;
            IntPtr texScan0 = texData.Scan0;
            byte* texCurrPixel = (byte*) (void*) texScan0;

            // Bytes left in each row after the last pixel, skipped at the row end. For example,
            // width 10 and stride 40 give 0.
            int texturePixelOffset = ( texOffset - width * 4 );

            // recreate the imagestructure with the new (transparent) pixelvalues
            for ( int y = 0; y < height; y++ )
            {
                // In locked 32bppArgb memory the bytes run B, G, R, A. The alpha therefore becomes
                // the blue byte times the factor.
                for ( int x = 0; x < width; x++ )
                {
                    // only alpha value will be relevant for our purposes
                    texCurrPixel[3] = (byte)( *texCurrPixel * m_fTextureTransparency );
                    texCurrPixel += 4;
                }
                texCurrPixel += texturePixelOffset;
            }
            // The bits must be unlocked before the bitmap is handed to TextureBrush.
            imgTexture.UnlockBits( texData );
            // draw texture to source-image
            Graphics grTexture = Graphics.FromImage( srcImg );
            // A TextureBrush tiles by default, so a texture smaller than the source repeats across
            // it. Lower texture alpha lets more of the source show through.
            TextureBrush srcImgTexture = new TextureBrush( imgTexture );
            grTexture.FillRectangle( srcImgTexture, 0, 0, srcImg.Width, srcImg.Height );
            // dispose resources
            srcImgTexture.Dispose();
            grTexture.Dispose();
            // imgTexture is a copy of m_TextureImage, so the stored texture stays usable.
            imgTexture.Dispose();
            return _bitmap;
        }

        public override object Clone()
        {
            return new Texture( m_TextureImage, m_fTextureTransparency );
        }
    }
}
