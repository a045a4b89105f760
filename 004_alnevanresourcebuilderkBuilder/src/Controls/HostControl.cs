using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// Hosts an existing Win32 window, given by its handle, inside WPF: the window becomes a child of
/// the host and is handed back to the desktop when the host is destroyed.
/// </summary>
public class HostControl : HwndHost
{
    private const int GWL_STYLE = -16;
    private const int WS_CHILD = 0x40000000;
    private const int WS_POPUP = unchecked((int)0x80000000);

    private readonly IntPtr _handle;

    public HostControl(IntPtr handle)
    {
        _handle = handle;
    }

    protected override HandleRef BuildWindowCore(HandleRef hwndParent)
    {
        var style = GetWindowLong(_handle, GWL_STYLE);
        SetWindowLong(_handle, GWL_STYLE, (style & ~WS_POPUP) | WS_CHILD);
        SetParent(_handle, hwndParent.Handle);
        return new HandleRef(this, _handle);
    }

    protected override void DestroyWindowCore(HandleRef hwnd)
    {
        SetParent(hwnd.Handle, IntPtr.Zero);
    }

    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
}
