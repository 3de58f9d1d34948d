// Stand-in for the camera SDK's foundation types (outside code): the enums and format records the
// program uses, with members named as the program calls them.
namespace AlliedVisionTech.UniFoundationNet
{
    /// <summary>Pixel formats; RAW8, RAW12 and RAW16 name the raw (Bayer) codes the program demosaics.</summary>
    public enum enUniColorCode
    {
        UNSPECIFIED = 0,
        enUCC_Mono8 = 1,
        enUCC_Mono12 = 2,
        enUCC_Mono16 = 3,
        enUCC_Y12_Packed = 4,
        enUCC_Y16 = 5,
        enUCC_Raw8 = 6,
        enUCC_Raw8_View1 = 7,
        enUCC_Raw8_View2 = 8,
        enUCC_Raw12_Packed = 9,
        enUCC_Raw12_Packed_View1 = 10,
        enUCC_Raw12_Packed_View2 = 11,
        enUCC_Raw12_View2 = 12,
        enUCC_Raw16 = 13,
        enUCC_Raw16_Packed = 14,
        enUCC_Raw16_Packed_View1 = 15,
        enUCC_Raw16_View1 = 16,
        enUCC_Raw16_View2 = 17,
        enUCC_RGB8 = 18,
        enUCC_RGBA8 = 19,
        enUCC_RGB12_V1_PACKED = 20,
        enUCC_RGB12_V2_PACKED = 21,
        enUCC_YUV411_8 = 22,
        enUCC_YUV422_8 = 23,
        enUCC_YUV444_8 = 24,
        enUCC_YCbCr8_CbYCr = 25,
        RAW8 = enUCC_YCbCr8_CbYCr,
        RAW12 = enUCC_Y12_Packed,
        RAW16 = enUCC_Y16,
        ftM8 = 26,
        ftR8 = 27,
        ftG8 = 28,
        ftB8 = 29,
        fpI8 = 30,
        fpI8flat = 31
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

    /// <summary>The colour filter's layout; -1, no pattern, and the rest in the colour page's list order.</summary>
    public enum enUniBayerPattern
    {
        UNDEFINED = -1,
        EBP_UNKNOWN = -1,
        RGGB_GreenRedRow_BlueGreenRow = 0,
        GRBG_RedGreenRow_GreenBlueRow = 1,
        GBRG_GreenBlueRow_RedGreenRow = 2,
        BGGR_BlueGreenRow_GreenRedRow = 3
    }

    /// <summary>The bus a camera sits on; names that stand for one bus share its value, which is
    /// also the main window's tree image of that bus (FireWire 0, Ethernet 1).</summary>
    public enum enUniInterfaceType
    {
        EIT_IIDC_1394 = 0,
        FireWire = 0,
        InterfaceDCam = 0,
        Ethernet = 1,
        INTERFACE_TYPE_GEV = 1,
        InterfaceType_GigE = 1,
        InterfaceType_FrameGrabber = 2,
        Usb3Vision = 3
    }
    /// <summary>
    /// Camera features. 256 and up follow the bus standard's feature order (brightness 256, auto
    /// exposure 257, gamma 263, shutter 264, gain 265, trigger 269); 512 and up are the maker's
    /// own (LUT 515, configuration read 522, HDR 545-548, packet size 555).
    /// </summary>
    public enum enUniFeature
    {
        uniAutoExposure = 257,
        FID_HueIsSupported = 261,
        uniExposure = 264,
        ENABLE_ANALOG_CONTROLS = 269,
        IIDC_1394b = 520,
        USER_SETS_AND_PROFILES = 530,
        UniCore_UserProfile = 530,
        FID_HueMat = 531,
        Histogram = 532,
        HistogramOverflow = 533,
        ROIX = 534,
        ROIY = 535,
        ROIWIDTH = 536,
        ROIHEIGHT = 537,
        GSCHWIDTH = 538,
        GSCHHEIGHT = 539,
        HORIZONTALSCANNING = 540,
        VERTICALSCANNING = 541,
        SCANNINGDEFAULT = 542,
        eUF_HeartbeatInterval = 560,
        FEATURE_GIGE_TIMESTAMPTICKFREQUENCY = 561
    }

    /// <summary>
    /// A feature's mode: 0 off, 1 on (manual), 2 one push (auto once, execute), 3 auto
    /// (continuous); names the program uses for one mode share its value.
    /// </summary>
    public enum enUniFeatureState
    {
        Off = 0,
        uniOff = 0,
        uniFeatureStateNotAvailable = 0,
        F_FEAT_UNSUPPORTED = 0,
        FeatureNotImplemented = 0,
        On = 1,
        Manual = 1,
        uniManual = 1,
        uniFeatureStateManual = 1,
        F_FEAT_READABLE = 1,
        FEATURE_STATE_AVAILABLE = 1,
        OnePush = 2,
        uniOnePush = 2,
        ONCE = 2,
        uniFeatureStateAutoOnce = 2,
        F_FEAT_ONCE = 2,
        Auto = 3,
        uniAuto = 3,
        uniFeatureStateAutoContinuous = 3,
        F_FEAT_SET_TO_CONTINUOUS = 3,
        ReadOnly = 4,
        BUSY = 5,
        FS_Readable = 8,
        FS_Writable = 9
    }

