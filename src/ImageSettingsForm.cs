/*
 * Settings window for one camera: the constructor fills a tab switcher with eleven panel forms,
 * keyed to the camera, and a toolbar starts and stops image acquisition. Camera acquisition-state
 * changes arrive through a handler registered in the constructor and removed in Dispose. They are
 * moved onto the UI thread and re-evaluated by _SetButtons, which sets each toolbar button's
 * checked and enabled state. The selected tab index is written to a registry key on closing and
 * read back on load. Starting a capture forwards the click to subscribers added through
 * AddImageHandler. ShowAsDialog reveals OK and Cancel for modal use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.Win32;
using JalvaNex;

using AlliedVisionTech.UniControlNet;


internal sealed class ImageSettingsForm : Form, IFormControl {

  #region fields

  /// <summary>
  /// Multicast delegate combined and removed under the instance lock; it is raised only by
  /// _SendImageEvent, after a capture has been started.
  /// </summary>
  private FormRequestHandler _imageHandler;
  private CameraBase _uniCamX;
  private WindowPlacementStore _placementStore;
  private System.ComponentModel.IContainer components;
  private FormTabSwitcher _tabControl;
  private System.Windows.Forms.ToolStripContainer _toolStripContainer;
  private NoActivateToolStrip _toolStrip;
  private System.Windows.Forms.ToolStripButton _continuouslyButton;
  private System.Windows.Forms.ToolStripButton _multiTriggerButton;
  private System.Windows.Forms.ToolStripButton _singleButton;
  private System.Windows.Forms.ToolStripButton _saveImageButton;
  private System.Windows.Forms.TableLayoutPanel _settingsTable;
  private System.Windows.Forms.Button _settingsOKButton;
  private System.Windows.Forms.Button _settingsAbortButton;
  private System.Windows.Forms.ToolStripSeparator _toolStripSeparator;
  private System.Windows.Forms.ToolStripButton _restartButton;
  private System.Windows.Forms.ToolStripButton _restartCameraButton;
  /// <summary>
  /// Starts true, is cleared by the Shown event and set again by FormClosed, both wired in
  /// _InitializeComponent.
  /// </summary>
  private bool _isHidden= true;

  #endregion fields

  #region constructors

  /// <summary>
  /// Create image form.
  /// </summary>
  /// <param name="uniCamX">Provides access to components.</param>
  internal ImageSettingsForm(CameraBase uniCamX) {
    _uniCamX= uniCamX;
    _InitializeComponent();
    // Dialog buttons start hidden and disabled; only ShowAsDialog turns them on before entering
    // the modal loop.
    _SetIsAcquisitionDialog(false);
    // The order of these calls fixes the tab page indices: FreeModePanel is page 0,
    // RegisterEditorForm page 10. The ActiveTabIndex stored in the registry refers to these
    // positions, so reordering changes which page a saved index restores.
    _AddComponent(
      new FreeModePanel(_uniCamX),
      ImageResources3.GetImageResource23(),
      Color.White,
      DockStyle.Fill,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new FeaturePanel(_uniCamX),
      ImageResources3.GetImageResource08(),
      Color.White,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new ColorCorrectionPanel2(_uniCamX),
      ImageResources3.GetImageResource06(),
      Color.White,
      DockStyle.Fill,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new ShutterView(_uniCamX),
      ImageResources3.GetImageResource18(),
      Color.White,
      DockStyle.Fill,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new CameraInfoForm(_uniCamX),
      ImageResources3.GetImageResource13(),
      Color.White,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new PinSettingsForm(_uniCamX),
      ImageResources3.GetImageResource26(),
      Color.White,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new RegionOfInterestForm(_uniCamX),
      ImageResources3.GetImageResource02(),
      Color.White,
      DockStyle.Fill,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new BitRateForm(_uniCamX),
      ImageResources3.GetImageResource12(),
      Color.White,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new LutSettingsPanel(_uniCamX),
      ImageResources3.GetImageResource16(),
      Color.White,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    // Unlike the other icons, this one uses black as its transparent color.
    _AddComponent(
      new ProfileSelector(_uniCamX), 
      ImageResources3.GetImageResource05(),
      Color.Black,
      DockStyle.Top,
      AnchorStyles.Top | AnchorStyles.Left);
    _AddComponent(
      new RegisterEditorForm(_uniCamX),
      ImageResources3.GetImageResource11(),
      Color.White,
      DockStyle.Fill,
      AnchorStyles.Top | AnchorStyles.Left);
    // Default page only; _OnLoad may replace it with the index stored in the registry.
    _tabControl.SelectPage(0);
    // The key path combines the camera with GetViewKind, the same pair used for the ActiveTabIndex
    // key.
    _placementStore= new WindowPlacementStore(
      RegistryPaths.GetUserRoot(),
      RegistryPaths.GetFormKeyPath(_uniCamX, GetViewKind()));
    _placementStore.TrackPlacement(this);
    // Dispose removes this handler by building an equal delegate over the same method and
    // instance, so both sides must keep naming _OnControlModeChanged.
    _uniCamX.AddAcquisitionStateHandler(
      new CameraBase.AcquisitionStateHandler(_OnControlModeChanged)); 
    // Gives the toolbar its initial state before any acquisition-state change arrives.
    _SetButtons();
  }

  #endregion constructors   

  #region delegates

  /// <summary>
  /// Used to close the form from another thread.
  /// </summary>
  public delegate void CloseCallback();

  #endregion delegates

  #region IFormControl implementation
  #region methods

  /// <summary>
  /// Adds a handler that is fired, if live image form changed.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void AddImageHandler(FormRequestHandler handler) {
    // Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    // subscriber.
    _imageHandler += handler;
  }

  /// <summary>
  /// Removes a handler added by <b>AddImageHandler</b>.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void RemoveImageHandler(FormRequestHandler handler) {
    _imageHandler -= handler;
  }

  /// <summary>
  /// Returns the camera this form belongs to.
  /// </summary>
  public CameraBase GetSession() {
    return _uniCamX;
  }

  ///<summary>
  /// Get a reference to this form.
  ///</summary>
  public Form GetForm() {
    return this;
  }

  /// <summary>
  /// Returns with the Id of this form.
  /// </summary>
  public CommandSource GetViewKind() {
    return CommandSource.SettingsForm;
  }

  /// <summary>
  /// Returns whether this form is available.
  /// </summary>
  public bool GetIsAvailable() {
    // Always true for this form.
    return true;
  }

  /// <summary>
  /// Returns whether this form is closed.
  /// </summary>
  public bool GetIsClosed() {
    // Reflects only the Shown and FormClosed events. HideForm hides the window without setting this
    // flag, so a hidden form still reports itself as open.
    return _isHidden;
  }

  /// <summary>
  /// Explicit sets the visibility status of the tool strip.
  /// </summary>
  /// <param name="id">Id of tab (must be <b>ImageForm</b>).</param>
  /// <param name="visible">True for visibility status.</param>
  public void SetToolStripVisible(
    CommandSource id, 
    bool visible) {
    // Showing accepts only ImageForm; hiding also accepts NoneTab. Any other id throws in either
    // case.
    if (visible)  {
      if (id != CommandSource.ImageForm)  {
        throw new Exception(
          "There are only a live and an image window tab.");
      }
      _toolStrip.Visible= true;
      return;
    }
    if ((id != CommandSource.ImageForm) && (id != CommandSource.NoneTab)) {
      throw new Exception(
        "There are only a live and an image window tab.");
    }
    _toolStrip.Visible= false;
  }

  /// <summary>
  /// Shows this form as modal dialog with OK and Cancel button.
  /// </summary>
  public DialogResult ShowAsDialog() {
    // The OK and Cancel buttons carry DialogResult OK and Cancel and are the form's AcceptButton
    // and CancelButton, so either one ends ShowDialog with that result.
    _SetIsAcquisitionDialog(true);
    return ShowDialog();
  }

  /// <summary>
  /// Closes this form, also if invoked from another thread.
  ///</summary>
  public void Close_Invoked() {
    // BeginInvoke queues Close on the UI thread and returns without waiting for the form to close.
    if (InvokeRequired) {
      BeginInvoke(new MethodInvoker(Close));
      return;
    }
    Close();
  }

  /// <summary>
  /// Opens this form.
  /// </summary>
  void IFormControl.StartUp() {
    base.Show();
  }

  /// <summary>
  /// Hides this form.
  /// </summary>
  void IFormControl.HideForm() {
    this.Hide();
  }

  /// <summary>
  /// Closes this form.
  /// </summary>
  void IFormControl.CloseForm() {
    Close_Invoked();
  }

  /// <summary>
  /// The camera left the bus: the form stays open with its controls disabled.
  /// </summary>
  void IFormControl.CameraDetached() {
    if (InvokeRequired) {
      // The cast is needed because the method is an explicit interface implementation; the call
      // re-enters on the UI thread.
      BeginInvoke(new MethodInvoker(((IFormControl) this).CameraDetached));
      return;
    }
    // Controls holds only the tool strip container, so disabling it also disables everything
    // nested inside it.
    foreach (Control control in Controls) {
      control.Enabled= false;
    }
  }

  #endregion methods
  #endregion IFormControl implementation


  #region eventers

  private void _OnLoad(object sender, EventArgs e) {
    Text= "GARVIDEX UniCam+ Settings - " + _uniCamX.GetDisplayName();
    // The suffix is added whenever ShouldRefreshFromCamera returns true; _SetButtons uses the same
    // flag.
    if (_uniCamX.ShouldRefreshFromCamera()) {
      Text= Text + " (DEMO MODE)";
    }
    // When no key exists the constructor's page 0 stays selected. A missing value converts to 0
    // through Convert.ToInt32(null).
    RegistryKey settingsKey=
      RegistryPaths.OpenFormKey(_uniCamX, GetViewKind());
    if (settingsKey != null) {
      Int32 tabIndex= Convert.ToInt32(settingsKey.GetValue("ActiveTabIndex"));      
      _tabControl.SelectPage(tabIndex);      
    }
  }

  /// <summary>
  /// Is fired if the form going to be closed.
  /// </summary>
  /// <remarks>
  /// Stores to the registry the latest selected
  /// tab.
  /// </remarks>
  private void _OnClosing(
    object sender, 
    FormClosingEventArgs e) {
    // CreateFormKey is used here so the key exists for the next _OnLoad; the index is overwritten
    // on every close.
    RegistryKey settingsKey=
      RegistryPaths.CreateFormKey(_uniCamX, GetViewKind());
    settingsKey.SetValue("ActiveTabIndex", 
      _tabControl.SelectedIndex());
  }

  /// <summary>
  /// Is called, if the acquisition state changed.
  /// </summary>
  /// <param name="args">The new acquisition state.</param>
  private void _OnControlModeChanged (
    CaptureMode args) {
    // check if function is invoked from another thread:
    if (InvokeRequired) {
      // note that this function is invoked through delegate
      // from different thread, we therefrore must use invoke
      // mechanism:
      CameraBase.AcquisitionStateHandler handler= new CameraBase.AcquisitionStateHandler(_OnControlModeChanged);
      // BeginInvoke is asynchronous, so the camera's notifying thread is not blocked while the UI
      // thread runs the handler with args.
      Object[] parameters= new Object[] {
        args
      };
      BeginInvoke(handler, parameters);
      return;
    }        
    _SetButtons();    
  }
  private void _OnStartLiveAcquisition(
    object sender, EventArgs e) {
    ToolStripButton  sourceButton= 
      sender as ToolStripButton;
    // Only when acquisition is Off does a click start a grab. Single maps to 1 frame, multi to the
    // grab settings' line count (a count of 5 gives StartGrab(5)), and continuous to -1.
    if (_uniCamX.GetAcquisitionState() == CaptureMode.Off) {
      int startCount;
      if (sourceButton == _singleButton) {
        startCount= 1;
      }
      else if (sourceButton == _multiTriggerButton) {
        startCount=
          (int) _uniCamX.GetGrabSettings().GetLineCount();
      }
      else if (sourceButton == _continuouslyButton) {
        startCount= -1;
      }
      else {
        // Reached for any other sender, including a null one.
        throw new Exception(
          "The datatype of buttonn is unknown: " +
          this.GetType().Name + "." +
          System.Reflection.MethodBase.GetCurrentMethod().Name);
      }
      _uniCamX.StartGrab(startCount);
      // Subscribers are notified only after a start, never on a stop.
      _SendImageEvent(sender, e);
      return;
    }  // stop using toolbar is active:      
    else if (((sourceButton == _singleButton) &&
      (_uniCamX.GetAcquisitionState() == CaptureMode.Single)) 
      || ((sourceButton == _multiTriggerButton) && 
      (_uniCamX.GetAcquisitionState() == CaptureMode.Multi))
      || ((sourceButton == _continuouslyButton) && 
      (_uniCamX.GetAcquisitionState() == CaptureMode.Continuous))) {
      _uniCamX.StopGrab();
    }
  }

  private void _OnStopLiveAcquisition(
    object sender, EventArgs e) {
    _uniCamX.StopGrab();
  }

  private void _OnSaveSettings(
    object sender, EventArgs e) {
    // The dialog is preset with the camera's current settings path and save mode.
    DeviceSelectionDialog dlg= DeviceSelectionDialog.CreateSaveDialog(
      _uniCamX.GetSettingsFilePath(),
      _uniCamX.GetSaveSettingsMode());
    // note that the user may cancel the dialog to save:
    if (dlg.Execute(this) == DialogResult.OK) {
      // The finally block restores the cursor even when saving fails. Only UniControlException is
      // reported in a message box; any other exception propagates after the cursor is reset.
      this.Cursor= Cursors.WaitCursor;
      try {
        _uniCamX.SaveSettingsFile(dlg.GetFileName(), dlg.GetSaveMode());
      }
      catch (UniControlException ex) {
        string message= 
          String.Format(
          "Can not save frame as {0} due to {1}.", 
          dlg.GetFileName(),
          ex.Message);
        MessageBox.Show(
          this,
          message,
          "Image Capture error",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
      finally {
        this.Cursor= Cursors.Default;
      }
    }
  }

  /// <summary>
  /// Pretranslate message dialog character.
  /// </summary>
  /// <remarks>
  /// we have to check this messages to enable the
  /// access of the space key. Be note that focus
  /// of tool strip buttons is usually lost due to backround
  /// execution of a capturing thread. Therefore we have
  /// to check this messages at parent window.
  /// Do not forget the override this function, 
  /// because otherwise no space key message come
  /// through.
  /// </remarks>
  protected override bool ProcessDialogChar(char e) {
    // Space triggers the continuous button regardless of focus. The character is still passed to
    // the base class, so default dialog handling also runs.
    if (e == ' ') {
      _continuouslyButton.PerformClick();
    }
    return base.ProcessDialogChar (e);
  }

  #endregion eventers

  #region helper functions

  /// <summary>
  /// Add and initialize  components to the image form.
  /// </summary>
  private void _AddComponent(
    Form component,
    Bitmap icon,
    Color transparentColor,
    DockStyle dockStyle,
    AnchorStyles anchorStyles)  {
    component.Dock= dockStyle;
    component.Anchor= anchorStyles;
    // The bitmap is made transparent in place before the tab switcher receives it.
    icon.MakeTransparent(transparentColor);    
    _tabControl.AddForm(component, icon );
  }

  /// <summary>
  /// Send a live image handling event if required.
  /// </summary>
  private void _SendImageEvent(
    object sender,
    EventArgs args) {    
    if (_imageHandler != null) {
      // The forwarded arguments carry the clicked button as data and the original EventArgs,
      // tagged with ImageForm as their source.
      CommandEventArgs newArgs= new CommandEventArgs(CommandSource.ImageForm);
      newArgs.SetData(sender);
      newArgs.SetEventArgs(args);
      // Subscribers run synchronously on the calling thread, outside the lock used by Add and
      // RemoveImageHandler.
      _imageHandler(this, newArgs);
    }
  }

  /// <summary>
  /// Sets visibility and enable state of 
  /// OK and Abort button.
  /// </summary>
  /// <param name="visible">True to enable the buttons.</param>
  private void _SetIsAcquisitionDialog(Boolean visible) {
    _settingsOKButton.Enabled= visible;
    _settingsAbortButton.Enabled= visible;
    _settingsOKButton.Visible= visible;
    _settingsAbortButton.Visible= visible;
  }

  /// <summary>
  /// Enables or disables tool buttons.
  /// </summary>
  private void _SetButtons() {    
    // A mode button is enabled while Off or while its own mode runs, so it can stop that mode.
    // When ShouldRefreshFromCamera is true, the continuous, multi and save buttons are disabled
    // and unchecked, while single still follows status. For example, status Multi leaves only
    // multi checked and enabled among the mode buttons, enables save, and disables both restart
    // buttons.
    CaptureMode status= _uniCamX.GetAcquisitionState();
    _continuouslyButton.Checked=
      (!_uniCamX.ShouldRefreshFromCamera()) && 
      (status == CaptureMode.Continuous);
    _continuouslyButton.Enabled= 
      (!_uniCamX.ShouldRefreshFromCamera()) &&
      ((status == CaptureMode.Continuous) ||
      (status == CaptureMode.Off));
    _multiTriggerButton.Checked= 
      (!_uniCamX.ShouldRefreshFromCamera()) && 
      (status == CaptureMode.Multi);
    _multiTriggerButton.Enabled=
      (!_uniCamX.ShouldRefreshFromCamera()) && 
      ((status == CaptureMode.Multi) ||
      (status == CaptureMode.Off));
    _singleButton.Checked= 
      (status == CaptureMode.Single);
    _singleButton.Enabled =
      (status == CaptureMode.Single) ||
      (status == CaptureMode.Off);
    _saveImageButton.Enabled= 
      (!_uniCamX.ShouldRefreshFromCamera() && 
      !(status == CaptureMode.Off));
    _restartButton.Enabled= 
      (status == CaptureMode.Off);
    _restartCameraButton.Enabled=
      (status == CaptureMode.Off);
  }

  #endregion helper functions


  #region private methods for designer
  
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(
    bool disposing)  
  {    
    // components can be null because the designer code never assigns it.
    if (disposing && (components != null)) {
      components.Dispose();
    }
    // Unsubscribes so the camera no longer calls into a disposed form.
    if (disposing && (_uniCamX != null)) {
      _uniCamX.RemoveAcquisitionStateHandler(
        new CameraBase.AcquisitionStateHandler(_OnControlModeChanged));
    }
    base.Dispose(disposing);
  }
  
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void _InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSettingsForm));
    this._toolStripContainer = new System.Windows.Forms.ToolStripContainer();
    this._settingsTable = new System.Windows.Forms.TableLayoutPanel();
    this._tabControl = new FormTabSwitcher();
    this._settingsOKButton = new System.Windows.Forms.Button();
    this._settingsAbortButton = new System.Windows.Forms.Button();
    this._toolStrip = new NoActivateToolStrip();
    this._continuouslyButton = new System.Windows.Forms.ToolStripButton();
    this._multiTriggerButton = new System.Windows.Forms.ToolStripButton();
    this._singleButton = new System.Windows.Forms.ToolStripButton();
    this._saveImageButton = new System.Windows.Forms.ToolStripButton();
    this._toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
    this._restartButton = new System.Windows.Forms.ToolStripButton();
    this._restartCameraButton = new System.Windows.Forms.ToolStripButton();
    this._toolStripContainer.ContentPanel.SuspendLayout();
    this._toolStripContainer.TopToolStripPanel.SuspendLayout();
    this._toolStripContainer.SuspendLayout();
    this._settingsTable.SuspendLayout();
    this._toolStrip.SuspendLayout();
    this.SuspendLayout();
    // 
    // _toolStripContainer
    // 
    // 
    // _toolStripContainer.ContentPanel
    // 
    this._toolStripContainer.ContentPanel.Controls.Add(this._settingsTable);
    this._toolStripContainer.ContentPanel.Size = new System.Drawing.Size(682, 430);
    this._toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
    this._toolStripContainer.Location = new System.Drawing.Point(0, 0);
    this._toolStripContainer.Name = "_toolStripContainer";
    this._toolStripContainer.Size = new System.Drawing.Size(682, 455);
    this._toolStripContainer.TabIndex = 7;
    this._toolStripContainer.Text = "_toolStripContainer";
    // 
    // _toolStripContainer.TopToolStripPanel
    // 
    this._toolStripContainer.TopToolStripPanel.Controls.Add(this._toolStrip);
    // 
    // _settingsTable
    // 
    this._settingsTable.ColumnCount = 2;
    this._settingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
    this._settingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
    this._settingsTable.Controls.Add(this._tabControl, 0, 0);
    this._settingsTable.Controls.Add(this._settingsOKButton, 0, 1);
    this._settingsTable.Controls.Add(this._settingsAbortButton, 1, 1);
    this._settingsTable.Dock = System.Windows.Forms.DockStyle.Fill;
    this._settingsTable.Location = new System.Drawing.Point(0, 0);
    this._settingsTable.Margin = new System.Windows.Forms.Padding(0);
    this._settingsTable.Name = "_settingsTable";
    this._settingsTable.RowCount = 2;
    this._settingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    this._settingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle()); // SizeType.AutoSize
    this._settingsTable.Size = new System.Drawing.Size(682, 430);
    this._settingsTable.TabIndex = 7;
    // 
    // _tabControl
    // 
    this._tabControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this._settingsTable.SetColumnSpan(this._tabControl, 2);
    this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
    this._tabControl.Location = new System.Drawing.Point(0, 0);
    this._tabControl.Margin = new System.Windows.Forms.Padding(0);
    this._tabControl.Name = "_tabControl";
    this._tabControl.Size = new System.Drawing.Size(682, 387);
    this._tabControl.TabIndex = 6;
    // 
    // _settingsOKButton
    // 
    this._settingsOKButton.Anchor = System.Windows.Forms.AnchorStyles.None;
    this._settingsOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
    this._settingsOKButton.Location = new System.Drawing.Point(133, 397);
    this._settingsOKButton.Margin = new System.Windows.Forms.Padding(10);
    this._settingsOKButton.Name = "_settingsOKButton";
    this._settingsOKButton.Size = new System.Drawing.Size(75, 23);
    this._settingsOKButton.TabIndex = 7;
    this._settingsOKButton.Text = "&OK";
    this._settingsOKButton.UseVisualStyleBackColor = true;
    // 
    // _settingsAbortButton
    // 
    this._settingsAbortButton.Anchor = System.Windows.Forms.AnchorStyles.None;
    this._settingsAbortButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this._settingsAbortButton.Location = new System.Drawing.Point(474, 397);
    this._settingsAbortButton.Margin = new System.Windows.Forms.Padding(10);
    this._settingsAbortButton.Name = "_settingsAbortButton";
    this._settingsAbortButton.Size = new System.Drawing.Size(75, 23);
    this._settingsAbortButton.TabIndex = 7;
    this._settingsAbortButton.Text = "&Cancel";
    this._settingsAbortButton.UseVisualStyleBackColor = true;
    // 
    // _toolStrip
    // 
    this._toolStrip.SetNoActivate(true);
    this._toolStrip.Dock = System.Windows.Forms.DockStyle.None;
    this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._continuouslyButton,
            this._multiTriggerButton,
            this._singleButton,
            this._saveImageButton,
            this._toolStripSeparator,
            this._restartButton,
            this._restartCameraButton});
    this._toolStrip.Location = new System.Drawing.Point(0, 0);
    this._toolStrip.Name = "_toolStrip";
    this._toolStrip.Size = new System.Drawing.Size(682, 25);
    this._toolStrip.Stretch = true;
    this._toolStrip.TabIndex = 0;
    // 
    // _continuouslyButton
    // 
    this._continuouslyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._continuouslyButton.Image = ImageResources3.GetImageResource07();
    this._continuouslyButton.ImageTransparentColor = Color.Magenta;
    this._continuouslyButton.Name = "_continuouslyButton";
    this._continuouslyButton.Size = new System.Drawing.Size(23, 22);
    this._continuouslyButton.Text = "Continuously";
    this._continuouslyButton.Click += new System.EventHandler(this._OnStartLiveAcquisition);
    // 
    // _multiTriggerButton
    // 
    this._multiTriggerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._multiTriggerButton.Image = ImageResources3.GetImageResource17();
    this._multiTriggerButton.ImageTransparentColor = Color.Magenta;
    this._multiTriggerButton.Name = "_multiTriggerButton";
    this._multiTriggerButton.Size = new System.Drawing.Size(23, 22);
    this._multiTriggerButton.Text = "Capture trigger start";
    this._multiTriggerButton.Click += new System.EventHandler(this._OnStartLiveAcquisition);
    // 
    // _singleButton
    // 
    this._singleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._singleButton.Image = ImageResources3.GetImageResource22();
    this._singleButton.ImageTransparentColor = Color.Magenta;
    this._singleButton.Name = "_singleButton";
    this._singleButton.Size = new System.Drawing.Size(23, 22);
    this._singleButton.Text = "Start single capture";
    this._singleButton.Click += new System.EventHandler(this._OnStartLiveAcquisition);
    // 
    // _saveImageButton
    // 
    this._saveImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._saveImageButton.Image = ImageResources3.GetImageResource24();
    this._saveImageButton.ImageTransparentColor = Color.Magenta;
    this._saveImageButton.Name = "_saveImageButton";
    this._saveImageButton.Size = new System.Drawing.Size(23, 22);
    this._saveImageButton.Text = "Save image";
    this._saveImageButton.Click += new System.EventHandler(this._OnStopLiveAcquisition);
    // 
    // _toolStripSeparator
    // 
    this._toolStripSeparator.Name = "_toolStripSeparator";
    this._toolStripSeparator.Size = new System.Drawing.Size(6, 25);
    // 
    // _restartButton
    // 
    this._restartButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._restartButton.Image = ((System.Drawing.Image)(resources.GetObject("iconToolReset")));
    this._restartButton.ImageTransparentColor = Color.White;
    this._restartButton.Name = "_restartButton";
    this._restartButton.Size = new System.Drawing.Size(23, 22);
    this._restartButton.Text = "Restart live capturing";
    this._restartButton.Click += new System.EventHandler(
    delegate(Object sender, EventArgs e) {
      DeviceSelectionDialog dlg= DeviceSelectionDialog.CreateOpenDialog(
        _uniCamX.GetSettingsFilePath(),
        _uniCamX.GetSaveSettingsMode());
      if (dlg.Execute(this) == DialogResult.OK) {
        this.Cursor= Cursors.WaitCursor;
        try {          
          _uniCamX.LoadSettingsFile(dlg.GetFileName(), dlg.GetSaveMode());
        }
        catch (UniControlException ex) {
          string message= 
            String.Format(
            "Can not restart due to {1}.", 
            dlg.GetFileName(),
            ex.Message);
          MessageBox.Show(
            this,
            message,
            "Image Capture error",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
        finally {
          this.Cursor= Cursors.Default;
        }
      }
      return;
    });

    // 
    // _restartCameraButton
    // 
    this._restartCameraButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this._restartCameraButton.Image = ((System.Drawing.Image)(resources.GetObject("iconCameraReset")));
    this._restartCameraButton.ImageTransparentColor = Color.White;
    this._restartCameraButton.Name = "_restartCameraButton";
    this._restartCameraButton.Size = new System.Drawing.Size(23, 22);
    this._restartCameraButton.Text = "Camera reset";
    this._restartCameraButton.Click += new System.EventHandler(this._OnSaveSettings);
    // 
    // ImageSettingsForm
    // 
    this.AcceptButton = this._settingsOKButton;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this._settingsAbortButton;
    this.ClientSize = new System.Drawing.Size(682, 455);
    this.Controls.Add(this._toolStripContainer);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.Name = "ImageForm";
    this.Text = "ImageForm";
    this.Load += new System.EventHandler(this._OnLoad);
    this.Shown += delegate(Object sender, EventArgs e) {
      this._isHidden= false;
    };
    this.FormClosed += delegate (Object sender, FormClosedEventArgs e) {
      this._isHidden= true;
    };
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._OnClosing);
    this._toolStripContainer.ContentPanel.ResumeLayout(false);
    this._toolStripContainer.TopToolStripPanel.ResumeLayout(false);
    this._toolStripContainer.TopToolStripPanel.PerformLayout();
    this._toolStripContainer.ResumeLayout(false);
    this._toolStripContainer.PerformLayout();
    this._settingsTable.ResumeLayout(false);
    this._toolStrip.ResumeLayout(false);
    this._toolStrip.PerformLayout();
    this.ResumeLayout(false);
  }
  #endregion private methods for designer
}
