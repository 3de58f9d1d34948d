// Stand-in for the camera SDK's bus (outside code and a device): the cameras are simulated. They
// are read from a plain text file, named by the environment variable JALVANEX_CAMERAS (default:
// stubs/cameras.txt beside the build, see FindCameraFile). One camera a line, key=value fields:
//   serial=10001 model=SIM-F046B interface=FireWire card=0 reachable=yes external=no
//   sizes=780x582,390x291 codes=enUCC_Mono8,enUCC_Mono16 bayer=UNDEFINED
//   mac=00:11:22:33:44:55 ip=127.0.0.2/255.0.0.0/0.0.0.0 ipmode=PersistentIP
// The first size is the sensor; each further size is a decimated free mode. When the file
// changes while the program runs, OnNodeListChanged is raised (plugging a camera in and out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using AlliedVisionTech.UniFoundationNet;

namespace AlliedVisionTech.UniControlNet
{
    /// <summary>Thrown by every failing call, with the camera's serial number and a return code.</summary>
    public class UniControlException : Exception
    {
        public const uint InvalidParameter = 0x88000003u;
        public const uint NotSupported = 0x88000004u;
        public const uint AccessDenied = 0x88000005u;
        public const uint NotReady = 0x88000010u;
        public const uint NotReachable = 0x88000011u;
        public const uint Timeout = 0x88000012u;
        public const uint InvalidState = 0x88000013u;
        public const uint FileError = 0x88000014u;

        private readonly uint cameraId;
        private readonly uint returnCode;

        public UniControlException() : this(0u, InvalidState)
        {
        }

        public UniControlException(uint cameraId, uint returnCode)
            : this(cameraId, returnCode, "Camera " + cameraId + ": error 0x" + returnCode.ToString("X8"))
        {
        }

        internal UniControlException(uint cameraId, uint returnCode, string message) : base(message)
        {
            this.cameraId = cameraId;
            this.returnCode = returnCode;
        }

        public uint CameraId { get { return cameraId; } }

        public uint ReturnCode { get { return returnCode; } }
    }

    /// <summary>The bus: lists the simulated cameras and keeps their IP configurations.</summary>
    public static class UniControl
    {
        public delegate void OnNodelistChangeHandler();

        public static event OnNodelistChangeHandler OnNodeListChanged;

        private static readonly object sync = new object();
        private static readonly Dictionary<uint, UniCamera> cameras = new Dictionary<uint, UniCamera>();
        private static readonly Dictionary<uint, IPConfigurationInfo> ipConfigs = new Dictionary<uint, IPConfigurationInfo>();
        private static FileSystemWatcher watcher;
        private static bool initialized;
        private static bool detectExternallyControlled;

        /// <summary>Packed version 1.2.0.0 (one byte each).</summary>
        public static uint Version { get { return 0x01020000u; } }

        public static bool ListAllCameras { get; set; }

        public static bool DetectExternallyControlledCameras
        {
            get { return detectExternallyControlled; }
            set { detectExternallyControlled = value; }
        }

