/*
 * Declares Win32 functions from user32 and kernel32 for bringing a window forward, global hotkeys,
 * key state and short file paths.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace REAL_Shuffle_Player
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(System.IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(System.IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool IsIconic(System.IntPtr hWnd);

        /// <summary>
        /// The same id must be passed to UnregisterHotKey to release this hotkey.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool RegisterHotKey(System.IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll")]
        internal static extern bool UnregisterHotKey(System.IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        internal static extern int MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// The high bit of the result is set while the key is down, and the low bit is set when a
        /// toggle key is on.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern short GetKeyState(int keyCode);

        /// <summary>
        /// cchBuffer is the StringBuilder's capacity. The call returns the copied length, or the
        /// size needed if the buffer is too small, and zero on failure.
        /// </summary>
        [DllImport("Kernel32.dll", CallingConvention = CallingConvention.Winapi)]
        internal static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath, [MarshalAs(UnmanagedType.LPTStr)] [Out] StringBuilder lpszShortPath, uint cchBuffer);
    }
}
