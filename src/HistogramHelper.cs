using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;

/// <summary>
/// A class that is used to build histograms from Uni API buffers 
/// </summary>
public static class HistogramHelper
{
    #region Delegates

    /// <summary>
    /// Delegate type for Raw12 to BGR format conversion
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate UInt32 UIT_Raw12ToBGR(IntPtr pDst, IntPtr pSrc, UInt32 xSize, UInt32 ySize, UInt32 bayerPattern);

    /// <summary>
    /// Delegate type for Raw16 to BGR format conversion
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate UInt32 UIT_Raw16ToBGR(IntPtr pDst, IntPtr pSrc, UInt32 xSize, UInt32 ySize, UInt32 bayerPattern);

    /// <summary>
    /// Delegate for Raw8To BGR format conversion
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate UInt32 UIT_Raw8ToBGR(IntPtr pDst, IntPtr pSrc, UInt32 xSize, UInt32 ySize, UInt32 bayerPattern);

    #endregion Delegates

    #region Fields
    /// <summary>
    /// Flag which indicates that the buffer was not converted
    /// </summary>
    private static bool conversionFailed = false;
    /// <summary>
    /// Delegate for Raw8To BGR format conversion
    /// </summary>
    private static UIT_Raw8ToBGR raw8ToBgr;
    /// <summary>
    /// Delegate for 12 bit buffers, bound to the Raw8To BGR export
    /// </summary>
    private static UIT_Raw12ToBGR raw12ToBgr;
    /// <summary>
    /// Delegate for 16 bit buffers, bound to the Raw8To BGR export
    /// </summary>
    private static UIT_Raw16ToBGR raw16ToBgr;
    /// <summary>
    /// Uni Library
    /// </summary>
    private static NativeLibrary transformLibrary;
    #endregion Fields

