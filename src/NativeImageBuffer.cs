/*
 * Keeps one native image handle in a descriptor struct, alongside the magic tag and the buffer
 * name code, and caches metadata queried from that handle in a DeviceInfo struct. Open allocates
 * the handle for a named source and checks the result. ToBytes and FromBytes move the buffer as a
 * 12-byte header plus raw contents. Acquisition runs BuildTarget, then Lock, AcquireBuffer and
 * Unlock, and m_Locked blocks serialization and activation while set. Dispose unlocks and releases
 * the handle, while the finalizer only releases.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JalvaNex;

//
// Wraps a native image buffer descriptor. The buffer can be opened by name,
// serialized to and restored from a byte stream, activated and locked for
// acquisition.
//
public sealed class NativeImageBuffer : IDisposable
{        
    #region Constructors
    /// <summary>
    /// The descriptor starts with no handle, the "NULL" name code, one frame and frame index -1;
    /// structSize is the marshaled size the native side reads.
    /// </summary>
    public NativeImageBuffer(PixelFormat pixelFormat)
    {
        m_PixelFormat                = pixelFormat;
        m_StructMetaData             = new DeviceInfoHelper.NativeDescriptor();            
        m_StructMetaData.structSize  = Marshal.SizeOf(typeof(DeviceInfoHelper.NativeDescriptor));
        m_StructMetaData.magic       = DeviceInfoHelper.UniToCode("nuii");
        m_StructMetaData.bufferName  = DeviceInfoHelper.UniToCode("NULL");
        
        m_StructMetaData.frameCount  = 1;
        m_StructMetaData.frameIndex  = -1;
    }
    #endregion

    #region IDisposable Overrides
    public void Dispose()
    {            
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region Finalizer
    ~NativeImageBuffer() 
    {
        Dispose(false);
    }
    #endregion

    #region Static Members
    //
    // This function creates a NativeImageBuffer instance for the named source
    //
    public static NativeImageBuffer Open(string filename, PixelFormat pixelFormat)
    {
        NativeImageBuffer frame = new NativeImageBuffer(pixelFormat);
        
        // The name "NULL", in any case, yields an unallocated buffer whose IsAllocated is false.
        if (filename.ToUpper() != "NULL")
        {
            // Allocation is sized from MaxRawMem (5000x5000) in the given pixel format, not from
            // the frame region.
            DeviceInfoHelper.NativeRegion imageSize = DeviceInfoHelper.UniSize(NativeImageBuffer.MaxRawMem, pixelFormat);
            IntPtr userImage         = DeviceInfoHelper.UniAllocImage(DeviceInfoHelper.UniToCode("nuii"), DeviceInfoHelper.UniToCode(filename), ref imageSize, IntPtr.Zero, 1);
            if (userImage == IntPtr.Zero)
            {
                // A zero handle means the source could not be allocated, and the exception names
                // the file and pixel format.
                throw new DeviceException("Please check " + filename + " and that it's readable in a PixelFormat " + pixelFormat, "FrameMetaData.MakeFromBox", 0);
            }

            frame.m_StructMetaData.userBuffer = userImage;
            // Fills m_DeviceInfo from the new handle; the two checks below read it.
            frame.DoRefresh();

            // Extra sanity checks
            if (DeviceInfoHelper.UniGetString(frame.m_DeviceInfo.magic).ToLower() != "nuii")
            {
                throw new DeviceException(ResourceStrings.DecodeString(-1422692124), "FrameMetaData.MakeFromBox", 0);
            }

            // The name reported by the handle must match the requested name, ignoring case.
            if (DeviceInfoHelper.UniGetString(frame.m_DeviceInfo.name).ToLower() != filename.ToLower())
            {
                throw new DeviceException("Mismatch in PixelFormat; (" + DeviceInfoHelper.UniGetString(frame.m_DeviceInfo.name) + " vs " + filename + ")", "FrameMetaData.MakeFromBox", 0);
            }
        
            // From here on GetSourceName and ToBytes use the name code reported by the device.
            frame.m_StructMetaData.bufferName = frame.m_DeviceInfo.name;
        }

        return frame;
    }

    //
    // This function restores a NativeImageBuffer from a byte stream made by ToBytes()
    //
    public static unsafe NativeImageBuffer FromBytes(byte[] data)
    {
        // The header is three 4-byte uints in the machine's byte order: pixel format, magic and
        // name code. Example: a 20-byte array leaves 8 raw bytes.
        if (data.Length < 12)
        {
            throw new ArgumentException(ResourceStrings.DecodeString(-1422690456), ResourceStrings.DecodeString(-1422690422));
        }

        PixelFormat pixelFormat = (PixelFormat)BitConverter.ToUInt32(data, 0);
        uint        magic       = BitConverter.ToUInt32(data, 4);
        uint        sourceName  = BitConverter.ToUInt32(data, 8);
        byte[]      rawData     = new byte[data.Length - 12];
        Array.Copy(data, 12, rawData, 0, rawData.Length);

        // The magic is checked before Open, so a foreign stream fails without allocating anything.
        if (DeviceInfoHelper.UniGetString(magic).ToLower() != "nuii")
        {
            throw new ArgumentException(ResourceStrings.DecodeString(-1422690456), ResourceStrings.DecodeString(-1422690422));
        }

        // The source is opened again by name; the raw bytes below then replace its contents.
        NativeImageBuffer frame = Open(DeviceInfoHelper.UniGetString(sourceName), pixelFormat);
        if (rawData.Length > 0)
        {
            fixed (byte* pRawData = rawData)
            {
                IntPtr rawPtr = new IntPtr(pRawData);
                int written   = DeviceInfoHelper.UniWriteRaw(frame.m_StructMetaData.userBuffer, rawPtr, rawData.Length);
                // A negative write count is a native error code and is passed into the exception.
                if (written < 0)
                {
                    throw new DeviceException(ResourceStrings.DecodeString(-1422690414), ResourceStrings.DecodeString(-1422690382), written);
                }
            }
        }

        return frame;
    }

    //
    // This function returns a list of 'DeviceInfoView' for each available entry
    //
    public static DeviceInfoView[] EnumerateEntries(PixelFormat pixelFormat)
    {
        // Walks indexes from 0 until UniQueryStatus fails. An index is skipped when no name string
        // can be made, the string is unusable for the size, or UniQueryData returns 0. Each path
        // increments i, and each path after creation releases the string.
        List<DeviceInfoView> list = new List<DeviceInfoView>();

        DeviceInfoHelper.DeviceInfo status      = new DeviceInfoHelper.DeviceInfo();
        DeviceInfoHelper.NativeRegion imageSize = DeviceInfoHelper.UniSize(NativeImageBuffer.MaxRawMem, pixelFormat); 
        uint  i              = 0;

        while (DeviceInfoHelper.UniQueryStatus(DeviceInfoHelper.UniToCode("nuii"), i, ref status))
        {
            IntPtr fileNamePtr = DeviceInfoHelper.UniCreateString(status.magic, status.name, 4);
            if (fileNamePtr == IntPtr.Zero) 
            {
                ++i;
                continue;
            }
            
            // A nonzero result from UniIsStringUsable marks the entry as unusable.
            if (DeviceInfoHelper.UniIsStringUsable(fileNamePtr, ref imageSize) != 0)
            {
                DeviceInfoHelper.UniReleaseString(fileNamePtr);
                ++i;
                continue;
            }

            if (DeviceInfoHelper.UniQueryData(fileNamePtr, ref status, Marshal.SizeOf(status)) == 0)
            {
                DeviceInfoHelper.UniReleaseString(fileNamePtr);
                ++i;
                continue;
            }

            // The view is built from status as UniQueryData just filled it.
            DeviceInfoView entry = new DeviceInfoView(status);
            
            list.Add(entry);
            DeviceInfoHelper.UniReleaseString(fileNamePtr);
            ++i;
        }

        return list.ToArray();
    }        
    #endregion

    #region Accessors
    public PixelFormat GetPixelFormat()
    {
        return m_PixelFormat;
    }
    
    /// <summary>
    /// Empty until SetRegion is called; BuildTarget and Lock refuse to run while it is empty.
    /// </summary>
    public Size GetRegion()
    {
        return m_FrameSize;
    }

    public void SetRegion(Size szFrame)
    {
        m_FrameSize = szFrame;
    }

    public string GetSourceName()
    {
        // The stored name is a numeric code, which UniGetString turns back into text.
        return DeviceInfoHelper.UniGetString(m_StructMetaData.bufferName);
    }

    public bool IsAllocated()
    {
        return m_StructMetaData.userBuffer != IntPtr.Zero;
    }

    public bool IsReadOnly()
    {
        // An unallocated buffer is reported as not read-only without a native call.
        return (IsAllocated() && DeviceInfoHelper.UniIsReadOnly(m_StructMetaData.userBuffer));
    }

    public bool IsLocal()
    {
        return (IsAllocated() && DeviceInfoHelper.UniIsLocal(m_StructMetaData.userBuffer));
    }

    public string GetInfoTitle()
    {
        // The info fields are filled only by DoRefresh, run by Open and by a successful
        // TryActivateOn; before that they hold defaults.
        return m_DeviceInfo.title;
    }

    public string GetInfoAuthor()
    {
        return m_DeviceInfo.author;
    }

    public string GetInfoNote()
    {
        return m_DeviceInfo.note;
    }

    internal uint GetSourceKey()
    {
        return m_StructMetaData.bufferName;
    }
    #endregion

    #region Accessors for external code

    /// <summary>
    /// Layout: pixel format, magic and name code, each 4 bytes, then the raw contents. Example: an
    /// allocated buffer with 100 raw bytes gives 112 bytes, and an unallocated one gives 12.
    /// Refused while locked.
    /// </summary>
    public byte[] ToBytes()
    {
        if (m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690343));
        }

        byte[] l_bPixelFormatMarshal    = BitConverter.GetBytes((uint)m_PixelFormat);
        byte[] l_bMagick                = BitConverter.GetBytes(m_StructMetaData.magic);
        byte[] l_bSourceName            = BitConverter.GetBytes(m_StructMetaData.bufferName);
                    
        byte[] l_bufDBG;
        int    l_bufLength;
        IntPtr l_bufPtr;
        int    l_bufRead;
        // put the raw buffer behind the header, to be transfered over streams
        if (IsAllocated())
        {
            l_bufLength = DeviceInfoHelper.UniGetRawSize(m_StructMetaData.userBuffer);
            // A negative size is a native error code and is carried in the exception.
            if (l_bufLength < 0)
            {
                throw new DeviceException("Host Memory Region not available", "GetMetaSteam", l_bufLength);
            }

            // The unmanaged scratch block is freed in the finally block, even when the read
            // throws.
            l_bufPtr = Marshal.AllocHGlobal(l_bufLength);
            try
            {
                // A negative read count is an error; the copy below always takes the full reported
                // size.
                l_bufRead = DeviceInfoHelper.UniReadRaw(m_StructMetaData.userBuffer, l_bufPtr, l_bufLength);
                if (l_bufRead < 0)
                {
                    throw new DeviceException(ResourceStrings.DecodeString(-1422690751), ResourceStrings.DecodeString(-1422690719), l_bufRead);
                }

                l_bufDBG            = new byte[l_bufLength];
                Marshal.Copy(l_bufPtr, l_bufDBG, 0, l_bufLength);
            }
            finally
            {
                Marshal.FreeHGlobal(l_bufPtr);
            }
        }
        else
        {
            l_bufDBG            = new byte[0];
        }


        // l_iReturnLength is the running write offset as the four parts are appended in order.
        byte[] l_bReturn        = new byte[l_bPixelFormatMarshal.Length + l_bMagick.Length + l_bSourceName.Length + l_bufDBG.Length];
   
        
        int l_iReturnLength = 0;

        Array.Copy(l_bPixelFormatMarshal,   0,  l_bReturn,  l_iReturnLength,    l_bPixelFormatMarshal.Length);            
        l_iReturnLength         += l_bPixelFormatMarshal.Length;

        Array.Copy(l_bMagick,               0,  l_bReturn,  l_iReturnLength,    l_bMagick.Length);            
        l_iReturnLength         += l_bMagick.Length;

        Array.Copy(l_bSourceName,           0,  l_bReturn,  l_iReturnLength,    l_bSourceName.Length);            
        l_iReturnLength         += l_bSourceName.Length;
        
        Array.Copy(l_bufDBG,                0,  l_bReturn,  l_iReturnLength,    l_bufDBG.Length);            
        l_iReturnLength         += l_bufDBG.Length;
        
        return l_bReturn;
    }

    public bool TryActivate()
    {
        return TryActivateOn(null);
    }

    /// <summary>
    /// UniRefreshImage gets the parent window handle (zero without a form), the MaxRawMem size and
    /// the descriptor by reference, so it can update the descriptor. On success the cached info is
    /// re-read; a false result is returned without throwing.
    /// </summary>
    public bool TryActivateOn(Form parentForm)
    {            
        if (m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690704));
        }

        DeviceInfoHelper.NativeRegion size = DeviceInfoHelper.UniSize(NativeImageBuffer.MaxRawMem, m_PixelFormat);
        IntPtr parentHandle = (parentForm != null) ? parentForm.Handle : IntPtr.Zero;
        bool retValue       = DeviceInfoHelper.UniRefreshImage(parentHandle, 0, ref size, IntPtr.Zero, ref m_StructMetaData, "(Generic Single Frame Grab)");
        if (retValue) 
        {
            DoRefresh();
        }
        
        return retValue;
    }

    public void Activate()
    {
        ActivateOn(null);
    }

    public void ActivateOn(Form parentForm)
    {
        if (m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690704));
        }

        IntPtr parentHandle = (parentForm != null) ? parentForm.Handle : IntPtr.Zero;
        // Return values 0 and 1 are both accepted; any other value throws with that code.
        int eraseReturn     = DeviceInfoHelper.UniActivate(m_StructMetaData.userBuffer, parentHandle);
        if (eraseReturn != 0 && eraseReturn != 1) 
        {
            throw new DeviceException("UniMessageErase failed!", "FrameMetaData.MessageErase", eraseReturn);
        }
    }

    public void Deactivate()
    {
        DeactivateOn(null);
    }

    public void DeactivateOn(Form parentForm)
    {            
        IntPtr parentHandle = (parentForm != null) ? parentForm.Handle : IntPtr.Zero;            
        // Only 0 counts as success here. Unlike ActivateOn, this does not check m_Locked.
        int ret             = DeviceInfoHelper.UniDeactivate(m_StructMetaData.userBuffer, parentHandle);
        if (ret != 0) 
        {
            throw new DeviceException("UniMessageVisible failed!", "FrameMetaData.MessageErase", ret);
        }
    }        
    #endregion

    #region Acquisition Support (Internal)
    /// <summary>
    /// Computes the native target size from the frame region and pixel format. An allocated handle
    /// lets the native side build the target from it; otherwise the plain size is returned.
    /// </summary>
    internal DeviceInfoHelper.NativeRegion BuildTarget()
    {
        if (m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690704));
        }

        if (m_FrameSize.IsEmpty)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422691050));
        }

        DeviceInfoHelper.NativeRegion size = DeviceInfoHelper.UniSize(m_FrameSize, m_PixelFormat);
        if (IsAllocated())
        {
            return DeviceInfoHelper.UniBuildTarget(m_StructMetaData.userBuffer, ref size);
        }

        return size;
    }

    /// <summary>
    /// Locking twice throws. An allocated buffer needs a region and a successful UniLock; an
    /// unallocated one only sets the flag.
    /// </summary>
    internal void Lock()
    {
        if (m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690704));
        }

        if (IsAllocated())
        {
            if (m_FrameSize.IsEmpty)
            {
                throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690981));
            }

            DeviceInfoHelper.NativeRegion size = DeviceInfoHelper.UniSize(m_FrameSize, m_PixelFormat);
            if (!DeviceInfoHelper.UniLock(ref m_StructMetaData, ref size))
            {
                throw new DeviceException(ResourceStrings.DecodeString(-1422690915), ResourceStrings.DecodeString(-1422690883), 0);
            }
        }

        m_Locked = true;
    }

    /// <summary>
    /// Needs the lock and a handle. isNew starts false and bufferSize at int.MaxValue; both go in
    /// by reference, so the native call can update them. A zero pointer throws.
    /// </summary>
    internal IntPtr AcquireBuffer(IntPtr target, out int bufferSize, out bool isNew)
    {
        if (!m_Locked)
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422690877));
        }

        if (!IsAllocated())
        {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422691326));
        }

        isNew      = false;
        bufferSize = int.MaxValue;
        IntPtr buffer = DeviceInfoHelper.UniAcquireBuffer(ref m_StructMetaData, 0, target, ref isNew, ref bufferSize);
        if (buffer == IntPtr.Zero)
        {
            throw new DeviceException(ResourceStrings.DecodeString(-1422691270), ResourceStrings.DecodeString(-1422691237), 0);
        }

        return buffer;
    }

    /// <summary>
    /// Does nothing when not locked, so Dispose can call it at any time.
    /// </summary>
    internal void Unlock()
    {
        if (m_Locked)
        {
            DeviceInfoHelper.UniUnlock(ref m_StructMetaData);
            m_Locked = false;
        }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// m_Disposed makes repeat calls no-ops. Unlock runs only on an explicit Dispose, not from the
    /// finalizer. The handle is released on both paths and zeroed, so IsAllocated is false
    /// afterwards.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!m_Disposed)
        {
            if (disposing)
            {
                Unlock();
            }

            if (m_StructMetaData.userBuffer != IntPtr.Zero)
            {
                DeviceInfoHelper.UniReleaseImage(ref m_StructMetaData);
                m_StructMetaData.userBuffer = IntPtr.Zero;
            }

            m_Disposed = true;
        }
    }

    /// <summary>
    /// Does nothing for an unallocated buffer. Otherwise it replaces the cached info, and a result
    /// of 0 or less throws with that code.
    /// </summary>
    private void DoRefresh()
    {
        if (IsAllocated())
        {
            m_DeviceInfo = new DeviceInfoHelper.DeviceInfo();
            int ret      = DeviceInfoHelper.UniQueryData(m_StructMetaData.userBuffer, ref m_DeviceInfo, Marshal.SizeOf(typeof(DeviceInfoHelper.DeviceInfo)));
            if (ret <= 0)
            {
                throw new DeviceException(ResourceStrings.DecodeString(-1422691230), ResourceStrings.DecodeString(-1422691176), ret);
            }
        }
    }
    #endregion

    #region Private Members        
    private bool                                m_Disposed;
    private PixelFormat                         m_PixelFormat;
    private DeviceInfoHelper.NativeDescriptor   m_StructMetaData;
    private DeviceInfoHelper.DeviceInfo         m_DeviceInfo;
    private bool                                m_Locked;
    private Size                                m_FrameSize = Size.Empty;        
    
    /// <summary>
    /// Fixed size used by Open, EnumerateEntries and TryActivateOn; BuildTarget and Lock use
    /// m_FrameSize instead.
    /// </summary>
    private static readonly Size MaxRawMem = new Size(5000,5000);
    #endregion        
}