    public enum enUniCameraInfo
    {
        CAMERA_INFO_VENDOR = 0,
        CAMERA_INFO_MODELNAME = 1,
        CAMERA_INFO_FIRMWAREVER = 2,
        CAMERA_INFO_SERIALNUMBER = 3,
        CAMERA_INFO_MAC = 4,
        CAMERA_INFO_MACHINEIP = 5
    }

    /// <summary>Bus speeds: 0-3 the FireWire speeds S100-S800, 100 and up the Ethernet rates.</summary>
    public enum enUniDataBitRate
    {
        S100 = 0,
        S200 = 1,
        S400 = 2,
        S800 = 3,
        Ethernet10M = 100,
        Ethernet100M = 101,
        Ethernet1000M = 102,
        DataBitRate_Internal = 103,
        UNKNOWN = 105,
        DataBitRate_Unknown = 105
    }

    public enum enUniSaveSettingsMode
    {
        ESSM_NORMAL = 0,
        ALL_FEATURES = 1,
        ONLY_SELECTED_FEATURES = 2
    }

    [System.Flags]
    public enum enUniIPConfigurationMode
    {
        PersistentIP = 1,
        DHCP = 2,
        StaticIP = 4
    }

    public enum enUniStopOption
    {
        UNINDOO_IMAGE_QUEUE = 1
    }

    /// <summary>The bus standard's video formats; 7 is the free (scalable) format.</summary>
    public enum enUniDCamFormat
    {
        DCAM_FORMAT7 = 7,
        EDF_FORMAT7_MODE_7 = 7
    }

    /// <summary>A free format's mode number, 0-7.</summary>
    public enum enUniDCamMode
    {
        Packetwise = 7
    }

    public enum enUniModuleInfo
    {
        enModuleType_GigE = 1,
        enModuleType_GigE_MS = 2
    }

    public enum enInputMode
    {
        Digital = 0,
        Trigger = 1,
        Shutter = 2
    }

    public enum enOutputMode
    {
        Off = 0,
        Direct = 1,
        IntegrationEnable = 2,
        FrameValid = 3,
        Busy = 4,
        FollowInput = 5,
        Unknown = 255
    }

    /// <summary>The area of interest: where the image sits on the sensor and its size.</summary>
    public class AOI
    {
        public uint Left;
        public uint Top;
        public uint Width;
        public uint Height;

        public AOI(uint left, uint top, uint width, uint height)
        {
            Left = left; Top = top; Width = width; Height = height;
        }

        public AOI(System.Drawing.Rectangle rectangle)
            : this((uint)rectangle.X, (uint)rectangle.Y, (uint)rectangle.Width, (uint)rectangle.Height)
        {
        }
    }

    /// <summary>A free format mode: mode number, color code, size and decimation.</summary>
    public class FreeMode
    {
        public uint Mode;
        public enUniColorCode ColorCode;
        public uint Width;
        public uint Height;
        public uint HorizontalDecimation = 1;
        public uint VerticalDecimation = 1;
        public bool IsVirtual;

        public FreeMode(uint mode, enUniColorCode colorCode, uint width, uint height)
        {
            Mode = mode; ColorCode = colorCode; Width = width; Height = height;
        }

        public override bool Equals(object obj)
        {
            FreeMode other = obj as FreeMode;
            return other != null && other.Mode == Mode && other.ColorCode == ColorCode && other.Width == Width
                && other.Height == Height && other.HorizontalDecimation == HorizontalDecimation
                && other.VerticalDecimation == VerticalDecimation && other.IsVirtual == IsVirtual;
        }

        public override int GetHashCode()
        {
            return (int)(Mode * 31 + (uint)ColorCode * 7 + Width * 3 + Height);
        }
    }

    /// <summary>Trigger setting: on or off, trigger mode number and polarity.</summary>
    public class TriggerCtrlInfo
    {
        public bool Active;
        public uint Mode;
        public bool Invert;
    }

    public class InputCtrlInfo
    {
        public enInputMode InputMode;
        public bool Polarity;
    }

    public class OutputCtrlInfo
    {
        public enOutputMode OutputMode;
        public bool Polarity;
        public bool State;
    }

    /// <summary>An Ethernet camera's IP configuration.</summary>
    public class IPConfigurationInfo
    {
        public enUniIPConfigurationMode ConfigurationMode;
        public enUniIPConfigurationMode SupportedConfigurationModes;
        public System.Net.IPAddress IpAddress = System.Net.IPAddress.Any;
        public System.Net.IPAddress SubnetMask = System.Net.IPAddress.Any;
        public System.Net.IPAddress DefaultGateway = System.Net.IPAddress.Any;
    }
}

namespace AlliedVisionTech.UniTransformNet
{
    using AlliedVisionTech.UniFoundationNet;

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

        public UniTransportFormatInfo()
        {
        }

        public UniTransportFormatInfo(enUniColorCode colorCode, enUniAlignment alignment, uint bitDepth,
            enUniEndianness endianness, enUniBayerPattern bayerPattern)
        {
            ColorCode = colorCode;
            Alignment = alignment;
            BitDepth = bitDepth;
            Endianness = endianness;
            BayerPattern = bayerPattern;
        }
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