        /// <summary>Reads the camera file and starts watching it.</summary>
        public static void Init()
        {
            lock (sync)
            {
                if (initialized)
                    return;
                initialized = true;
                Reload();
                string path = FindCameraFile();
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (Directory.Exists(dir))
                {
                    watcher = new FileSystemWatcher(dir, Path.GetFileName(path));
                    watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
                    watcher.Changed += OnFileChanged;
                    watcher.Created += OnFileChanged;
                    watcher.Deleted += OnFileChanged;
                    watcher.Renamed += OnFileChanged;
                    watcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>Stops watching and closes every camera.</summary>
        public static void Release()
        {
            lock (sync)
            {
                if (watcher != null)
                {
                    watcher.Dispose();
                    watcher = null;
                }
                foreach (UniCamera camera in cameras.Values)
                    camera.Detach();
                cameras.Clear();
                initialized = false;
            }
        }

        /// <summary>
        /// The cameras on the bus: reachable ones, and with ListAllCameras also the unreachable
        /// ones. The same serial number gives the same object for as long as it stays listed.
        /// </summary>
        public static UniCamera[] GetCameras()
        {
            lock (sync)
            {
                if (!initialized)
                    Reload();
                List<UniCamera> list = new List<UniCamera>();
                foreach (UniCamera camera in cameras.Values)
                {
                    if (camera.IsReachable || ListAllCameras)
                        list.Add(camera);
                }
                return list.ToArray();
            }
        }

        public static IPConfigurationInfo GetIPConfiguration(uint serialNumber)
        {
            lock (sync)
            {
                IPConfigurationInfo config = FindIPConfiguration(serialNumber);
                IPConfigurationInfo copy = new IPConfigurationInfo();
                copy.ConfigurationMode = config.ConfigurationMode;
                copy.SupportedConfigurationModes = config.SupportedConfigurationModes;
                copy.IpAddress = config.IpAddress;
                copy.SubnetMask = config.SubnetMask;
                copy.DefaultGateway = config.DefaultGateway;
                return copy;
            }
        }

        /// <summary>
        /// Keeps a new configuration; the mode must be one the camera supports. An address not
        /// given keeps the current one.
        /// </summary>
        public static void SetIPConfiguration(uint serialNumber, IPConfigurationInfo config)
        {
            lock (sync)
            {
                IPConfigurationInfo current = FindIPConfiguration(serialNumber);
                if (config == null
                    || (config.ConfigurationMode & current.SupportedConfigurationModes) != config.ConfigurationMode
                    || config.ConfigurationMode == 0)
                {
                    throw new UniControlException(serialNumber, UniControlException.InvalidParameter);
                }
                // The new settings are kept only in this process's memory, whereas the camera SDK
                // sends an IP configuration to the camera itself. Nothing is written back to the
                // camera file, so if a camera's line in that file changes, Reload replaces these
                // settings with the ones parsed from the file.
                current.ConfigurationMode = config.ConfigurationMode;
                current.IpAddress = config.IpAddress ?? current.IpAddress;
                current.SubnetMask = config.SubnetMask ?? current.SubnetMask;
                current.DefaultGateway = config.DefaultGateway ?? current.DefaultGateway;
            }
        }

        /// <summary>Packed version of a transport module; the simulated bus has the GigE ones.</summary>
        public static uint GetModuleInfo(enUniModuleInfo module)
        {
            switch (module)
            {
                case enUniModuleInfo.enModuleType_GigE:
                case enUniModuleInfo.enModuleType_GigE_MS:
                    return Version;
                default:
                    throw new UniControlException(0u, UniControlException.NotSupported);
            }
        }

        private static IPConfigurationInfo FindIPConfiguration(uint serialNumber)
        {
            UniCamera camera;
            IPConfigurationInfo config;
            if (!cameras.TryGetValue(serialNumber, out camera) || camera.InterfaceType != enUniInterfaceType.Ethernet)
                throw new UniControlException(serialNumber, UniControlException.InvalidParameter);
            if (!camera.IsReachable || !ipConfigs.TryGetValue(serialNumber, out config))
                throw new UniControlException(serialNumber, UniControlException.NotReachable);
            return config;
        }

        /// <summary>The camera file: JALVANEX_CAMERAS, else stubs/cameras.txt above the program.</summary>
        internal static string FindCameraFile()
        {
            string path = Environment.GetEnvironmentVariable("JALVANEX_CAMERAS");
            if (!string.IsNullOrEmpty(path))
                return path;
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, Path.Combine("stubs", "cameras.txt"));
                if (File.Exists(candidate))
                    return candidate;
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cameras.txt");
        }

        private static void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            bool changed;
            lock (sync)
            {
                changed = initialized && Reload();
            }
            OnNodelistChangeHandler handler = OnNodeListChanged;
            if (changed && handler != null)
                handler();
        }

        /// <summary>Reads the file again; returns whether the list of cameras or their state changed.</summary>
        private static bool Reload()
        {
            List<CameraRecord> records;
            try
            {
                records = CameraRecord.ReadFile(FindCameraFile());
            }
            catch (IOException)
            {
                return false; // the file is being written; the next change event reads it
            }
            bool changed = false;
            HashSet<uint> seen = new HashSet<uint>();
            foreach (CameraRecord record in records)
            {
                if (!seen.Add(record.Serial))
                    continue;
                UniCamera camera;
                if (cameras.TryGetValue(record.Serial, out camera) && camera.Record.SameAs(record))
                    continue;
                if (camera != null)
                    camera.Detach();
                cameras[record.Serial] = new UniCamera(record);
                if (record.Ip != null)
                    ipConfigs[record.Serial] = record.Ip;
                changed = true;
            }
            foreach (uint serial in new List<uint>(cameras.Keys))
            {
                if (!seen.Contains(serial))
                {
                    cameras[serial].Detach();
                    cameras.Remove(serial);
                    changed = true;
                }
            }
            return changed;
        }
    }

