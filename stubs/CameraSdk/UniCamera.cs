// Stand-in for the camera SDK's camera object (outside code and a device): a simulated camera
// described by one line of the camera file (see UniControl.cs). It keeps its open state, features,
// registers, geometry, trigger, pins, LUTs, user profiles and statistics, and while grabbing a
// thread announces frames that GetNativeImageEx renders as a moving test pattern.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;

namespace AlliedVisionTech.UniControlNet
{
    /// <summary>A simulated camera.</summary>
    public class UniCamera
    {
        public delegate void FrameReadyHandler();
        public delegate void FrameDroppedHandler();

        /// <summary>Raised on the grab thread when a frame can be fetched with GetNativeImageEx.</summary>
        public event FrameReadyHandler OnFrameReady;

        /// <summary>Raised on the grab thread when a frame was lost because nobody fetched the older ones.</summary>
        public event FrameDroppedHandler OnFrameDropped;

        private const int QueueDepth = 4;
        private const uint LutEntries = 1024;
        private const uint LutTables = 2;
        private const uint ProfileCount = 4;
        private const uint UnitSize = 4;

        private sealed class Feature
        {
            internal uint Min, Max, Value;
            internal enUniFeatureState Status;
            internal enUniFeatureState[] States;
        }

        private readonly object sync = new object();
        private readonly CameraRecord record;
        private readonly Dictionary<enUniFeature, Feature> features = new Dictionary<enUniFeature, Feature>();
        private readonly Dictionary<uint, uint> registers = new Dictionary<uint, uint>();
        private readonly List<FreeMode> freeModes = new List<FreeMode>();
        private readonly Dictionary<uint, Dictionary<enUniFeature, uint[]>> profiles = new Dictionary<uint, Dictionary<enUniFeature, uint[]>>();
        private readonly uint[][] luts = new uint[LutTables][];
        private readonly InputCtrlInfo[] inputs = new InputCtrlInfo[2];
        private readonly OutputCtrlInfo[] outputs = new OutputCtrlInfo[4];
        private bool isOpen, readOnly, detached;
        private uint format = 7;
        private FreeMode mode;
        private AOI aoi;
        private uint bytesPerPacket;
        private enUniDataBitRate dataBitRate;
        private TriggerCtrlInfo trigger = new TriggerCtrlInfo();
        private int hueValue;
        private uint currentProfile, profileError;

        // Grabbing: a generation number ends an old thread without waiting for it.
        private readonly Queue<long> pending = new Queue<long>();
        private int generation;
        private bool grabbing;
        private long nextFrame;
        private ulong receivedPackets, framesDelivered, framesDropped;

