using System;
using System.Runtime.InteropServices;

namespace AnalyzerInterface.Utils
{
    /// <summary>
    /// Calls into the Windows window manager.
    /// </summary>
    public static class NativeInterops
    {
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
    }
}
