#region Using Directives
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Reflection;

using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using JalvaNex;
#endregion Using Directives


//-------------------------------------------------------------------------------------------------

internal abstract class CameraBase : IDisposable
{
    #region CONSTRUCTOR and related :

    public abstract void SetAcquiring(bool acquiring);
    public abstract void ReleaseDevice();
    public abstract enUniInterfaceType GetInterfaceType();
    public abstract bool ShouldRefreshFromCamera();
    public abstract uint GetRequiredBufferSize();
    protected abstract RegisterMap CreateProfileStore();

    private AcquisitionStateHandler acquisitionStateChanged;
    private DataBitRateHandler dataBitRateChanged;
    private TriggerChangedHandler triggerChanged;
    private FrameCountHandler frameCounted;
    private SettingsChangedHandler settingsChanged;
    private StatusUpdateHandler statusUpdated;
    private RefreshHandler refreshRequested;
    private FreeModeHandler freeModeChanged;

    static protected RegistrySettings timingSettings;
    protected UniCamera camera;
    protected bool isEnabled;
    protected uint serialNumber;
    protected string infoString;
    protected string modelName;
    protected CaptureMode acquisitionState;
    protected int pendingFrames;
    protected uint lastImageSize;
    protected enUniEndianness imageEndianness;
    protected enUniAlignment imageAlignment;

    protected Size maxImageSize;
    protected uint maxImageDepth;
    protected enUniBayerPattern bayerPattern;

    protected GrabContext grabContext;
    protected DateTime lastStatusTime;
    protected DateTime lastRefreshTime;
    protected bool hasTriggerFeature;
    protected TriggerCtrlInfo triggerInfo;
    private bool isReleased;
    private RegisterMap profileStore;

    protected CameraSettings grabSettings = new CameraSettings();
    protected FrameRateCounter frameRateCounter = new FrameRateCounter();
    protected ImageBuffer imageBuffer = new ImageBuffer();
    protected string settingsFilePath = string.Empty;
    protected enUniSaveSettingsMode saveSettingsMode = enUniSaveSettingsMode.ONLY_SELECTED_FEATURES;
    protected enUniDataBitRate dataBitRate = enUniDataBitRate.UNKNOWN;
    private FrameRecorder recorder = new FrameRecorder();

    protected CameraBase(UniCamera multiCam)
    {
        Trace.WriteLine(string.Concat(GetType().Name, ResourceStrings.DecodeString(-1422659424), GetHashCode(), ResourceStrings.DecodeString(-1422659400), MethodBase.GetCurrentMethod().Name));

        if (timingSettings == null)
        {
            timingSettings = new RegistrySettings();
            timingSettings.Load();
        }
        lastStatusTime = DateTime.Now - new TimeSpan(timingSettings.GetRetryCount() * 10000u);
        lastRefreshTime = DateTime.Now - new TimeSpan(timingSettings.GetIntervalMs() * 10000u);

        camera = multiCam;

        acquisitionState = CaptureMode.Off;

        frameRateCounter.Reset();
    }


    public static string GetDataBitRateText(enUniDataBitRate rate)
    {
        string text = rate.ToString();
        if (text.Equals(ResourceStrings.DecodeString(-1422668930)))
        {
            text = ResourceStrings.DecodeString(-1422668941);
        }
        else if (rate == (enUniDataBitRate)103)
        {
            text = ResourceStrings.DecodeString(-1422668924);
        }
        else if (text.StartsWith(ResourceStrings.DecodeString(-1422668909)))
        {
            text = ResourceStrings.DecodeString(-1422668885);
        }
        return text;
    }


