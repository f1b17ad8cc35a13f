/*
 * Makes a byte-inverted copy of a file beside it, named with the suffix "_coded", reads such
 * copies back to their original bytes, and loads either kind of file as an Image. Code inverts
 * every byte with ReverseByteArray and writes the copy. ReadDecoded undoes the inversion for
 * "_coded" names and returns null for any other name, and GetAsImage uses that null to fall back
 * to Read. BinaryCoder keeps no state, so its methods can be called in any order.
 */
namespace CustomDrawnFileDialog
{
    using System;
    using System.IO;
    using System.Drawing;

    public class BinaryCoder
    {

        public BinaryCoder()
        {
            ;
        }

        /// <summary>
        /// Binary coding/decoding of files with 
        /// XOR of each byte
        /// </summary>
        public bool Code(string _sFileName)
        {
            bool bRes = false;

            // A name that already ends in "_coded" yields false and writes nothing, so a coded
            // file is never coded again into "..._coded_coded".
            if (!_sFileName.EndsWith("_coded"))        // Sequential coding is illegal !
            {
                BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
                FileInfo fInfo = new FileInfo(_sFileName);
                byte[] abData = reader.ReadBytes((int)fInfo.Length);
                reader.Close();

                ReverseByteArray(abData);

                // FileMode.Create overwrites an existing coded copy, and the source file is left
                // as it is.
                BinaryWriter writer = new BinaryWriter(new FileStream(_sFileName + "_coded", FileMode.Create));
                writer.Write(abData);
                writer.Close();
                bRes = true;
            }
            else
                bRes = false;
            OnCoded(new CodeEventArgs(_sFileName,bRes));            
            return bRes;
        }

        public byte[] ReadDecoded(string _sFileName)
        {
            byte[] res = null;
            FileInfo fInfo = new FileInfo(_sFileName);
            // Only "_coded" names are decoded. Any other name returns null, which callers use as
            // the signal to read the raw bytes instead.
            if (_sFileName.EndsWith("_coded")) 
            {
                BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
                res = reader.ReadBytes((int)fInfo.Length);
                reader.Close();
                ReverseByteArray(res);
            }

            return res;
        }


        public byte[] Read(string _sFileName)
        {
            FileInfo fInfo = new FileInfo(_sFileName);
            BinaryReader reader = new BinaryReader(new FileStream(_sFileName, FileMode.Open, FileAccess.Read));
            byte[] abData = new byte[fInfo.Length];
            abData = reader.ReadBytes((int)fInfo.Length);
            reader.Close();

            return abData;
        }

        #region Utils
        /// <summary>
        /// Maps each byte b to 255 - b in place, which equals XOR with 0xFF, so applying it twice
        /// restores the data: 16 becomes 239, and 239 becomes 16 again.
        /// </summary>
        private void ReverseByteArray(byte[] aByte)
        {

            for (int i = 0; i < aByte.Length; i++)
            {

                aByte[i] = (byte)(255 - aByte[i]);
            }
        }
        #endregion

        #region Image
        public Image GetAsImage(string _sFileName)
        {
            // The ?? picks the decoded bytes for "_coded" files and the plain bytes for all other
            // files.
            byte[] abData = ReadDecoded(_sFileName) ?? Read(_sFileName);
            // The stream is left open because an Image built with FromStream reads from its stream
            // for as long as the image lives.
            MemoryStream ms = new MemoryStream(abData);
            Image img = Image.FromStream(ms);
            return img;
        }
        #endregion

        #region extender
        /// <summary>
        /// Codes a given path 
        /// </summary>
        public bool BatchCode(string _sPath)
        {
            bool bSuccess;
            if (!Directory.Exists(_sPath))
                return false;

            bSuccess = true;
            string [] saFiles = Directory.GetFiles(_sPath);
            for (int i = 0; i < saFiles.Length;i++ )
            {
                string sFile = saFiles[i];
                bool bRes = Code(sFile);
                // &= keeps false once any file fails, but the loop still codes every remaining
                // file. Files already ending in "_coded" count as failures, and subdirectories are
                // not visited because GetFiles lists only the top level.
                bSuccess &= bRes;
            }
            return bSuccess;
        }
        #endregion


        public void OnCoded(CodeEventArgs e)
        {
        }
    }
}