    /// <summary>One line of the camera file.</summary>
    internal sealed class CameraRecord
    {
        internal uint Serial;
        internal string Model = "SIM-CAM";
        internal enUniInterfaceType Interface = enUniInterfaceType.FireWire;
        internal uint Card;
        internal bool Reachable = true;
        internal bool External;
        internal string Mac = string.Empty;
        internal IPConfigurationInfo Ip;
        internal List<uint[]> Sizes = new List<uint[]>();
        internal List<enUniColorCode> Codes = new List<enUniColorCode>();
        internal enUniBayerPattern Bayer = enUniBayerPattern.UNDEFINED;
        internal string Line;

        internal bool SameAs(CameraRecord other)
        {
            return Line == other.Line;
        }

        internal static List<CameraRecord> ReadFile(string path)
        {
            List<CameraRecord> list = new List<CameraRecord>();
            if (!File.Exists(path))
                return list;
            string[] lines;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader reader = new StreamReader(stream))
                lines = reader.ReadToEnd().Split('\n');
            foreach (string raw in lines)
            {
                int hash = raw.IndexOf('#');
                string line = (hash >= 0 ? raw.Substring(0, hash) : raw).Trim();
                if (line.Length > 0)
                    list.Add(Parse(line));
            }
            return list;
        }

        private static CameraRecord Parse(string line)
        {
            CameraRecord r = new CameraRecord();
            r.Line = line;
            string ipMode = "PersistentIP";
            string ip = null;
            foreach (string field in line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = field.IndexOf('=');
                if (eq <= 0)
                    throw new FormatException("Camera file: field without '=': " + field);
                string key = field.Substring(0, eq).ToLowerInvariant();
                string value = field.Substring(eq + 1);
                switch (key)
                {
                    case "serial": r.Serial = uint.Parse(value); break;
                    case "model": r.Model = value; break;
                    case "interface": r.Interface = (enUniInterfaceType)Enum.Parse(typeof(enUniInterfaceType), value, true); break;
                    case "card": r.Card = uint.Parse(value); break;
                    case "reachable": r.Reachable = IsYes(value); break;
                    case "external": r.External = IsYes(value); break;
                    case "mac": r.Mac = value; break;
                    case "ip": ip = value; break;
                    case "ipmode": ipMode = value; break;
                    case "bayer": r.Bayer = (enUniBayerPattern)Enum.Parse(typeof(enUniBayerPattern), value, true); break;
                    case "sizes":
                        foreach (string size in value.Split(','))
                        {
                            string[] wh = size.ToLowerInvariant().Split('x');
                            r.Sizes.Add(new uint[] { uint.Parse(wh[0]), uint.Parse(wh[1]) });
                        }
                        break;
                    case "codes":
                        foreach (string code in value.Split(','))
                            r.Codes.Add((enUniColorCode)Enum.Parse(typeof(enUniColorCode), code, true));
                        break;
                    default:
                        throw new FormatException("Camera file: unknown field: " + key);
                }
            }
            if (r.Sizes.Count == 0)
                r.Sizes.Add(new uint[] { 640u, 480u });
            if (r.Codes.Count == 0)
                r.Codes.Add(enUniColorCode.enUCC_Mono8);
            if (r.Interface == enUniInterfaceType.Ethernet)
            {
                string[] parts = (ip ?? "0.0.0.0/255.255.255.0/0.0.0.0").Split('/');
                r.Ip = new IPConfigurationInfo();
                r.Ip.IpAddress = IPAddress.Parse(parts[0]);
                r.Ip.SubnetMask = IPAddress.Parse(parts.Length > 1 ? parts[1] : "255.255.255.0");
                r.Ip.DefaultGateway = IPAddress.Parse(parts.Length > 2 ? parts[2] : "0.0.0.0");
                r.Ip.ConfigurationMode = (enUniIPConfigurationMode)Enum.Parse(typeof(enUniIPConfigurationMode), ipMode, true);
                r.Ip.SupportedConfigurationModes = enUniIPConfigurationMode.PersistentIP | enUniIPConfigurationMode.DHCP | enUniIPConfigurationMode.StaticIP;
            }
            return r;
        }

        private static bool IsYes(string value)
        {
            return value == "1" || value.Equals("yes", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
