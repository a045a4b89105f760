using System.Runtime.InteropServices;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    /// <summary>
    /// Reads the cursor's screen position from Win32, which WPF does not update during a drag.
    /// </summary>
    public static class MouseHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct Win32Point
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorPos(ref Win32Point pt);
    }
}
