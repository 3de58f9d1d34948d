using System;

/// <summary>
/// Flags for positioning a window
/// </summary>
[Flags]
internal enum SetWindowPosFlags : int
{
    /// <summary>
    /// These values are passed as Win32 SetWindowPos flags.
    /// </summary>
    SWP_NOSIZE = 1,
    SWP_NOMOVE = 2,
    SWP_NOZORDER = 4,
    SWP_NOACTIVATE = 16,
    SWP_FRAMECHANGED = 32,
    SWP_SHOWWINDOW = 64,
    SWP_HIDEWINDOW = 128,
    SWP_NOOWNERZORDER = 512,
    /// <summary>
    /// SWP_DRAWFRAME has the same value as SWP_FRAMECHANGED, 32.
    /// </summary>
    SWP_DRAWFRAME = 32,
    /// <summary>
    /// SWP_NOREPOSITION has the same value as SWP_NOOWNERZORDER, 512.
    /// </summary>
    SWP_NOREPOSITION = 512,
}
