using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;

namespace MiviRio
{
    /// <summary>
    /// A class which is used to provide helper functionalities to handle Uni API buffers and image conversions
    /// </summary>
    public static class ImageHelper
    {
        #region Delegates

        /// <summary>
        /// Cdecl matches the calling convention of the native export bound to this delegate in the
        /// static constructor; a mismatch would corrupt the stack on return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate UInt32 NativeConvertDelegate(IntPtr p0, IntPtr p1, UInt32 p2, UInt32 p3, S_UNI_TRANSPORT_FORMAT_INFO* p4);

        /// <summary>
        /// Size 0x24 is nine 32-bit fields, the five used fields plus four reserved ones, so the
        /// native side sees the full record it reads through the pointer.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Size = 0x24)]
        private struct S_UNI_TRANSPORT_FORMAT_INFO
        {
            public uint eColorCode;
            public uint eAlignment;
            public uint nBitDepth;
            public uint eEndianess;
            public uint eBayerPattern;
            //reserved
            public uint nReserved0;
            public uint nReserved1;
            public uint nReserved2;
            public uint nReserved3;
        }

        #endregion Delegates

        #region Fields

        /// <summary>
        /// Delegate which is used to convert packed12 to unpacked 16 
        /// </summary>
        private static NativeConvertDelegate packedConverter;
        /// <summary>
        /// Library instance from function which will be exported from uni library
        /// </summary>
        private static NativeLibrary transformLibrary;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor which initializes the function pointer to convert the packed 12 to unpacked 16
        /// </summary>
        static ImageHelper()
        {
            // The 32-bit library name is tried first and the x64 name second, so one build can run
            // in either process bitness.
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
                    // On failure only a message is shown; transformLibrary stays null and
                    // packedConverter is never bound, so the Y16 demosaicing path would fail when
                    // it calls it.
                    System.Windows.Forms.MessageBox.Show(ResourceStrings.DecodeString(-1422689506/*Failed to load AVT_UniTransform.dll library function*/)); 
                }
            }
            
