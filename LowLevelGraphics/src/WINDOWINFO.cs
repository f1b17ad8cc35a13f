/*
 * A sequential-layout mirror of the Win32 WINDOWINFO record for P/Invoke; cbSize must hold the
 * struct's size before the call.
 */
using System.Runtime.InteropServices;


namespace LowLevelGraphics
{
	[StructLayout(LayoutKind.Sequential)]
	public struct WINDOWINFO
	{
		public uint cbSize;
		public RECT rcWindow;
		public RECT rcClient;
		public uint dwStyle;
		public uint dwExStyle;
		public uint dwWindowStatus;
		public uint cxWindowBorders;
		public uint cyWindowBorders;
		public ushort atomWindowType;
		public ushort wCreatorVersion;
	}
}
