/*
 * Rewrites every pixel in place through ColorFunctions.ExchangeChannels, passing the configured
 * channel string unchanged; how that string reorders the channels is decided by that function. The
 * parameterless constructor uses "bgr".
 */
namespace LowLevelGraphics.Filter
{
    public class RGBExchangeChannels : BaseImageFilter
    {
        public RGBExchangeChannels() : this("bgr") { }

        protected string m_sRGB = string.Empty;
        public RGBExchangeChannels(string _sRGB)
        {
            m_sRGB = _sRGB;
        }

        internal RGBExchangeChannels(RGBExchangeChannels _exchangeChannels)
        {
            m_sRGB = _exchangeChannels.m_sRGB;
        }

        public string RGB
        {
            get { return m_sRGB; }
            set { m_sRGB = value; }
        }

        /// <summary>
        /// Each pixel is read, converted and written back in one pass, so its result depends only
        /// on that pixel.
        /// </summary>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap tmp = _bitmap;

            {
                int nHeigth = _bitmap.Height;
                int nWidth = _bitmap.Width;

                System.Drawing.Color curColor = System.Drawing.Color.Transparent;

                int x = 0, y = 0;

                for (y = 0; y < nHeigth; y++)
                    for (x = 0; x < nWidth; x++)
                    {
                        curColor = tmp.GetPixel(x, y);
                        curColor = ColorFunctions.ExchangeChannels(curColor, m_sRGB);
                        tmp.SetPixel(x, y, curColor);
                    }
            }

            return _bitmap;
        }

        public override object Clone()
        {
            return new RGBExchangeChannels(this);
        }
    }
}