        internal UniCamera(CameraRecord record)
        {
            this.record = record;
            for (int i = 0; i < record.Sizes.Count; i++)
            {
                foreach (enUniColorCode code in record.Codes)
                {
                    FreeMode m = new FreeMode((uint)i, code, record.Sizes[i][0], record.Sizes[i][1]);
                    m.HorizontalDecimation = Math.Max(1u, record.Sizes[0][0] / m.Width);
                    m.VerticalDecimation = Math.Max(1u, record.Sizes[0][1] / m.Height);
                    freeModes.Add(m);
                }
            }
            bool ethernet = record.Interface == enUniInterfaceType.Ethernet;
            dataBitRate = enUniDataBitRate.S400;
            for (int i = 0; i < inputs.Length; i++)
                inputs[i] = new InputCtrlInfo();
            for (int i = 0; i < outputs.Length; i++)
            {
                outputs[i] = new OutputCtrlInfo();
                outputs[i].OutputMode = i == 0 ? enOutputMode.IntegrationEnable : enOutputMode.Direct;
            }
            for (uint t = 0; t < LutTables; t++)
            {
                luts[t] = new uint[LutEntries];
                for (uint i = 0; i < LutEntries; i++)
                    luts[t][i] = t == 0 ? i : LutEntries - 1 - i;
            }
            AddFeature((enUniFeature)256, 0, 255, 16, enUniFeatureState.On, enUniFeatureState.On);
            AddFeature(enUniFeature.uniAutoExposure, 50, 205, 128, enUniFeatureState.Off,
                enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.OnePush, enUniFeatureState.Auto);
            AddFeature((enUniFeature)263, 0, 2, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.On);
            AddFeature(enUniFeature.uniExposure, 10, 60000, 2000, enUniFeatureState.Manual,
                enUniFeatureState.Manual, enUniFeatureState.OnePush, enUniFeatureState.Auto);
            AddFeature((enUniFeature)265, 0, 680, 0, enUniFeatureState.Manual,
                enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.OnePush, enUniFeatureState.Auto);
            AddFeature((enUniFeature)515, 0, LutTables - 1, 0, enUniFeatureState.Off,
                enUniFeatureState.Off, enUniFeatureState.On, (enUniFeatureState)6, (enUniFeatureState)7);
            AddFeature(enUniFeature.USER_SETS_AND_PROFILES, 0, ProfileCount, 0, enUniFeatureState.Off,
                enUniFeatureState.Off, enUniFeatureState.ONCE, enUniFeatureState.BUSY);
            AddFeature(enUniFeature.Histogram, 0, 255, 200, enUniFeatureState.Off,
                enUniFeatureState.Off, enUniFeatureState.On, enUniFeatureState.OnePush, enUniFeatureState.Auto);
            AddFeature(enUniFeature.HistogramOverflow, 0, 100, 5, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.On);
            AddFeature(enUniFeature.ROIX, 0, 0, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.Auto);
            AddFeature(enUniFeature.ROIY, 0, 0, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.Auto);
            AddFeature(enUniFeature.ROIWIDTH, 0, 0, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.Auto);
            AddFeature(enUniFeature.ROIHEIGHT, 0, 0, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.Manual, enUniFeatureState.Auto);
            AddFeature(enUniFeature.GSCHWIDTH, UnitSize, UnitSize, UnitSize, enUniFeatureState.ReadOnly, enUniFeatureState.ReadOnly);
            AddFeature(enUniFeature.GSCHHEIGHT, 2, 2, 2, enUniFeatureState.ReadOnly, enUniFeatureState.ReadOnly);
            AddFeature(enUniFeature.HORIZONTALSCANNING, 1, 4, 1, enUniFeatureState.Manual, enUniFeatureState.Manual);
            AddFeature(enUniFeature.VERTICALSCANNING, 1, 4, 1, enUniFeatureState.Manual, enUniFeatureState.Manual);
            AddFeature(enUniFeature.SCANNINGDEFAULT, 1, 1, 1, enUniFeatureState.ReadOnly, enUniFeatureState.ReadOnly);
            if (record.Bayer != enUniBayerPattern.UNDEFINED || IsColorCode(record.Codes[0]))
            {
                AddFeature(enUniFeature.FID_HueIsSupported, 0, 1, 1, enUniFeatureState.FS_Writable, enUniFeatureState.FS_Readable, enUniFeatureState.FS_Writable);
                AddFeature(enUniFeature.FID_HueMat, 0, 1000, 500, enUniFeatureState.FS_Writable, enUniFeatureState.FS_Readable, enUniFeatureState.FS_Writable);
            }
            // The program makes IIDC_1394b read-only on every camera it opens for free run.
            AddFeature(enUniFeature.IIDC_1394b, 0, 1, 1, enUniFeatureState.Manual, enUniFeatureState.Manual, enUniFeatureState.ReadOnly);
            if (ethernet)
            {
                AddFeature((enUniFeature)522, 0, 0, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.OnePush);
                AddFeature((enUniFeature)555, 576, 9000, 1500, enUniFeatureState.Manual, enUniFeatureState.Manual);
                AddFeature(enUniFeature.eUF_HeartbeatInterval, 500, 60000, 3000, enUniFeatureState.Manual, enUniFeatureState.Manual);
                AddFeature(enUniFeature.FEATURE_GIGE_TIMESTAMPTICKFREQUENCY, 1000000000, 1000000000, 1000000000,
                    enUniFeatureState.FEATURE_STATE_AVAILABLE, enUniFeatureState.FEATURE_STATE_AVAILABLE);
            }
            else
            {
                AddFeature(enUniFeature.ENABLE_ANALOG_CONTROLS, 0, 1, 0, enUniFeatureState.Off, enUniFeatureState.Off, enUniFeatureState.On);
                for (int f = 545; f <= 547; f++)
                    AddFeature((enUniFeature)f, 0, 63, 32, enUniFeatureState.On, enUniFeatureState.On);
                AddFeature((enUniFeature)548, 0, 63, 0, (enUniFeatureState)1,
                    (enUniFeatureState)0, (enUniFeatureState)1, (enUniFeatureState)2, (enUniFeatureState)3);
            }
            mode = freeModes[0];
            aoi = new AOI(0, 0, mode.Width, mode.Height);
            bytesPerPacket = RecommendedBytesPerPacket();
            WriteFormatRegisters();
            profiles[0] = SnapshotFeatures();
        }

        internal CameraRecord Record { get { return record; } }

        #region Identity and state

        public uint SerialNumber { get { return record.Serial; } }

        public string ModelName { get { return record.Model; } }

        public enUniInterfaceType InterfaceType { get { return record.Interface; } }

        public uint CardNumber { get { return record.Card; } }

        public bool IsReachable { get { return record.Reachable && !detached; } }

        public bool IsOpen { get { return isOpen; } }

        public bool IsOpenedReadOnly { get { return isOpen && readOnly; } }

        /// <summary>Only reported while the bus detects externally controlled cameras.</summary>
        public bool IsControlledExternally { get { return record.External && UniControl.DetectExternallyControlledCameras; } }

        /// <summary>Bit 0x4000: the camera is controlled by another host.</summary>
        public uint ExtraInfo { get { return record.External ? 0x4000u : 0u; } }

        public uint LicenseType { get { CheckOpen(); return 0u; } }

        public string CameraMACAddress { get { CheckOpen(); return record.Mac; } }

        /// <summary>The host adapter's MAC: the camera's with the vendor part cleared.</summary>
        public string HostMACAddress
        {
            get
            {
                CheckOpen();
                // The SDK reads the host adapter's own address; this stub only rewrites the
                // camera's.
                if (record.Mac.Length < 8)
                    return string.Empty;
                return ("02:00:00" + record.Mac.Substring(8)).Replace(':', '-');
            }
        }

        public string GetInfoString(enUniCameraInfo info)
        {
            switch (info)
            {
                // Vendor and firmware version are fixed texts in this stub; the SDK reads them
                // from the camera.
                case enUniCameraInfo.CAMERA_INFO_VENDOR: return "Simulated";
                case enUniCameraInfo.CAMERA_INFO_MODELNAME: return record.Model;
                case enUniCameraInfo.CAMERA_INFO_FIRMWAREVER: return "1.0.0";
                case enUniCameraInfo.CAMERA_INFO_SERIALNUMBER: return record.Serial.ToString(CultureInfo.InvariantCulture);
                case enUniCameraInfo.CAMERA_INFO_MAC:
                    if (record.Interface != enUniInterfaceType.Ethernet)
                        break;
                    return record.Mac;
                case enUniCameraInfo.CAMERA_INFO_MACHINEIP:
                    if (record.Interface != enUniInterfaceType.Ethernet)
                        break;
                    return UniControl.GetIPConfiguration(record.Serial).IpAddress.ToString();
            }
            throw Error(UniControlException.NotSupported);
        }

        /// <summary>Full access; fails while another host controls the camera.</summary>
        public void Open()
        {
            OpenCamera(false);
        }

