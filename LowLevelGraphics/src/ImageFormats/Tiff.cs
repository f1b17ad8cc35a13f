/*
 * Loads an image file through System.Drawing and wraps it in an UnsafeBitmap after making the
 * first frame of its first frame dimension active. Create reads the file and passes the image to
 * SplitTiffImage. The page loop there is bounded by the static _PageNumber.
 */
using System;

namespace LowLevelGraphics.ImageFormats
{
    public class Tiff : AbstractImageFormat
    {
        /// <summary>
        /// Page number is initially set to -1.
        /// </summary>
        private static int _PageNumber = -1;

        public static UnsafeBitmap Create(string _sFileName)
        {
            System.Drawing.Image image = System.Drawing.Image.FromFile(_sFileName);

            return SplitTiffImage(image);
        }

        public static UnsafeBitmap SplitTiffImage(System.Drawing.Image image)
        {
            // Get the identifier for frames
            System.Guid objGuid = image.FrameDimensionsList[0];

            // Create a FrameDimension instance representing a page.
            System.Drawing.Imaging.FrameDimension objDimension = new System.Drawing.Imaging.FrameDimension(objGuid);
            // Frame 0 is selected before the loop so the returned bitmap shows the first page even
            // when the loop body never runs.
            image.SelectActiveFrame(objDimension, 0);

            System.Drawing.Imaging.Encoder objEncoder = System.Drawing.Imaging.Encoder.Compression;
            int nPages = 0;
            // If you have multi-page-tiff, iterate through the pages
            for (int i = 0; i < _PageNumber; i++)
            {
                image.SelectActiveFrame(objDimension, nPages);
                System.Drawing.Imaging.EncoderParameters objEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                System.Drawing.Imaging.ImageCodecInfo objImageCodecInfo = GetEncoderInfo("image/tiff");

                nPages++;
            }

            // The image is wrapped with whichever frame was selected last, which is frame 0 while
            // _PageNumber stays at -1.
            return new UnsafeBitmap(image);
        }

        /// <summary>
        /// Scans the installed GDI+ encoders in order and returns the first whose MimeType equals
        /// the argument by exact, case-sensitive string comparison, or null when none matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        private void GetPageNumber()
        {
        }

        public override string Extension
        {
            get { return "tif";  }
        }

        /// <summary>
        /// Writes nothing and always returns false.
        /// </summary>
        public override bool Save(string _sFileName)
        {
            return false;
        }
    }
}
