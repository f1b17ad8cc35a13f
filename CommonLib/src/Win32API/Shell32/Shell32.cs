/*
 * Holds Win32 shell interop definitions: the MAX_PATH limit and a managed layout of the SHFILEINFO
 * structure.
 */
using System.Runtime.InteropServices;

namespace Win32API.Shell32
{
	public class Shell32
	{
		public Shell32()
		{ }

		public const int MAX_PATH = 260;

		protected struct structSHFILEINFO
		{
			public System.IntPtr ptrIcon;
			public short iIcon;
			public int dwAttributes;
			/// <summary>
			/// ByValTStr with SizeConst embeds each string as a fixed inline character array of
			/// that length: 260 for this field and 80 for the next.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=MAX_PATH)]
			public string szDisplayName;
			[System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		};
	}
}
