/*
 * A camera wrapper that keeps its device open read-only while idle and switches it to full access
 * only when acquisition starts. The constructor opens the camera read-only. SetAcquiring reopens
 * it with full access unless another controller has it, loads camera info and requires Format 7
 * mode 7. ReleaseDevice stops grabbing and goes back to read-only. The doa flag records whether
 * the camera is currently open read-only, and ShouldRefreshFromCamera returns it. The camera,
 * isEnabled and grabSettings members are inherited from CameraBase.
 */
using System;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;

namespace JalvaNex
{
    /// <summary>
    /// Camera that is opened read-only until it is taken under control.
    /// </summary>
    internal sealed class ReadOnlyCameraSession : CameraBase
    {
        /// <summary>
        /// True whenever this object last opened the camera read-only; false only after
        /// SetAcquiring has reopened it with full access.
        /// </summary>
        private bool doa = false;

        /// <summary>
        /// ctor
        /// </summary>       
        internal ReadOnlyCameraSession(AlliedVisionTech.UniControlNet.UniCamera camera)
            : base(camera)
        {
            camera.OpenReadOnly();
            doa = true;

        }

        #region control methods

        public override void SetAcquiring(bool externallyControlled)
        {
            // SetAcquiring cannot be called twice in a row; ReleaseDevice must run in between.
            if (this.isEnabled == true)
            {
                throw new InvalidOperationException("Camera was not closed.");
            }

            // If another controller holds the camera, it stays open read-only and doa remains
            // true.
            if (externallyControlled == false)
            {
                this.camera.Close();
                this.camera.Open();
                doa = false;
            }

            // Set before the format check below, so if that check throws, the object is still
            // marked enabled and must be released before SetAcquiring is called again.
            this.isEnabled = true;

            // avoid dialog settings including bus-load..
            this.LoadCameraInfo();

            // The grab settings' timeout slot is filled with the camera's current bus load.
            grabSettings.SetTimeoutMs(this.camera.CurrentBusLoad);

            // while using this software, camera mode have to switch Format 7 mode 7.
            if (this.camera.CurDcamFormat != enUniDCamFormat.EDF_FORMAT7_MODE_7)
            {
                throw new InvalidOperationException("Only DCAM-FORMAT7-MODE7 is supported for current version of this fast cars....");
            }

            System.Diagnostics.Trace.WriteLine("Init :" + GetDisplayName() + " Closed.");
        }

        public override void ReleaseDevice()
        {
            // first: close all settings
            try
            {
                // Grabbing stops and events are unsubscribed before the camera is closed and
                // reopened read-only.
                this.StopGrab();
                this.UnsubscribeCameraEvents();

                // A camera already open read-only (for example an externally controlled one) is
                // not reopened.
                if (!this.camera.IsOpenedReadOnly)
                {
                    this.camera.Close();
                    this.camera.OpenReadOnly();
                    doa = true;
                }
            }

            catch (AlliedVisionTech.UniControlNet.UniControlException)
            {
                //never mind...
            }

            // Runs even after a UniControlException was ignored above; other exception types skip
            // it and reach the caller.
            this.isEnabled = false;
            System.Diagnostics.Trace.WriteLine("Init :" + GetDisplayName() + " Closed.");
        }

        public override enUniInterfaceType GetInterfaceType()
        {
            // Always reports IIDC 1394, whatever the camera.
            return enUniInterfaceType.EIT_IIDC_1394;
        }

        public override bool ShouldRefreshFromCamera()
        {
            return doa;
        }

        public override uint GetRequiredBufferSize()
        {
            return 1000;
        }

        #endregion
        #region private method
   
        /// <summary>
        /// Maps register names to offsets: the nine named Format 7 entries run from 0 to 68, and
        /// the remaining names come from ResourceStrings. Every offset is a multiple of 4.
        /// </summary>
        protected override JalvaNex.RegisterMap CreateProfileStore()
        {
            RegisterMap regs = new RegisterMap();
            regs.AddRegister("Format7_AOI_Top", 0u);
            regs.AddRegister("Format7_AOI_Left", 4u);
            regs.AddRegister("Format7_AOI_Width", 8u);
            regs.AddRegister("Format7_AOI_Height", 12u);
            regs.AddRegister("Format7_Color_Coding_ID", 16u);
            regs.AddRegister("Format7_Data_Depth", 20u);
            regs.AddRegister("Format7_Recommended_Byte_Per_Packet", 36u);
            regs.AddRegister("Format7_Packet_Per_Frame", 52u);
            regs.AddRegister("Format7_Bytes_Per_Frame", 68u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422673829), 1536u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422673802), 1612u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422673775), 1628u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422673741), 1644u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422673687), 2304u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672118), 2308u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672092), 2356u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672056), 2360u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672017), 2364u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422671996), 2368u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422671966), 2372u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422671935), 2376u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422671883), 2380u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672338), 2560u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672321), 2816u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672308), 2832u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672292), 2836u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672276), 2840u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672260), 3328u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672244), 3332u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672225), 3336u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672210), 3352u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672199), 3392u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672183), 3396u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672168), 3400u);
            regs.AddRegister(ResourceStrings.DecodeString(-1422672149), 3416u);
            return regs;
        }
        #endregion        
    } // Class
} // Namespace
