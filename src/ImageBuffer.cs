/*
 * Keeps camera frame bytes in two arrays so that one frame can be filled while the previous one is
 * shown. A producer writes into the array from GetPendingFrameData, fills the format object from
 * GetPendingFormatInfo and calls MarkFrameReady. SwapBuffers then exchanges the arrays under the
 * shared ResourceLock and copies the pending size and format into the displayed state.
 * RenderBitmap, GetFrameDataCopy, GetFormatInfoCopy and ProcessFrame read only the displayed side.
 * Configure has to run before SwapBuffers, because it allocates the pending array that SwapBuffers
 * sizes against.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniControlModelNet;
using AlliedVisionTech.UniTransformNet;
using MiviRio;

internal sealed class ImageBuffer : IDisposable
{
   #region . Members

   bool                                   _Disposed;
   BufferMode                             _BufferMode;

   Size                                   _ScratchBufferImageSize;
   AlliedVisionTech.UniFoundationNet.enUniBayerPattern _ScratchBufferImageBayerPattern;
   bool                                   _ScratchBufferImageBayerFlipped;
   AlliedVisionTech.UniTransformNet.UniTransportFormatInfo _ScratchBufferImageFormat;
   byte[]                                 _ScratchBufferImage;
   /// <summary>
   /// Taken by Configure, SwapBuffers and disposal around changes to the arrays; GetResourceLock
   /// hands the same instance to outside code.
   /// </summary>
   ResourceLock                           _ScratchBufferImageCondVar;

   #endregion


   #region . Construction / Destruction


   public ImageBuffer()
   {
      _ScratchBufferImageCondVar = new ResourceLock(ResourceStrings.DecodeString(-1422672590));
   }
   /// <summary>
   /// Allocates the pending array at width × height × bits per pixel / 8 bytes, e.g. 640 × 480 at
   /// 12 bits gives 460800 bytes. The displayed frame, its size and its format stay as they are
   /// until the next SwapBuffers. The region is cleared, so sizes fall back to the full frame.
   /// </summary>
   public void Configure(int frameWidth, int frameHeight, enUniColorCode code, BufferMode bufferMode, enUniBayerPattern bayerPattern, bool bayerFlip)
   {
      _BufferMode = bufferMode;
      _ScratchBufferImageBayerPattern = bayerPattern;
      _ScratchBufferImageBayerFlipped = bayerFlip;

      _Roi = Rectangle.Empty;
      object token = GetResourceLock().Acquire(); 
      try
      {
         _ScratchBufferImageWidthSet = new Size((int)frameWidth, (int)frameHeight);
         _ScratchBufferImageRaw = new byte[(frameWidth * frameHeight * (long)UniTransform.GetBitsPerPixel(code))/ 8];
         _ScratchBufferImageFormatSet = new UniTransportFormatInfo();
      }
      finally
      {
         GetResourceLock().Release(token); 
      }                 
   }
   /// <summary>
   /// The cleanup runs only once, and later calls only write the trace line. With disposing true
   /// the arrays are dropped under the lock, so this cannot interleave with SwapBuffers.
   /// </summary>
   void DisposeResources(bool disposing)
   {
      Trace.WriteLine(GetType().Name + ResourceStrings.DecodeString(-1422659424) + GetHashCode().ToString() + ResourceStrings.DecodeString(-1422659400) + System.Reflection.MethodBase.GetCurrentMethod().Name);
      if (!_Disposed)
      {
         if (disposing)
         {
            object token = GetResourceLock().Acquire(); 
            try
            {
               _ScratchBufferImage = null;
               _ScratchBufferImageRaw = null;
            }
            finally
            {
               GetResourceLock().Release(token); 
            }
       }

         _Disposed = true;
      }
   }

   public void Dispose()
   {
      DisposeResources(true);
      GC.SuppressFinalize(this);
   }

   #endregion


   #region . Interface



   public bool GetIsDisposed()
   {
      return _Disposed;
   }

   /// <summary>
   /// Roi (Windowing)
   /// </summary>
   Rectangle _Roi = Rectangle.Empty;
   public Rectangle GetRegion()
   {
      return _Roi;
   }
   public void SetRegion(Rectangle value)
   { 
      _Roi = value;
   }

   /// <summary>
   /// current image is cached. It could be null of not available, otherwise contains a Bitmap object
   /// </summary>
   Bitmap _CurrentBitmap = null;
   /// <summary>
   /// Returns a cached Bitmap that this buffer owns. The bitmap is recreated only when its pixel
   /// format no longer matches the displayed format and buffer mode, or when its size differs from
   /// the region, or from the full frame when no region is set. A new bitmap, or a swap that set
   /// _RedrawBitmap, causes a fresh transform of the displayed bytes; otherwise the same pixels are
   /// returned unchanged.
   /// </summary>
   public Bitmap RenderBitmap ()
   {
      bool refreshBitmap;

      if (_CurrentBitmap == null)
      {
         refreshBitmap = true;
      }
      else
      {
         refreshBitmap = !_CurrentBitmap.PixelFormat.Equals(
            ImageHelper.GetPixelFormat(_ScratchBufferImageFormat.ColorCode, _BufferMode)
            );
         if (_Roi.IsEmpty)
         {
            refreshBitmap |= !_CurrentBitmap.Size.Equals(_ScratchBufferImageSize);
         }
         else
         {
            refreshBitmap |= !_CurrentBitmap.Size.Equals(_Roi.Size);
         }
      }
      if (refreshBitmap)
      {      
         if (_CurrentBitmap != null)
         {
            _CurrentBitmap.Dispose();
            _CurrentBitmap = null;
         }
         if (_Roi.IsEmpty)
         {
            _CurrentBitmap = ImageHelper.CreateBitmap(_ScratchBufferImageFormat.ColorCode, _ScratchBufferImageSize.Width, _ScratchBufferImageSize.Height, _BufferMode);
         }
         else
         {
            _CurrentBitmap = ImageHelper.CreateBitmap(_ScratchBufferImageFormat.ColorCode, _Roi.Width, _Roi.Height, _BufferMode);
         }
         _RedrawBitmap = true;
      }
      if (_RedrawBitmap)
      {
         ImageHelper.TransformImage(_CurrentBitmap, _ScratchBufferImage, _ScratchBufferImageFormat, _BufferMode, _ScratchBufferImageBayerPattern, _ScratchBufferImageBayerFlipped);
         _RedrawBitmap = false;
      }
      return _CurrentBitmap;
   }   
   /// <summary>
   /// Returns an independent copy of the displayed bytes, or null before the first swap.
   /// </summary>
   internal byte[] GetFrameDataCopy ()
   {
      if(_ScratchBufferImage == null)
      {
         return null;
      }
      byte[] data = new byte[_ScratchBufferImage.Length];
      Array.Copy(_ScratchBufferImage, data, data.Length);
      return data;
   }
   public Size GetFrameSize ()
   {
      if(_Roi.IsEmpty)
      {
         return _ScratchBufferImageSize;
      }
      else
      {
         return _Roi.Size;
      }
   }
    /// <summary>
    /// Builds a new format object from the displayed format's fields, so changes made by the caller
    /// do not reach the buffer; returns null before the first swap.
    /// </summary>
    public UniTransportFormatInfo GetFormatInfoCopy ()
   {
      if(_ScratchBufferImageFormat == null)
      {
         return null;
      }
      UniTransportFormatInfo frmt = new UniTransportFormatInfo(
         _ScratchBufferImageFormat.ColorCode
         , _ScratchBufferImageFormat.Alignment
         , _ScratchBufferImageFormat.BitDepth
         , _ScratchBufferImageFormat.Endianness
         , _ScratchBufferImageFormat.BayerPattern
         );
      return frmt;
   }   


   public ResourceLock GetResourceLock ()
   {
      return _ScratchBufferImageCondVar;
   }



   /// <summary>
   /// Does nothing unless MarkFrameReady was called after the last swap. The displayed array is
   /// reallocated only when it is missing or its length differs from the pending one. The two
   /// references then trade places, so the old displayed array becomes the next fill target without
   /// any bytes being copied. Size and format are copied, so later writes to the pending format
   /// object leave the displayed one alone.
   /// </summary>
   internal void SwapBuffers()
   {
      object token = GetResourceLock().Acquire(); 
      try
      {
         if (_Swap)
         {
            if ((_ScratchBufferImage == null) || (_ScratchBufferImage.Length != _ScratchBufferImageRaw.Length))
            {
               _ScratchBufferImage = new byte[_ScratchBufferImageRaw.Length];
            }                    
            byte[] swap = _ScratchBufferImage;
            _ScratchBufferImage = _ScratchBufferImageRaw; 
            _ScratchBufferImageRaw = swap;
            _ScratchBufferImageSize = _ScratchBufferImageWidthSet;
            _ScratchBufferImageFormat = new UniTransportFormatInfo(
               _ScratchBufferImageFormatSet.ColorCode
               , _ScratchBufferImageFormatSet.Alignment
               , _ScratchBufferImageFormatSet.BitDepth
               , _ScratchBufferImageFormatSet.Endianness
               , _ScratchBufferImageFormatSet.BayerPattern
               );
            _RedrawBitmap = true;
            _Swap= false;
         }
      }
      finally
      {
         GetResourceLock().Release(token); 
      }                 
   }
   /// <summary>
   /// Passes the displayed frame's full size, format, mode, Bayer pattern and bytes to the
   /// callback, ignoring the region, and returns whatever the callback returns.
   /// </summary>
   public object ProcessFrame(CameraBase.ImageProcessHandler callback, object userData )
   {
      object  rv =  callback(
         (uint)_ScratchBufferImageSize.Width
         , (uint)_ScratchBufferImageSize.Height
         , _ScratchBufferImageFormat
         , _BufferMode
         , _ScratchBufferImageBayerPattern
         , _ScratchBufferImage
         , userData
         ); 
      
      return rv;
   }


   /// <summary>
   /// Returns the pending array itself, not a copy, for the producer to fill before calling
   /// MarkFrameReady.
   /// </summary>
   public byte[] GetPendingFrameData()
   {
      return _ScratchBufferImageRaw;
   }
   public void MarkFrameReady()
   {
      _Swap = true;
   }

   public UniTransportFormatInfo GetPendingFormatInfo()
   {
      return _ScratchBufferImageFormatSet;
   }

   #endregion
   
   #region Properties doubly buffered  

   /// <summary>
   /// Set by MarkFrameReady and cleared by SwapBuffers; it tells SwapBuffers whether a new frame is
   /// waiting.
   /// </summary>
   bool _Swap = false;
   byte[] _ScratchBufferImageRaw;

   /// <summary>
   /// Set when new data is swapped in or the bitmap is recreated; RenderBitmap clears it after
   /// transforming.
   /// </summary>
   bool _RedrawBitmap = false;

   /// <summary>
   /// Pending frame size and format, which SwapBuffers copies into the displayed fields.
   /// </summary>
   Size _ScratchBufferImageWidthSet;
   UniTransportFormatInfo _ScratchBufferImageFormatSet;

   #endregion doubly buffered



}
