/*
 * Stores files in a simple inverted form and reads them back. Code writes a "_coded" copy with
 * every byte inverted, ReadDecoded inverts such a file back, and Read returns the raw bytes.
 * GetAsImage chooses between the two readers to build an Image, and BatchCode applies Code to
 * every file in a folder.
 */
using System;
using System.IO;
using System.Drawing;

namespace ImageRecognition2
{
    /// <summary>
    /// Encodes files by inverting each byte and reads them back
    /// </summary>
    public class BinaryCoder
    {
        public BinaryCoder()
        {
        }

        public bool Code(string _sFileName)
        {
            bool bSuccess = false;
            // Names already ending in "_coded" are skipped and reported as a failure, so a file is
            // never inverted twice.
            if (!_sFileName.EndsWith("_coded"))
            {
                BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
                FileInfo fileInfo = new FileInfo(_sFileName);
                // Casting the length to int limits this to files under 2 GB.
                byte[] aByte = reader.ReadBytes((int)fileInfo.Length);
                reader.Close();
                ReverseByteArray(aByte);
                BinaryWriter writer = new BinaryWriter(new FileStream(_sFileName + "_coded", FileMode.Create));
                writer.Write(aByte);
                writer.Close();
                bSuccess = true;
            }
            else
            {
                bSuccess = false;
            }
            OnCoded(new CodeEventArgs(_sFileName, bSuccess));
            return bSuccess;
        }

        public byte[] ReadDecoded(string _sFileName)
        {
            byte[] aByte = null;
            FileInfo fileInfo = new FileInfo(_sFileName);
            if (_sFileName.EndsWith("_coded"))
            {
                BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
                aByte = reader.ReadBytes((int)fileInfo.Length);
                reader.Close();
                ReverseByteArray(aByte);
            }
            // Null is returned for names without the suffix, and GetAsImage relies on that to fall
            // back to Read.
            return aByte;
        }

        public byte[] Read(string _sFileName)
        {
            FileInfo fileInfo = new FileInfo(_sFileName);
            BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
            byte[] aByte = reader.ReadBytes((int)fileInfo.Length);
            reader.Close();
            return aByte;
        }

        private void ReverseByteArray(byte[] aByte)
        {
            for (int index = 0; index < aByte.Length; index++)
            {
                // Subtracting from 255 inverts the byte, so applying it twice restores the
                // original: 16 becomes 239 and then 16 again.
                aByte[index] = (byte)(255 - aByte[index]);
            }
        }

        public Image GetAsImage(string _sFileName)
        {
            byte[] aByte = ReadDecoded(_sFileName) ?? Read(_sFileName);
            // The stream is left open because Image.FromStream needs it for the whole lifetime of
            // the image.
            MemoryStream stream = new MemoryStream(aByte);
            Image image = Image.FromStream(stream);
            return image;
        }

        public bool BatchCode(string _sPath)
        {
            if (!Directory.Exists(_sPath))
            {
                return false;
            }
            bool bSuccess = true;
            string[] aFile = Directory.GetFiles(_sPath);
            foreach (string sFile in aFile)
            {
                // With &= the loop keeps going after a failure, so the remaining files are still
                // coded while the overall result turns false.
                bSuccess &= Code(sFile);
            }
            return bSuccess;
        }

        public void OnCoded(CodeEventArgs e)
        {
        }
    }
}
