/*
 * Image format for the "psd" extension. Create loads a file through CPSD and casts the image built
 * from its HBITMAP to UnsafeBitmap. Save throws NotImplementedException.
 */
namespace LowLevelGraphics.ImageFormats
{
    using ImageFormats;
    using System;

    public class PSD : AbstractImageFormat
    {
        public override string Extension
        {
            get
            {
                return "psd";
            }
        }

        public static UnsafeBitmap Create(string _sFileName)
        {
            CPSD cpsd = new CPSD();
            int num = cpsd.Load(_sFileName);
            return (UnsafeBitmap) System.Drawing.Image.FromHbitmap(cpsd.GetHBitmap());
        }

        public override bool Save(string _sFileName)
        {
            throw new NotImplementedException();
        }
    }
}
