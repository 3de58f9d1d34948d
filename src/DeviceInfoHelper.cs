using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// Image buffers held in this process for NativeImageBuffer: each is a block of unmanaged memory
/// for a number of frames, named by a four-character code, found again by that name, filled and
/// read as raw bytes and locked while frames are acquired into it.
/// </summary>
internal static class DeviceInfoHelper
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeDescriptor
    {
        public int structSize;
        public uint magic;
        public uint bufferName;
        public int frameCount;
        public int frameIndex;
        public IntPtr userBuffer;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRegion
    {
        public int width;
        public int height;
        public int stride;
        public int byteCount;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct DeviceInfo
    {
        public uint magic;
        public uint name;
        public string title;
        public string author;
        public string note;
        public uint ModelId;
        public string Vendor;
        public string FirmwareVersion;
        public string SerialNumber;
    }

    private sealed class Entry
    {
        public IntPtr Block;
        public uint Magic;
        public uint Name;
        public NativeRegion Region;
        public int Frames;
        public bool Locked;
        public bool Active;
    }

    private static readonly List<Entry> entries = new List<Entry>();

    /// <summary>Packs up to four characters into a code, the first in the low byte.</summary>
    public static uint UniToCode(string text)
    {
        uint code = 0;
        for (int i = 0; i < 4 && i < text.Length; i++)
        {
            code |= (uint)(byte)text[i] << (8 * i);
        }
        return code;
    }

    public static string UniGetString(uint code)
    {
        string text = "";
        for (; code != 0; code >>= 8)
        {
            text += (char)(code & 0xFF);
        }
        return text;
    }

    public static NativeRegion UniSize(Size size, PixelFormat format)
    {
        NativeRegion region = new NativeRegion();
        region.width = size.Width;
        region.height = size.Height;
        region.stride = (size.Width * Image.GetPixelFormatSize(format) + 31) / 32 * 4;
        region.byteCount = region.stride * size.Height;
        return region;
    }

    public static IntPtr UniAllocImage(uint magic, uint name, ref NativeRegion region, IntPtr source, int frames)
    {
        Entry entry = new Entry { Magic = magic, Name = name, Region = region, Frames = frames };
        try
        {
            entry.Block = Marshal.AllocHGlobal((IntPtr)((long)region.byteCount * frames));
        }
        catch (OutOfMemoryException)
        {
            return IntPtr.Zero;
        }
        if (source != IntPtr.Zero)
        {
            Copy(source, entry.Block, (long)region.byteCount * frames);
        }
        lock (entries)
        {
            entries.Add(entry);
        }
        return entry.Block;
    }

    public static void UniReleaseImage(ref NativeDescriptor descriptor)
    {
        Entry entry = Find(descriptor.userBuffer);
        if (entry != null)
        {
            lock (entries)
            {
                entries.Remove(entry);
            }
            Marshal.FreeHGlobal(entry.Block);
        }
    }

    /// <summary>Fills the code and name of the buffer that a handle or a name string points at; returns the size filled, 0 if none.</summary>
    public static int UniQueryData(IntPtr handle, ref DeviceInfo info, int size)
    {
        Entry entry = Find(handle) ?? FindByName(handle);
        if (entry == null)
        {
            return 0;
        }
        info.magic = entry.Magic;
        info.name = entry.Name;
        return size;
    }

    /// <summary>The index-th buffer with the given code, in the order they were made.</summary>
    public static bool UniQueryStatus(uint magic, uint index, ref DeviceInfo status)
    {
        lock (entries)
        {
            List<Entry> found = entries.FindAll(e => e.Magic == magic);
            if (index >= found.Count)
            {
                return false;
            }
            status.magic = magic;
            status.name = found[(int)index].Name;
            return true;
        }
    }

    public static IntPtr UniCreateString(uint magic, uint name, int length)
    {
        string text = UniGetString(name);
        return Marshal.StringToHGlobalAnsi(text.Length > length ? text.Substring(0, length) : text);
    }

    public static void UniReleaseString(IntPtr text)
    {
        Marshal.FreeHGlobal(text);
    }

    /// <summary>0 when the named buffer exists and holds the region, else 1.</summary>
    public static int UniIsStringUsable(IntPtr text, ref NativeRegion region)
    {
        Entry entry = FindByName(text);
        return (entry != null && (long)entry.Region.byteCount * entry.Frames >= region.byteCount) ? 0 : 1;
    }

    public static int UniGetRawSize(IntPtr handle)
    {
        Entry entry = Find(handle);
        return entry == null ? -1 : entry.Region.byteCount * entry.Frames;
    }

    public static int UniReadRaw(IntPtr handle, IntPtr destination, int length)
    {
        int count = Math.Min(length, UniGetRawSize(handle));
        if (count >= 0)
        {
            Copy(handle, destination, count);
        }
        return count;
    }

    public static int UniWriteRaw(IntPtr handle, IntPtr source, int length)
    {
        int count = Math.Min(length, UniGetRawSize(handle));
        if (count >= 0)
        {
            Copy(source, handle, count);
        }
        return count;
    }

    /// <summary>A buffer is read-only while it is locked for acquisition.</summary>
    public static bool UniIsReadOnly(IntPtr handle)
    {
        Entry entry = Find(handle);
        return entry != null && entry.Locked;
    }

    public static bool UniIsLocal(IntPtr handle)
    {
        return Find(handle) != null;
    }

    /// <summary>Makes the descriptor's buffer when it has none yet.</summary>
    public static bool UniRefreshImage(IntPtr parent, int flags, ref NativeRegion region, IntPtr source, ref NativeDescriptor descriptor, string title)
    {
        if (Find(descriptor.userBuffer) == null)
        {
            descriptor.userBuffer = UniAllocImage(descriptor.magic, descriptor.bufferName, ref region, source, descriptor.frameCount);
        }
        return descriptor.userBuffer != IntPtr.Zero;
    }

    /// <summary>0 when the buffer becomes active, 1 when it already was, -1 for no buffer.</summary>
    public static int UniActivate(IntPtr handle, IntPtr parent)
    {
        Entry entry = Find(handle);
        if (entry == null)
        {
            return -1;
        }
        int result = entry.Active ? 1 : 0;
        entry.Active = true;
        return result;
    }

    public static int UniDeactivate(IntPtr handle, IntPtr parent)
    {
        Entry entry = Find(handle);
        if (entry == null)
        {
            return -1;
        }
        entry.Active = false;
        return 0;
    }

    /// <summary>The part of the region that fits in one frame of the buffer, in the buffer's row pitch.</summary>
    public static NativeRegion UniBuildTarget(IntPtr handle, ref NativeRegion region)
    {
        Entry entry = Find(handle);
        NativeRegion target = entry == null ? region : entry.Region;
        target.width = Math.Min(region.width, target.width);
        target.height = Math.Min(region.height, target.height);
        target.byteCount = target.stride * target.height;
        return target;
    }

    public static bool UniLock(ref NativeDescriptor descriptor, ref NativeRegion region)
    {
        Entry entry = Find(descriptor.userBuffer);
        if (entry == null || entry.Locked || region.byteCount > entry.Region.byteCount)
        {
            return false;
        }
        entry.Locked = true;
        return true;
    }

    public static void UniUnlock(ref NativeDescriptor descriptor)
    {
        Entry entry = Find(descriptor.userBuffer);
        if (entry != null)
        {
            entry.Locked = false;
        }
    }

    /// <summary>The next frame of a locked buffer, in turn; bufferSize comes back as its length.</summary>
    public static IntPtr UniAcquireBuffer(ref NativeDescriptor descriptor, int flags, IntPtr target, ref bool isNew, ref int bufferSize)
    {
        Entry entry = Find(descriptor.userBuffer);
        if (entry == null || !entry.Locked)
        {
            return IntPtr.Zero;
        }
        descriptor.frameIndex = (descriptor.frameIndex + 1) % Math.Max(entry.Frames, 1);
        isNew = true;
        bufferSize = Math.Min(bufferSize, entry.Region.byteCount);
        return entry.Block + descriptor.frameIndex * entry.Region.byteCount;
    }

    /// <summary>A model identifier is a four-character code.</summary>
    public static string GetModelName(uint modelId)
    {
        return UniGetString(modelId);
    }

    public static string DescribeError(int code)
    {
        return new System.ComponentModel.Win32Exception(code).Message;
    }

    private static Entry Find(IntPtr handle)
    {
        lock (entries)
        {
            return entries.Find(e => e.Block == handle);
        }
    }

    private static Entry FindByName(IntPtr text)
    {
        uint name = UniToCode(Marshal.PtrToStringAnsi(text));
        lock (entries)
        {
            return entries.Find(e => e.Name == name);
        }
    }

    private static unsafe void Copy(IntPtr source, IntPtr destination, long count)
    {
        Buffer.MemoryCopy((void*)source, (void*)destination, count, count);
    }
}