    #region Constructor
    /// <summary>
    /// Initializes the HistogramHelper class
    /// </summary>
    static HistogramHelper()
    {
        // The same library load as in ImageHelper, repeated for this class.
        transformLibrary = null;
        try
        {
            transformLibrary = new NativeLibrary(ResourceStrings.DecodeString(-1422695186/*AVT_UniTransform.dll*/));
        }
        catch (Exception e)
        {
            try
            {
                transformLibrary = new NativeLibrary(ResourceStrings.DecodeString(-1422695177/*AVT_UniTransform_x64.dll*/));
 
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.DecodeString(-1422689506/*Failed to load AVT_UniTransform.dll library function*/)); 
            }
        }           
        if (transformLibrary != null)
        {
            // The 12-bit and 16-bit delegates are bound to this same export and differ only in
            // their .NET type.
            IntPtr pUieServicesAPI = transformLibrary.GetProcedureAddress(ResourceStrings.DecodeString(-1422691550/*UIT_Raw 8To BGR*/));
            raw8ToBgr = (UIT_Raw8ToBGR)Marshal.GetDelegateForFunctionPointer(pUieServicesAPI, typeof(UIT_Raw8ToBGR));
            raw12ToBgr = (UIT_Raw12ToBGR)Marshal.GetDelegateForFunctionPointer(pUieServicesAPI, typeof(UIT_Raw12ToBGR));
            raw16ToBgr = (UIT_Raw16ToBGR)Marshal.GetDelegateForFunctionPointer(pUieServicesAPI, typeof(UIT_Raw16ToBGR));
        }

    }
    #endregion Constructor
    
    /// <summary>
    /// Class to contain the histograms built from buffer data
    /// </summary>
    public sealed class RecordingOptions
    {
        #region Fields

        /// <summary>
        /// Histograms
        /// </summary>
        public Histogram[] Histograms;

        /// <summary>
        /// Highest peak count over all histograms
        /// </summary>
        public uint PeakCount;

        /// <summary>
        /// Transport format
        /// </summary>
        public UniTransportFormatInfo TransportFormat;

        /// <summary>
        /// Demosaicing method
        /// </summary>
        public BufferMode DemosaicingMethod;

        #endregion Fields
    }

    #region public methods

    /// <summary>
    /// Build the histograms from the buffer data
    /// </summary>
    /// <param name="imageWidth">Input image width</param>
    /// <param name="imageHeight">Input image height</param>
    /// <param name="transportFormat">Input transportFormat</param>
    /// <param name="demosaicingMethod">Input demosaicingMethod</param>
    /// <param name="bayerPattern">Input bayerPattern</param>
    /// <param name="buffer">Input buffer</param>
    /// <param name="param">In/output result</param>
    /// <returns></returns>
    public static Object BuildHistograms(UInt32 imageWidth, UInt32 imageHeight, UniTransportFormatInfo transportFormat, BufferMode demosaicingMethod, enUniBayerPattern bayerPattern, Byte[] buffer, Object param)
    {
        // param must be a RecordingOptions and is updated in place. The method always returns
        // null.
        RecordingOptions buf = (RecordingOptions)param;
        int nImages;

        //set some frame properties
        if ((!MiviRio.ImageHelper.AreFormatsEqual(buf.TransportFormat, transportFormat)) ||
            (buf.DemosaicingMethod != demosaicingMethod))
        {
            buf.TransportFormat = transportFormat;
            buf.DemosaicingMethod = demosaicingMethod;

            if (MiviRio.ImageHelper.RequiresColorChannels(transportFormat.ColorCode, demosaicingMethod))
            {
                //we need three histograms, 
                buf.Histograms = new Histogram[3];
            }
            else
            {
                buf.Histograms = new Histogram[1];
            }
            for (nImages = 0; nImages < buf.Histograms.Length; nImages++)
            {
                buf.Histograms[nImages] = new Histogram();
            }
        }

        //we need to check if the conversion is successful or not
        conversionFailed = false;
        Byte[] byteArray = ConvertBuffer(imageWidth, imageHeight, transportFormat, demosaicingMethod, bayerPattern, buffer);

        //if we need one histogram per color channel
        if (MiviRio.ImageHelper.RequiresColorChannels(transportFormat.ColorCode, demosaicingMethod))
        {
            //if the conversion is unsuccessful
            if (conversionFailed)
            {
                // Demosaicing was requested for a format that cannot be converted, so the
                // histograms are left unchanged.
                return null;
            }

            // Only RGB8, YUV444 and demosaiced 8-bit raw are filled per channel. Other colour
            // formats keep their previous histogram contents.
            if ((transportFormat.ColorCode == enUniColorCode.enUCC_RGB8) ||
                (transportFormat.ColorCode == enUniColorCode.enUCC_YUV444_8) ||
                (transportFormat.ColorCode == enUniColorCode.enUCC_YCbCr8_CbYCr))
            {
                //apply only to rgb, yuv444 and demosaiced raw8
                Color[] colors = { Color.Blue, Color.Green, Color.Red };
                string[] rgbtext = { ResourceStrings.DecodeString(-1422688454/*B*/), ResourceStrings.DecodeString(-1422685273/*G*/), ResourceStrings.DecodeString(-1422688480/*R*/) };

                for (int i = 0; i < colors.Length; i++)
                {
                    buf.Histograms[i].SetBinCount(256);
                    buf.Histograms[i].SetSampleCount(imageWidth * imageHeight);
                    buf.Histograms[i].SetLabel(rgbtext[i]);
                    buf.Histograms[i].SetColor(colors[i]);
                    buf.Histograms[i].Reset();
                }

                // PeakCount becomes the highest peak over the three channels.
                buf.PeakCount = 0;
                AddInterleavedSamples(byteArray, buf.Histograms);

                for (int i = 0; i < colors.Length; i++)
                {
                    buf.Histograms[i].ComputeMean();
                    if (buf.Histograms[i].GetPeakCount() > buf.PeakCount)
                        buf.PeakCount = buf.Histograms[i].GetPeakCount();
                }
            }
        }
        else
        {
            // One bin per representable value. For example BitDepth 12 gives 4096 bins.
            buf.Histograms[0].SetBinCount(1u << ((int)transportFormat.BitDepth));

            buf.Histograms[0].SetSampleCount(imageWidth * imageHeight);
            buf.Histograms[0].SetLabel(ResourceStrings.DecodeString(-1422693792/*buffer*/));
            buf.Histograms[0].SetColor(Color.Black);
            buf.Histograms[0].Reset();

            if (transportFormat.BitDepth == 8)
            {
                //8bit
                Add8BitSamples(byteArray, buf.Histograms[0]);
            }
            else
            {                        
                // Deeper formats are unpacked one pixel at a time, with the image width used as
                // the row pitch.
                AddPixelSamples(byteArray, imageWidth, imageHeight, transportFormat, buf.Histograms[0]);                    
            }

            buf.Histograms[0].ComputeMean();
            buf.PeakCount = buf.Histograms[0].GetPeakCount();
        }

        return null;
    }

    #endregion public methods

    #region private methods

    /// <summary>
    /// Convert the buffer to another format if neeeded
    /// </summary>
    /// <param name="width">Input width</param>
    /// <param name="height">Input height</param>
    /// <param name="transportFormat">Input transportFormat</param>
    /// <param name="demosaicingMethod">Input demosaicingMethod</param>
    /// <param name="bayerPattern">Input bayerPattern</param>
    /// <param name="buffer">Input buffer</param>
    /// <returns></returns>
    private static Byte[] ConvertBuffer(uint width, uint height, UniTransportFormatInfo transportFormat, BufferMode demosaicingMethod, enUniBayerPattern bayerPattern, Byte[] buffer)
    {
        Byte[] byteArray;
        //if demosaicing is requested for a format that is not a color format or 8-bit raw
        if ((demosaicingMethod != BufferMode.E_DBM_NONE) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_YCbCr8_CbYCr) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_RGB8) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_RGB12_V1_PACKED) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_RGB12_V2_PACKED) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_Raw16_View1) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_Raw16_View2) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_RGBA8) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_YUV411_8) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_YUV422_8) &&
            (transportFormat.ColorCode != enUniColorCode.enUCC_YUV444_8))
        {
            // The buffer comes back unconverted, and the flag tells the caller to skip it.
            byteArray = buffer;
            conversionFailed = true;
            return byteArray;
        }
        //if with demosaicing, do convert the 8 bit buffer
        else if (transportFormat.ColorCode == enUniColorCode.enUCC_YCbCr8_CbYCr &&
            demosaicingMethod != BufferMode.E_DBM_NONE)
        {
            // Each pixel becomes three BGR bytes, so the output is three times the
            // one-byte-per-pixel input.
            byteArray = new byte[buffer.Length * 3];

            // Pin 'buffer' so the address in memory won't change
            GCHandle handleByteArray = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr pByteArray = handleByteArray.AddrOfPinnedObject();

            // Pin 'byteArray' so the address in memory won't change
            GCHandle handle_buffer = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
            IntPtr p_buffer = handle_buffer.AddrOfPinnedObject();
            raw8ToBgr(p_buffer, pByteArray, width, height, (uint)bayerPattern);

            // Free the pinned arrays
            handleByteArray.Free();
            handle_buffer.Free();
        }
        //if with demosaicing, do convert the packed12 buffer
        else if (transportFormat.ColorCode == enUniColorCode.enUCC_Y12_Packed &&
            demosaicingMethod != BufferMode.E_DBM_NONE)
        {
            // Three packed bytes hold two pixels, so three bytes per pixel is twice the packed
            // length.
            byteArray = new byte[buffer.Length * 2];

            // Pin 'buffer' so the address in memory won't change
            GCHandle handleByteArray = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr pByteArray = handleByteArray.AddrOfPinnedObject();

            // Pin 'byteArray' so the address in memory won't change
            GCHandle handle_buffer = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
            IntPtr p_buffer = handle_buffer.AddrOfPinnedObject();
            raw12ToBgr(p_buffer, pByteArray, width, height, (uint)bayerPattern);

            // Free the pinned arrays
            handleByteArray.Free();
            handle_buffer.Free();
        }
        //if with demosaicing, do convert the 16 bit buffer
        else if (transportFormat.ColorCode == enUniColorCode.enUCC_Y16 &&
            demosaicingMethod != BufferMode.E_DBM_NONE)
        {
            // The output is three times the input length, and the first argument is the new
            // array's address.
            byteArray = new byte[buffer.Length * 3];

            // Pin 'byteArray' so the address in memory won't change
            GCHandle handleByteArray = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
            IntPtr pByteArray = handleByteArray.AddrOfPinnedObject();

            // Pin 'buffer' so the address in memory won't change
            GCHandle handle_buffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr p_buffer = handle_buffer.AddrOfPinnedObject();
            // The arguments are the new array first and the input address second, the same
            // order as in the 8-bit and 12-bit branches above.
            raw16ToBgr(pByteArray, p_buffer, width, height, (uint)bayerPattern);

            // Free the pinned arrays
            handleByteArray.Free();
            handle_buffer.Free();

        }
        else
        {
            byteArray = buffer;
        }

        return byteArray;
    }

    /// <summary>
    /// Add 8bit buffer data to a histogram
    /// </summary>
    /// <param name="byteArray">Input buffer</param>
    /// <param name="bmp">Output histogram</param>
    private static void Add8BitSamples(Byte[] byteArray, Histogram bmp)
    {
        // Each byte is one sample, so the buffer must hold exactly one 8-bit value per pixel.
        for (int i = 0; i < byteArray.Length; i++)
        {
            bmp.AddSample(byteArray[i]);
        }
    }

    /// <summary>
    /// Add the pixel values of the buffer data to a histogram
    /// </summary>
    /// <param name="buffer">Input buffer</param>
    /// <param name="width">Input width</param>
    /// <param name="height">Input height</param>
    /// <param name="transportFormat">Input transportFormat</param>
    /// <param name="bmp">Output histogram</param>
    private static void AddPixelSamples(Byte[] buffer, uint width, uint height, UniTransportFormatInfo transportFormat, Histogram bmp)
    {
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                UInt32 pixelValue = MiviRio.ImageHelper.ReadPixelValue(buffer, y, x, width, transportFormat);
                bmp.AddSample(pixelValue);
            }
        }
    }

    /// <summary>
    /// Add interleaved three channel buffer data to the histograms
    /// </summary>
    /// <param name="buffer">Input buffer</param>
    /// <param name="bmps">Output histograms</param>
    private static void AddInterleavedSamples(Byte[] buffer, Histogram[] bmps)
    {
        for (int i = 0; i < buffer.Length; i++)
        {
            // Byte i feeds channel i mod 3. A buffer whose length is not a multiple of 3 gives its
            // last channels one sample fewer.
            int d = i % 3;
            bmps[d].AddSample(buffer[i]);
        }
    }
    #endregion private methods
}
