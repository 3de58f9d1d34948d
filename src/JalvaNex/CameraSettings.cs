using System;
using Microsoft.Win32;
using System.Xml;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;

namespace JalvaNex
{
    /// <summary>
    /// The common configuration for controlling a camera, such as partial-scan-size, color-code or buslaod.
    /// An UniCam object stores a UniCamConfig instance in order to resume the camera's previous state.
    /// </summary>
    public sealed class CameraSettings
    {
        /// <summary>
        /// Set from the XML "AOI" entry as its integer value, or from the registry "AOI" value;
        /// defaults to E_DBM_NONE in the registry path and to 0 in the XML path.
        /// </summary>
        private BufferMode mAoi;
        private string mLoadSettingsFilename = null;
        private int mSelectedDcamMode = 0;
        private enUniBayerPattern mBayerPattern = enUniBayerPattern.EBP_UNKNOWN;
        /// <summary>
        /// Defaults here match the defaults used by LoadFromRegistry and LoadFromXml (2, 3), so an
        /// absent entry leaves the same values as a fresh instance.
        /// </summary>
        private uint mBusLoad = 2;
        private uint mExposureTime = 3;
        private uint mGrabTimeout = 1000;
        private string mLutFilePath;
        private int mLutColumnIndex;
        /// <summary>
        /// The number of frames of a multi grab; 2 is the least the pin settings page allows.
        /// </summary>
        private uint mLineCount = 2;
        /// <summary>
        /// The frame period the free-run camera computes and the bit-rate page edits.
        /// </summary>
        private uint mFramePeriod;

        internal CameraSettings()
        { 
        }

        public BufferMode GetBufferMode()
        {
            return mAoi;
        }
        internal void SetBufferMode(BufferMode value)
        {
            mAoi = value;
        }

        /// <summary>
        /// Bayer-Pattern.
        /// </summary>
        public enUniBayerPattern GetBayerPattern()
        {
            return this.mBayerPattern;
        }
        internal void SetBayerPattern(enUniBayerPattern value)
        {
            this.mBayerPattern = value;
        }

        /// <summary>
        /// Bus-Load.
        /// </summary>
        public uint GetBufferCount()
        {
            return mBusLoad;
        }
        internal void SetBufferCount(uint value)
        {
            // Only this setter enforces the lower bound of 2; the load methods assign mBusLoad
            // directly and can store 0 or 1 from registry or XML.
            if (value < 2)
            {
                throw new ArgumentOutOfRangeException("value", value, "The value must be equal or greater then 2 MB/s");
            }
            mBusLoad = value;
        }

        /// <summary>
        /// ExposureTime.
        /// </summary>
        public uint GetQueueDepth()
        {
            return mExposureTime;
        }
        internal void SetQueueDepth(uint value)
        {
            mExposureTime = value;
        }

        /// <summary>
        /// Grab-Timeout.
        /// </summary>
        public uint GetTimeoutMs()
        {
            return mGrabTimeout;
        }
        internal void SetTimeoutMs(uint value)
        {
            mGrabTimeout = value;
        }

        /// <summary>
        /// Filename for loading camera-settings.
        /// </summary>
        public string GetDescription()
        {
            return mLoadSettingsFilename;
        }
        internal void SetDescription(string value)
        {
            mLoadSettingsFilename = value;
        }

        /// <summary>
        /// Selected DCAM-Mode.
        /// </summary>
        public int GetSlotIndex()
        {
            return mSelectedDcamMode;
        }
        internal void SetSlotIndex(int value)
        {
            mSelectedDcamMode = value;
        }

        /// <summary>
        /// The CSV file and column last loaded into the camera's LUT.
        /// </summary>
        public string GetLutFilePath()
        {
            return mLutFilePath;
        }
        internal void SetLutFilePath(string value)
        {
            mLutFilePath = value;
        }
        public int GetLutColumnIndex()
        {
            return mLutColumnIndex;
        }
        internal void SetLutColumnIndex(int value)
        {
            mLutColumnIndex = value;
        }

        public uint GetFramePeriod()
        {
            return mFramePeriod;
        }
        internal void SetFramePeriod(uint value)
        {
            mFramePeriod = value;
        }
        internal void SetFrameTime(uint value)
        {
            mFramePeriod = value;
        }

        /// <summary>
        /// Frame count of a multi grab.
        /// </summary>
        public uint GetLineCount()
        {
            return mLineCount;
        }
        internal void SetLineCount(uint value)
        {
            mLineCount = value;
        }