        /// <summary>Reading access, which also serves a camera another host controls.</summary>
        public void OpenReadOnly()
        {
            OpenCamera(true);
        }

        public void Close()
        {
            lock (sync)
            {
                StopGrabbing();
                isOpen = false;
                readOnly = false;
            }
        }

        private void OpenCamera(bool asReadOnly)
        {
            lock (sync)
            {
                if (!IsReachable)
                    throw Error(UniControlException.NotReachable);
                if (isOpen)
                    throw Error(UniControlException.InvalidState);
                if (!asReadOnly && record.External)
                    throw Error(UniControlException.AccessDenied);
                isOpen = true;
                readOnly = asReadOnly;
            }
        }

        /// <summary>The camera left the bus: it stops and closes.</summary>
        internal void Detach()
        {
            lock (sync)
            {
                detached = true;
                StopGrabbing();
                isOpen = false;
            }
        }

        #endregion

        #region Features

        public bool HasFeature(enUniFeature feature)
        {
            return features.ContainsKey(feature);
        }

        public bool HasFeatureStatus(enUniFeature feature, enUniFeatureState state)
        {
            Feature f;
            return features.TryGetValue(feature, out f) && Array.IndexOf(f.States, state) >= 0;
        }

        public uint GetFeatureMin(enUniFeature feature)
        {
            lock (sync) { return GetFeature(feature, false).Min; }
        }

        public uint GetFeatureMax(enUniFeature feature)
        {
            lock (sync) { return GetFeature(feature, false).Max; }
        }

        public uint GetFeatureValue(enUniFeature feature)
        {
            lock (sync) { return GetFeature(feature, false).Value; }
        }

        public enUniFeatureState GetFeatureStatus(enUniFeature feature)
        {
            lock (sync) { return GetFeature(feature, false).Status; }
        }

        public void SetFeatureValue(enUniFeature feature, uint value)
        {
            lock (sync)
            {
                Feature f = GetFeature(feature, true);
                if (value < f.Min || value > f.Max || f.Status == enUniFeatureState.ReadOnly)
                    throw Error(UniControlException.InvalidParameter);
                switch (feature)
                {
                    case enUniFeature.ROIX: SetAoi(new AOI(value, aoi.Top, aoi.Width, aoi.Height)); return;
                    case enUniFeature.ROIY: SetAoi(new AOI(aoi.Left, value, aoi.Width, aoi.Height)); return;
                    case enUniFeature.ROIWIDTH: SetAoi(new AOI(aoi.Left, aoi.Top, value, aoi.Height)); return;
                    case enUniFeature.ROIHEIGHT: SetAoi(new AOI(aoi.Left, aoi.Top, aoi.Width, value)); return;
                }
                f.Value = value;
            }
        }

        /// <summary>
        /// Keeps the state; a one push on the profile feature loads the profile its value names,
        /// and on the auto exposure it settles the exposure and returns to manual; the ROI
        /// features share one state, and auto makes the AOI the whole mode.
        /// </summary>
        public void SetFeatureStatus(enUniFeature feature, enUniFeatureState state)
        {
            lock (sync)
            {
                Feature f = GetFeature(feature, true);
                if (Array.IndexOf(f.States, state) < 0)
                    throw Error(UniControlException.InvalidParameter);
                if (feature == enUniFeature.USER_SETS_AND_PROFILES && state == enUniFeatureState.ONCE)
                {
                    LoadProfile(f.Value);
                    return;
                }
                if (feature == enUniFeature.ROIWIDTH || feature == enUniFeature.ROIHEIGHT
                    || feature == enUniFeature.ROIX || feature == enUniFeature.ROIY)
                {
                    features[enUniFeature.ROIX].Status = features[enUniFeature.ROIY].Status = state;
                    features[enUniFeature.ROIWIDTH].Status = features[enUniFeature.ROIHEIGHT].Status = state;
                    if (state == enUniFeatureState.Auto)
                        SetAoi(new AOI(0, 0, mode.Width, mode.Height));
                    return;
                }
                if (feature == (enUniFeature)515 && state > enUniFeatureState.Auto)
                    return; // the LUT's two actions run at once and leave its state as it was
                if (feature == enUniFeature.uniAutoExposure && state == enUniFeatureState.OnePush)
                {
                    Feature exposure = features[enUniFeature.uniExposure];
                    exposure.Value = Math.Min(exposure.Max, Math.Max(exposure.Min, f.Value * 40u));
                    state = enUniFeatureState.Manual;
                }
                f.Status = state;
            }
        }

        public int HueMin { get { CheckOpen(); return -180; } }

        public int HueMax { get { CheckOpen(); return 180; } }

        public int HueValue
        {
            get { lock (sync) { GetFeature(enUniFeature.FID_HueIsSupported, false); return hueValue; } }
            set
            {
                lock (sync)
                {
                    GetFeature(enUniFeature.FID_HueIsSupported, true);
                    if (value < -180 || value > 180)
                        throw Error(UniControlException.InvalidParameter);
                    hueValue = value;
                }
            }
        }

        private void AddFeature(enUniFeature id, uint min, uint max, uint value, enUniFeatureState status, params enUniFeatureState[] states)
        {
            Feature f = new Feature();
            f.Min = min; f.Max = max; f.Value = value; f.Status = status; f.States = states;
            features[id] = f;
        }

        private Feature GetFeature(enUniFeature id, bool write)
        {
            CheckOpen(write);
            Feature f;
            if (!features.TryGetValue(id, out f))
                throw Error(UniControlException.NotSupported);
            switch (id)
            {
                case enUniFeature.ROIX: f.Value = aoi.Left; f.Max = mode.Width - aoi.Width; break;
                case enUniFeature.ROIY: f.Value = aoi.Top; f.Max = mode.Height - aoi.Height; break;
                case enUniFeature.ROIWIDTH: f.Value = aoi.Width; f.Min = UnitSize; f.Max = mode.Width; break;
                case enUniFeature.ROIHEIGHT: f.Value = aoi.Height; f.Min = 2; f.Max = mode.Height; break;
            }
            return f;
        }

