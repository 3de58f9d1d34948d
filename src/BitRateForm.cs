/*
 * Binds a camera's grab settings and data bit rate to a borderless configuration form. The
 * constructor fills the bit-rate list, hooks the camera's free-mode callback and runs one status
 * refresh to load the current values. Each edit passes through a value-changed handler into the
 * camera and ends in UpdateDataRateLabels. That method recomputes the shown rates, the maximum
 * frames per second and a four-byte-aligned size from the bit-rate divisor table and the
 * frame-period editor. UpdateUniCam enables or disables the editors by acquisition state,
 * interface type and the heartbeat feature.
 */
using System;
using AlliedVisionTech.UniTransformNet;
using AlliedVisionTech.UniFoundationNet;

internal sealed partial class BitRateForm : StatusFormBase
{

    internal BitRateForm(CameraBase cameraBase) : base(cameraBase)
    {
        InitializeComponent();
        if(camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE)
        {
            enUniDataBitRate bitRateMax = camera.GetCamera().DataBitRateMax;
            // The list index doubles as the enum value: one entry is added for each value from 0
            // up to and including DataBitRateMax, so a maximum of 3 gives four entries and index 2
            // means bit rate 2.
            for(int i=0; i<=(int)bitRateMax; i++)
            {
                cb_BitRate.Items.Add(CameraBase.GetDataBitRateText((enUniDataBitRate)i));
            }
            // Setting the index raises SelectedIndexChanged, which writes the same rate back
            // through SetDataBitRate and refreshes the labels.
            cb_BitRate.SelectedIndex = (int)camera.GetCamera().DataBitRate;
        }
        else
        {
            // Other interfaces get one placeholder entry, with nothing selected and the list
            // locked.
            cb_BitRate.Items.Add(CameraBase.GetDataBitRateText(enUniDataBitRate.DataBitRate_Unknown));
            cb_BitRate.SelectedIndex = -1;
            cb_BitRate.Enabled = false;
        }
        ccs_UniCamSelection.SetCamera(camera.GetCamera());
        // Any reason other than PANEL_TRIGGER reloads every control from the camera before the
        // form is shown.
        OnStatusChanged(StatusChangeReason.PANEL_NONE);
        camera.AddFreeModeHandler(new CameraBase.FreeModeHandler((enUniColorCode colorCode, uint bytesPerFrame, uint width, uint height, uint offsetX, uint offsetY, uint rowInc, uint framePeriod) => {
            // The camera hands on its bytes per packet: the frame period is their share of the
            // packet the bit rate allows, in thousandths, as FreeRunCamera computes it.
            upDown_FramePeriod.SetValue((int)(framePeriod / (float)FreeRunCamera.BitRateDivisors[(int)camera.GetCamera().DataBitRate] * 1000f));
            UpdateDataRateLabels();
            return;
        }));

    }


    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);
        // A PANEL_TRIGGER change skips reloading the controls, but the labels and enable states
        // are still refreshed while acquisition is off.
        if (reason != StatusChangeReason.PANEL_TRIGGER)
        {
            ctrl_FramePeriod.SetValue((int)camera.GetGrabSettings().GetBufferCount());
            // Frame periods below the editor's minimum are clamped up to it rather than passed
            // through.
            if (camera.GetGrabSettings().GetFramePeriod() < upDown_FramePeriod.GetMinimum())
            {
                upDown_FramePeriod.SetValue(upDown_FramePeriod.GetMinimum());
            }
            else
            {
                upDown_FramePeriod.SetValue((int)camera.GetGrabSettings().GetFramePeriod());
            }
            if (camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE)
            {
                cb_BitRate.SelectedIndex = (int)camera.GetCamera().DataBitRate;
            }
            ccs_UniCamSelection.RefreshFromCamera();
        }
        if (camera.GetAcquisitionState() == CaptureMode.Off)
        {
            UpdateDataRateLabels();
            UpdateUniCam();
        }
    }

    protected override void OnCameraStateChanged(CaptureMode mode)
    {            
        base.OnCameraStateChanged(mode);
        UpdateUniCam();
    }

    /// <summary>
    /// The value is stored in the grab settings first, so that the recomputed labels match the new
    /// period.
    /// </summary>
    private void FramePeriodEdit_ValueChanged(object sender, int value)
    {
        camera.GetGrabSettings().SetFramePeriod((uint)upDown_FramePeriod.GetValue());
        UpdateDataRateLabels();
    }


    /// <summary>
    /// Only GigE cameras take a new rate; on other interfaces the labels are still recomputed from
    /// the current rate.
    /// </summary>
    private void cb_BitRateTrig_SelectionChanged(object sender, EventArgs e)
    {
        if (camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE)
        {
            camera.SetDataBitRate((enUniDataBitRate)cb_BitRate.SelectedIndex);
        }
        UpdateDataRateLabels();

    }

    private void cb_EnableLimitationDiv_SelectionChanged(object sender, int value)
    {
        camera.RaiseFrameCounted((uint)value);
    }

    /// <summary>
    /// Editors lock while acquiring; the bit-rate list also stays locked for frame grabbers, and
    /// the feature selector needs the heartbeat interval feature.
    /// </summary>
    private void UpdateUniCam()
    {
        bool acquiring = camera.GetAcquisitionState() != CaptureMode.Off;
        ctrl_FramePeriod.SetControlEnabled(!acquiring);
        upDown_FramePeriod.SetControlEnabled(!acquiring);
        label_BitRate.Enabled = true;
        cb_BitRate.Enabled = !acquiring && !(camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_FrameGrabber);
        label_EnableLimitDiv.Enabled = camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE;
        label_HeartbeatIntUnit.Enabled = label_EnableLimitDiv.Enabled && !acquiring;
        label_ClientRegLabel.Enabled = camera.GetCamera().HasFeature(enUniFeature.eUF_HeartbeatInterval);
        ccs_UniCamSelection.SetControlEnabled(label_ClientRegLabel.Enabled && !acquiring);
    }

    private void UpdateDataRateLabels()
    {
        float dataRate;
        // GigE uses the table divisor for the current rate times 64000; other interfaces use 2e9
        // for the internal rate and 1e9 otherwise.
        if (camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE)
        {
            dataRate = FreeRunCamera.BitRateDivisors[(int)camera.GetCamera().DataBitRate] * 8000u * 8u;
        }
        else
        {
            if (camera.GetDataBitRate() == enUniDataBitRate.DataBitRate_Internal)
            {
                dataRate = 2e9f;
            }
            else
            {
                dataRate = 1e9f;
            }
        }

        // With 1e9 and an editor value of 500, dataRate becomes 5e8, shown as 500.0 Mbit/s and
        // 62.5 MByte/s.
        dataRate *= upDown_FramePeriod.GetValue() / 1000f;      // Calculate bits.

        label_SrcBitRate.Text = (dataRate / 1e6f).ToString("F1");                       // Mbit/s
        label_DataRateByte.Text = (dataRate / 8f / 1e6f).ToString("F1");                // MByte/s

        // For example, 1000×1000 pixels at 8 bits is 8e6 bits, so 5e8 bits gives 62.50.
        float bitsPerFrame = (float)camera.GetImageWidth() * (float)camera.GetImageHeight() * (float)UniTransform.GetBitsPerPixel(camera.GetColorCode());
        float fpsMax = dataRate / bitsPerFrame;
        label_DataRateUnitByte.Text = (fpsMax).ToString("0.00");

        // Calculate Heartbeat
        if (camera.GetInterfaceType() == enUniInterfaceType.InterfaceType_GigE)
        {
            // Truncated toward zero, then rounded up to a multiple of four: 1001 becomes 1004, and
            // 1004 stays.
            int hbi = (int)((double)FreeRunCamera.BitRateDivisors[(int)camera.GetCamera().DataBitRate] * (double)upDown_FramePeriod.GetValue() / 1000d);
            hbi = (hbi + 3) / 4 * 4;  // Ensure four byte alignment

            label_HeartbeatIntUnit.Text = hbi.ToString();
        }
        else
        {
            label_HeartbeatIntUnit.Text = String.Empty;
        }
    }



}
