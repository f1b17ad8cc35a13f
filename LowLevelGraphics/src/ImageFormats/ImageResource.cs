/*
 * Holds the fields of one image resource entry.
 */
namespace LowLevelGraphics.ImageFormats
{
    public class ImageResource
    {
        public int nLength;
        public byte[] OSType = new byte[4];
        public short nID;
        public byte[] Name;
        public int nSize;

        public ImageResource()
        {
            this.Reset();
        }

        /// <summary>
        /// Called by the constructor as well. It sets length, ID and size to -1 and zeroes the four
        /// OSType bytes, but leaves Name unchanged.
        /// </summary>
        public void Reset()
        {
            this.nLength = -1;
            for (int i = 0; i < 4; i++)
            {
                this.OSType[i] = 0;
            }
            this.nID = -1;
            this.nSize = -1;
        }
    }
}