        #endregion

        #region Registers

        public uint GetRegister(uint address)
        {
            lock (sync)
            {
                CheckAddress(address, false);
                uint value;
                registers.TryGetValue(address, out value);
                return value;
            }
        }

        public void SetRegister(uint address, uint value)
        {
            lock (sync)
            {
                CheckAddress(address, true);
                registers[address] = value;
            }
        }

        public void ReadBlock(uint address, uint[] data)
        {
            lock (sync)
            {
                CheckAddress(address, false);
                if (data == null)
                    throw Error(UniControlException.InvalidParameter);
                for (uint i = 0; i < data.Length; i++)
                {
                    uint value;
                    registers.TryGetValue(address + i * 4, out value);
                    data[i] = value;
                }
            }
        }

        public void WriteBlock(uint address, uint[] data)
        {
            lock (sync)
            {
                CheckAddress(address, true);
                if (data == null)
                    throw Error(UniControlException.InvalidParameter);
                for (uint i = 0; i < data.Length; i++)
                    registers[address + i * 4] = data[i];
            }
        }

        private void CheckAddress(uint address, bool write)
        {
            CheckOpen(write);
            if ((address & 3u) != 0)
                throw Error(UniControlException.InvalidParameter);
        }

        /// <summary>The bus standard's free format registers of the current mode: position, size, packet size.</summary>
        private void WriteFormatRegisters()
        {
            uint block = 0xF0F08000u + mode.Mode * 0x1000u;
            registers[block + 0x00] = (mode.Width << 16) | mode.Height;
            registers[block + 0x04] = (UnitSize << 16) | 2u;
            registers[block + 0x08] = (aoi.Left << 16) | aoi.Top;
            registers[block + 0x0C] = (aoi.Width << 16) | aoi.Height;
            registers[block + 0x10] = (uint)mode.ColorCode;
            registers[block + 0x44] = (bytesPerPacket << 16) | RecommendedBytesPerPacket();
        }

        #endregion

        #region Geometry and bandwidth

        public uint MaxImageWidth { get { CheckOpen(); return record.Sizes[0][0]; } }

        public uint MaxImageHeight { get { CheckOpen(); return record.Sizes[0][1]; } }

        public uint MaxImageDepth
        {
            get
            {
                CheckOpen();
                uint depth = 8;
                foreach (enUniColorCode code in record.Codes)
                    depth = Math.Max(depth, PixelLayout.Depth(code));
                return depth;
            }
        }

        public uint CurImageWidth { get { CheckOpen(); return aoi.Width; } }

        public uint CurImageHeight { get { CheckOpen(); return aoi.Height; } }

        public enUniColorCode CurColorCodeEn { get { CheckOpen(); return mode.ColorCode; } }

        public uint CurColorCode { get { CheckOpen(); return (uint)mode.ColorCode; } }

        public enUniBayerPattern BayerPattern { get { CheckOpen(); return record.Bayer; } }

        public enUniEndianness ImageEndianness { get { CheckOpen(); return enUniEndianness.enUEN_Intel; } }

        public enUniAlignment ImageAlignment { get { CheckOpen(); return enUniAlignment.enUAL_LSB; } }

        public enUniDCamFormat CurDcamFormat { get { CheckOpen(); return (enUniDCamFormat)format; } }

        public enUniDCamMode CurDcamMode { get { CheckOpen(); return (enUniDCamMode)mode.Mode; } }

        public FreeMode CurFreeMode { get { CheckOpen(); return Copy(mode); } }

        public FreeMode[] FreeModes
        {
            get
            {
                CheckOpen();
                FreeMode[] list = new FreeMode[freeModes.Count];
                for (int i = 0; i < list.Length; i++)
                    list[i] = Copy(freeModes[i]);
                return list;
            }
        }

        public uint FreeUnitPosH { get { CheckOpen(); return UnitSize; } }

        public uint FreeUnitPosV { get { CheckOpen(); return 2u; } }

        public uint FreeUnitSizeH { get { CheckOpen(); return UnitSize; } }

        public uint FreeUnitSizeV { get { CheckOpen(); return 2u; } }

        /// <summary>Width of the current free mode, the room the AOI moves in.</summary>
        public uint FreeWidth { get { CheckOpen(); return mode.Width; } }

        public AOI Aoi
        {
            get { CheckOpen(); return new AOI(aoi.Left, aoi.Top, aoi.Width, aoi.Height); }
            set { lock (sync) { CheckOpen(true); SetAoi(value); } }
        }

        /// <summary>Moves the AOI; the position is rounded down to the unit and returned.</summary>
        public void SetAOIPosition(ref uint posX, ref uint posY)
        {
            lock (sync)
            {
                CheckOpen(true);
                SetAoi(new AOI(posX, posY, aoi.Width, aoi.Height));
                posX = aoi.Left;
                posY = aoi.Top;
            }
        }

        /// <summary>Selects a free mode whole (full size, at the top left).</summary>
        public void PrepareFreeGrab(FreeMode freeMode)
        {
            if (freeMode == null)
                throw Error(UniControlException.InvalidParameter);
            uint m = freeMode.Mode, w = freeMode.Width, h = freeMode.Height, size = 0, x = 0, y = 0, recommended = 0;
            enUniColorCode code = freeMode.ColorCode;
            PrepareFreeGrab(ref m, ref code, ref w, ref h, ref size, ref x, ref y, ref recommended);
        }