        /// <summary>
        /// Waits up to the given time until no other thread holds these settings.
        /// </summary>
        public void WaitFree(uint timeoutMs)
        {
            if (System.Threading.Monitor.TryEnter(this, (int)timeoutMs))
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Restore all fields by the given RegistryKey
        /// </summary>
        /// <param name="key"></param>
        public void LoadFromRegistry(RegistryKey key)
        {
            // Missing values fall back to the same defaults as the field initializers;
            // mGrabTimeout is not persisted and keeps its current value.
            mBusLoad = Convert.ToUInt32(key.GetValue("BusLoad", 2));
            mExposureTime = Convert.ToUInt32(key.GetValue("ExposureTime", 3));
            mAoi = (BufferMode)key.GetValue("AOI", BufferMode.E_DBM_NONE);
            mBayerPattern = (enUniBayerPattern)key.GetValue("BayerPattern", enUniBayerPattern.EBP_UNKNOWN);
            // A missing entry yields an empty string rather than null, so after loading the
            // filename is never null.
            mLoadSettingsFilename = Convert.ToString(key.GetValue("LoadSettingsFile", string.Empty));
            mSelectedDcamMode = Convert.ToInt32(key.GetValue("SelectedDCAMMode", 0));
        }

        /// <summary>
        /// Save all field into the given RegistryKeys
        /// </summary>
        /// <param name="key"></param>
        public void SaveToRegistry(RegistryKey key)
        {
            key.SetValue("BusLoad", mBusLoad, RegistryValueKind.DWord);
            key.SetValue("ExposureTime", mExposureTime, RegistryValueKind.DWord);
            key.SetValue("AOI", mAoi, RegistryValueKind.DWord);
            key.SetValue("BayerPattern", mBayerPattern, RegistryValueKind.DWord);
            // The registry cannot store a null string value, so null is written as an empty
            // string.
            key.SetValue("LoadSettingsFile", (mLoadSettingsFilename == null) ? string.Empty : mLoadSettingsFilename, RegistryValueKind.String);
            key.SetValue("SelectedDCAMMode", mSelectedDcamMode, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Restore all fields from the given XmlElements
        /// </summary>
        /// <param name="element"></param>
        public void LoadFromXml(XmlElement element)
        {
            mBusLoad = Convert.ToUInt32(GetValue(element, "BusLoad", "2"));
            mExposureTime = Convert.ToUInt32(GetValue(element, "ExposureTime", "3"));
            // Enums are stored as their integer values, so renumbering BufferMode or
            // enUniBayerPattern members changes the meaning of saved settings.
            mAoi = (BufferMode)Convert.ToInt32(GetValue(element, "AOI", ((int)BufferMode.E_DBM_NONE).ToString()));
            mBayerPattern = (enUniBayerPattern)Convert.ToInt32(GetValue(element, "BayerPattern", ((int)enUniBayerPattern.EBP_UNKNOWN).ToString()));
            mLoadSettingsFilename = GetValue(element, "LoadSettingsFile", string.Empty);
            mSelectedDcamMode = Convert.ToInt32(GetValue(element, "SelectedDCAMMode", "0"));
        }

        /// <summary>
        /// Save all field as child nodes of the given XmlElements
        /// </summary>
        /// <param name="element"></param>
        public void SaveToXml(XmlElement element)
        {
            // SaveToXml only appends entries; saving twice into the same element leaves
            // duplicates, and GetValue then returns the first one found.
            SetValue(element, "BusLoad", mBusLoad);
            SetValue(element, "ExposureTime", mExposureTime);
            SetValue(element, "AOI", (int)mAoi);
            SetValue(element, "BayerPattern", (int)mBayerPattern);
            SetValue(element, "LoadSettingsFile", mLoadSettingsFilename);
            SetValue(element, "SelectedDCAMMode", mSelectedDcamMode);
        }

        private string GetValue(XmlElement element, string name, string defaultValue)
        {
            #region Contract

            System.Diagnostics.Debug.Assert(element != null);
            System.Diagnostics.Debug.Assert(name != null && name != string.Empty);

            #endregion

            // Only direct child elements named UniCamConfigEntry are searched; the first one whose
            // Name attribute matches wins.
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement)
                {
                    XmlElement e = node as XmlElement;

                    if (e.Name == "UniCamConfigEntry" && e.GetAttribute("Name") == name)
                    {
                        return e.InnerText;
                    }
                }
            }

            return defaultValue;
        }

        private void SetValue(XmlElement element, string name, object value)
        {
            #region Contract

            System.Diagnostics.Debug.Assert(element != null);
            System.Diagnostics.Debug.Assert(name != null && name != string.Empty);

            #endregion

            XmlElement child = element.OwnerDocument.CreateElement("UniCamConfigEntry");
            child.SetAttribute("Name", name);
            // A null value is written as empty text; for LoadSettingsFile it therefore reloads as
            // an empty string.
            child.InnerText = (value == null) ? string.Empty : value.ToString();
            element.AppendChild(child);
        }
    } // Class
} // Namespace
