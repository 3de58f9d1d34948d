using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using AlliedVisionTech.UniControlNet;
using JalvaNex;

/// <summary>
/// This class is responsible for setting up one or two graphical user interfaces.
/// It shows and hides them depending on user interaction,
/// and it provides central instances for shared values.
/// </summary>
sealed class FormSetController : IDisposable
{
    #region private variables

    // This is the event that the controlling instance of the program must implement.
    // It is raised when both forms (image and settings) are closed.
    private CameraSession.ChangeHandler closeAllFormsCallback;

    // This array holds the two forms.
    private IFormControl[] gui;

    // This is an external instance e.g. for storing and retrieving settings to and from the registry.
    private CameraBase activeCamera;

    // This flag is used to avoid multiple calls for object deletion.
    private bool disposed;

    // This flag remembers if we are showing and hiding because of a user interaction for closing all instances
    // of the program.
    private bool closingFlag;

    // This flag indicates that at least one of the settings forms is visible.
    private bool settingsVisible;

    // These are the two options for forms that can be combined.
    private CommandSource primaryForm = CommandSource.ImageForm;
    /// <summary>
    /// Both image and settings form are requested by default; CreateForms drops the image form when
    /// the camera is controlled externally.
    /// </summary>
    private CommandSource visibleForm = CommandSource.ImageForm | CommandSource.SettingsForm;
    #endregion


    #region manage class

    /// <summary>
    /// Initializes a new instance of the <see cref="FormSetController"/> class.
    /// </summary>
    internal FormSetController()
    {
        // This static subscription keeps the instance reachable until Dispose removes it, so the
        // finalizer alone never runs while subscribed.
        AlliedVisionTech.UniControlNet.UniControl.OnNodeListChanged += OnNodeListChanged;
    }

    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the
    /// <see cref="FormSetController"/> is reclaimed by garbage collection.
    /// </summary>
    ~FormSetController()
    {
        // The finalizer only marks the instance disposed; forms and the static event are touched
        // only when disposing is true.
        ReleaseResources(false);
    }
    #endregion


    #region events

    /// <summary>
    /// Assign externally an event handler for the closing of all forms of the program.
    /// </summary>
    /// <param name="fn">Function to run.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddExitHandler(CameraSession.ChangeHandler fn)
    {
        closeAllFormsCallback += fn;
    }

    /// <summary>
    /// Remove externally an event handler for the closing of all forms of the program.
    /// </summary>
    /// <param name="fn">Function to run.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveExitHandler(CameraSession.ChangeHandler fn)
    {
        closeAllFormsCallback -= fn;
    }
    #endregion


    #region read accessors

    /// <summary>
    /// Read the form that is displayed for this camera first.
    /// </summary>
    /// <returns>Form type.</returns>
    internal CommandSource GetActiveFormType()
    {
        return primaryForm;
    }

    /// <summary>
    /// Write the form that is displayed for this camera first.
    /// </summary>
    /// <param name="formType">Form type.</param>
    internal void SetActiveFormType(CommandSource formType)
    {
        primaryForm = formType;
    }

    /// <summary>
    /// Read the combination of the forms that are displayed for this camera.
    /// </summary>
    /// <returns>Form types.</returns>
    internal CommandSource GetAvailableFormTypes()
    {
        return visibleForm;
    }

    /// <summary>
    /// Write the combination of the forms that are displayed for this camera.
    /// </summary>
    /// <param name="formType">Form types.</param>
    internal void SetAvailableFormTypes(CommandSource formType)
    {
        visibleForm = formType;
    }

    /// <summary>
    /// Read the external camera instance.
    /// </summary>
    /// <returns>External camera instance.</returns>
    internal CameraBase GetCamera()
    {
        return activeCamera;
    }

    /// <summary>
    /// Set the external camera instance. Can only be called when no forms are shown.
    /// </summary>
    /// <param name="ct">External camera instance.</param>
    internal void SetCamera(CameraBase ct)
    {
        // The forms are built around the camera, so swapping it while they exist would leave them
        // bound to the old one.
        if (gui != null)
            throw new Exception("Attempt to set the active camera to a new camera handle while the forms are still present!");
        activeCamera = ct;
    }

