/*
 * Wraps user32 calls to rename or move a top-level window found by its exact title, since
 * FindWindow is given no class name.
 */
using System;
using System.Runtime.InteropServices;

public class NativeWindow
{
    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);
    [DllImport("user32.dll", EntryPoint = "FindWindow")]
    public extern static IntPtr FindWindow(string className, string windowName);
    [DllImport("user32.dll", EntryPoint = "SetWindowText")]
    public extern static bool SetWindowText(System.IntPtr hwnd, string lpString);

    public static void SetTitle(string oldTitle, string newTitle)
    {
        IntPtr windowPtr = NativeWindow.FindWindow(null, oldTitle);
        NativeWindow.SetWindowText(windowPtr, newTitle);
    }

    public static void SetPosition(string windowName, int x, int y, int resX = 0, int resY = 0)
    {
        IntPtr windowPtr = NativeWindow.FindWindow(null, windowName);
        // Flag 0x1 is SWP_NOSIZE, so when either size is 0 only the position changes; insert-after
        // 0 is HWND_TOP.
        NativeWindow.SetWindowPos(windowPtr, 0, x, y, resX, resY, resX * resY == 0 ? 0x1 : 0);
    }
}