        /// <summary>
        /// Selects mode, color code, size and position, and the bytes per packet (0 or below the
        /// unit: the recommended size; uint.MaxValue: keep the current one). Every value comes back
        /// as it was taken, and the recommended bytes per packet in the last one. Opened read-only,
        /// only the current mode, size and position are accepted.
        /// </summary>
        public void PrepareFreeGrab(ref uint freeMode, ref enUniColorCode colorCode, ref uint width, ref uint height,
            ref uint dataSize, ref uint posX, ref uint posY, ref uint proposedDataSize)
        {
            lock (sync)
            {
                CheckOpen();
                CheckIdle();
                if (readOnly && (freeMode != mode.Mode || colorCode != mode.ColorCode || width != aoi.Width
                    || height != aoi.Height || posX != aoi.Left || posY != aoi.Top))
                    throw Error(UniControlException.AccessDenied);
                FreeMode found = null;
                foreach (FreeMode m in freeModes)
                {
                    if (m.Mode == freeMode && m.ColorCode == colorCode)
                        found = m;
                }
                if (found == null)
                    throw Error(UniControlException.InvalidParameter);
                mode = found;
                format = 7;
                SetAoi(new AOI(posX, posY, width, height));
                uint recommended = RecommendedBytesPerPacket();
                uint capacity = BusCapacity();
                if (dataSize != uint.MaxValue)
                    bytesPerPacket = dataSize < UnitSize ? recommended : Math.Min(capacity, dataSize / UnitSize * UnitSize);
                WriteFormatRegisters();
                width = aoi.Width;
                height = aoi.Height;
                posX = aoi.Left;
                posY = aoi.Top;
                dataSize = bytesPerPacket;
                proposedDataSize = recommended;
            }
        }

        public enUniDataBitRate DataBitRate
        {
            get { CheckOpen(); return dataBitRate; }
            set
            {
                lock (sync)
                {
                    CheckOpen(true);
                    CheckIdle();
                    if (value < enUniDataBitRate.S100 || value > enUniDataBitRate.S800
                        || (record.Interface != enUniInterfaceType.Ethernet && value > DataBitRateMax))
                        throw Error(UniControlException.InvalidParameter);
                    dataBitRate = value;
                    bytesPerPacket = Math.Min(bytesPerPacket, BusCapacity());
                    WriteFormatRegisters();
                }
            }
        }

        /// <summary>FireWire: the fastest speed step; Ethernet: the link's rate.</summary>
        public enUniDataBitRate DataBitRateMax
        {
            get
            {
                CheckOpen();
                return record.Interface == enUniInterfaceType.Ethernet ? enUniDataBitRate.Ethernet1000M : enUniDataBitRate.S800;
            }
        }

        /// <summary>Bytes per packet still free on this camera's bus (its own share counts as free).</summary>
        public uint FreeBandwidth
        {
            get
            {
                CheckOpen();
                uint used = BusLoad(false);
                uint capacity = BusCapacity();
                return used >= capacity ? 0u : capacity - used;
            }
        }

        /// <summary>Bytes per packet all grabbing cameras on this bus use.</summary>
        public uint CurrentBusLoad { get { CheckOpen(); return BusLoad(true); } }

        /// <summary>Bytes a packet at the data bit rate, which the program also reads on Ethernet.</summary>
        private uint BusCapacity()
        {
            return 1024u << (int)dataBitRate;
        }

        private uint BusLoad(bool includeSelf)
        {
            uint sum = 0;
            foreach (UniCamera other in UniControl.GetCameras())
            {
                if ((includeSelf || other != this) && other.record.Interface == record.Interface
                    && other.record.Card == record.Card && other.grabbing)
                    sum += other.bytesPerPacket;
            }
            return sum;
        }

        /// <summary>Packet size for 30 frames a second at 8000 packets a second, within the bus.</summary>
        private uint RecommendedBytesPerPacket()
        {
            ulong frameBytes = FrameBytes();
            ulong perPacket = (frameBytes * 30 + 7999) / 8000;
            perPacket = (perPacket + UnitSize - 1) / UnitSize * UnitSize;
            return (uint)Math.Max(UnitSize, Math.Min(BusCapacity(), perPacket));
        }

        private ulong FrameBytes()
        {
            return ((ulong)aoi.Width * aoi.Height * PixelLayout.BitsPerPixel(mode.ColorCode) + 7) / 8;
        }

        /// <summary>Fits an AOI into the current mode on the unit grid.</summary>
        private void SetAoi(AOI value)
        {
            if (value == null)
                throw Error(UniControlException.InvalidParameter);
            uint w = Math.Min(mode.Width, Math.Max(UnitSize, value.Width / UnitSize * UnitSize));
            uint h = Math.Min(mode.Height, Math.Max(2u, value.Height / 2 * 2));
            uint x = Math.Min(mode.Width - w, value.Left / UnitSize * UnitSize);
            uint y = Math.Min(mode.Height - h, value.Top / 2 * 2);
            aoi = new AOI(x, y, w, h);
            bytesPerPacket = Math.Min(bytesPerPacket, BusCapacity());
            WriteFormatRegisters();
        }

        private static FreeMode Copy(FreeMode m)
        {
            FreeMode copy = new FreeMode(m.Mode, m.ColorCode, m.Width, m.Height);
            copy.HorizontalDecimation = m.HorizontalDecimation;
            copy.VerticalDecimation = m.VerticalDecimation;
            copy.IsVirtual = m.IsVirtual;
            return copy;
        }

        #endregion

        #region Trigger, pins and LUT

        public TriggerCtrlInfo Trigger
        {
            get
            {
                CheckOpen();
                TriggerCtrlInfo copy = new TriggerCtrlInfo();
                copy.Active = trigger.Active; copy.Mode = trigger.Mode; copy.Invert = trigger.Invert;
                return copy;
            }
            set
            {
                CheckOpen(true);
                if (value == null || value.Mode > 15)
                    throw Error(UniControlException.InvalidParameter);
                trigger = new TriggerCtrlInfo();
                trigger.Active = value.Active; trigger.Mode = value.Mode; trigger.Invert = value.Invert;
            }
        }