    /// <summary>
    /// Read the flag that indicates that at least one of the settings forms is visible.
    /// </summary>
    /// <returns>True if at least one settings form is visible, otherwise false.</returns>
    public bool GetRestoreVisibility()
    {
        return settingsVisible;
    }

    /// <summary>
    /// Write the flag that indicates that at least one of the settings forms is visible.
    /// </summary>
    /// <param name="value">True if at least one settings form is visible, otherwise false.</param>
    public void SetRestoreVisibility(bool value)
    {
        settingsVisible = value;
    }

    /// <summary>
    /// Get the form of the given type.
    /// </summary>
    /// <param name="f">Form type to retrieve.</param>
    /// <returns>Instance containing the form, or null if no forms have been created.</returns>
    internal IFormControl GetFormFor(CommandSource f)
    {
        if (gui == null)
        {
            // Callers must handle null here, for example ExecCommand passes it on to ShowForm,
            // which ignores it.
            Trace.WriteLine(GetType().Name + " 0x" + GetHashCode() + " in " + MethodInfo.GetCurrentMethod().Name + ": GetForm called but no forms have been created yet");
            return null;
        }

        // Slot 0 always holds the primary form, so any other type, including None or a combined
        // value, maps to slot 1, which may itself be null.
        if (primaryForm == f)
            return gui[0];

        return gui[1];
    }
    #endregion


    #region invoke forms

    /// <summary>
    /// Show all configured forms. This function does not return until the windows are closed.
    /// </summary>
    /// <returns>Result of the main form.</returns>
    internal DialogResult ShowModal()
    {
        if (activeCamera == null)
            throw new Exception("ShowAllForms called before active camera has been set");

        // A second call would overwrite gui and orphan the event subscriptions of the first set of
        // forms.
        if (gui != null)
            throw new Exception("ShowAllForms called again although forms are still active ");

        try
        {
            CreateForms();
            // This blocks until the main form closes; the finally block then unhooks and disposes
            // both forms and clears the camera, so SetCamera must be called again before the next
            // ShowModal.
            return gui[0].ShowAsDialog();
        }
        finally
        {
            if (gui != null)
            {
                foreach (IFormControl f in gui)
                {
                    if (f != null)
                    {
                        // A new delegate over the same method compares equal to the one added in
                        // CreateForms, so this removal matches it.
                        f.RemoveImageHandler(new FormRequestHandler(ExecCommand));
                        f.GetForm().FormClosing -= new FormClosingEventHandler(OnForm_FormClosing);
                        f.GetForm().FormClosed -= new FormClosedEventHandler(OnForm_FormClosed);
                        f.Dispose();
                    }
                }
            }
            gui = null;
            activeCamera = null;
        }
    }

    /// <summary>
    /// Show the main form and restore the secondary form if it was visible before.
    /// </summary>
    internal void RestoreFormVisibility()
    {
        if (gui == null)
        {
            CreateForms();
        }
        // The main form is always started; the secondary form only comes back if settingsVisible
        // is set and the registry value Show for that form is nonzero.
        gui[0].StartUp();
        if (settingsVisible)
        {
            for (int i = 1; i < gui.Length; i++)
            {
                if (gui[i] != null)
                {
                    RegistryKey k = RegistryPaths.OpenFormKey(activeCamera, gui[i].GetViewKind());
                    bool show = false;
                    // A missing key means nothing was saved for this camera yet, so the secondary
                    // form stays hidden.
                    if (k != null)
                        show = Convert.ToBoolean(k.GetValue("Show"));
                    if (show)
                        ShowForm(gui[i]);
                }
            }
        }
    }

    /// <summary>
    /// Hide all configured forms.
    /// </summary>
    internal void HideForms()
    {
        if (gui == null)
        {
            throw new Exception("HideForms without creating forms");
        }

        foreach (IFormControl f in gui)
        {
            if (f != null)
            {
                f.HideForm();
            }
        }
    }

