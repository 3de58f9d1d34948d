// Stand-in for the camera SDK's foundation types (outside code): the enums and format records the
// program uses, with members named as the program calls them.
namespace AlliedVisionTech.UniFoundationNet
{
    public enum enUniColorCode
    {
        UNSPECIFIED = 0,
        enUCC_Mono8,
        enUCC_Mono12,
        enUCC_Mono16,
        enUCC_Y12_Packed,
        enUCC_Y16,
        enUCC_Raw8,
        enUCC_Raw8_View1,
        enUCC_Raw8_View2,
        enUCC_Raw12_Packed,
        enUCC_Raw12_Packed_View1,
        enUCC_Raw12_Packed_View2,
        enUCC_Raw12_View2,
        enUCC_Raw16,
        enUCC_Raw16_Packed,
        enUCC_Raw16_Packed_View1,
        enUCC_Raw16_View1,
        enUCC_Raw16_View2,
        enUCC_RGB8,
        enUCC_RGBA8,
        enUCC_RGB12_V1_PACKED,
        enUCC_RGB12_V2_PACKED,
        enUCC_YUV411_8,
        enUCC_YUV422_8,
        enUCC_YUV444_8,
        enUCC_YCbCr8_CbYCr,
        RAW8,
        RAW12,
        RAW16,
        ftM8,
        ftR8,
        ftG8,
        ftB8,
        fpI8,
        fpI8flat
    }

    public enum enUniAlignment
    {
        enUAL_LSB = 0,
        enUAL_MSB = 1
    }

    public enum enUniEndianness
    {
        enUEN_Intel = 0,
        enUEN_MSB = 1
    }

    public enum enUniBayerPattern
    {
        UNDEFINED = 0,
        RGGB_GreenRedRow_BlueGreenRow,
        GBRG_GreenBlueRow_RedGreenRow,
        GRBG_RedGreenRow_GreenBlueRow,
        BGGR_BlueGreenRow_GreenRedRow,
        EBP_UNKNOWN
    }

    public enum enUniInterfaceType
    {
        EIT_IIDC_1394 = 0,
        FireWire = 1,
        InterfaceDCam = 2,
        Ethernet = 3,
        INTERFACE_TYPE_GEV = 4,
        InterfaceType_GigE = 5,
        InterfaceType_FrameGrabber = 6,
        Usb3Vision = 7
    }

    /// <summary>
    /// How a frame's pixels are laid out in the buffer that GetNativeImageEx fills.
    /// </summary>
    public class UniTransportFormatInfo
    {
        public enUniColorCode ColorCode;
        public uint BitDepth;
        public enUniAlignment Alignment;
        public enUniEndianness Endianness;
        public enUniBayerPattern BayerPattern;
    }
}

// The program imports these namespaces; where it uses none of their types, a marker keeps them.
namespace AlliedVisionTech.UniFunctionCollectionNet
{
    internal static class NamespaceMarker { }
}

namespace AlliedVisionTech.UniControlModelNet
{
    internal static class NamespaceMarker { }
}
