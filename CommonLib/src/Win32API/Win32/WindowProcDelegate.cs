/*
 * Managed signature for a Win32 window procedure callback, with pointer-sized message and
 * parameters.
 */
using System;

namespace Win32API.Win32
{
    public delegate int WindowProcDelegate(IntPtr hw, IntPtr uMsg, IntPtr wParam, IntPtr lParam);
}