        public PinList<InputCtrlInfo> InputPin { get { return new PinList<InputCtrlInfo>(this, inputs, CopyInput); } }

        public PinList<OutputCtrlInfo> OutputPin { get { return new PinList<OutputCtrlInfo>(this, outputs, CopyOutput); } }

        private static InputCtrlInfo CopyInput(InputCtrlInfo i)
        {
            InputCtrlInfo copy = new InputCtrlInfo();
            copy.InputMode = i.InputMode; copy.Polarity = i.Polarity;
            return copy;
        }

        private static OutputCtrlInfo CopyOutput(OutputCtrlInfo o)
        {
            OutputCtrlInfo copy = new OutputCtrlInfo();
            copy.OutputMode = o.OutputMode; copy.Polarity = o.Polarity; copy.State = o.State;
            return copy;
        }

        /// <summary>A camera's input or output pins; what is set through the indexer is kept.</summary>
        public sealed class PinList<T> where T : class
        {
            private readonly UniCamera camera;
            private readonly T[] pins;
            private readonly Func<T, T> copy;

            internal PinList(UniCamera camera, T[] pins, Func<T, T> copy)
            {
                this.camera = camera; this.pins = pins; this.copy = copy;
            }

            public int Count { get { camera.CheckOpen(); return pins.Length; } }

            public T this[int index]
            {
                get { camera.CheckOpen(); CheckIndex(index); return copy(pins[index]); }
                set
                {
                    camera.CheckOpen(true);
                    CheckIndex(index);
                    if (value == null)
                        throw camera.Error(UniControlException.InvalidParameter);
                    pins[index] = copy(value);
                }
            }

            private void CheckIndex(int index)
            {
                if (index < 0 || index >= pins.Length)
                    throw camera.Error(UniControlException.InvalidParameter);
            }
        }

        /// <summary>
        /// Every simulated camera reports a LUT here; the SDK reports whether the connected camera
        /// has one.
        /// </summary>
        public bool HasLut { get { CheckOpen(); return true; } }

        public uint LutCount { get { CheckOpen(); return LutTables; } }

        public uint LutValueCount { get { CheckOpen(); return LutEntries; } }

        public uint LutMaxValue { get { CheckOpen(); return LutEntries - 1; } }

        /// <summary>Whether the LUT feature is on; images pass through the current LUT while it is.</summary>
        public bool LutActivated
        {
            get { lock (sync) { return GetFeature((enUniFeature)515, false).Status == enUniFeatureState.On; } }
            set { SetFeatureStatus((enUniFeature)515, value ? enUniFeatureState.On : enUniFeatureState.Off); }
        }

        /// <summary>The LUT in use; the same number as the LUT feature's value.</summary>
        public uint LutCurPos
        {
            get { lock (sync) { return GetFeature((enUniFeature)515, false).Value; } }
            set { SetFeatureValue((enUniFeature)515, value); }
        }

        /// <summary>
        /// Loads LUT number lutIndex from a CSV file: one entry a line, the value taken from the
        /// given column (0 first). It must hold LutValueCount values within LutMaxValue.
        /// </summary>
        public void LutLoadFromCSV(string fileName, uint lutIndex, uint column)
        {
            lock (sync)
            {
                CheckOpen(true);
                if (lutIndex >= LutTables)
                    throw Error(UniControlException.InvalidParameter);
                List<uint> values = new List<uint>();
                try
                {
                    foreach (string line in File.ReadAllLines(fileName))
                    {
                        if (line.Trim().Length == 0)
                            continue;
                        string[] cells = line.Split(new char[] { ',', ';', '\t' });
                        uint value;
                        if (column >= cells.Length || !uint.TryParse(cells[column].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                        {
                            if (values.Count == 0)
                                continue; // a header line
                            throw Error(UniControlException.InvalidParameter);
                        }
                        values.Add(value);
                    }
                }
                catch (IOException)
                {
                    throw Error(UniControlException.FileError);
                }
                catch (UnauthorizedAccessException)
                {
                    throw Error(UniControlException.FileError);
                }
                if (values.Count != LutEntries || values.Exists(v => v > LutEntries - 1))
                    throw Error(UniControlException.InvalidParameter);
                luts[lutIndex] = values.ToArray();
            }
        }

        #endregion

        #region Grabbing

        /// <summary>Starts grabbing until GrabStop.</summary>
        public void GrabStart(uint timeout)
        {
            StartGrabbing(0);
        }

        /// <summary>Ends grabbing; frames not yet fetched are discarded.</summary>
        public void GrabStop(enUniStopOption option)
        {
            lock (sync)
            {
                CheckOpen();
                StopGrabbing();
            }
        }

        /// <summary>Grabs the given number of frames.</summary>
        public void MultiShotStart(uint count)
        {
            if (count == 0)
                throw Error(UniControlException.InvalidParameter);
            StartGrabbing(count);
        }

        public void MultiShotStop()
        {
            GrabStop(enUniStopOption.UNINDOO_IMAGE_QUEUE);
        }

        /// <summary>
        /// Fills the caller's buffer with the oldest announced frame: a test pattern moving from
        /// frame to frame, in the current color code and AOI, rows unpadded, through the LUT while
        /// it is on. Waits up to
        /// timeoutMs for a frame. size returns the bytes written.
        /// </summary>
        public void GetNativeImageEx(byte[] buffer, UniTransportFormatInfo formatInfo, ref uint size, uint timeoutMs)
        {
            long frame;
            FreeMode m;
            AOI area;
            uint[] lut;
            lock (sync)
            {
                CheckOpen();
                if (buffer == null)
                    throw Error(UniControlException.InvalidParameter);
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                while (pending.Count == 0)
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !isOpen)
                        throw Error(UniControlException.Timeout);
                    Monitor.Wait(sync, left);
                }
                m = mode;
                area = aoi;
                Feature lutFeature = features[(enUniFeature)515];
                lut = lutFeature.Status == enUniFeatureState.On ? luts[lutFeature.Value] : null;
                if ((ulong)buffer.Length < FrameBytes())
                    throw Error(UniControlException.InvalidParameter);
                frame = pending.Dequeue();
                framesDelivered++;
            }
            // The image is a generated pattern in this stub; with the SDK it is the frame the
            // camera sent.
            size = PixelLayout.Render(buffer, m, area, record.Bayer, frame, lut, LutEntries - 1);
            if (formatInfo != null)
            {
                formatInfo.ColorCode = m.ColorCode;
                formatInfo.BitDepth = PixelLayout.Depth(m.ColorCode);
                formatInfo.Alignment = enUniAlignment.enUAL_LSB;
                formatInfo.Endianness = enUniEndianness.enUEN_Intel;
                formatInfo.BayerPattern = record.Bayer;
            }
        }