    /// <summary>
    /// Close the main form.
    /// </summary>
    internal void ShutdownForm()
    {
        if (gui == null)
        {
            throw new Exception("ExecSyncCmd called before creating forms");
        }

        gui[0].CloseForm();
    }

    /// <summary>
    /// Create the forms and set up events.
    /// </summary>
    private void CreateForms()
    {
        bool isRemote = false;
        try
        {
            // Any failure while asking the camera is treated as local control rather than stopping
            // form creation.
            isRemote = activeCamera.GetCamera().IsControlledExternally;
        }
        catch (Exception)
        {
        }
        if (isRemote)
        {
            // An externally controlled camera gets no image form; if the image form was primary,
            // the settings form takes its place, or creation fails when none was requested.
            if ((visibleForm & CommandSource.ImageForm) != 0)
                visibleForm &= ~CommandSource.ImageForm;
            if (primaryForm == CommandSource.ImageForm)
            {
                if ((visibleForm & CommandSource.SettingsForm) != 0)
                    primaryForm = CommandSource.SettingsForm;
                else
                    throw new Exception("Camera is remotely controlled, but no Settings form was requested");
            }
        }

        // Slot 0 is the primary form and slot 1 the optional other form; every loop over gui must
        // skip a null slot 1.
        gui = new IFormControl[2];

        switch (primaryForm)
        {
            case CommandSource.ImageForm:
                gui[0] = new ImageViewerForm(activeCamera);
                if ((visibleForm & CommandSource.SettingsForm) != 0)
                    gui[1] = new ImageSettingsForm(activeCamera);
                break;
            case CommandSource.SettingsForm:
                gui[0] = new ImageSettingsForm(activeCamera);
                if ((visibleForm & CommandSource.ImageForm) != 0)
                    gui[1] = new ImageViewerForm(activeCamera);
                break;
            default:
                throw new Exception("Unknown camera type " + primaryForm + " asked to create form");
        }

        if (gui[1] == null)
        {
            // With only one form there is no partner to switch to, so its toolbar link is hidden.
            gui[0].SetToolStripVisible(CommandSource.None, false);
        }
        else
        {
            // Each form's toolbar points at the other, letting the user bring it up through
            // ExecCommand.
            gui[0].SetToolStripVisible(gui[1].GetViewKind(), true);
            gui[1].SetToolStripVisible(gui[0].GetViewKind(), true);
        }

        foreach (IFormControl f in gui)
        {
            if (f != null)
            {
                f.AddImageHandler(new FormRequestHandler(ExecCommand));
                f.GetForm().FormClosing += new FormClosingEventHandler(OnForm_FormClosing);
                f.GetForm().FormClosed += new FormClosedEventHandler(OnForm_FormClosed);
            }
        }
    }


    /// <summary>
    /// Show a form and bring it to the front.
    /// </summary>
    /// <param name="form">Generic way to control forms.</param>
    private void ShowForm(IFormControl form)
    {
        if (form != null)
        {
            if (form.GetIsAvailable())
            {
                // Show alone does not restore a minimized window, so the state is reset first.
                if (form.GetForm().WindowState == FormWindowState.Minimized)
                    form.GetForm().WindowState = FormWindowState.Normal;
                form.GetForm().Show();
                form.GetForm().BringToFront();
            }
        }
    }
    #endregion


    #region dispose

