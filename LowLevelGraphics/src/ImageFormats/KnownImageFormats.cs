/*
 * Maps lowercase file extensions without the dot to KnownImageFormat entries, and saves a bitmap
 * through the entry matching the target file's extension. Common raster formats go through
 * System.Drawing's ImageFormat, while most others use format objects passed as
 * AbstractImageFormat. Each KnownImageFormats instance builds its own set of these objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

namespace LowLevelGraphics.ImageFormats
{
    public class KnownImageFormats
    {
        /// <summary>
        /// Uses the default case-sensitive comparer, so lookups must use the lowercase, dot-free
        /// form that Save produces.
        /// </summary>
        private Dictionary<String, KnownImageFormat> m_aKnownImageFormat = new Dictionary<string, KnownImageFormat>();

        public KnownImageFormats()
        {
            m_aKnownImageFormat.Add("bmp", new KnownImageFormat(ImageFormat.Bmp));
            m_aKnownImageFormat.Add("emf", new KnownImageFormat(ImageFormat.Emf));
            m_aKnownImageFormat.Add("gif", new KnownImageFormat(ImageFormat.Gif));
            m_aKnownImageFormat.Add("ico", new KnownImageFormat(ImageFormat.Icon));
            m_aKnownImageFormat.Add("jpg", new KnownImageFormat(ImageFormat.Jpeg));
            m_aKnownImageFormat.Add("png", new KnownImageFormat(ImageFormat.Png));
            m_aKnownImageFormat.Add("tif", new KnownImageFormat(ImageFormat.Tiff));
            // Both spellings map to the same Tiff encoder.
            m_aKnownImageFormat.Add("tiff", new KnownImageFormat(ImageFormat.Tiff));
            
            // Entries from here on, except wmf, save through the wrapped object's Save(fileName),
            // not through the bitmap.
            m_aKnownImageFormat.Add("dicom", new KnownImageFormat(new Dicom()));
            m_aKnownImageFormat.Add("dxf", new KnownImageFormat(new Dxf()));
            m_aKnownImageFormat.Add("psd", new KnownImageFormat(new PSD()));
            m_aKnownImageFormat.Add("svg", new KnownImageFormat(new SVGReader()));
            m_aKnownImageFormat.Add("hdr", new KnownImageFormat(new HDR()));
            m_aKnownImageFormat.Add("htm", new KnownImageFormat(new Html()));
            m_aKnownImageFormat.Add("pbm", new KnownImageFormat(new PBM()));
            m_aKnownImageFormat.Add("pcx", new KnownImageFormat(new PCXLoader()));
            m_aKnownImageFormat.Add("pgm", new KnownImageFormat(new PGM()));
            m_aKnownImageFormat.Add("ppm", new KnownImageFormat(new PPM()));
            m_aKnownImageFormat.Add("rtf", new KnownImageFormat(new Rtf()));
            m_aKnownImageFormat.Add("txt", new KnownImageFormat(new Txt()));
            m_aKnownImageFormat.Add("wmf", new KnownImageFormat(ImageFormat.Wmf));
            m_aKnownImageFormat.Add("tga", new KnownImageFormat(new TGA()));
        }

        public void Save(String _sFileName, UnsafeBitmap _bitmap)
        {
            // Example: "C:\img\Photo.PNG" gives ".PNG", then "PNG", then "png". An unlisted or
            // missing extension makes the indexer throw KeyNotFoundException.
            String sExtension = Path.GetExtension(_sFileName).Trim(new char[] { '.' }).ToLower();
            KnownImageFormat oFormat = this[sExtension];
            // The success flag returned here is not passed back to the caller.
            oFormat.Save(_sFileName, _bitmap);
        }

        /// <summary>
        /// Plain dictionary lookup that throws KeyNotFoundException for any key not added in the
        /// constructor.
        /// </summary>
        public KnownImageFormat this[String _sExtension]
        {
            get { return m_aKnownImageFormat[_sExtension]; }
        }
    }
}