    #region Handlers

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddAcquisitionStateHandler(AcquisitionStateHandler handler)
    {
        acquisitionStateChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveAcquisitionStateHandler(AcquisitionStateHandler handler)
    {
        acquisitionStateChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddDataBitRateHandler(DataBitRateHandler handler)
    {
        dataBitRateChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveDataBitRateHandler(DataBitRateHandler handler)
    {
        dataBitRateChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddTriggerChangedHandler(TriggerChangedHandler handler)
    {
        triggerChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveTriggerChangedHandler(TriggerChangedHandler handler)
    {
        triggerChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddFrameCountHandler(FrameCountHandler handler)
    {
        frameCounted += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveFrameCountHandler(FrameCountHandler handler)
    {
        frameCounted -= handler;
    }

    internal void RaiseFrameCounted(uint frameCount)
    {
        if (frameCounted != null)
        {
            frameCounted(frameCount);
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddSettingsChangedHandler(SettingsChangedHandler handler)
    {
        settingsChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveSettingsChangedHandler(SettingsChangedHandler handler)
    {
        settingsChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddStatusUpdateHandler(StatusUpdateHandler handler)
    {
        statusUpdated += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveStatusUpdateHandler(StatusUpdateHandler handler)
    {
        statusUpdated -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddRefreshHandler(RefreshHandler handler)
    {
        refreshRequested += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveRefreshHandler(RefreshHandler handler)
    {
        refreshRequested -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddFreeModeHandler(FreeModeHandler handler)
    {
        freeModeChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveFreeModeHandler(FreeModeHandler handler)
    {
        freeModeChanged -= handler;
    }

    #endregion Handlers


    /// <summary>Creates a new camera instance</summary>
    internal static CameraBase CreateCamera(UniCamera multiCam)
    {
        CameraBase newCam;
        if ((multiCam.ExtraInfo & 0xC000u) == 0x4000u)
        {
            newCam = new ReadOnlyCameraSession(multiCam);
        }
        else
            newCam = new FreeRunCamera(multiCam);

        newCam.profileStore = newCam.CreateProfileStore();
        return newCam;
    }

    ~CameraBase()
    {
        Trace.WriteLine(string.Concat(GetType().Name, ResourceStrings.DecodeString(-1422659424), GetHashCode(), ResourceStrings.DecodeString(-1422659400), MethodBase.GetCurrentMethod().Name));
        Dispose2(false);
    }

    protected virtual void Dispose2(bool disposing)
    {
        Trace.WriteLine(string.Concat(GetType().Name, ResourceStrings.DecodeString(-1422659424), GetHashCode(), ResourceStrings.DecodeString(-1422659400), MethodBase.GetCurrentMethod().Name));

        if (false == isReleased)
        {
            // Release unmanaged resources. If disposing equals true, release all managed resources as well.
            if (disposing)
            {
                if (imageBuffer != null)
                {
                    imageBuffer.Dispose();
                    imageBuffer = null;
                }
                if (grabContext != null)
                {
                    grabContext.Dispose();
                    grabContext = null;
                }
            }

            try
            {
                StopGrab();
            }
            catch (UniControlException)
            {

            }
            ReleaseDevice();

            try
            {
                camera.Close();
            }
            catch (UniControlException)
            {

            }
            if (timingSettings != null)
            {
                timingSettings.Save();
            }

            isReleased = true;
        }
    }


    public void Dispose()
    {
        // Release unmanaged resources. If disposing equals true, release all managed resources as well.
        Dispose2(true);
        // Tell the GC that the Finalize process no longer needs to be run for this object.
        GC.SuppressFinalize(this);
    }

    #endregion CONSTRUCTOR and related


    #region BACKWARD_COMPATIBILITY :

    public UniCamera GetCamera()
    {
        return camera;
    }

    public void SetCamera(UniCamera value)
    {
        camera = value;
    }

    #endregion BACKWARD_COMPATIBILITY


    // Recalled, the camera id
    public uint GetSerialNumber()
    {
        return serialNumber;
    }

    public string GetDisplayName()
    {
        return modelName + ResourceStrings.DecodeString(-1422660566) + infoString + ResourceStrings.DecodeString(-1422660012);
    }

    public CameraSettings GetGrabSettings()
    {
        return grabSettings;
    }

    // Determines if the camera is in grabbing active state
    public CaptureMode GetAcquisitionState()
    {
        return acquisitionState;
    }

    private void SetAcquisitionState(CaptureMode value)
    {
        acquisitionState = value;
        if (acquisitionStateChanged != null)
        {
            acquisitionStateChanged(acquisitionState);
        }
    }
    public int GetImageWidth()
    {
        if (grabContext != null)
        {
            return grabContext.GetRegion().Width;
        }
        return (int)camera.CurImageWidth;
    }
    public int GetImageHeight()
    {
        if (grabContext != null)
        {
            return grabContext.GetRegion().Height;
        }
        return (int)camera.CurImageHeight;
    }
    public enUniColorCode GetColorCode()
    {
        if (grabContext != null)
        {
            return grabContext.GetColorCode();
        }
        return camera.CurColorCodeEn;
    }

    public void ClearImageBuffer()
    {
        imageBuffer.SwapBuffers();
    }


    public Bitmap GetBitmap()
    {
        return imageBuffer.RenderBitmap();
    }
    public Size GetImageSize()
    {
            if (imageBuffer == null)
            {
                return Size.Empty;
            }
            return imageBuffer.GetFrameSize();
    }
    public UniTransportFormatInfo GetTransportFormat()
    {
        if (imageBuffer == null)
        {
            return null;
        }
        return imageBuffer.GetFormatInfoCopy();
    }


    internal Byte[] GetImageBytes()
    {
            if (imageBuffer == null)
            {
                return null;
            }
            return imageBuffer.GetFrameDataCopy();
    }


    /// <summary>Recalled if should be necessary the custom operation result</summary>
    public object ProcessImage(ImageProcessHandler customFrmOp, object customInput)
    {
        return imageBuffer.ProcessFrame(customFrmOp, customInput);
    }

    // Recalled, the current frame count
    public uint GetLastImageSize()
    {
        return lastImageSize;
    }


    public Size GetMaxImageSize()
    {
        return maxImageSize;
    }


#region Trigger

    public TriggerCtrlInfo GetTriggerInfo()
    {
        if (ShouldRefreshFromCamera() || (triggerInfo == null))
        {
            try
            {
                triggerInfo = camera.Trigger;
                return triggerInfo;
            }
            catch (UniControlException)
            {
                triggerInfo = null;
            }
        }

        return triggerInfo;

    }
    public void SetTriggerInfo(TriggerCtrlInfo Info)
    {
        triggerInfo = Info;
        camera.Trigger = Info;

        if (triggerChanged != null)
        {
            triggerChanged(Info);
        }
    }

#endregion Trigger

#region Bandwidth

    public enUniDataBitRate GetDataBitRate()
    {
        if (ShouldRefreshFromCamera() || (dataBitRate == enUniDataBitRate.UNKNOWN))
        {
            try {
                dataBitRate = camera.DataBitRate;
            return dataBitRate;
            }
            catch (UniControlException)
            { 
            dataBitRate = enUniDataBitRate.UNKNOWN;
            }
        }

        return dataBitRate;

    }
    public void SetDataBitRate(enUniDataBitRate DataBitRate)
    {
        dataBitRate = DataBitRate;
        camera.DataBitRate = DataBitRate;

        if (dataBitRateChanged != null)
        {
            dataBitRateChanged(dataBitRate);
        }

    }

#endregion Bandwidth


#region Settings
    // Recalled, the last used settings file for (Save or Load)
    public string GetSettingsFilePath()
    {
        return settingsFilePath;
    }

    // Recalled, the last used settings file accessibility
    public enUniSaveSettingsMode GetSaveSettingsMode()
    {
        return saveSettingsMode;
    }

#endregion Settings


#region Misc

    public System.Net.NetworkInformation.PhysicalAddress GetHostMacAddress()
    {
        System.Net.NetworkInformation.PhysicalAddress retAddress = null;
        string strAddress = camera.HostMACAddress;
        if (!String.IsNullOrEmpty(strAddress))
        {
            strAddress = strAddress.Replace(":", string.Empty).ToUpper();
            retAddress = System.Net.NetworkInformation.PhysicalAddress.Parse(strAddress);
        }
        return retAddress;
    }

    public FrameRecorder GetRecorder()
    {
        return recorder;
    }


#endregion Misc


    public bool HasTriggerFeature()
    {
        return hasTriggerFeature;
    }


    public int GetFrameCount()
    {
        return frameRateCounter.GetFrameCount();

    }

    public int GetErrorCount()
    {

        return frameRateCounter.GetErrorCount();

    }



    #region Helper Functions 


    public static Rectangle ToRectangle(AOI aoi)
    {
        return new Rectangle((int)aoi.Left, (int)aoi.Top, (int)aoi.Width, (int)aoi.Height);
    }



    /// <summary>The equivalent of DCamPrepareFreeGrab</summary>
    public void StartFreeGrab(FreeMode freeModeRes, Rectangle aoi)
    {
        uint freeMode = freeModeRes.Mode;
        enUniColorCode colorCode = freeModeRes.ColorCode;
        uint szX = (uint)aoi.Width;
        uint szY = (uint)aoi.Height;
        uint dataSize = GetGrabSettings().GetQueueDepth();
        uint posX = (uint)aoi.X;
        uint posY = (uint)aoi.Y;
        uint proposedDataSize = GetGrabSettings().GetTimeoutMs();
        camera.PrepareFreeGrab(ref freeMode, ref colorCode, ref szX, ref szY, ref dataSize, ref posX, ref posY, ref proposedDataSize);
        GetGrabSettings().SetQueueDepth(dataSize);                    // Reset with size got out of preparation
        GetGrabSettings().SetTimeoutMs(proposedDataSize);                    // Reset with size got out of preparation

        enUniBayerPattern bayerPatternInPractice = grabSettings.GetBayerPattern();
        if (bayerPatternInPractice == enUniBayerPattern.UNDEFINED)
            bayerPatternInPractice = bayerPattern;

        grabContext = new GrabContext();
        grabContext.LoadFromCamera(camera);  // sets the current conditions
        grabContext.Configure(aoi.Width, aoi.Height, freeModeRes.ColorCode, grabSettings.GetBufferMode(), bayerPatternInPractice);

        if (freeModeChanged != null)
        {
            freeModeChanged(colorCode, freeMode, szX, szY, dataSize, posX, posY, proposedDataSize);

        }

    }


    public void SetAoiPosition(System.Drawing.Point origPoint)
    {
        Rectangle displayRect = imageBuffer.GetRegion();
        displayRect.Location = origPoint;
        imageBuffer.SetRegion(displayRect);

        uint posX = (uint)origPoint.X;
        uint posY = (uint)origPoint.Y;

        camera.SetAOIPosition(ref posX, ref posY);

    }

    public void SetAoi(System.Drawing.Rectangle rectangle)
    {
        AOI AOI = new AOI(rectangle);
        camera.Aoi = AOI;

        imageBuffer.SetRegion(rectangle);

    }


    #endregion Function


    /// <summary>Checks if the format is valid and then starts grabbing.</summary>
    public void StartGrab(int acqCount)
    {
        if (GetAcquisitionState() == CaptureMode.Off)
        {
            bool formatValid = true;

            // ... But some boards need color alignment (was changed to 8 pixels here)
            enUniDCamMode dcamMode = camera.CurDcamMode;
            enUniColorCode clrMode = camera.CurColorCodeEn;
            AOI AOI = camera.Aoi;
            FreeMode freeModeReq = new FreeMode((uint)dcamMode, clrMode, AOI.Width, AOI.Height);

            if (recorder.IsRecording() && AOI.Width % 8 != 0)
            {
                if (System.Windows.Forms.MessageBox.Show(
                    ResourceStrings.DecodeString(-1422668872),
                    ResourceStrings.DecodeString(-1422669249),
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // There is no 8 pixels alignment and the saving is on
                    // Calculate the new width; make sure it fit the alignment restriction though
                    uint newCntrWidth = System.Math.Max(AOI.Width / 8, (uint)1) * 8;
                    uint freeWidth = camera.FreeWidth;
                    if (AOI.Left + newCntrWidth > freeWidth)
                    {
                        AOI.Left = freeWidth - newCntrWidth;
                    }
                    AOI.Width = newCntrWidth;
                }
                else
                    formatValid = false;
            }

            // Prepare data conversion
            if (formatValid)
            {
                StartFreeGrab(freeModeReq, ToRectangle(AOI));
                enUniBayerPattern bayerPatternInPractice = grabSettings.GetBayerPattern();
                if (bayerPatternInPractice == enUniBayerPattern.UNDEFINED)
                    bayerPatternInPractice = bayerPattern;

                grabContext = new GrabContext();
                grabContext.LoadFromCamera(camera);
                grabContext.Configure(GetImageWidth(), GetImageHeight(), clrMode, grabSettings.GetBufferMode(), bayerPatternInPractice);
                imageBuffer.Configure(GetImageWidth(), GetImageHeight(), clrMode, grabSettings.GetBufferMode(), bayerPatternInPractice, camera.HasFeature(enUniFeature.ENABLE_ANALOG_CONTROLS));

                uint curSmartProposedDataSize = GetRequiredBufferSize();
                if (curSmartProposedDataSize < GetGrabSettings().GetTimeoutMs())
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        ResourceStrings.DecodeString(-1422669235),
                        ResourceStrings.DecodeString(-1422669249),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        GetGrabSettings().SetTimeoutMs(curSmartProposedDataSize);
                        StartFreeGrab(freeModeReq, ToRectangle(AOI));
                    }
                    else
                        formatValid = false;
                }


            }


            if (formatValid && recorder.IsRecording())
            {
                // Try to open the file to erase it
                while (formatValid)
                {
                    try
                    {
                        FileStream fileToCreate = File.Open(recorder.GetFilePath(), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                        fileToCreate.Close();
                    }
                    catch (System.IO.IOException ioEx)
                    {
#if TRACE
                        Trace.WriteLine(string.Concat(GetType().Name, ResourceStrings.DecodeString(-1422659424), GetHashCode(), ResourceStrings.DecodeString(-1422659400), MethodBase.GetCurrentMethod().Name,
                                            ": cannot open/truncate file - ", ioEx));
#endif
                        if (System.Windows.Forms.MessageBox.Show(
                            ResourceStrings.DecodeString(-1422669133),
                            ResourceStrings.DecodeString(-1422661570),
                            System.Windows.Forms.MessageBoxButtons.RetryCancel,
                            System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Cancel)
                            formatValid = false;
                        continue;
                    }
                    break;
                }
            }

            if (formatValid)
            {
                frameRateCounter.Reset();

                pendingFrames = acqCount;
                if (refreshRequested != null)
                {
                    refreshRequested();
                }

                try
                {
                    if (pendingFrames < 0)
                    {
                        if (recorder.IsRecording())
                        {
                            recorder.Configure(grabContext.GetColorCode(), grabContext.GetRegion().Size, grabContext.GetPixelFormat(), grabContext.GetBayerPattern(), 
                                                         camera.HasFeature(enUniFeature.ENABLE_ANALOG_CONTROLS));
                            recorder.Start();
                        }

                        SetAcquisitionState(CaptureMode.Continuous);
                        camera.GrabStart(timingSettings.GetTimeoutMs());
                    }
                    else
                    {
                        if (pendingFrames == 1)
                            SetAcquisitionState(CaptureMode.Single);
                        else
                            SetAcquisitionState(CaptureMode.Multi);


                        camera.MultiShotStart((uint)pendingFrames);
                    }
                }
                catch (UniControlException)
                {
                    SetAcquisitionState(CaptureMode.Off);
                }


            }
        }
    }


    /// <summary>Stop grabbing (continuous or multi-shot)</summary>
    public void StopGrab()
    {

        if (GetAcquisitionState() == CaptureMode.Continuous)
        {
            SetAcquisitionState(CaptureMode.Stopping);
            camera.GrabStop(enUniStopOption.UNINDOO_IMAGE_QUEUE);
            SetAcquisitionState(CaptureMode.Off);
            pendingFrames = 0;
        }
        else if ((GetAcquisitionState() == CaptureMode.Single) ||
                 (GetAcquisitionState() == CaptureMode.Multi))
        {
            SetAcquisitionState(CaptureMode.Stopping);
            camera.MultiShotStop();
            SetAcquisitionState(CaptureMode.Off);
            pendingFrames = 0;
        }
        if (recorder.IsRecording())
        {
            recorder.Stop();
        }

    }

#region Measured Values

    // Recalled, the actually measured frame grab rate per second 
    public string GetFrameRateText()
    {
        return frameRateCounter.GetStatusText();
    }

    // Recalled, the actually measured CallOnFrameDropped rate per second 
    public string GetFrameRateStatus()
    {
        return frameRateCounter.GetRateStatus();
    }

#endregion Measured Values



#region Functions for UserSets



    public string GetUserProfileName(uint profileNumber)
    {
        return profileStore.GetRegisterName(profileNumber);
    }

    public uint GetUserProfileIndex(string profileName)
    {
        return profileStore.GetRegisterAddress(profileName);
    }

    public string[] GetUserProfileNames()
    {
        return profileStore.GetRegisterNames();
    }
        
    /// <summary>Overrides the user profile settings with those of the registry</summary>
    public void LoadUserProfile(uint profileNumber)
    {
        try
        {
            camera.UserProfile_Load(profileNumber);
        }
        catch (UniControlException)
        {

        }
        try
        {
            Ivb_BusyWaiting();
        }
        catch (UniControlException)
        {

        }
        finally
        {
            if (settingsChanged != null)
            {
                settingsChanged();
            }
        }
    }

    public void SaveUserProfile(uint profileNumber)
    {
        try
        {
            camera.UserProfile_Save(profileNumber);
        }
        catch (UniControlException)
        {

        }
        Ivb_BusyWaiting();
    }

    private void Ivb_BusyWaiting()
    {
        uint retVal = 0;
        for (int i = 0; i < 100; i++)
        {
            try
            {
                retVal = camera.UserProfile_ErrorStatus;
                if (retVal != 0u)
                {
                    break;
                }
                enUniFeatureState curStatus = camera.GetFeatureStatus(enUniFeature.USER_SETS_AND_PROFILES);
                if (curStatus != enUniFeatureState.BUSY)
                {
                    break;
                }
            }
            catch (UniControlException)
            {
            }
            System.Threading.Thread.Sleep(100);
        }
        if (retVal != 0u)
        {
            throw new UniControlException(serialNumber, uint.MaxValue);
        }
    }

    public void SetFeatureValueAndStatus(uint profileNumber)
    {
        camera.SetFeatureValue(enUniFeature.USER_SETS_AND_PROFILES, profileNumber);
        camera.SetFeatureStatus(enUniFeature.USER_SETS_AND_PROFILES, enUniFeatureState.ONCE);

    }
    #endregion Functions for UserSets


    #region Serialize / Deserialize Stuff



    internal void
    LoadSettingsFile(string fileName, enUniSaveSettingsMode saveSettingsMode)
    {
        settingsFilePath = fileName;
        this.saveSettingsMode = saveSettingsMode;

        camera.LoadSettings(fileName, saveSettingsMode);

        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.Load(fileName);

        XmlNode uniXParentNode = document.DocumentElement.SelectSingleNode(GetSettingsXPath());
        if (uniXParentNode != null)
        {
            XmlElement uniXModelNode = FindModelNode(uniXParentNode, saveSettingsMode);

            if (uniXModelNode != null)
            {
                grabSettings.LoadFromXml(uniXModelNode);
            }
            else
            {
                throw new ArgumentException(@"LoadCameraSettings(...)->FindXUPModelNode(...)");
            }
        }

        triggerInfo = null;   // Forces to recall TriggerInfo with next calling GetTriggerInfo

        if (settingsChanged != null)
        {
            settingsChanged();
        }

        if (dataBitRateChanged != null)
        {
            dataBitRateChanged(GetDataBitRate());
        }

        if (triggerChanged != null)
        {
            triggerChanged(GetTriggerInfo());
        }
    }


    internal void
    SaveSettingsFile(string fileName, enUniSaveSettingsMode saveSettingsMode)
    {
        settingsFilePath = fileName;
        this.saveSettingsMode = saveSettingsMode;

        camera.SaveSettings(fileName, saveSettingsMode);

        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.Load(fileName); // We need to merge the available data here.

        XmlNode uniXParentNode = document.DocumentElement.SelectSingleNode(GetSettingsXPath());
        if (uniXParentNode != null)
        {
            XmlElement uniXModelNode = FindModelNode(uniXParentNode, saveSettingsMode);
            if (uniXModelNode != null)
            {
                uniXParentNode.RemoveChild(uniXModelNode); // Removes / Replaces the old one, also the one of another camera with same model.
            }
        }
        else
        {
            XmlElement uniXGroupNode = document.CreateElement(ResourceStrings.DecodeString(-1422669526));
            uniXGroupNode.SetAttribute(ResourceStrings.DecodeString(-1422658174), GetAssemblyName());
            uniXGroupNode.SetAttribute(ResourceStrings.DecodeString(-1422657524), GetAssemblyVersion());

            document.DocumentElement.AppendChild(uniXGroupNode);
            uniXParentNode = uniXGroupNode;
        }

        XmlElement uniXModelNode2 = document.CreateElement(ResourceStrings.DecodeString(-1422669520));
        uniXModelNode2.SetAttribute(ResourceStrings.DecodeString(-1422669497), camera.ModelName);
        if (saveSettingsMode == enUniSaveSettingsMode.ONLY_SELECTED_FEATURES)
        {
            uniXModelNode2.SetAttribute(ResourceStrings.DecodeString(-1422669477), infoString);
        }

        uniXParentNode.AppendChild(uniXModelNode2);


        grabSettings.SaveToXml(uniXModelNode2);

        document.Save(fileName);
    }


    public NetworkInterface GetNetworkInterface()
    {
        NetworkInterface retNetworkInterface = null;

        PhysicalAddress ca = GetHostMacAddress();
        foreach (NetworkInterface netAdapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (ca != null && ca.Equals(netAdapter.GetPhysicalAddress()))
            {
                retNetworkInterface = netAdapter;
            }

        }

        return retNetworkInterface;
    }

    public System.Drawing.Image GetPreviewImage()
    {
        return ImageResources3.GetImageResource01();
    }



    public virtual void WriteRegistrySettings(Microsoft.Win32.RegistryKey regUniKey)
    {
        grabSettings.LoadFromRegistry(regUniKey);
    }

    public virtual void ReadRegistrySettings(Microsoft.Win32.RegistryKey regUniKey)
    {
        grabSettings.SaveToRegistry(regUniKey);
    }

    #endregion Serialize / Deserialize Stuff




    #region Protected functions

    /// <summary>Should be called by inherited class within constructor.</summary>
    protected virtual void LoadCameraInfo()
    {
        serialNumber = camera.SerialNumber;
        infoString = camera.GetInfoString(enUniCameraInfo.CAMERA_INFO_SERIALNUMBER);
        modelName = camera.ModelName;

        imageEndianness = camera.ImageEndianness;
        imageAlignment = camera.ImageAlignment;
        maxImageSize.Width = (int)camera.MaxImageWidth;
        maxImageSize.Height = (int)camera.MaxImageHeight;
        maxImageDepth = camera.MaxImageDepth;


        bayerPattern = camera.BayerPattern;
        hasTriggerFeature = camera.HasFeature(enUniFeature.ENABLE_ANALOG_CONTROLS);

        SubscribeCameraEvents();

    }

    protected void SubscribeCameraEvents()
    {
        camera.OnFrameReady += new UniCamera.FrameReadyHandler(OnFrameReady);
        camera.OnFrameDropped += new UniCamera.FrameDroppedHandler(OnFrameDropped);
    }

    protected void UnsubscribeCameraEvents()
    {
        camera.OnFrameReady -= new UniCamera.FrameReadyHandler(OnFrameReady);
        camera.OnFrameDropped -= new UniCamera.FrameDroppedHandler(OnFrameDropped);
    }


#region GRAB handling

    protected void OnFrameReady()
    {
        if (!isReleased)
        {
            if (acquisitionState != CaptureMode.Off)   // In this mode callback are not supposed to be called ...
            {
                try
                {
                    GrabImage(timingSettings.GetTimeoutMs());

                    // Feedback
                    frameRateCounter.AddFrame(1);
                    DecrementPendingFrames();

                    // Update the labels (text data)
                    DateTime time = System.DateTime.Now;
                    TimeSpan rateTimeSpan = time - lastStatusTime;
                    TimeSpan infoTimeSpan = time - lastRefreshTime;
                    if ((rateTimeSpan.TotalMilliseconds > timingSettings.GetRetryCount()) || (pendingFrames == 0))
                    {
                        if (statusUpdated != null)
                        {
                            statusUpdated();
                        }
                        lastStatusTime = time;
                    }
                    if ((infoTimeSpan.TotalMilliseconds > timingSettings.GetIntervalMs()) || (pendingFrames == 0))
                    {
                        if (refreshRequested != null)
                        {
                            refreshRequested();
                        }
                        lastRefreshTime = time;
                    }

                }
                // Finally make sure, the application keeps running in the viewer case.
                catch (System.AccessViolationException aveEx)
                {
                    Trace.WriteLine(string.Concat(GetType().Name, ResourceStrings.DecodeString(-1422659424), GetHashCode(), ResourceStrings.DecodeString(-1422659400), MethodBase.GetCurrentMethod().Name,
                                     ": contained error handling due to AccessViolation - ", aveEx.ToString()));
                    frameRateCounter.AddError(1);
                    DecrementPendingFrames();
                }
                catch (UniControlException ucEx)
                {
                    string errMsg2 = string.Format(ResourceStrings.DecodeString(-1422669402), GetDisplayName(), ucEx.ReturnCode, ucEx.Message);
                    CameraSession.RaiseLog(DateTime.Now, errMsg2);

                    frameRateCounter.AddError(1);
                    DecrementPendingFrames();
                }

                // If we have to stop we need to tell the application
                if (pendingFrames == 0)
                {
                    FormCollection forms = Application.OpenForms;
                    if (forms.Count > 0)
                    {
                        // UI state modifications need to be done in main thread
                        forms[0].BeginInvoke(new StopGrabHandler(StopGrab));
                    }
                }
            }
        }
    }

    protected void OnFrameDropped()
    {
        if (acquisitionState != CaptureMode.Off)   // In this mode callback are not supposed to be called ...
        {
            // Feedback
            frameRateCounter.AddError(1);
            DecrementPendingFrames();

            // Update the labels (text data)
            DateTime time = System.DateTime.Now;
            TimeSpan infoTimeSpan = time - lastRefreshTime;
            if ((infoTimeSpan.TotalMilliseconds > timingSettings.GetIntervalMs()) || (pendingFrames == 0))
            {
                if (refreshRequested != null)
                {
                    refreshRequested();
                }
            }

            // If we have to stop we need to tell the application
            if (pendingFrames == 0)
            {
                FormCollection forms = Application.OpenForms;
                if (forms.Count > 0)
                {
                    // UI state modifications need to be done in main thread
                    forms[0].BeginInvoke(new StopGrabHandler(StopGrab));
                }
            }
        }
    }



    private void GrabImage(uint retryCount)
    {
        if (imageBuffer != null)
        {
            object grabSync = imageBuffer.GetResourceLock().Acquire();
            try
            {
                if (!imageBuffer.GetIsDisposed())
                {
                    uint retCode = 0u;
                    camera.GetNativeImageEx(imageBuffer.GetPendingFrameData(), imageBuffer.GetPendingFormatInfo(), ref retCode, retryCount);
                    lastImageSize = retCode;
                    imageBuffer.MarkFrameReady();

                    recorder.WriteFrame(imageBuffer.GetPendingFrameData(), imageBuffer.GetPendingFormatInfo());
                }
            }
            finally
            {
                imageBuffer.GetResourceLock().Release(grabSync);
            }
        }

    }


    private void DecrementPendingFrames()
    {
        if (pendingFrames > 0)
        {
            pendingFrames--;
        }
    }
    #endregion GRAB handling


    private XmlElement FindModelNode(XmlNode uniXParentNode, enUniSaveSettingsMode saveSettingsMode)
    {
        XmlElement retElement = null;
        foreach (XmlNode uniXModelNodeData in uniXParentNode.ChildNodes)
        {
            if (uniXModelNodeData is XmlElement)
            {
                XmlElement uniXModelNode = uniXModelNodeData as XmlElement;
                if (saveSettingsMode == enUniSaveSettingsMode.ALL_FEATURES)
                {
                    if (uniXModelNode.GetAttribute(ResourceStrings.DecodeString(-1422669497)) == camera.ModelName)
                    {
                        if (!uniXModelNode.HasAttribute(ResourceStrings.DecodeString(-1422669477)))
                        {
                            // A matching one if it is there ...
                            retElement = uniXModelNode;
                            break;
                        }
                    }

                }
                else
                {
                    if ((uniXModelNode.GetAttribute(ResourceStrings.DecodeString(-1422669497)) == camera.ModelName) &&
                        (uniXModelNode.GetAttribute(ResourceStrings.DecodeString(-1422669477)) == infoString))
                    {
                        // A matching one if it is there ...
                        retElement = uniXModelNode;
                        break;
                    }
                }
            }
        }
        return retElement;
    }


    private string GetSettingsXPath()
    {
        return ResourceStrings.DecodeString(-1422669316) + GetAssemblyName() + ResourceStrings.DecodeString(-1422669802) + GetAssemblyVersion() + ResourceStrings.DecodeString(-1422669761);
    }

    private string GetAssemblyName()
    {
        Assembly execLibrary = System.Reflection.Assembly.GetExecutingAssembly();
        AssemblyName libName = execLibrary.GetName();

        return libName.Name;
    }

    private string GetAssemblyVersion()
    {
        Assembly execLibrary = System.Reflection.Assembly.GetExecutingAssembly();
        AssemblyName libName = execLibrary.GetName();
        Version ver = libName.Version;

        return string.Concat(ver.Major, ResourceStrings.DecodeString(-1422660472), ver.Minor, ResourceStrings.DecodeString(-1422660472), ver.Revision);

    }

    protected void PrepareFreeGrabDefaults(out uint dataSizeOut, out uint minDataSize)
    {
        uint freeMode = (uint)camera.CurDcamMode;
        enUniColorCode colorCode = (enUniColorCode)camera.CurColorCode;
        uint szX = camera.Aoi.Width;
        uint szY = camera.Aoi.Height;
        uint posX = camera.Aoi.Left;
        uint posY = camera.Aoi.Top;

        // The following should get the current data size out
        dataSizeOut = uint.MaxValue;
        minDataSize = 0;
        camera.PrepareFreeGrab(ref freeMode, ref colorCode, ref szX, ref szY, ref dataSizeOut, ref posX, ref posY, ref minDataSize);

    }

    #endregion Protected functions


    #region Nested types

    /// <summary>Keeps the region, color code and pixel layout of the current grab</summary>
    protected sealed class GrabContext : IDisposable
    {
        private Rectangle aoi;
        private BufferMode bpp;
        private enUniBayerPattern BayerPattern;
        private enUniColorCode ColorCode = enUniColorCode.UNSPECIFIED;

        public GrabContext()
        {
        }

        public void Dispose()
        {
            ColorCode = enUniColorCode.UNSPECIFIED;
        }
        public void Configure(int width, int height, enUniColorCode colorCode, BufferMode bitsPerPixel, enUniBayerPattern bayerPattern)
        {
            bpp = bitsPerPixel;
            BayerPattern = bayerPattern;
        }

        public Rectangle GetRegion()
        {
            return aoi;
        }
        public enUniColorCode GetColorCode()
        {
            return ColorCode;
        }
        public BufferMode GetPixelFormat()
        {
            return bpp;
        }
        public enUniBayerPattern GetBayerPattern()
        {
            return BayerPattern;
        }

        public void LoadFromCamera(UniCamera UCCamera)
        {
            aoi = CameraBase.ToRectangle(UCCamera.Aoi);
            ColorCode = UCCamera.CurColorCodeEn;
        }
    }


    //-------------------------------------------------------------------------------------------------
    //Offers direct access to the native function class to avoid wrapping in order to save performance
    protected sealed class NativeImageInterop
    {
        const string DLL_NAME_UNICONTROL = "UniControl.dll";

        [DllImport(DLL_NAME_UNICONTROL, EntryPoint = "UCC_GrabNativeImage", ExactSpelling = true)]
        public static extern uint UCC_GrabNativeImage(uint camHandle, IntPtr pImage, IntPtr pEvent, uint retryCount, IntPtr pRetStatus);
        [DllImport(DLL_NAME_UNICONTROL, EntryPoint = "UCC_GetNativeImage", ExactSpelling = true)]
        public static extern uint UCC_GetNativeImage(uint camHandle, IntPtr pImage, uint retryCount, IntPtr pRetStatus);

        public NativeImageInterop()
        {
        }

        public static void GrabImageToBitmap(uint cameraID, Bitmap dstBitmap, uint grabRetryCount)
        {
            if (dstBitmap.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new Exception(ResourceStrings.DecodeString(-1422658383));
            }
            Rectangle rectLock = new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height);

            BitmapData dataBitmap = dstBitmap.LockBits(rectLock, ImageLockMode.WriteOnly, dstBitmap.PixelFormat);
            IntPtr intPtrBMP = dataBitmap.Scan0;
            IntPtr nilIntPtr = IntPtr.Zero;
            IntPtr retstatus = IntPtr.Zero;
            UCC_GrabNativeImage(cameraID, intPtrBMP, nilIntPtr, grabRetryCount, retstatus);
            dstBitmap.UnlockBits(dataBitmap);
        }
        public static void ReadImageToBitmap(uint cameraID, Bitmap dstBitmap, uint grabRetryCount)
        {
            if (dstBitmap.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new Exception(ResourceStrings.DecodeString(-1422658383));
            }
            Rectangle rectLock = new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height);

            BitmapData dataBitmap = dstBitmap.LockBits(rectLock, ImageLockMode.WriteOnly, dstBitmap.PixelFormat);
            IntPtr intPtrBMP = dataBitmap.Scan0;

            IntPtr nilIntPtr = IntPtr.Zero;

            UCC_GetNativeImage(cameraID, intPtrBMP, grabRetryCount, nilIntPtr);
            dstBitmap.UnlockBits(dataBitmap);
        }
    }


    protected sealed class FrameRateCounter
    {
        private int mCurFrames; // Within time frame TotalMilliseconds in the past
        private int mCurDrops; // Within time frame TotalMilliseconds
        private int mLastFrames;
        private int mLastDrops; 
        private int mLastTime; 
        private float mActualFrameRate;
        private float mActualDropRate;
        private int mRamp; 
        private int mRampD; 

        public FrameRateCounter()
        {
            Reset();
            mLastTime = 0; // To mark it to be firstlly invalid
        }

        public int GetFrameCount()
        {
            return mCurFrames;
        }
        public int GetErrorCount()
        {
            return mCurDrops;
        }

        public void Reset()
        {
            mCurFrames = 0;
            mCurDrops = 0;
            mLastFrames = 0;
            mLastDrops = 0;
            mLastTime = System.Environment.TickCount;
            mActualFrameRate = 0;
            mRamp = 1;
            mRampD = 1;
        }
        public void AddFrame(int IncrementBy)
        {
            mCurFrames += IncrementBy;
        }

        public void AddError(int IncrementBy)
        {
            mCurDrops += IncrementBy;
        }

        public string GetStatusText()
        {
            string retVal;
            if ((mCurFrames > 0) && (mCurDrops > 0))
            {
                retVal = string.Format(ResourceStrings.DecodeString(-1422669046), mCurFrames, mCurDrops);
            }
            else if (mCurFrames > 0)
            {
               retVal = string.Format(ResourceStrings.DecodeString(-1422669036), mCurFrames);
            }
            else if (mCurDrops > 0)
            {
                retVal = string.Format(ResourceStrings.DecodeString(-1422669016), mCurDrops);
            }
            else
            {
                retVal = ResourceStrings.DecodeString(-1422669000);
            }

            return retVal;
        }

        public string GetRateStatus()
        {
            string retStr = null;

            int CountDiff = mCurFrames - mLastFrames;
            int DropDiff = mCurFrames + mCurDrops - (mLastFrames + mLastDrops);
            int elapTime = System.Environment.TickCount;
            int elapTimeDiff = elapTime - mLastTime;

            if ((mCurFrames == 0) && (mCurDrops == 0))
            {
                retStr = ResourceStrings.DecodeString(-1422668978);
            }
            else if ((CountDiff > 0) || (DropDiff > 0))
            {
                // Avoid rapid changes caused by changing values too often
                if (elapTimeDiff >= 754)
                {
                    // The first is only to initialize
                    if (mLastTime != 0)
                    {
                        float frRate = CalculateSmoothedRate(CountDiff, elapTimeDiff, ref mActualFrameRate, ref mRamp);
                        float dropRate = CalculateSmoothedRate(DropDiff, elapTimeDiff, ref mActualDropRate, ref mRampD);
                        retStr = FormatRate(frRate);

                        if (System.Math.Abs(frRate - dropRate) > 0.1)
                        {
                            if (this.mCurDrops > 0)
                            {
                                retStr += ResourceStrings.DecodeString(-1422668992) + FormatRate(dropRate);
                            }
                        }


                        mActualFrameRate = frRate;
                        mActualDropRate = dropRate;
                    }
                    else
                    {
                        retStr = ResourceStrings.DecodeString(-1422668978);
                    }

                    mLastFrames = mCurFrames;
                    mLastDrops = mCurDrops;
                    mLastTime = elapTime;
                }
                else
                {
                    // if it is called at the beginning although not usable then show off
                    if (mActualFrameRate < 0.0001F)
                    {
                        retStr = ResourceStrings.DecodeString(-1422668978);
                    }
                }
            }

            return retStr;
        }


        /// <summary>Calculate a smooth value for what has been 'counted' for a particular time lapse</summary>
        private float CalculateSmoothedRate(int countDiff, int elapTimeDiff, ref float oldValue, ref int ramp)
        {
            float curValue = countDiff / (elapTimeDiff / 1000.0F);
            if (oldValue < 0.001F)
            {
                oldValue = curValue;
            }

            // check ramp up or down; if it is going down or up 1.4 times faster then count down.
            if (System.Math.Abs(oldValue - curValue) > 1.4F)
            {
                ramp = ramp / 2 + 1; // When ramp is 1 ramp goes quickly up to 3 with a new slow value
            }
            // check ramp up or down; if it is going down or up by 50% then count down
            if (System.Math.Abs(oldValue - curValue) > curValue / 2)
            {
                ramp = 3;
            }
            // check ramp up or down; if it is going down or up by 100% then immediate jump
            if (System.Math.Abs(oldValue - curValue) > curValue)
            {
                ramp = 0;
            }
            ramp = ramp + 1;

            curValue = ((2.0F * curValue) + (ramp * oldValue)) / (ramp + 2);

            return curValue;
        }


        /// <summary>Prepare the string for output</summary>
        private string FormatRate(float value)
        {
            string retVal;

            if (value < 0.0001F)
            {
                retVal = ResourceStrings.DecodeString(-1422668978);
            }
            else if (value < 10)
            {
                retVal = string.Format(ResourceStrings.DecodeString(-1422668968), value);
            }
            else
            {
                retVal = string.Format(ResourceStrings.DecodeString(-1422668951), value + 0.05F); // That looks better
            }

            return retVal;
        }
    }


    internal delegate void FrameCountHandler(uint frameCount);
    private delegate void StopGrabHandler();
    internal delegate void TriggerChangedHandler(TriggerCtrlInfo info);
    internal delegate void StatusUpdateHandler();
    internal delegate void SettingsChangedHandler();
    internal delegate object ImageProcessHandler(uint width, uint height, UniTransportFormatInfo formatInfo, BufferMode bufferMode, enUniBayerPattern bayerPattern, byte[] data, object input);
    internal delegate void DataBitRateHandler(enUniDataBitRate dataBitRate);
    internal delegate void FreeModeHandler(enUniColorCode colorCode, uint freeMode, uint sizeX, uint sizeY, uint dataSize, uint posX, uint posY, uint proposedDataSize);
    internal delegate void AcquisitionStateHandler(CaptureMode mode);
    internal delegate void RefreshHandler();

    #endregion Nested types
}

//-------------------------------------------------------------------------------------------------