        public ulong ReceivedPackets { get { CheckOpen(); return receivedPackets; } }

        /// <summary>The simulated bus loses no packets, so none is ever sent again.</summary>
        public ulong PacketResendRequests { get { CheckOpen(); return 0; } }

        public ulong PacketResendReceived { get { CheckOpen(); return 0; } }

        private void StartGrabbing(uint count)
        {
            lock (sync)
            {
                CheckOpen();
                if (grabbing)
                    throw Error(UniControlException.InvalidState);
                grabbing = true;
                pending.Clear();
                int gen = ++generation;
                Thread thread = new Thread(() => GrabLoop(gen, count));
                thread.IsBackground = true;
                thread.Name = "Camera " + record.Serial;
                thread.Start();
            }
        }

        private void StopGrabbing()
        {
            grabbing = false;
            generation++;
            pending.Clear();
            Monitor.PulseAll(sync);
        }

        /// <summary>Announces frames at the rate the exposure and the packet size allow.</summary>
        private void GrabLoop(int gen, uint count)
        {
            for (uint shot = 0; count == 0 || shot < count; shot++)
            {
                bool dropped = false;
                lock (sync)
                {
                    if (gen != generation)
                        return;
                    // Frames are made up on a timer in this stub, paced by exposure and packet
                    // size; the SDK announces frames as the camera delivers them.
                    Monitor.Wait(sync, FrameInterval());
                    if (gen != generation)
                        return;
                    if (pending.Count >= QueueDepth)
                    {
                        pending.Dequeue();
                        framesDropped++;
                        dropped = true;
                    }
                    pending.Enqueue(nextFrame++);
                    receivedPackets += (FrameBytes() + bytesPerPacket - 1) / bytesPerPacket;
                    Monitor.PulseAll(sync);
                }
                try
                {
                    FrameDroppedHandler droppedHandler = OnFrameDropped;
                    if (dropped && droppedHandler != null)
                        droppedHandler();
                    FrameReadyHandler readyHandler = OnFrameReady;
                    if (readyHandler != null)
                        readyHandler();
                }
                catch (Exception ex)
                {
                    // A device callback thread has nobody to report to but the trace.
                    Trace.WriteLine("Camera " + record.Serial + ": frame handler failed: " + ex);
                }
            }
            lock (sync)
            {
                if (gen == generation)
                    grabbing = false;
            }
        }

        private int FrameInterval()
        {
            double exposureMs = features[enUniFeature.uniExposure].Value / 1000.0;
            double transferMs = FrameBytes() * 1000.0 / (bytesPerPacket * 8000.0);
            return (int)Math.Min(1000.0, Math.Max(1000.0 / 60.0, Math.Max(exposureMs, transferMs)));
        }

        #endregion

        #region Settings and profiles

