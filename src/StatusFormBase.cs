using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniTransformNet;


/// <summary>
/// This form is a base class for all camera status forms. It defines a 
/// refresh timer and a method to get the image that is to be processed.
/// </summary>
internal class StatusFormBase : Form
{
    /// <summary>
    /// The reasons for which the form content is updated.
    /// </summary>
    protected internal enum StatusChangeReason
    {
        /// <summary>The form has been attached to the camera.</summary>
        Connected,
        /// <summary>The camera settings have changed.</summary>
        SettingsChanged,
        /// <summary>The refresh timer has elapsed.</summary>
        RefreshTick,
        // The pages name the same three reasons in their own words.
        Initial = Connected, Initialized = Connected, InitializeAvailableControls = Connected, PANEL_NONE = Connected,
        Reset = SettingsChanged, FreeModeChanged = SettingsChanged,
        Refresh = RefreshTick, Periodic = RefreshTick, ApplyValueChange = RefreshTick, PANEL_TRIGGER = RefreshTick
    }

    #region UniCam members
    
    /// <summary>A reference to the camera whose state is shown by this form.</summary>
    protected internal CameraBase camera;
    /// <summary>A reference to the current image (null if no valid image exists).</summary>
    protected Image image;
    /// <summary>Container object to store components.</summary>
    private System.ComponentModel.IContainer components;
    /// <summary>Timer component for update loop.</summary>
    private System.Windows.Forms.Timer refreshTimer;

    #endregion //UniCam members

    #region UniCam methods
    
    /// <summary>
    /// Initializes a new instance of the <see cref="StatusFormBase"/> class
    /// and registers it for the state changes of the given camera.
    /// </summary>
    internal StatusFormBase(CameraBase camera)
    {
        // The camera must be set before the handlers are registered and before changeAccessibility
        // runs, because both dereference it; passing null throws here.
        this.camera = camera;
        this.camera.AddAcquisitionStateHandler(
            new CameraBase.AcquisitionStateHandler(callback_Updated));
        this.camera.AddSettingsChangedHandler(
            new CameraBase.SettingsChangedHandler(callback_SettingsChanged));
        // InitializeComponent creates the refresh timer, so it has to run before
        // changeAccessibility sets its Enabled flag.
        this.InitializeComponent();
        // While the camera itself is the source of refreshes the form is disabled for user input,
        // so edits cannot race values read back from the device.
        this.Enabled = !this.camera.ShouldRefreshFromCamera();
        this.changeAccessibility();
    }

    
    /// <summary>
    /// Initializes a new instance of the <see cref="StatusFormBase"/> class
    /// without a camera.
    /// </summary>
    protected StatusFormBase()
    {
        // Only for use without a camera; changeAccessibility would throw on a null camera outside
        // design mode, so this constructor is meant for the designer.
        this.camera = null;
        this.InitializeComponent();
    }

    /// <summary>
    /// This method allows the access to the form image.
    /// </summary>
    /// <returns>
    /// The processed image.
    /// </returns>
    public Image GetImage()
    {
        return this.image;
    }

    /// <summary>
    /// This method sets the form image.
    /// </summary>
    /// <param name = "image">
    /// The new image that is to be stored.
    /// </param>
    public void SetImage(Image image)
    {
        this.image = image;
    }

    /// <summary>
    /// This method defines means of how to respond to status changes.
    /// </summary>
    /// <param name = "reason">
    /// This value states by which reason the update is called.
    /// </param>
    protected virtual void OnStatusChanged(StatusChangeReason reason)
    {
    }

    /// <summary>
    /// This method handles a change of the acquisition state.
    /// </summary>
    /// <param name = "mode">
    /// The new acquisition state of the camera.
    /// </param>
    private void callback_Updated(CaptureMode mode)
    {
        // Acquisition state events can arrive on a camera thread; the call is marshalled to the UI
        // thread and posted without waiting, so the camera thread is not blocked by the form.
        if (this.InvokeRequired)
        {
            CameraBase.AcquisitionStateHandler handler =
                new CameraBase.AcquisitionStateHandler(this.callback_Updated);
            this.BeginInvoke(handler, new object[] { mode });
        }
        else
        {
            // The timer state is updated before derived forms react, so they see the new refresh
            // setting.
            changeAccessibility();
            this.OnCameraStateChanged(mode);
        }
    }

    /// <summary>
    /// This method allows derived forms to respond to a changed acquisition state.
    /// </summary>
    /// <param name = "mode">
    /// The new acquisition state of the camera.
    /// </param>
    protected virtual void OnCameraStateChanged(CaptureMode mode)
    {
    }

    /// <summary>
    /// This method wraps the callback response to changed camera settings.
    /// </summary>
    private void callback_SettingsChanged()
    {
        // Unlike the acquisition callback, this one is not marshalled, so overrides run on
        // whatever thread raises the settings event.
        this.OnStatusChanged(StatusChangeReason.SettingsChanged);
    }

    /// <summary>
    /// This method is called on each tick of the refresh timer.
    /// </summary>
    /// <param name="sender">The timer.</param>
    /// <param name="e">Argument for the event.</param>
    protected virtual void refreshTimer_Tick(object sender, EventArgs e)
    {
        this.OnStatusChanged(StatusChangeReason.RefreshTick);
    }

    /// <summary>
    /// This method updates the refresh timer when the visibility changes.
    /// </summary>
    /// <param name="sender">The form.</param>
    /// <param name="e">Argument for the event.</param>
    protected void OnVisibleChanged(object sender, EventArgs e)
    {
        this.changeAccessibility();
    }
    
    /// <summary>
    /// This method decides whether the refresh timer is running.
    /// </summary>
    private void changeAccessibility()
    {
        if (!this.DesignMode)
        {
            // The timer runs only while the form is visible and the camera either asks for
            // refreshes or is acquiring; a hidden form or an idle camera stops the once-per-second
            // updates.
            this.refreshTimer.Enabled = this.Visible
                    && ((this.camera.ShouldRefreshFromCamera())
                    || !(this.camera.GetAcquisitionState() == CaptureMode.Off));
        }
    }

    #endregion

    #region Windows-generated code 
    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; 
    /// otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
            if (this.camera != null)
            {
                this.camera.RemoveAcquisitionStateHandler(
                    new CameraBase.AcquisitionStateHandler(callback_Updated));
                this.camera.RemoveSettingsChangedHandler(
                    new CameraBase.SettingsChangedHandler(callback_SettingsChanged));
            }
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// This method is created automatically by code generation.
    /// NOTE: The following procedure is required by the Windows Form Designer
    /// It can be modified using the Windows Form Designer.  
    /// Do not modify it using the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        //
        // refreshTimer
        //
        this.refreshTimer.Interval = 1000;
        this.refreshTimer.Tick += new EventHandler(delegate(Object sender, EventArgs e) {
            if (this.Visible && this.WindowState != FormWindowState.Minimized)
            {
                this.refreshTimer_Tick(sender, e);
            }
        });
        // 
        // StatusFormBase
        // 
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Name = "Base Histogram";
        this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
        this.ResumeLayout(false);
    }
    #endregion
}
