/*
 * Binds the generic feature editor to one feature of a UniCamera. SetFeature must come before
 * SetCamera, which reads the camera's range, value and status into the base control and enables
 * only the parts the camera supports. Edits go back through ApplyValue and the status overrides,
 * which reach the camera only while the control is enabled. A form timer polls the camera so that
 * automatic states, and the values they set, stay current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;

public sealed class CameraFeatureControl : FeatureControl
{
    protected enUniFeature feature;
    protected UniCamera camera;
    protected bool isWritable;
    protected bool isCompact;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer refreshTimer;

    public CameraFeatureControl()
    {
        InitializeComponent();
    }

    public enUniFeature GetFeature()
    {
        return feature;
    }

    public void SetFeature(enUniFeature value)
    {
        feature = value;
    }

    public bool IsWritable()
    {
        return isWritable;
    }

    public void SetWritable(bool value)
    {
        isWritable = value;
    }

    public bool IsCompact()
    {
        return isCompact;
    }

    public void SetCompact(bool value)
    {
        isCompact = value;
        UpdateVisibility();
        this.Invalidate();
    }

    public void SetCamera(UniCamera value)
    {
        camera = value;
        RefreshFromCamera();
        if (camera != null && camera.HasFeature(feature))
        {
            SetControlEnabled(true);
            SetSecondToggleEnabled(camera.HasFeatureStatus(feature, enUniFeatureState.uniFeatureStateAutoContinuous));
            SetFirstToggleEnabled(camera.HasFeatureStatus(feature, enUniFeatureState.uniFeatureStateAutoOnce));
            // The mode toggle switches between Manual and NotAvailable, so it is enabled only when
            // the camera reports both statuses for this feature.
            SetModeEnabled(camera.HasFeatureStatus(feature, enUniFeatureState.uniFeatureStateManual) && camera.HasFeatureStatus(feature, enUniFeatureState.uniFeatureStateNotAvailable));
        }
        else
        {
            SetControlEnabled(false);
            // Unchecking raises CheckedChanged, which requests NotAvailable; the control was
            // disabled just above, so nothing is sent to the camera.
            modeToggle.Checked = false;
            SetRangeStart(0);
            SetRangeEnd(100);
            SetValue(0);
        }
        UpdateVisibility();
    }

    public void RefreshFromCamera()
    {
        if (camera != null && camera.HasFeature(feature))
        {
            // Limits are set before the value so the bar already has the new range. The state
            // comes last and matches the camera, so OnStatusChanged writes nothing back.
            SetRangeStart((int)camera.GetFeatureMin(feature));
            SetRangeEnd((int)camera.GetFeatureMax(feature));
            SetValue((int)camera.GetFeatureValue(feature));
            SetFeatureState(camera.GetFeatureStatus(feature));
        }
    }

    private void OnRefreshTimerTick(object sender, EventArgs e)
    {
        if (camera != null && GetControlEnabled())
        {
            try
            {
                // Only automatic states change on the camera by themselves, so only they are
                // re-read; a finished AutoOnce shows up here as the camera's new status.
                if (GetFeatureState() == enUniFeatureState.uniFeatureStateAutoContinuous || GetFeatureState() == enUniFeatureState.uniFeatureStateAutoOnce)
                {
                    SetFeatureState(camera.GetFeatureStatus(feature));
                }
                // The bar is locked in every state except Manual, so its value is read from the
                // camera, where automatic adjustment may move it.
                if (!valueBar.IsControlEnabled() && valueBar.Visible)
                {
                    SetValue((int)camera.GetFeatureValue(feature));
                }
            }
            catch (UniControlException)
            {
            }
        }
    }

    protected override void ApplyValue(int value)
    {
        // The base call still notifies listeners when nothing is written to the camera.
        if (camera != null && GetControlEnabled() && IsWritable() && GetFeatureState() == enUniFeatureState.uniFeatureStateManual)
        {
            camera.SetFeatureValue(feature, (uint)value);
        }
        base.ApplyValue(value);
    }

    protected override void OnStatusRequested(enUniFeatureState state)
    {
        if (GetControlEnabled())
        {
            camera.SetFeatureStatus(feature, state);
            // During an automatic state the local state is left unchanged, and the timer adopts
            // whatever status the camera reports next.
            if (GetFeatureState() != enUniFeatureState.uniFeatureStateAutoOnce && GetFeatureState() != enUniFeatureState.uniFeatureStateAutoContinuous)
            {
                SetFeatureState(state);
            }
        }
    }

    protected override void OnStatusChanged(enUniFeatureState state)
    {
        if (camera.GetFeatureStatus(feature) != GetFeatureState())
        {
            camera.SetFeatureStatus(feature, GetFeatureState());
        }
        base.OnStatusChanged(state);
    }

    private void UpdateVisibility()
    {
        // In compact mode a part shows only when both the control and that part are enabled;
        // otherwise everything stays visible.
        modeToggle.Visible = !isCompact || (GetControlEnabled() && IsModeEnabled());
        valueBar.Visible = !isCompact || GetControlEnabled();
        firstToggle.Visible = !isCompact || (GetControlEnabled() && IsFirstToggleEnabled());
        secondToggle.Visible = !isCompact || (GetControlEnabled() && IsSecondToggleEnabled());
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        // 
        // refreshTimer
        // 
        this.refreshTimer.Enabled = true;
        this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
        // 
        // CameraFeatureControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.SetRangeEnd(int.MaxValue);
        this.Name = "CameraFeatureControl";
        this.Size = new System.Drawing.Size(405, 78);
        this.SetValue(0);
        this.ResumeLayout(false);
    }

    #endregion
}
