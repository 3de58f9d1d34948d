/*
 * Links a histogram feature panel to a camera. Two bars track the camera's Histogram and
 * HistogramOverflow values, and the check boxes inherited from FeatureStateControl switch the
 * Histogram feature state. SetCamera reads ranges and values through RefreshFromCamera, decides
 * whether the control is enabled and connects bar changes back to the camera. A designer-created
 * timer polls the camera on each tick so the bars and the state follow the device.
 * RequestFeatureState and OnFeatureStateChanged push the user's state choices out, and the compact
 * flag hides the parts that are disabled.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;

public sealed class CameraFeatureControl3 : FeatureStateControl
{		
	/// <summary>
	/// Null until SetCamera is called; the timer and both bar handlers do nothing while it is null.
	/// </summary>
	protected UniCamera      camera;
    /// <summary>
    /// Set only from outside through SetIsAvailable; the bar handlers send values to the camera
    /// only while it is true.
    /// </summary>
    protected bool           isAvailable;
    /// <summary>
    /// When true, UpdateVisibility hides every element that the current camera cannot use.
    /// </summary>
    protected bool           isCompact;

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Created already enabled and owned by components, so disposing the control also disposes the
    /// timer.
    /// </summary>
    private System.Windows.Forms.Timer m_RefreshTimer;
  
    public CameraFeatureControl3()
	{
        InitializeComponent();
	}

    public bool GetIsAvailable()
    {
        return isAvailable;
    }

    public void SetIsAvailable(bool available)
    {
        // Unlike SetIsCompact, this neither recomputes visibility nor repaints; it only gates
        // writes from the bars.
        isAvailable = available;
    }

    public bool GetIsCompact()
    {
        return isCompact;
    }

    public void SetIsCompact(bool compact)
    {
        isCompact = compact;
        // Visibility depends on isCompact, so it must be recomputed before the repaint.
        UpdateVisibility();
        this.Invalidate();
    }

    public void SetCamera(UniCamera uniCamera)
    {		
        camera                = uniCamera;
        // Runs before the feature check; with a null camera or a missing feature it changes
        // nothing, which is why the else branch resets the bars itself.
        RefreshFromCamera();

        // Check that the required features exist
        if ((camera           != null) && camera.HasFeature(enUniFeature.Histogram) && 
                                          camera.HasFeature(enUniFeature.HistogramOverflow))
        {
            // The enabled flags set here and below are read by UpdateVisibility at the end, so
            // they must be settled first.
            SetControlEnabled(true);

            // The Cont. box follows Auto support and the Once box OnePush support.
            SetManualCheckBoxEnabled(camera.HasFeatureStatus(enUniFeature.Histogram, enUniFeatureState.Auto));
            SetAutoCheckBoxEnabled(camera.HasFeatureStatus(enUniFeature.Histogram, enUniFeatureState.OnePush));
            
            // Off is offered only when the feature reports both On and Off support.
            SetOffCheckBoxEnabled(camera.HasFeatureStatus(enUniFeature.Histogram, enUniFeatureState.On) &&
                                  camera.HasFeatureStatus(enUniFeature.Histogram, enUniFeatureState.Off));
            
            // The upper bar writes Histogram and the lower bar writes HistogramOverflow; both
            // write only in the On state, so bar moves in Auto, OnePush or Off never reach the
            // camera.
            AddTopValueChangedHandler(new IntValueChangedHandler(OnUpperValueChanged));
            AddBottomValueChangedHandler(new IntValueChangedHandler((object sender, int lPos) =>
            {
                if ((camera != null) && 
                       GetControlEnabled() && 
                       GetIsAvailable() && 
                       GetFeatureState() == enUniFeatureState.On)
                {
                    // The bar range comes from the feature's min and max in RefreshFromCamera, so
                    // the position is expected to fit the feature.
                    camera.SetFeatureValue(enUniFeature.HistogramOverflow, (uint)lPos);
                }
            }));
        }
        else
        {                
            // Unsupported camera: the control is disabled, Off is cleared and both bars are parked
            // at 0 on a 0..100 range.
            SetControlEnabled(false);
            OffCheckBox.Checked = false;

            SetUpperBarMinimum(0);
            SetUpperBarMaximum(100);
            SetUpperBarValue(0);

            SetLowerBarMinimum(0);
            SetLowerBarMaximum(100);
            SetLowerBarValue(0);
        }
        UpdateVisibility();
	}

    public void RefreshFromCamera()
    {
        // Same feature test as in SetCamera; without both features the bars keep their current
        // settings.
        if (camera != null && camera.HasFeature(enUniFeature.Histogram) && camera.HasFeature(enUniFeature.HistogramOverflow))
        {
            // Feature min, max and value are cast to int so the bar range mirrors the camera's
            // range.
            SetUpperBarMinimum((int)camera.GetFeatureMin(enUniFeature.Histogram));
            SetUpperBarMaximum((int)camera.GetFeatureMax(enUniFeature.Histogram));
            SetUpperBarValue((int)camera.GetFeatureValue(enUniFeature.Histogram));

            SetLowerBarMinimum((int)camera.GetFeatureMin(enUniFeature.HistogramOverflow));
            SetLowerBarMaximum((int)camera.GetFeatureMax(enUniFeature.HistogramOverflow));
            SetLowerBarValue((int)camera.GetFeatureValue(enUniFeature.HistogramOverflow));

            // Ensure that this is up to date
            SetFeatureState(camera.GetFeatureStatus(enUniFeature.Histogram));
        }
    }

    /// <summary>
    /// Polls the camera for each timer tick. This is how camera-side changes reach the display.
    /// </summary>
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
        if ((camera != null) && GetControlEnabled())
        {
            // A UniControlException from any read is swallowed, so a failed read leaves the
            // display unchanged until the next tick.
            try
            {
                // The state is re-read only while in OnePush or Auto; in On and Off the control
                // keeps its own value.
                if (GetFeatureState() == enUniFeatureState.OnePush || GetFeatureState() == enUniFeatureState.Auto)
                {
                    SetFeatureState(camera.GetFeatureStatus(enUniFeature.Histogram));
                }

                // Skipped while the user drags either bar, so polling does not move the bar under
                // the mouse.
                if (!UpperValueBar.IsCurrentlyHandlingMouse() && !LowerValueBar.IsCurrentlyHandlingMouse())
                {
                    // When both bars are hidden in compact mode, their values are not read.
                    if (UpperValueBar.Visible || LowerValueBar.Visible)
                    {
                        SetUpperBarValue((int)camera.GetFeatureValue(enUniFeature.Histogram));
                        SetLowerBarValue((int)camera.GetFeatureValue(enUniFeature.HistogramOverflow));
                    }
                }
            }
            catch (UniControlException)
            {
            }
        }
    }

    private void OnUpperValueChanged(object sender, int lPos)
    {
        if ((camera != null) && GetControlEnabled() && GetIsAvailable() && GetFeatureState() == enUniFeatureState.On)
        {
            camera.SetFeatureValue(enUniFeature.Histogram, (uint)lPos);
        }
    }

    /// <summary>
    /// The camera is told first; the local state is updated only if it is not Auto or OnePush.
    /// Example: current Auto, request On → the camera goes On, the control stays Auto until a tick
    /// reads On back.
    /// </summary>
    protected override void RequestFeatureState(enUniFeatureState newStatus)
    {
        if (GetControlEnabled())
        {
            camera.SetFeatureStatus(enUniFeature.Histogram, newStatus);

            if ((GetFeatureState() != enUniFeatureState.Auto) && (GetFeatureState() != enUniFeatureState.OnePush))
            {
                SetFeatureState(newStatus);
            }
        }
    }

    protected override void OnFeatureStateChanged(enUniFeatureState newStatus)
    {
        // Writes only when the camera's state differs, so a state that came from the camera is not
        // sent back to it.
        if (camera.GetFeatureStatus(enUniFeature.Histogram) != GetFeatureState())
        {
            camera.SetFeatureStatus(enUniFeature.Histogram, GetFeatureState());
        }

        base.OnFeatureStateChanged(newStatus);
    }

    private void UpdateVisibility()
    {
        // Outside compact mode everything shows; in compact mode a box shows only if the control
        // and that box are enabled, and the bars only if the control is enabled.
        OffCheckBox.Visible     = !isCompact || (GetControlEnabled() && GetOffCheckBoxEnabled());
        UpperValueBar.Visible   = !isCompact || GetControlEnabled();
        LowerValueBar.Visible   = !isCompact || GetControlEnabled();
        AutoCheckBox.Visible    = !isCompact || (GetControlEnabled() && GetAutoCheckBoxEnabled());
        ManualCheckBox.Visible  = !isCompact || (GetControlEnabled() && GetManualCheckBoxEnabled());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        this.m_RefreshTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        // 
        // m_RefreshTimer
        // 
        this.m_RefreshTimer.Enabled = true;
        this.m_RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
        // 
        // CameraFeatureControl3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "RangeUnitLinearScrollbar";
        this.ResumeLayout(false);
	}
}
