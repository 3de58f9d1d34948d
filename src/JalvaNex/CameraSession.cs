/*
 * Wraps one camera, chosen by serial number, for callers that control it through a shared settings
 * dialog. The session opens the camera only when needed through GetCameraInstance: Open keeps it
 * open, while the settings read and write paths open it for one call and then dispose it. Most
 * runtime operations (grabbing, image layout, register access) act on whatever camera the dialog
 * currently holds, not on the session's own wrapper. RunDialog shows that dialog modally on its
 * own STA thread and blocks until it closes. If the user cancels or an error occurs, the settings
 * text saved before the dialog opened is written back to the camera.
 */
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace JalvaNex
{
    /// <summary>
    /// wrapps  UniCam methods for unicam users..
    /// </summary>
    public sealed class CameraSession : IDisposable
    {
        /// <summary>
        /// Error codes passed to UniControlException: the first when the dialog holds no camera,
        /// the second when a register block length is not a multiple of 4.
        /// </summary>
        private const uint DeviceNotReadyCode = 2281701392u;
        private const uint InvalidParameterCode = 2281701379u;

        /// <summary>
        /// Only used to find the camera in GetCameraInstance and to fill error messages and
        /// exceptions.
        /// </summary>
        private uint mCameraSerialNo;
        /// <summary>
        /// Non-null either after Open or for the length of one settings call or dialog run; the
        /// code that created it also disposes it.
        /// </summary>
        private CameraBase m_ControlWrapper;
        /// <summary>
        /// Holds the full settings text produced by the camera's SaveSettings, not a file path.
        /// </summary>
        private string m_DefSetFilename;
        /// <summary>
        /// Non-null only while RunDialog waits for its thread, so a second concurrent RunDialog
        /// throws.
        /// </summary>
        private Thread m_DialogThread;
        /// <summary>
        /// Written by ThreadRun and read by RunDialog only after Join, so the value is complete
        /// when it is returned.
        /// </summary>
        private bool m_DialogResult;
        /// <summary>
        /// Set when GetCameraInstance finds no camera or when ThreadRun catches an exception, and
        /// cleared at the start of each dialog run.
        /// </summary>
        private string m_DialogResultErrorMessage;
        private bool disposed;
        /// <summary>
        /// Created with the session; the event, token, visibility and grab methods all forward to
        /// it.
        /// </summary>
        private FormSetController m_Dialog = new FormSetController();

        /// <summary>
        /// Only stores the serial number; the camera is first contacted by Open, the settings
        /// accessors or RunDialog.
        /// </summary>
        public CameraSession(uint cameraSerialNo)
        {
            mCameraSerialNo = cameraSerialNo;
        }
        /// <summary>
        /// Passes false, so finalization only marks the session disposed and leaves the wrapper and
        /// dialog alone.
        /// </summary>
        ~CameraSession()
        {
            ReleaseResources(false);
        }

        #region static part
        /// <summary>
        /// Static multicast delegate shared by every session; RaiseLog invokes it.
        /// </summary>
        private static LogHandler OpenCameraPrepareEvent_Handler = null;

        /// <summary>
        /// Static and shared by all sessions; SetTraceSink replaces it for every instance at once.
        /// </summary>
        private static TraceSink m_CameraInfoDatabase = new TraceSink();

        /// <summary>
        /// Created by the first successful GetCameraInstance in the process and then reused by
        /// every later session.
        /// </summary>
        private static FrameQueue m_NotificationCenter = null;
        #endregion	

        /// <summary>
        /// Resource cleanup at GarbageCollection
        /// </summary>
        /// <param name="disposing">
        /// Representst either the context of disposing or finalizing. The value TRUE is passed 
        /// when called in Dispose(), otherwise it is FALSE.
        /// </param>
        protected void ReleaseResources(bool disposing)
        {
            // A repeated call finds disposed already true and does nothing.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (m_ControlWrapper != null)
                    {
                        // Before disposal, the wrapper is handed the registry key built for it by
                        // RegistryPaths.CreateCameraKey.
                        m_ControlWrapper.ReadRegistrySettings(RegistryPaths.CreateCameraKey(m_ControlWrapper));
                    }

                    if (m_ControlWrapper != null)
                    {
                        m_ControlWrapper.Dispose();
                        m_ControlWrapper = null;
                    }

                    // dispose resouces of the transition-services
                    if (m_Dialog != null)
                    {
                        m_Dialog.Dispose();
                        m_Dialog = null;
                    }
                }
            }
            // Set on both the dispose and the finalize path, so after finalization a later Dispose
            // also does nothing.
            disposed = true;
        }

        #region EventHandlers

        /// <summary>
        /// Synchronized on a static method locks on the type, so adds and removes from several
        /// threads are serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AddLogHandler(CameraSession.LogHandler _event) 
	    { 
		    OpenCameraPrepareEvent_Handler += _event; 
	    }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RemoveLogHandler(CameraSession.LogHandler _event) 
	    { 
		    OpenCameraPrepareEvent_Handler -= _event; 
	    }

        /// <summary>
        /// Change handlers are stored on the dialog's exit event, not in this session.
        /// </summary>
        public void AddChangeHandler(CameraSession.ChangeHandler value)
        {
            m_Dialog.AddExitHandler(value);
        }

        public void RemoveChangeHandler(CameraSession.ChangeHandler value)
        {
            m_Dialog.RemoveExitHandler(value);
        }

        /// <summary>
        /// Signature used by RaiseLog: a timestamp and a camera name.
        /// </summary>
        public delegate void LogHandler(DateTime timestamp, string cameraName);

        public delegate void ChangeHandler(uint cameraSerial);

        #endregion

        #region Properties

        public static TraceSink GetTraceSink()
        {
            return m_CameraInfoDatabase;
        }

        public static void SetTraceSink(TraceSink value)
        {
            m_CameraInfoDatabase = value;
        }

        /// <summary>
        /// String containing current camera-settings.
        /// </summary>
        public string GetSettingsText()
        {
            // Lazy load: a null or empty text triggers a read from the camera, which opens the
            // camera briefly if it is not open and throws if it cannot be reached.
            if (string.IsNullOrEmpty(this.m_DefSetFilename))
            {
                ReadCurrentCameraConfig();
            }

            return this.m_DefSetFilename;
        }

        public void SetSettingsText(string value)
        {
            // Stored before validation, so SetSettingsText("") leaves "" and throws; the next
            // GetSettingsText then sees it empty and reads from the camera again.
            this.m_DefSetFilename = value;

            if (string.IsNullOrEmpty(this.m_DefSetFilename))
            {
                throw new ArgumentException("The CameraSetting-Filename isn't specified for setting.");
            }

            // Pushes the text into the camera right away.
            this.WriteCurrentCameraConfig();
        }

        public CommandSource GetFirstToken()
        {
            return m_Dialog.GetActiveFormType();
        }

        public void SetFirstToken(CommandSource value)
        {
            m_Dialog.SetActiveFormType(value);
        }

        public CommandSource GetSecondToken()
        {
            return m_Dialog.GetAvailableFormTypes();
        }

        public void SetSecondToken(CommandSource value)
        {
            m_Dialog.SetAvailableFormTypes(value);
        }

        /// <summary>
        /// if this is not null, there are issues during Initialization...
        /// </summary>
        public string GetLastError()
        {
            return m_DialogResultErrorMessage;
        }

        public bool IsConnected()
        {
            // Reports the dialog's restore-visibility flag; the session does not check the camera
            // connection itself.
            return m_Dialog.GetRestoreVisibility();
        }

        public void SetConnected(bool value)
        {
            m_Dialog.SetRestoreVisibility(value);
        }

        #endregion

        #region Methods

        public void Refresh()
        {
            // Replaces the cached settings text with a fresh read from the camera.
            ReadCurrentCameraConfig();
        }

        public string GetControlText(CommandSource pen)
        {
            // Returns null when the dialog has no form for this CommandSource.
            IFormControl form = m_Dialog.GetFormFor(pen);

            if (form != null)
            {
                // Windows Forms controls must be read on the thread that created them, so a call
                // from any other thread is marshalled.
                if (form.GetForm().InvokeRequired)
                {
                    // Binds a TextGetter to the form, taking the method name from ResourceStrings;
                    // the true argument makes the name lookup ignore case.
                    Delegate d = Delegate.CreateDelegate(typeof(TextGetter), form.GetForm(), ResourceStrings.DecodeString(-1422658106), true);

                    // Invoke blocks until the form's thread has run the getter and returned its
                    // string.
                    return (string)(form.GetForm().Invoke(d, null));
                }
                else
                {
                    return form.GetForm().Text;
                }
            }

            return null;
        }

        /// <summary>
        /// Is not implemented yet.
        /// </summary>
        /// <returns></returns>
        public string GetUnsupportedText(CommandSource pen)
        {
            // Always throws, whatever the CommandSource.
            throw new Exception("Not Implemented");
        }

        public void Open()
        {
            // Short-circuit: GetCameraInstance runs only when no wrapper is open yet, so repeated
            // Open calls reuse the same camera.
            if (this.m_ControlWrapper == null && !GetCameraInstance())
            {
                throw new Exception("Camera instance could not be created for serial <"+this.mCameraSerialNo+">-");
            }

            // The dialog must hold the camera before its forms are restored, since the grab and
            // register methods read the camera from the dialog.
            this.m_Dialog.SetCamera(this.m_ControlWrapper);

            this.m_Dialog.RestoreFormVisibility();
        }

        public void Stop()
        {
            m_Dialog.HideForms();
        }

        public void Reset()
        {
            m_Dialog.ShutdownForm();
        }

        /// <summary>
        /// Blocks the caller until the dialog closes; the result comes from ThreadRun through
        /// m_DialogResult.
        /// </summary>
        public bool RunDialog()
        {
            if (m_DialogThread != null)
            {
                throw new Exception("CameraSetting is already started.");
            }

            m_DialogThread = new Thread(new ThreadStart(ThreadRun));
            // Windows Forms modal dialogs need a single-threaded apartment, which a new thread
            // does not have by default.
            m_DialogThread.SetApartmentState(ApartmentState.STA);
            m_DialogThread.Start();
            m_DialogThread.Join();
            // Cleared after Join so the dialog can be run again.
            m_DialogThread = null;

            return m_DialogResult;
        }

        public bool StepUp()
        {
            CameraBase tmp = m_Dialog.GetCamera();
            
            if (tmp == null)
            {
                throw new Exception("Internal wrapper not valid.");
            }

            // Passes 1 to StartGrab, where StepDown passes -1; otherwise the two methods are the
            // same and either return true or throw.
            tmp.StartGrab(1);
            
            return true;
        }

        public bool StepDown()
        {
            CameraBase tmp = m_Dialog.GetCamera();

            if (tmp == null)
            {
                throw new Exception("Internal wrapper not valid.");
            }

            tmp.StartGrab(-1);

            return true;
        }

        public bool Abort()
        {
            // Unlike the step methods, a missing camera is not an error here: nothing is stopped
            // and true is still returned.
            CameraBase tmp = m_Dialog.GetCamera();

            if (tmp != null)
            {
                tmp.StopGrab();
            }

            return true;
        }


        public void GetImageLayout(out AlliedVisionTech.UniFoundationNet.AOI aoi, out System.Drawing.Size size, out uint modeID, out AlliedVisionTech.UniFoundationNet.enUniColorCode colorCode, out uint busLoad)
        {
            CameraBase tmp = m_Dialog.GetCamera();
            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            aoi = tmp.GetCamera().Aoi;
            size = tmp.GetMaxImageSize();
            modeID = (uint)tmp.GetCamera().CurDcamMode;
            colorCode = tmp.GetColorCode();
            // The busLoad output is filled from the grab settings' timeout, the same value
            // SetImageLayout writes from its busLoad argument.
            busLoad = tmp.GetGrabSettings().GetTimeoutMs();
        }

        public void SetImageLayout(AlliedVisionTech.UniFoundationNet.AOI aoi, uint modeID, AlliedVisionTech.UniFoundationNet.enUniColorCode colorcode, uint busLoad)
        {
            CameraBase tmp = m_Dialog.GetCamera();
            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }
           
            tmp.GetGrabSettings().SetTimeoutMs(busLoad);
            // The mode always uses the camera's full maximum size, and the AOI is passed
            // separately as a rectangle, with each uint field cast to int.
            AlliedVisionTech.UniFoundationNet.FreeMode freeMode = new AlliedVisionTech.UniFoundationNet.FreeMode(modeID, colorcode, (uint)tmp.GetMaxImageSize().Width, (uint)tmp.GetMaxImageSize().Height);

            tmp.StartFreeGrab(freeMode, new Rectangle((int)aoi.Left, (int)aoi.Top, (int)aoi.Width, (int)aoi.Height));
        }

        public void GetTransportFormat(out UniTransportFormatInfo imageFormat, out Size size, out byte[] buffer)
        {
            CameraBase tmp = m_Dialog.GetCamera();
            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            imageFormat = tmp.GetTransportFormat();
            size = tmp.GetImageSize();
            buffer = tmp.GetImageBytes();        
        }

        public void GetDimensions(out uint frameCount, out uint errorCount)
        {  
            CameraBase tmp = m_Dialog.GetCamera();

            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            // The camera's counts are cast to uint for the out parameters.
            frameCount = (uint)tmp.GetFrameCount();
            errorCount = (uint)tmp.GetErrorCount();
        }

        public uint ReadRegister(uint Address)
        {
            CameraBase tmp = m_Dialog.GetCamera();

            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }
        
            return tmp.GetCamera().GetRegister(Address);
        }

        public void WriteRegister(uint Address, uint Value)
        {
            CameraBase tmp = m_Dialog.GetCamera();

            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            tmp.GetCamera().SetRegister(Address, Value);
        }

        public byte[] ReadRegisterBlock(uint nAddress, uint nLength)
        {
            CameraBase tmp = m_Dialog.GetCamera();
            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            // The camera is read in 32-bit words, so the length must be a multiple of 4: a length
            // of 10 throws, while 8 reads 2 words.
            if ((nLength % 4) != 0)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(tmp.GetSerialNumber(), InvalidParameterCode);
            }

            // A length of 0 gives an empty word array, and the method then returns an empty byte
            // array.
            uint[] _Data = new uint[nLength / 4];

            tmp.GetCamera().ReadBlock(nAddress, _Data);

            // Get byte[] from uint[]
            byte[] bsa = new byte[_Data.Length*4];

            for(int i=0; i<_Data.Length; i++)
            {
                // BitConverter uses the host byte order, so on a little-endian host the word
                // 0x11223344 becomes the bytes 44 33 22 11 at offsets i*4 to i*4+3.
                byte[] bs = BitConverter.GetBytes(_Data[i]);
                Array.Copy(bs, 0, bsa, i * 4, bs.Length);
            }


            return bsa;
        }

        public void WriteRegisterBlock(uint nAddress, byte[] byData)
        {                      
            CameraBase tmp = m_Dialog.GetCamera();
            if (tmp == null)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(this.mCameraSerialNo, DeviceNotReadyCode);
            }

            // Same 4-byte rule as ReadRegisterBlock, checked before any conversion.
            if ((byData.Length % 4) != 0)
            {
                throw new AlliedVisionTech.UniControlNet.UniControlException(tmp.GetSerialNumber(), InvalidParameterCode);
            }

            uint[] u32Data = new uint[byData.Length/4];

            for (int i = 0; i < u32Data.Length; ++i)
            {
                // The reverse of ReadRegisterBlock's conversion, in the same host byte order, so
                // bytes read and then written back give the same words.
                u32Data[i] = BitConverter.ToUInt32(byData, i * 4);
            }
            
            tmp.GetCamera().WriteBlock(nAddress, u32Data);
        }

        #endregion		

        #region IDisposable

        public void Dispose()
        {
            ReleaseResources(true);
            // The managed cleanup has already run, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Internal Protected

        internal static void RaiseLog(DateTime t, String s)
        {
            // The delegate is null when no handler is attached, so the check avoids a
            // NullReferenceException.
            if (OpenCameraPrepareEvent_Handler != null)
            {
                OpenCameraPrepareEvent_Handler(t, s);
            }
        }

        #endregion

        #region Private
        /// <summary>
        /// The signature for GetControlText's call across threads: no arguments, returns a string.
        /// </summary>
        private delegate string TextGetter();
        /// <summary>
        /// Read current camera-config into a file and memorize it.
        /// </summary>
        /// <returns></returns>
        private void ReadCurrentCameraConfig()
        {
            // Records whether a wrapper was already open; if this call opens one itself, it
            // disposes it at the end, so the session's open state is the same before and after.
            bool wrapperHeld = true;

            if (this.m_ControlWrapper == null)
            {
                if (!GetCameraInstance())
                {
                    // Throws with the message GetCameraInstance left in
                    // m_DialogResultErrorMessage.
                    throw new Exception(m_DialogResultErrorMessage);
                }
                wrapperHeld = false;
            }
            string tempFileName = Path.GetTempFileName();

            // SaveSettings can only write to a file, so a temporary file carries the text into
            // memory and is deleted after.
            this.m_ControlWrapper.GetCamera().SaveSettings(tempFileName, enUniSaveSettingsMode.ESSM_NORMAL);

            m_DefSetFilename = File.ReadAllText(tempFileName);
            File.Delete(tempFileName);

            if (!wrapperHeld)
            {
                this.m_ControlWrapper.Dispose();
                this.m_ControlWrapper = null;
            }
        }

        private void WriteCurrentCameraConfig()
        {
            // Same temporary-open rule as ReadCurrentCameraConfig.
            bool wrapperHeld = true;

            if (this.m_ControlWrapper == null)
            {
                if (!GetCameraInstance())
                {
                    throw new Exception(m_DialogResultErrorMessage);
                }
                wrapperHeld = false;
            }
            string tempFileName = Path.GetTempFileName();
            // LoadSettings reads only from a file, so the cached text is first written to a
            // temporary file.
            File.WriteAllText(tempFileName, this.m_DefSetFilename);

            this.m_ControlWrapper.GetCamera().LoadSettings(tempFileName, enUniSaveSettingsMode.ESSM_NORMAL);
            File.Delete(tempFileName);

            if (!wrapperHeld)
            {
                this.m_ControlWrapper.Dispose();
                this.m_ControlWrapper = null;
            }
        }

        // loads camera instance and creates controlwrapper
        private void ThreadRun()
        {
            string copy_m_DefSetFilename = null;
            bool wrapperCreated = false;

            try
            {
                this.m_DialogResult = false;
                this.m_DialogResultErrorMessage = null;
                // A snapshot taken before the dialog opens, so a cancel or a failure can write it
                // back; this call may itself open the camera briefly.
                copy_m_DefSetFilename = this.GetSettingsText();

                // Records whether this run owns the wrapper; the finally block disposes it only in
                // that case.
                wrapperCreated = this.m_ControlWrapper == null;
                if (wrapperCreated && !GetCameraInstance())
                {
                    // Returns with the result false and the error message already set by
                    // GetCameraInstance; the finally block still runs.
                    return;
                }

                this.m_Dialog.SetCamera(m_ControlWrapper);
                // ShowModal blocks this STA thread until the user closes the dialog.
                if (this.m_Dialog.ShowModal() == DialogResult.OK)
                {
                    // On OK the cached text is refreshed from the camera, so GetSettingsText
                    // returns the settings as the dialog left them.
                    ReadCurrentCameraConfig();

                    this.m_DialogResult = true;
                }
                else
                {
                    // restore default setting
                    this.SetSettingsText(copy_m_DefSetFilename);
                    // If the snapshot were null or empty, SetSettingsText would throw
                    // ArgumentException and the catch block would handle it.
                    this.m_DialogResult = false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                // Kept for GetLastError after RunDialog returns false.
                this.m_DialogResultErrorMessage = ex.Message;
                this.m_DialogResult = false;

                // A best-effort stop and restore; any failure is ignored so the first error
                // message is kept.
                try
                {
                    this.m_ControlWrapper.StopGrab();
                    this.SetSettingsText(copy_m_DefSetFilename);
                }
                catch(Exception)
                {
                }
            }
            finally
            {
                // dispose resouces of the transition-services
                this.m_Dialog.SetCamera(wrapperCreated ? null : this.m_ControlWrapper);

                // A wrapper created by this run is disposed and the dialog's reference to it is
                // cleared; a wrapper that was already open stays with both.
                if (wrapperCreated && this.m_ControlWrapper!=null)
                {
                    this.m_ControlWrapper.Dispose();
                    this.m_ControlWrapper = null;
                }
            }
        }


        /// <summary>
        /// creates camera instance
        /// </summary>
        /// <returns></returns>
        private bool GetCameraInstance()
        {
            UniCamera camera = null;

            UniCamera[] camList = UniControl.GetCameras();

            // Takes the first camera that matches the serial number and is reachable; a matching
            // camera that cannot be reached is skipped.
            foreach (UniCamera cam in camList)
            {
                if (cam.IsReachable && (cam.SerialNumber == this.mCameraSerialNo))
                {
                    camera = cam;
                    break;
                }
            }
            if (camera == null)
            {
                m_DialogResultErrorMessage = "The camera for serialnumber " + mCameraSerialNo + "is unreachable or doesn't exist";

                return false;
            }
            // Overwrites the field; every caller makes this call only when the field is null.
            m_ControlWrapper = CameraBase.CreateCamera(camera);

            if (m_NotificationCenter == null)
            {
                // Built once, with the user registry root and the settings key path.
                m_NotificationCenter = new FrameQueue(RegistryPaths.GetUserRoot(), RegistryPaths.GetSettingsKeyPath(), 10u);
            }

            bool exControlled = false;
            try
            {
                // If reading this property throws, the camera is treated as not externally
                // controlled.
                exControlled = this.m_ControlWrapper.GetCamera().IsControlledExternally;
            }
            catch (Exception)
            {
            }
            this.m_ControlWrapper.SetAcquiring(exControlled);

            RegistryKey rootKey = RegistryPaths.OpenCameraKey(this.m_ControlWrapper);
            // When no registry key exists for this camera, the wrapper gets no registry settings
            // and the open still succeeds.
            if (rootKey != null)
            {
                this.m_ControlWrapper.WriteRegistrySettings(rootKey);
            }

            return true;
        }
        #endregion
    } // Class
} // Namespace