        /// <summary>
        /// Writes the feature values and states, the free mode and the AOI to an XML file. With
        /// ONLY_SELECTED_FEATURES the file belongs to this camera; else to every one of its model.
        /// </summary>
        public void SaveSettings(string fileName, enUniSaveSettingsMode mode)
        {
            lock (sync)
            {
                CheckOpen();
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("CameraSettings");
                root.SetAttribute("model", record.Model);
                if (mode == enUniSaveSettingsMode.ONLY_SELECTED_FEATURES)
                    root.SetAttribute("serial", record.Serial.ToString(CultureInfo.InvariantCulture));
                doc.AppendChild(root);
                XmlElement geometry = doc.CreateElement("FreeMode");
                geometry.SetAttribute("mode", this.mode.Mode.ToString(CultureInfo.InvariantCulture));
                geometry.SetAttribute("colorCode", this.mode.ColorCode.ToString());
                geometry.SetAttribute("aoi", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", aoi.Left, aoi.Top, aoi.Width, aoi.Height));
                root.AppendChild(geometry);
                foreach (KeyValuePair<enUniFeature, uint[]> pair in SnapshotFeatures())
                {
                    XmlElement feature = doc.CreateElement("Feature");
                    feature.SetAttribute("id", ((int)pair.Key).ToString(CultureInfo.InvariantCulture));
                    feature.SetAttribute("value", pair.Value[0].ToString(CultureInfo.InvariantCulture));
                    feature.SetAttribute("status", pair.Value[1].ToString(CultureInfo.InvariantCulture));
                    root.AppendChild(feature);
                }
                try
                {
                    doc.Save(fileName);
                }
                catch (Exception ex)
                {
                    if (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                        throw Error(UniControlException.FileError);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads a file SaveSettings wrote (other elements in it are left alone); a different free
        /// mode or AOI is only taken while not grabbing.
        /// </summary>
        public void LoadSettings(string fileName, enUniSaveSettingsMode mode)
        {
            lock (sync)
            {
                CheckOpen(true);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(fileName);
                }
                catch (Exception ex)
                {
                    if (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException || ex is ArgumentException)
                        throw Error(UniControlException.FileError);
                    throw;
                }
                XmlElement root = doc.DocumentElement;
                if (root == null || root.Name != "CameraSettings" || root.GetAttribute("model") != record.Model
                    || (mode == enUniSaveSettingsMode.ONLY_SELECTED_FEATURES
                        && root.GetAttribute("serial") != record.Serial.ToString(CultureInfo.InvariantCulture)))
                    throw Error(UniControlException.InvalidParameter);
                XmlElement geometry = root["FreeMode"];
                if (geometry != null)
                {
                    uint m = uint.Parse(geometry.GetAttribute("mode"), CultureInfo.InvariantCulture);
                    enUniColorCode code = (enUniColorCode)Enum.Parse(typeof(enUniColorCode), geometry.GetAttribute("colorCode"));
                    string[] a = geometry.GetAttribute("aoi").Split(',');
                    uint w = uint.Parse(a[2]), h = uint.Parse(a[3]), x = uint.Parse(a[0]), y = uint.Parse(a[1]);
                    uint size = uint.MaxValue, recommended = 0;
                    if (m != this.mode.Mode || code != this.mode.ColorCode || w != aoi.Width || h != aoi.Height || x != aoi.Left || y != aoi.Top)
                        PrepareFreeGrab(ref m, ref code, ref w, ref h, ref size, ref x, ref y, ref recommended);
                }
                Dictionary<enUniFeature, uint[]> values = new Dictionary<enUniFeature, uint[]>();
                foreach (XmlNode node in root.SelectNodes("Feature"))
                {
                    XmlElement e = (XmlElement)node;
                    values[(enUniFeature)int.Parse(e.GetAttribute("id"), CultureInfo.InvariantCulture)] = new uint[] {
                        uint.Parse(e.GetAttribute("value"), CultureInfo.InvariantCulture),
                        uint.Parse(e.GetAttribute("status"), CultureInfo.InvariantCulture) };
                }
                RestoreFeatures(values);
            }
        }

        /// <summary>Profile 0 holds the values the camera started with; 1 to UserProfile_Count are the user's.</summary>
        public uint UserProfile_Count { get { CheckOpen(); return ProfileCount; } }

        public uint UserProfile_Current { get { CheckOpen(); return currentProfile; } }

        /// <summary>0, or the return code of the last profile call that failed.</summary>
        public uint UserProfile_ErrorStatus { get { CheckOpen(); return profileError; } }

        public void UserProfile_Save(uint profile)
        {
            lock (sync)
            {
                CheckOpen(true);
                if (profile == 0 || profile > ProfileCount)
                {
                    profileError = UniControlException.InvalidParameter;
                    throw Error(profileError);
                }
                profiles[profile] = SnapshotFeatures();
                currentProfile = profile;
                profileError = 0;
            }
        }

        public void UserProfile_Load(uint profile)
        {
            lock (sync)
            {
                CheckOpen(true);
                LoadProfile(profile);
            }
        }

        private void LoadProfile(uint profile)
        {
            Dictionary<enUniFeature, uint[]> values;
            if (!profiles.TryGetValue(profile, out values))
            {
                profileError = UniControlException.InvalidParameter;
                throw Error(profileError);
            }
            RestoreFeatures(values);
            features[enUniFeature.USER_SETS_AND_PROFILES].Value = profile;
            currentProfile = profile;
            profileError = 0;
        }

        /// <summary>Value and state of every feature a user sets (not the AOI or profile ones).</summary>
        private Dictionary<enUniFeature, uint[]> SnapshotFeatures()
        {
            Dictionary<enUniFeature, uint[]> values = new Dictionary<enUniFeature, uint[]>();
            foreach (KeyValuePair<enUniFeature, Feature> pair in features)
            {
                if (IsStored(pair.Key, pair.Value))
                    values[pair.Key] = new uint[] { pair.Value.Value, (uint)pair.Value.Status };
            }
            return values;
        }

        private void RestoreFeatures(Dictionary<enUniFeature, uint[]> values)
        {
            foreach (KeyValuePair<enUniFeature, uint[]> pair in values)
            {
                Feature f;
                if (features.TryGetValue(pair.Key, out f) && IsStored(pair.Key, f)
                    && pair.Value[0] >= f.Min && pair.Value[0] <= f.Max
                    && Array.IndexOf(f.States, (enUniFeatureState)pair.Value[1]) >= 0)
                {
                    f.Value = pair.Value[0];
                    f.Status = (enUniFeatureState)pair.Value[1];
                }
            }
        }

        private static bool IsStored(enUniFeature id, Feature f)
        {
            return f.Status != enUniFeatureState.ReadOnly && id != enUniFeature.USER_SETS_AND_PROFILES
                && (id < enUniFeature.ROIX || id > enUniFeature.ROIHEIGHT);
        }

        #endregion

        #region Checks

        private void CheckOpen()
        {
            CheckOpen(false);
        }

        private void CheckOpen(bool write)
        {
            if (!isOpen)
                throw Error(IsReachable ? UniControlException.NotReady : UniControlException.NotReachable);
            if (write && readOnly)
                throw Error(UniControlException.AccessDenied);
        }

        private void CheckIdle()
        {
            if (grabbing)
                throw Error(UniControlException.InvalidState);
        }

        private UniControlException Error(uint code)
        {
            return new UniControlException(record.Serial, code);
        }

        private static bool IsColorCode(enUniColorCode code)
        {
            return PixelLayout.Channels(code) > 1;
        }

        #endregion
    }
}