    /// <summary>
    /// Dispose all open handles.
    /// </summary>
    public void Dispose()
    {
        ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose all open handles.
    /// </summary>
    /// <param name="disposing">True when called from Dispose, false when called from the finalizer.</param>
    protected void ReleaseResources(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                if (gui != null)
                {
                    // Disposing a form here does not unhook the handlers added in CreateForms;
                    // ShowModal's finally does that.
                    for (int i = 0; i < gui.Length; i++)
                    {
                        if (gui[i] != null)
                        {
                            gui[i].Dispose();
                            gui[i] = null;
                        }
                    }
                    gui = null;
                }
                // Unsubscribing from the static library event ends the reference from UniControl
                // to this instance.
                AlliedVisionTech.UniControlNet.UniControl.OnNodeListChanged -= OnNodeListChanged;
            }
            disposed = true;
        }
    }
    #endregion


    #region event handlers

    /// <summary>
    /// Receive a message from one form dictating to show the other form.
    /// </summary>
    /// <param name="sender">Instance sending the event.</param>
    /// <param name="e">Message structure.</param>
    private void ExecCommand(IFormControl sender, CommandEventArgs e)
    {
        // The event's source names the form to show, so the sender itself is not used.
        IFormControl f = GetFormFor(e.GetSource());
        ShowForm(f);
    }

    /// <summary>
    /// Before either image or settings form starts closing, we need to know if the user clicked on the
    /// main window's shutdown button. If this is the case then we must remember when the other window's
    /// close button is pressed because we need to also close the settings window for now.
    /// </summary>
    /// <param name="sender">Instance generating the closing event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        IFormControl form = sender as IFormControl;
        if (form == gui[0])
        {
            // Main window closing, check out state of (possible) secondary window
            for (int i = 1; i < gui.Length; i++)
            {
                IFormControl f = gui[i];
                if (f != null)
                {
                    // The visibility of each secondary form is saved before closingFlag changes
                    // its close behaviour, so RestoreFormVisibility can reopen it later. The value
                    // is stored as 0 or 1.
                    RegistryKey k = RegistryPaths.CreateFormKey(activeCamera, f.GetViewKind());
                    k.SetValue("Show", Convert.ToInt32(f.GetForm().Visible));
                }
            }

            // The flag must be set before the secondary forms close; otherwise their FormClosing
            // would cancel the close and only hide them.
            closingFlag = true;

            // This forces the second form to close - perhaps after it asks if it wants to save modified values.
            for (int i = 1; i < gui.Length; i++)
            {
                if (gui[i] != null)
                    gui[i].CloseForm();
            }
        }
        else
        {
            // Either settings window being closed or the image window while the settings is still open.
            if (!closingFlag)
            {
                // Outside a main-window shutdown a secondary form is only hidden and the close is
                // cancelled, so the instance survives and can be shown again.
                form.GetForm().Hide();
                // this form is closing programmatically, user shouldn't be able to cancel this.
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// OnClosed callback used to propagate the close event to the controlling instance of the program.
    /// </summary>
    /// <param name="sender">Instance generating the closed event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        bool disp = true;
        // The callback fires only once every existing form reports closed. This covers either form
        // closing last.
        foreach (IFormControl f in gui)
        {
            // Probably since one is closed the second will go through, but on the other hand simultaneous closure is possible.
            if (f != null && !f.GetIsClosed())
            {
                disp = false;
                break;
            }
        }
        if (disp)
        {
            if (closeAllFormsCallback != null)
            {
                // The flag is reset before notifying, so a later set of forms starts with normal
                // hide-on-close behaviour.
                closingFlag = false;
                closeAllFormsCallback(activeCamera.GetSerialNumber());
            }
        }
    }

    /// <summary>
    /// This callback handles node list changes from the UniControl library.
    /// </summary>
    private void OnNodeListChanged()
    {
        // We can only be sure that the camera is gone if the serial is not in the list
        if (GetCamera() != null)
        {
            // The serial is read from this camera, not from the library list, so it can still be
            // compared after the camera disappears from that list.
            uint serial = GetCamera().GetCamera().SerialNumber;
            Trace.WriteLine(GetType().Name + " 0x" + GetHashCode() + " in " + MethodInfo.GetCurrentMethod().Name);

            bool found = false;

            UniCamera[] cams = UniControl.GetCameras();

            foreach (UniCamera cam in cams)
            {
                if (cam.SerialNumber == serial)
                {
                    found = true;
                    break;
                }
            }

            // A camera still present under the same serial is left alone; only its absence from
            // the full list counts as detachment.
            if (!found)
            {
                if (gui != null)
                {
                    // Only the main form is told about the detach, and it stays open.
                    if (gui[0] != null)
                    {
                        // There is no better solution here. Do not call CloseForm! It is not enough to implement detach.
                        gui[0].CameraDetached();
                    }
                }
            }
        }
    }
    #endregion
}
