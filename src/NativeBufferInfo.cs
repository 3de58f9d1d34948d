using System;

/// <summary>
/// Describes a native buffer
/// </summary>
internal struct NativeBufferInfo
{
    public IntPtr Buffer;
    public IntPtr Pointer;
    public uint Length;
}