            // The export is looked up only when one of the two libraries loaded.
            if (transformLibrary != null)
            {
                IntPtr pUieServicesAPI = transformLibrary.GetProcedureAddress(ResourceStrings.DecodeString(-1422689486/*UIT_Packed12To16*/));
                packedConverter = (NativeConvertDelegate)Marshal.GetDelegateForFunctionPointer(pUieServicesAPI, typeof(NativeConvertDelegate));
            }
        }

        #endregion Constructor

        #region public methods

        /// <summary>
        /// Method which is used to determine in conversion needs to be applied
        /// </summary>
        /// <param name="colorCode">Input color code</param>
        /// <param name="demosaicingMethod">Input demosaic method</param>
        /// <returns>True in case conversion needs to be performed, false in conversion doesn't need to be perfromed</returns>
        public static bool RequiresColorChannels(enUniColorCode colorCode, BufferMode demosaicingMethod)
        {
            // True means the image yields three colour histograms; false means a single intensity
            // histogram.
            switch (colorCode)
            {
                case enUniColorCode.enUCC_YUV411_8:                     //YUV
                case enUniColorCode.enUCC_YUV422_8:                     //YUV
                case enUniColorCode.enUCC_YUV444_8:                     //YUV
                case enUniColorCode.enUCC_RGB8:                         //RGB
                case enUniColorCode.enUCC_Raw16_View1:
                case enUniColorCode.enUCC_Raw16_View2:
                case enUniColorCode.enUCC_RGB12_V1_PACKED:
                case enUniColorCode.enUCC_RGB12_V2_PACKED:
                    return true;

                // These formats carry one value per pixel and become colour only when a
                // demosaicing method is chosen.
                case enUniColorCode.enUCC_YCbCr8_CbYCr:                 //YCbCr
                case enUniColorCode.enUCC_Y16:                          //Luminance
                case enUniColorCode.enUCC_Y12_Packed:                   //Luminance                  
                    return demosaicingMethod != BufferMode.E_DBM_NONE;     

                case enUniColorCode.enUCC_Mono16:                       //Luminance
                case enUniColorCode.enUCC_Raw16:
                case enUniColorCode.enUCC_Raw12_View2:
                    return false;

                // RGBA8 is listed apart from the other colour codes but gives the same answer.
                case enUniColorCode.enUCC_RGBA8:
                    return true;

                // Any colour code not listed is treated as single channel.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Calls this when you want to know whether the format looks like RGBA8 split view format
        /// </summary>
        /// <param name="colorCode">The color code</param>
        /// <returns></returns>
        public static bool IsRgba8(enUniColorCode colorCode)
        {
            switch (colorCode)
            {
                case enUniColorCode.enUCC_RGBA8:                     //RGBA
                  return true;
     
                default: 
                    return false;
            }
        }

        /// <summary>
        /// Method which is used to compare two transport formats
        /// </summary>
        /// <param name="UniTransportFormatInfo1">Transport format 1</param>
        /// <param name="UniTransportFormatInfo2">Transport format 2</param>
        /// <returns>True in case both formats are the same, false in case formats are not the same</returns>
        public static bool AreFormatsEqual(UniTransportFormatInfo UniTransportFormatInfo1, UniTransportFormatInfo UniTransportFormatInfo2)
        {
            // Two missing formats count as equal, so a caller holding no format yet does not
            // rebuild on a second missing one.
            if ((UniTransportFormatInfo1 == null) && (UniTransportFormatInfo2 == null))
            {
                return true;
            }
            if ((UniTransportFormatInfo1 == null) || (UniTransportFormatInfo2 == null))
            {
                return false;
            }
            // Only these five properties are compared; any other difference between the two format
            // objects is ignored.
            return (UniTransportFormatInfo1.Alignment == UniTransportFormatInfo2.Alignment) &&
                (UniTransportFormatInfo1.BayerPattern == UniTransportFormatInfo2.BayerPattern) &&
                (UniTransportFormatInfo1.BitDepth == UniTransportFormatInfo2.BitDepth) &&
                (UniTransportFormatInfo1.ColorCode == UniTransportFormatInfo2.ColorCode) &&
                (UniTransportFormatInfo1.Endianness == UniTransportFormatInfo2.Endianness);
        }

        /// <summary>
        /// Method which is used to retrieve the Pixel format based on the input color code and demosaicing method
        /// </summary>
        /// <param name="colorCode">Input color code</param>
        /// <param name="demosaicingMethod">Input demosaic method</param>
        /// <returns>Returns the pixel format</returns>
        public static PixelFormat GetPixelFormat(enUniColorCode colorCode, BufferMode demosaicingMethod)
        {
            // Must agree with TransformImage and CreateBitmap: indexed 8-bit here means
            // CreateBitmap installs a palette.
            switch (colorCode)
            {
                //Luminance formats
                case enUniColorCode.enUCC_Mono8:
                case enUniColorCode.enUCC_Mono16:
                case enUniColorCode.enUCC_Raw16:
                case enUniColorCode.enUCC_Raw8:
                case enUniColorCode.enUCC_Raw8_View1:
                case enUniColorCode.enUCC_Raw8_View2:
                case enUniColorCode.enUCC_Mono12:
                case enUniColorCode.enUCC_Raw12_View2:
                    // Deeper mono formats are still shown as 8-bit indexed, so the transform has
                    // to reduce them to 8 bits.
                    return PixelFormat.Format8bppIndexed;                        
                //Luminance & Color formats
                case enUniColorCode.enUCC_YCbCr8_CbYCr:
                case enUniColorCode.enUCC_Y16:
                case enUniColorCode.enUCC_Y12_Packed:
                    // Without demosaicing these are shown as grey through a palette; with it they
                    // are expanded to 24-bit colour.
                    if (demosaicingMethod == BufferMode.E_DBM_NONE)
                        return PixelFormat.Format8bppIndexed;
                    else
                        return PixelFormat.Format24bppRgb;
                //Color formats
                default:
                    // Every other code, including ones the transform does not handle, gets a
                    // 24-bit RGB bitmap.
                    return PixelFormat.Format24bppRgb;
                        
            }
        }

        /// <summary>
        /// Method which is used to convert a pixel value based on it position within 
        /// the specified frame consider the used bit depth and frame properties (endianity and alignment)
        /// </summary>
        /// <param name="buffer">Input buffer</param>
        /// <param name="Height">Input Height</param>
        /// <param name="Width">Input Width</param>
        /// <param name="ppx">Input ppx</param>
        /// <param name="UniTransportFormatInfo">Input transport format</param>
        /// <returns>Returns the pixel value</returns>
        public static UInt32 ReadPixelValue(Byte[] buffer, int Height, int Width, UInt32 ppx, UniTransportFormatInfo UniTransportFormatInfo)
        {
            // Height is used as the row index and Width as the column, ppx is the row pitch in
            // pixels. For example row 2, column 5 with ppx 640 gives pixel 1285.
            UInt32 value;
            // Only 8, 12 and 16 bits per pixel are supported; any other value throws below.
            UInt32 iBitsPerPixel = UniTransform.GetBitsPerPixel(UniTransportFormatInfo.ColorCode);
            if (iBitsPerPixel == 8)
            {
                // The product is formed in 64 bits and then cast to int, so offsets past int range
                // wrap.
                Int32 pos = (int)((UInt64)Height * ppx + (UInt64)Width);
                value = buffer[pos];
            }
            else if (iBitsPerPixel == 12)
            {                
                int oriPos = (int)((UInt64)Height * ppx + (UInt64)Width);
                // Two 12-bit pixels share three bytes, so pixel n starts at byte n*3/2. Pixel 4
                // starts at byte 6 and pixel 5 at byte 7, and integer division rounds down for odd
                // pixels.
                int pos = oriPos * 3 / 2;

                if (oriPos % 2 == 0)
                {
                    // An even pixel takes the whole first byte as its high 8 bits and the high
                    // nibble of the next byte as its low 4 bits.
                    value = ((UInt32)(buffer[pos]) << 4) | ((UInt32)(buffer[pos + 1]) >> 4);
                }
                else
                {
                    // An odd pixel starts one byte earlier, at the shared middle byte. It takes
                    // the following byte as its high 8 bits and the low nibble of the middle byte
                    // as its low 4 bits.
                    value = ((UInt32)(buffer[pos + 1]) << 4) | ((UInt32)(buffer[pos]) & 0xf);
                }

                if (UniTransportFormatInfo.Endianness == enUniEndianness.enUEN_MSB)
                {
                    // Drops the unused low bits so the value fits BitDepth. For BitDepth 10 the
                    // value is shifted right by 2.
                    value >>= (12 - ((int)UniTransportFormatInfo.BitDepth));                              
                }
            }
            else if (iBitsPerPixel == 16)
            {
                int pos = (int)((UInt64)Height * ppx + (UInt64)Width) * 2;

                // Intel order stores the low byte first.
                if (UniTransportFormatInfo.Endianness == enUniEndianness.enUEN_Intel)
                {
                    value = ((UInt32)(buffer[pos + 1]) << 8) | ((UInt32)(buffer[pos]));
                }
                else
                {
                    value = ((UInt32)(buffer[pos]) << 8) | ((UInt32)(buffer[pos + 1]));
                }
               
                if (UniTransportFormatInfo.Alignment == enUniAlignment.enUAL_MSB)
                {
                    // Shifts right by 16 minus BitDepth; for BitDepth 12 the shift is 4, leaving a
                    // 0..4095 value.
                    value >>= (16 - ((int)UniTransportFormatInfo.BitDepth));                    
                }
            }
            else
            {
                throw new Exception(ResourceStrings.DecodeString(-1422689456/*Invalid bit per pixel: */) + iBitsPerPixel + ResourceStrings.DecodeString(-1422689394/*. This value must be either 8, 12 or 16!*/));
            }

            return value;
        }

        /// <summary>
        /// Method which is used to construct a Bitmap with the specified frame dimensions and color code
        /// </summary>
        /// <param name="colorCode">Input color code</param>
        /// <param name="width">Input width</param>
        /// <param name="height">Input height</param>
        /// <param name="demosaicingMethod">Input demosaic method</param>
        /// <returns>Returns a new Bitmap image</returns>
        public static Bitmap CreateBitmap(enUniColorCode colorCode, int width, int height, BufferMode demosaicingMethod)
        {
            PixelFormat pixelFormat = GetPixelFormat(colorCode, demosaicingMethod);
            // Width and height must be positive or the Bitmap constructor throws.
            Bitmap tempBmp = new Bitmap(width, height, pixelFormat);

            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                // Palette returns a copy, so the entries are edited on that copy and written back
                // below.
                ColorPalette pTemp = tempBmp.Palette;
                switch (colorCode)             
                {
                    case enUniColorCode.enUCC_Raw8:
                        // Raw8 is displayed as a red ramp, View1 as green and View2 as blue; every
                        // other indexed format uses a grey ramp.
                        for (int i = 0; i < pTemp.Entries.Length; i++)
                            pTemp.Entries[i] = Color.FromArgb(i, 0, 0);
                        break;
                    case enUniColorCode.enUCC_Raw8_View1:
                        for (int i = 0; i < pTemp.Entries.Length; i++)
                            pTemp.Entries[i] = Color.FromArgb(0, i, 0);
                        break;
                    case enUniColorCode.enUCC_Raw8_View2:
                        for (int i = 0; i < pTemp.Entries.Length; i++)
                            pTemp.Entries[i] = Color.FromArgb(0, 0, i);
                        break;
                    default:
                        for (int i = 0; i < pTemp.Entries.Length; i++)
                            pTemp.Entries[i] = Color.FromArgb(i, i, i);
                        break;
                }     

                // Writing the palette back is what makes the edits take effect.
                tempBmp.Palette = pTemp;
            }

            return tempBmp;
        }

        /// <summary>
        /// Method which is used to paint a bitmap based on the transportformat info
        /// Supported transportformat by this method can be found from UniTransform interface
        /// </summary>
        /// <param name="imgBMP">Input/output Bitmap</param>
        /// <param name="buffer">Input buffer</param>
        /// <param name="UniTransportFormatInfo">Input transport format info</param>
        /// <param name="demosaicingMethod">Input demosaic method</param>
        /// <param name="bayerPattern">Input bayer pattern</param>
        /// <param name="isIRPattern">Flag which indicates if this is a IR camera or not</param>
        public static void TransformImage(Bitmap imgBMP, Byte[] buffer, UniTransportFormatInfo UniTransportFormatInfo, BufferMode demosaicingMethod, enUniBayerPattern bayerPattern, bool isIRPattern)
        {
            // imgBMP must already have the layout from CreateBitmap for the same colour code and
            // demosaicing method.
            switch (UniTransportFormatInfo.ColorCode)
            {
                case enUniColorCode.enUCC_Mono8:
                case enUniColorCode.enUCC_Raw8:
                case enUniColorCode.enUCC_Raw8_View1:
                case enUniColorCode.enUCC_Raw8_View2:
                    // Single-channel inputs use a BGR24 target, while the RGB and YUV inputs use
                    // RGB24.
                    UniTransform.Y8ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24);
                    break;
                case enUniColorCode.enUCC_Mono12:
                case enUniColorCode.enUCC_Raw12_View2:
                    UniTransform.Y12ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24);
                    break;
                case enUniColorCode.enUCC_Mono16:
                case enUniColorCode.enUCC_Raw16:
                    UniTransform.Y16ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24, UniTransportFormatInfo);
                    break;
                case enUniColorCode.enUCC_RGB8:
                    UniTransform.RGB8ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_RGB24);
                    break;
                case enUniColorCode.enUCC_RGBA8:
                    UniTransform.RGBA8ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_RGB24);
                    break;
                case enUniColorCode.enUCC_RGB12_V1_PACKED:
                case enUniColorCode.enUCC_RGB12_V2_PACKED:
                    throw new System.ArgumentException(ResourceStrings.DecodeString(-1422689385/*conversion format */) + UniTransportFormatInfo.ColorCode.ToString() + ResourceStrings.DecodeString(-1422689373/*not supported yet*/));
                case enUniColorCode.enUCC_Raw16_View1:
                case enUniColorCode.enUCC_Raw16_View2:
                    throw new System.ArgumentException(ResourceStrings.DecodeString(-1422689385/*conversion format */) + UniTransportFormatInfo.ColorCode.ToString() + ResourceStrings.DecodeString(-1422689373/*not supported yet*/));
                case enUniColorCode.enUCC_YUV411_8:
                    UniTransform.YUV411ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_RGB24);
                    break;
                case enUniColorCode.enUCC_YUV422_8:
                    UniTransform.YUV422ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_RGB24);
                    break;
                case enUniColorCode.enUCC_YUV444_8:                    
                    UniTransform.YUV444ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_RGB24);
                    break;
                case enUniColorCode.enUCC_YCbCr8_CbYCr:
                    if (demosaicingMethod == BufferMode.E_DBM_NONE)
                        UniTransform.Y8ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24);
                    else
                        ApplyDemosaicing(imgBMP, buffer, UniTransportFormatInfo, demosaicingMethod, bayerPattern, isIRPattern);
                    break;
                case enUniColorCode.enUCC_Y12_Packed:
                    if (demosaicingMethod == BufferMode.E_DBM_NONE)
                        UniTransform.Y12ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24);
                    else
                        ApplyDemosaicing(imgBMP, buffer, UniTransportFormatInfo, demosaicingMethod, bayerPattern, isIRPattern);
                    break;
                case enUniColorCode.enUCC_Y16:                                                                                     
                    if (demosaicingMethod == BufferMode.E_DBM_NONE)
                        UniTransform.Y16ImageTransform(imgBMP, buffer, enUniSimpleImageFormat.enSIF_BGR24, UniTransportFormatInfo);
                    else
                        ApplyDemosaicing(imgBMP, buffer, UniTransportFormatInfo, demosaicingMethod, bayerPattern, isIRPattern);
                    break;
                // These packed raw formats leave the bitmap unchanged, and so does any colour code
                // not listed.
                case enUniColorCode.enUCC_Raw12_Packed:
                case enUniColorCode.enUCC_Raw12_Packed_View1:
                case enUniColorCode.enUCC_Raw12_Packed_View2:
                case enUniColorCode.enUCC_Raw16_Packed:
                case enUniColorCode.enUCC_Raw16_Packed_View1:
                    break;
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Method which is used to repaint the Bitmap when a demosaic method needs to be applied
        /// </summary>
        /// <param name="imgBMP">Input/output Bitmap</param>
        /// <param name="buffer">Input buffer</param>
        /// <param name="UniTransportFormatInfo">Input transport format info</param>
        /// <param name="demosaicingMethod">Input demosaic method</param>
        /// <param name="bayerPattern">Input bayer pattern</param>
        /// <param name="isIrPattern">Flag which indicates if this is a IR camera or not</param>
        unsafe private static void ApplyDemosaicing(Bitmap imgBMP, Byte[] buffer, UniTransportFormatInfo UniTransportFormatInfo, BufferMode demosaicingMethod, enUniBayerPattern bayerPattern, bool isIrPattern)
        {
            byte[] byteArray = null;

            if (UniTransportFormatInfo.ColorCode == enUniColorCode.enUCC_YCbCr8_CbYCr)
            {
                // CbYCr data is passed through to the Raw8 demosaicers as it is, one byte per
                // pixel.
                byteArray = buffer;
            }
            else if (UniTransportFormatInfo.ColorCode == enUniColorCode.enUCC_Y12_Packed)
            {
                //first get the 8bit buffer
                byteArray = new byte[buffer.Length * 2 / 3];
                UniTransform.Packed12BitTo8Bit(byteArray, buffer, (uint)imgBMP.Width, (uint)imgBMP.Height);
            }
            else if (UniTransportFormatInfo.ColorCode == enUniColorCode.enUCC_Y16)
            {
                //first get the 8bit buffer
                byteArray = new byte[buffer.Length / 2];

                // Pin 'byteArray' so the address in memory won't change
                GCHandle handleByteArray = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
                // Both arrays stay pinned while native code writes to byteArray through raw
                // addresses.
                GCHandle handleBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                // The reserved fields are left zero.
                S_UNI_TRANSPORT_FORMAT_INFO imgLayout = new S_UNI_TRANSPORT_FORMAT_INFO();

                imgLayout.eColorCode = (uint)UniTransportFormatInfo.ColorCode;
                imgLayout.eAlignment = (uint)UniTransportFormatInfo.Alignment;
                imgLayout.nBitDepth = UniTransportFormatInfo.BitDepth;
                imgLayout.eEndianess = (uint)UniTransportFormatInfo.Endianness;
                imgLayout.eBayerPattern = (uint)UniTransportFormatInfo.BayerPattern;

                // The output length is passed as the count. The call goes through packedConverter,
                // which stays unbound if the library failed to load.
                packedConverter(handleByteArray.AddrOfPinnedObject(), handleBuffer.AddrOfPinnedObject(), (uint)byteArray.Length, 0, &imgLayout);

                handleBuffer.Free();
                handleByteArray.Free();
            }
            else
            {
                // Only the three formats above can be demosaiced.
                throw new System.ArgumentException(ResourceStrings.DecodeString(-1422689385/*conversion format */) + UniTransportFormatInfo.ColorCode.ToString() + ResourceStrings.DecodeString(-1422689335/*not supported, only E_DBM_NONE supported by AVT_UniUI*/));
            }

            // Every case reads byteArray as one byte per pixel.
            switch (demosaicingMethod)
            {
                // The IR flag selects the CYGM pattern variant of each interpolation.
                case BufferMode.E_DBM_2X2:
                    //this formats are ok, normal demosaicing:
                    if (isIrPattern)
                        UniTransform.IRaw8CYGMToBGR(imgBMP, byteArray, bayerPattern);
                    else
                        UniTransform.Raw8ToBGR(imgBMP, byteArray, bayerPattern);
                    break;
                case BufferMode.E_DBM_2X2_MONO:
                    //this formats are ok, normal demosaicing:
                    if (isIrPattern)
                        UniTransform.IRaw8CYGMToBGR_Mono(imgBMP, byteArray, bayerPattern);
                    else
                        UniTransform.Raw8ToBGR_mono(imgBMP, byteArray, bayerPattern);
                    break;
                case BufferMode.E_DBM_3X3:
                    //this formats are ok, normal demosaicing:
                    if (isIrPattern)
                        UniTransform.IRaw8CYGMToBGR_3x3(imgBMP, byteArray, bayerPattern);
                    else
                        UniTransform.Raw8ToBGR_3x3(imgBMP, byteArray, bayerPattern);
                    break;
                // The YUV422, LCAA and LCAAV methods have no IR variant and ignore the flag.
                case BufferMode.E_DBM_YUV422:
                    //this formats are ok, normal demosaicing:
                    UniTransform.Raw8ToBGR_IntYUV422(imgBMP, byteArray, bayerPattern);
                    break;
                case BufferMode.E_DBM_LCAA:
                    //this formats are ok, normal demosaicing:
                    UniTransform.Raw8ToBGR_IntLCAA(imgBMP, byteArray, bayerPattern);
                    break;
                case BufferMode.E_DBM_LCAAV:
                    //this formats are ok, normal demosaicing:
                    UniTransform.Raw8ToBGR_IntLCAAV(imgBMP, byteArray, bayerPattern);
                    break;
                default:
                    throw new System.ArgumentException(ResourceStrings.DecodeString(-1422689308/*Unknown demosaicing method:  */) + demosaicingMethod.ToString() + ResourceStrings.DecodeString(-1422689373/*not supported yet*/));
            }   
        }  
        
        #endregion private methods
    } // end of clss ImageHelper
}
