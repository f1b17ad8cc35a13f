using System;
using System.IO;
using System.Windows.Forms;

namespace ImageRecognition2
{
    /// <summary>
    /// Constants of the program.
    /// </summary>
    public static class ImageRecognition2Definitions
    {
        /// <summary>
        /// The file that Filter > Update filterlist writes (one filter type name a line) and the
        /// script window reads; it lies next to the program's assemblies.
        /// </summary>
        public static string FilterTypeStringListFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilterTypeStringList.txt"); }
        }
    }
}
