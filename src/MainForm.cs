/*
 * Lists the cameras that UniControl reports in a two-level tree, with interface nodes holding
 * camera nodes, and opens or closes one CameraSession per serial number. It also writes
 * timestamped lines to a size-limited log pane and, when a key validates, runs a remote-control
 * server that drives those sessions. The constructor initializes UniControl, loads the log limit
 * and starts the server, and the Shown handler subscribes to node-list changes and runs the first
 * enumeration. Each enumeration pass marks missing cameras as lost, adds or updates nodes,
 * highlights changes with ten-second timers and then sends the live camera list to remote clients.
 * Remote messages are moved to the UI thread and dispatched by type to handlers that look up open
 * sessions in _camController. The tree node Tags (InterfaceNode and CameraTag), _camController and
 * _enumCache are the state all of these paths share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using JalvaNex;
using JalvaNex.RemoteControlInterface;
using Microsoft.Win32;

/// <summary>
/// Main window listing the cameras found on the system.
/// </summary>
public sealed class MainForm : Form
{
    //
    private static MainForm _instance;

    // form layout
    private ToolStripButton toolStripButtonAbout;
    private MenuStrip menuStripMain;
    private ToolStripMenuItem menuItemFile;
    private ToolStripMenuItem menuItemFileExit;
    private ToolStripMenuItem menuItemHelp;
    private ToolStripMenuItem menuItemHelpAbout;
    private TreeView treeView;
    private ImageList imageListTreeView;
    private SplitContainer splitContainerMain;
    private ToolStripButton toolStripButtonClear;
    private ToolStripContainer toolStripContainerLog;
    private TextBox textBoxLog;
    private ToolStripMenuItem menuItemFileOpenSDK;
    private ToolStripSeparator toolStripSeparatorFile;
    private ToolStripButton toolStripButtonSaveLog;
    private ToolStripMenuItem menuItemFileCloseSDK;
    private ToolStripContainer toolStripContainerTreeView;
    private ToolStripSeparator toolStripSeparatorMenuItemFile;
    private ToolStripMenuItem menuItemEditIPConfiguration;
    private ToolStripMenuItem menuItemService;
    private ToolStripMenuItem menuItemServiceRefresh;
    private ToolStripMenuItem menuItemServiceExternalControl;
    private ToolStripSeparator toolStripSeparator1;
    private IContainer components;  // required application designer variable
    /// <summary>
    /// The context-menu items call the same handlers as their main-menu twins, and
    /// UpdateUserInterface copies the main items' Enabled state onto them.
    /// </summary>
    private ToolStripMenuItem contextMenuItemFileOpenSDK;
    private ToolStripMenuItem contextMenuItemFileCloseSDK;
    private ToolStripSeparator FileSeparator2;
    private ToolStripMenuItem contextMenuItemEditIPConfiguration;

    /// <summary>
    /// Registry-backed window position store, created in the constructor and attached to the form
    /// in MainForm_Load.
    /// </summary>
    private WindowPlacementStore _windowPlacement;
    /// <summary>
    /// Serial numbers seen in enumeration passes; added for each listed camera and removed when a
    /// camera disappears or an unreachable Ethernet camera's IP query fails.
    /// </summary>
    private List<uint> _serialNumbers = new List<uint>();
    /// <summary>
    /// Path last chosen in the save dialog, offered as the default file name the next time the log
    /// is saved.
    /// </summary>
    private string _logFile;
    /// <summary>
    /// Open sessions keyed by serial number; a key's presence is what the menus and every remote
    /// handler treat as "camera open". Entries are removed by CloseCameraController when a session
    /// raises its change handler, and by OpenCamera when opening fails.
    /// </summary>
    private Dictionary<uint, CameraSession> _camController = new Dictionary<uint, CameraSession>();
    /// <summary>
    /// Shared tooltip object used for both camera-node and Ethernet interface-node tooltips.
    /// </summary>
    private ConfiguredToolTip _toolTip = ToolTipDefaults.CreateToolTip();
    /// <summary>
    /// Set once the log pane reaches its maximum length; while true, WriteLog only sends lines to
    /// Trace. The clear button resets it.
    /// </summary>
    private bool _stopLogging;
    /// <summary>
    /// Description of each non-Ethernet reachable camera, so later enumeration passes can name it
    /// without opening it. The Refresh menu item empties it.
    /// </summary>
    private Dictionary<uint, CameraSettingsCache> _enumCache = new Dictionary<uint, CameraSettingsCache>();
    /// <summary>
    /// The IP dialog while it is shown, together with the serial it edits, so CameraDisappeared can
    /// close it if that camera vanishes while the dialog is open.
    /// </summary>
    private IpConfigDialog _editIP;
    private uint _editIPId;
    /// <summary>
    /// Null when no remote-control server runs, including after HandleRemoteControlError has shut
    /// one down; NotifyCameraListChanged does nothing while it is null.
    /// </summary>
    private IRemoteControlInterface _rcIface;

    // registry settings
    private LogSettings _settings = new LogSettings();

    //
    private ContextMenuStrip contextMenuStripTreeView;
    //

    #region External Functions

    private const uint EM_GETFIRSTVISIBLELINE = 0x00CE;
    /// <summary>
    /// Standard Win32 message: wParam 0 stops the control from repainting and 1 lets it repaint
    /// again. WriteLog uses it around each append.
    /// </summary>
    private const uint WM_SETREDRAW = 0x000B;

    /// <summary>
    /// Raw user32 SendMessage, used only by WriteLog to read the log box's first visible line and
    /// to toggle redraw.
    /// </summary>
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, UInt32 wParam, IntPtr lParam);
    
    #endregion

    #region MainForm Constructor / Desctructor

    // constructor
    public MainForm()
    {
        // throw exception if initialized twice
        if (_instance != null)
            throw new Exception("MainForm already initialized.");

        // set instance
        _instance = this;

        // print environment info
        Trace.WriteLine("Environment");
        Trace.Indent();
        try
        {
            // The detailed OS query may throw; the catch falls back to Environment.OSVersion with
            // fixed suffix text.
            OsVersionInfo osVersion = OsVersionInfo.GetCurrent();
            Trace.WriteLine("Operating system: " + osVersion);
        }
        catch (Exception)
        {
            Trace.WriteLine("Operating system: " + Environment.OSVersion + " (64 bit)");
        }
            
        Trace.WriteLine("Processors:       " + Environment.ProcessorCount);
        Trace.WriteLine(ResourceStrings.DecodeString(-1422660230) + Environment.MachineName + ResourceStrings.DecodeString(-1422660196));
        Trace.WriteLine(".NET-Version:     " + Environment.Version);
        Trace.Unindent();

        // The trace sink is set on the CameraSession class itself, so one sink serves all sessions
        // and is already in place before UniControl.Init runs.
        CameraSession.SetTraceSink(new TraceSink(ResourceStrings.DecodeString(-1422660161), ResourceStrings.DecodeString(-1422660146)));

        // Must run before UpdateUserInterface and WriteLog, including the WriteLog call inside
        // StartRemoteControl, because they touch menu items and textBoxLog.
        InitializeComponent();

        // initialize UniControl
        UniControl.Init();

        // When the base key cannot be opened, _settings keeps its built-in maximum log length of
        // 1048576 characters.
        RegistryKey key = RegistryPaths.OpenBaseKey();
        if (key != null)
        {
            _settings.LoadFromRegistry(key);
        }

        // set app title
        string title = Program.GetProductName();
        string version = Program.GetVersionString();
        Text = title + " " + version;

        // create registry storage for the window position
        _windowPlacement = new WindowPlacementStore(RegistryPaths.GetUserRoot(), RegistryPaths.GetBaseKeyPath() + @"\Application");

        // Sessions may log from any thread; WriteLog posts itself to the UI thread when needed, so
        // it can be registered directly.
        CameraSession.AddLogHandler(new CameraSession.LogHandler(WriteLog));

        // Started after the log handler is registered, so the server's start message reaches the
        // log pane.
        StartRemoteControl();
        // Nothing is selected yet, so this leaves the open, close and IP items disabled and only
        // syncs the external-control check mark.
        UpdateUserInterface();
    }

    // destructor
    ~MainForm()
    {
        // call dispose with indicator to clean up unmanaged resources
        this.Dispose(false);
    }
    #endregion

    #region MainForm boot/shutdown
    
    // app is shown
    private void MainForm_Shown(object sender, EventArgs e)
    {
        // Runs once the window is visible, so this line and any errors from the first enumeration
        // show up in the log pane.
        WriteLog(DateTime.Now, "Attempting to open FirewireBus");

        // try to start external control
        try
        {
            // If the library refuses, the menu item is disabled here, but UpdateUserInterface
            // re-enables it whenever reading the property later succeeds.
            UniControl.DetectExternallyControlledCameras = true;
        }
        catch (UniControlException)
        {
            menuItemServiceExternalControl.Enabled = false;
        }

        // add a default item to treeview
        this.treeView.Nodes.Add("(no camera detected)");
     
        // attach to hot-plugging events
        UniControl.OnNodeListChanged += new UniControl.OnNodelistChangeHandler(this.UniCamLiteNodeChange);

        // Expands the placeholder node; nodes added later are expanded one by one when they are
        // highlighted.
        this.treeView.ExpandAll();
        UpdateUserInterface();
        // Runs one enumeration now instead of waiting for the first node-list change event.
        this.UniCamLiteNodeChange();
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // Restores and tracks the window position once the form is loading, after the constructor
        // has created the store.
        _windowPlacement.TrackPlacement(this);
    }

    // close all open cameras
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The loop ends only because each Reset leads to CloseCameraController, through the change
        // handler OpenCamera registered, which removes that entry.
        while (_camController.Count > 0)
        {
            // A fresh enumerator is taken on every pass because the dictionary changes during
            // Reset; reusing one would make MoveNext throw.
            Dictionary<uint, CameraSession>.Enumerator enumerator = _camController.GetEnumerator();
            enumerator.MoveNext();
            enumerator.Current.Value.Reset();
        }
    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Settings are saved only when disposing explicitly with a designer container, not when
        // called from the finalizer.
        if (disposing && components != null)
        {
            // save settings to registry
            _settings.SaveToRegistry(RegistryPaths.CreateBaseKey());

            components.Dispose();
        }

        // release UniControl
        UniControl.Release();
        
        // UniControl.Release above runs on both the disposing and the finalizer path, before the
        // base class releases the window.
        base.Dispose(disposing);
    }

    #endregion
    
    #region Events

    // clear log button pressed
    private void ToolStripButtonClearButtonPressed(object sender, EventArgs e)
    {
        // Clearing the text also clears _stopLogging, so new lines reach the pane again; both
        // buttons stay disabled until the next WriteLog enables them.
        textBoxLog.ResetText();
        _stopLogging = false;
        toolStripButtonClear.Enabled = false;
        toolStripButtonSaveLog.Enabled = false;
    }

    // menu item open camera
    private void MenuItemSettingsCameraOpenedSelected(object sender, EventArgs e)
    {
        // OpenCamera ignores a null selection, such as an interface node or the placeholder.
        this.OpenCamera(GetSelectedCamInfo());
    }

    // menu item close camera
    private void MenuItemSettingsCameraClosedSelected(object sender, EventArgs e)
    {
        // The item is enabled only for a selected open, reachable, not externally controlled
        // camera, so a CameraTag is expected here.
        this.CloseSelectedCamera(GetSelectedCamInfo());
    }

    // edit the IP configuration of the selected camera
    private void MenuItemEditIPConfigurationClick(object sender, EventArgs e)
    {
        CameraTag camInfo = GetSelectedCamInfo();
        // Only Ethernet cameras have an editable IP configuration; for anything else the click
        // does nothing.
        if (camInfo != null && camInfo.GetInterfaceType() == enUniInterfaceType.Ethernet)
        {
            try
            {
                TreeNode selectedNode = treeView.SelectedNode;
                // Kept in a field rather than a local so CameraDisappeared can close and dispose
                // it while ShowDialog is still running.
                _editIP = new IpConfigDialog();
                _editIPId = camInfo.GetSerialNumber();
                // Loads the camera's current settings; a UniControlException from the read or the
                // later write lands in the catch below.
                _editIP.SetConfiguration(UniControl.GetIPConfiguration(camInfo.GetSerialNumber()));
                _editIP.SetTitlePrefix(selectedNode.Text);
                if (_editIP.ShowDialog() == DialogResult.OK)
                {
                    // The configuration is written back only when the user confirms with OK.
                    UniControl.SetIPConfiguration(camInfo.GetSerialNumber(), _editIP.GetConfiguration());
                }
            }
            catch (UniControlException ex)
            {
                MessageBox.Show(this, "Unable to set IP configuration: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // CameraDisappeared may already have disposed the dialog and set the field to null
            // while it was open, hence the check.
            if (_editIP != null)
            {
                _editIP.Dispose();
                _editIP = null;
            }
        }
    }

    // exit application
    private void MenuItemFileExitClick(object sender, EventArgs e)
    {
        Close();
    }

    // detect/stop detecting externally controlled cameras
    private void MenuItemServiceActivateExternalControlClick(object sender, EventArgs e)
    {
        // Flips the library's current setting rather than the menu check mark, so the two cannot
        // drift apart.
        bool state = !UniControl.DetectExternallyControlledCameras;
        try
        {
            UniControl.DetectExternallyControlledCameras = state;
        }
        catch (UniControlException)
        {
            // If the library rejects the change, the item is disabled and no waiting message is
            // logged.
            menuItemServiceExternalControl.Enabled = false;
            return;
        }
        // The message reflects the requested state; the library's switch itself happens elsewhere.
        WriteLog(DateTime.Now,
            "Waiting for Remote Control Interface or Remote Control Client to " +
            (state ? "connect" : "disconnect") + "...");
        UpdateUserInterface();
    }

    // refresh camera list
    private void MenuItemServiceRefreshClick(object sender, EventArgs e)
    {
        // Emptying the cache forces every reachable camera to be opened again for a fresh model
        // name, info string and bit rate.
        _enumCache.Clear();
        UniCamLiteNodeChange();
    }

    // show info dialog
    private void MenuItemHelpAboutSelected(object sender, EventArgs e)
    {
        AboutForm dlg = new AboutForm();
        // Shown modally, so the main form is blocked until the about box closes.
        dlg.ShowDialog();
    }

    // open or close camera on double click
    private void TreeViewDoubleClick(object sender, EventArgs e)
    {
        // Toggles: opens a closed camera, or closes an open one.
        OpenSelectedCamera();
    }

    // open or close camera on return
    private void TreeViewKeyPress(object sender, KeyPressEventArgs e)
    {
        // '\r' is the character the Enter key produces, so Enter toggles the selected camera like
        // a double click.
        if (e.KeyChar == '\r')
        {
            OpenSelectedCamera();
        }
    }

    // select node under mouse and show context menu
    private void TreeViewMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            // Selecting the node under the cursor first makes the context-menu items act on it;
            // AfterSelect then refreshes their enabled state.
            treeView.SelectedNode = treeView.GetNodeAt(e.Location);
            if (treeView.SelectedNode != null)
            {
                // No menu is shown when the click hit empty space.
                contextMenuStripTreeView.Show(treeView, e.Location);
            }
        }
    }

    private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
    {
        // Menu enable states depend on the selected node, so they are recomputed after every
        // selection change.
        UpdateUserInterface();
    }

    // save log button pressed
    private void ToolStripButtonSaveLogButtonPressed(object sender, EventArgs e)
    {
        SaveFileDialog dlg = new SaveFileDialog();
        dlg.Filter = "Log files|*.txt|All files|*.*";
        dlg.FilterIndex = 1;
        dlg.AddExtension = true;
        dlg.DefaultExt = ".txt";
        // Offers the previous save path, or an empty name the first time.
        dlg.FileName = _logFile;
        dlg.OverwritePrompt = true;
        dlg.RestoreDirectory = true;
        dlg.Title = "Save log";
        dlg.ValidateNames = true;
        
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            _logFile = dlg.FileName;
            // OpenFile creates or truncates the chosen file; the null check skips writing if no
            // stream comes back.
            Stream stream = dlg.OpenFile();
            if (stream != null)
            {
                StreamWriter sw = new StreamWriter(stream);
                // Writes each line of the text box separately, so the file gets the platform's
                // line endings.
                foreach (string line in textBoxLog.Lines)
                {
                    sw.WriteLine(line);
                }
                sw.Close();
                stream.Close();    
            }
        }
    }
    
    // camera session closed
    private void CloseCameraController(uint serialNumber)
    {
        // remove session from controller table and dispose it
        if (_camController.ContainsKey(serialNumber))
        {
            // Called through the change handler registered in OpenCamera; the handler is removed
            // first so disposing cannot call back into this method.
            CameraSession session = _camController[serialNumber];

            // unhook event
            session.RemoveChangeHandler(new CameraSession.ChangeHandler(CloseCameraController));

            // dispose session
            session.Dispose();
            // Removal comes before UpdateUserInterface so the menus show the camera as closed.
            _camController.Remove(serialNumber);
        }
        
        // update titles
        UpdateUserInterface();
    }

    /// <summary>
    /// Entry point for errors raised by other code: it logs the error, resets that camera's session
    /// and then re-enumerates so the tree reflects the camera's state.
    /// </summary>
    internal void HandleCameraException(UniControlException uniEx)
    {
        // print error
        string strError = string.Format("*** Error with camera {0}! {1}: {2}"
            , uniEx.CameraId
            , uniEx.ReturnCode
            , uniEx.Message);

        // The line holds camera id, library return code and message.
        WriteLog(DateTime.Now, strError);

        // close camera
        CloseCamera(uniEx.CameraId);

        // update camlist/treeview 
        UniCamLiteNodeChange();
    }

    // camera list changed
    private void UniCamLiteNodeChange()
    {
        // Node-list events may arrive on a library thread; the method re-posts itself to the UI
        // thread and returns, so the tree is only touched there.
        if (InvokeRequired)
        {
            BeginInvoke(new UniControl.OnNodelistChangeHandler(UniCamLiteNodeChange));
            return;
        }

        try
        {
            // Suspends repainting of the tree while nodes are removed, inserted and recolored.
            treeView.BeginUpdate();

            // remove default item
            if (treeView.Nodes.Count == 1 && treeView.Nodes[0].Text == "(no camera detected)")
            {
                treeView.Nodes.RemoveAt(0);
            }

            UniControl.ListAllCameras = true;
            UniCamera[] cameras = UniControl.GetCameras();
            // A null list is treated as empty, so UpdateCameraList still marks every shown camera
            // as gone.
            if (cameras == null)
            {
                cameras = new UniCamera[0];
            }

            // mark cameras that disappeared
            UpdateCameraList(cameras);

            // Each camera is handled in its own try block, so an error with one camera marks only
            // that one as disappeared and the loop goes on.
            for (int i = 0; i < cameras.Length; i++)
            {
                uint serialNumber = cameras[i].SerialNumber;
                try
                {
                    if (!_serialNumbers.Contains(serialNumber))
                    {
                        _serialNumbers.Add(serialNumber);
                    }

                    enUniInterfaceType interfaceType = cameras[i].InterfaceType;
                    bool isReachable = cameras[i].IsReachable;
                    int cardNumber = (int)cameras[i].CardNumber;
                    string name = null;
                    string hostMac = null;
                    string ipAddress = null;
                    string cameraMac = null;
                    // Unreachable cameras keep this initial value; GetDataBitRateText has no case
                    // for it, so their interface text uses its fallback.
                    enUniDataBitRate dataBitRate = (enUniDataBitRate)105;
                    bool isControlledExternally = false;

                    // For Ethernet cameras the IP configuration is read on every pass; it also
                    // feeds the IP conflict check and the tooltip.
                    if (interfaceType == enUniInterfaceType.Ethernet)
                    {
                        try
                        {
                            IPConfigurationInfo ipConfig = UniControl.GetIPConfiguration(cameras[i].SerialNumber);
                            ipAddress = ipConfig.IpAddress.ToString();

                            // camera must not use an address of this host
                            List<string> localAddresses = GetIPAddresses();
                            // A camera using one of this host's IPv4 addresses raises
                            // IpConflictException, which the per-camera catch below logs before
                            // marking the camera disappeared.
                            if (localAddresses.Contains(ipAddress))
                            {
                                throw new IpConflictException(ipConfig.IpAddress);
                            }
                        }
                        catch (UniControlException)
                        {
                            // An unreachable camera whose IP query fails is dropped from this pass
                            // without a node or log line; a reachable one rethrows to the
                            // per-camera catch.
                            if (!isReachable)
                            {
                                _serialNumbers.Remove(serialNumber);
                                continue;
                            }
                            throw;
                        }
                    }

                    if (isReachable)
                    {
                        UniCamera camera = cameras[i];
                        // A cache hit skips opening the camera; only non-Ethernet cameras are ever
                        // cached, see below.
                        if (_enumCache.ContainsKey(camera.SerialNumber))
                        {
                            CameraSettingsCache cached = _enumCache[camera.SerialNumber];
                            name = cached.GetModelName() + ResourceStrings.DecodeString(-1422660566) + cached.GetInfoString() + ResourceStrings.DecodeString(-1422660012);
                            dataBitRate = cached.GetDataBitRate();
                        }
                        else
                        {
                            // A camera already opened by a session is queried as is; only one that
                            // was closed is opened read-only and closed again afterwards.
                            bool wasOpen = camera.IsOpen;
                            if (!wasOpen)
                            {
                                camera.OpenReadOnly();
                            }

                            name = camera.ModelName + ResourceStrings.DecodeString(-1422660566) + camera.GetInfoString((enUniCameraInfo)3) + ResourceStrings.DecodeString(-1422660012);
                            dataBitRate = camera.DataBitRateMax;

                            // Ethernet details (MACs, external control) are read fresh and never
                            // cached, so an Ethernet camera is opened again on every pass.
                            if (interfaceType == enUniInterfaceType.Ethernet)
                            {
                                hostMac = camera.HostMACAddress;
                                cameraMac = camera.CameraMACAddress;
                                isControlledExternally = camera.IsControlledExternally;
                            }
                            else
                            {
                                // Caches exactly the fields the cache branch above reads back,
                                // keyed by serial.
                                CameraSettingsCache cached = new CameraSettingsCache();
                                cached.SetModelName(camera.ModelName);
                                cached.SetInfoString(camera.GetInfoString((enUniCameraInfo)3));
                                cached.SetDataBitRate(dataBitRate);
                                _enumCache[camera.SerialNumber] = cached;
                            }

                            if (!wasOpen)
                            {
                                camera.Close();
                            }
                        }
                    }
                    else
                    {
                        // For FireWire this gives the interface node card number int.MaxValue
                        // instead of the real card; for Ethernet hostMac stays null, so SetHostMac
                        // gives the node a fixed text that all such cameras share.
                        cardNumber = int.MaxValue;
                        UniCamera camera = cameras[i];
                        name = camera.ModelName + ResourceStrings.DecodeString(-1422660548) + camera.GetInfoString((enUniCameraInfo)3) + ResourceStrings.DecodeString(-1422660012);
                        isControlledExternally = false;
                    }

                    // CameraTag derives ShowSettingsOnly from these flags: true when unreachable,
                    // or when reachable but externally controlled.
                    CameraTag camInfo = new CameraTag(interfaceType, serialNumber, name, isControlledExternally, isReachable);
                    // The constructor builds a FireWire-style text; for Ethernet, SetHostMac below
                    // replaces it.
                    InterfaceNode itemInfo = new InterfaceNode(interfaceType, cardNumber, dataBitRate);
                    if (interfaceType == enUniInterfaceType.Ethernet)
                    {
                        // hostMac is null here for unreachable cameras and for cached ones, which
                        // changes the node text SetHostMac builds.
                        itemInfo.SetHostMac(hostMac);
                        camInfo.SetIpAddress(ipAddress);
                    }

                    // Finds or creates the interface node; for FireWire it may also raise that
                    // node's shown bit rate.
                    TreeNode typeNode = AddTypeToTreeView(itemInfo);
                    bool newCamera;
                    bool wasSettingsOnly;
                    // newCamera is true for a node created now or for a lost node found again;
                    // wasSettingsOnly comes from the replaced tag.
                    TreeNode camNode = AddCameraToTreeView(typeNode, camInfo, out newCamera, out wasSettingsOnly);

                    // New or returning cameras turn green. Known cameras turn light blue when they
                    // become externally controlled, or when they leave settings-only state. Each
                    // case starts a ten-second timer whose tick turns the node white again.
                    if (newCamera)
                    {
                        camInfo.SetLost(false);
                        camNode.BackColor = Color.LawnGreen;

                        // System.Windows.Forms.Timer ticks on the UI thread, so OnTimedEvent may
                        // edit the tree directly; SetBlinkTimer stops any timer the tag already
                        // had.
                        Timer aTimer = new Timer();
                        aTimer.Interval = 10000;
                        aTimer.Tag = camInfo;
                        aTimer.Tick += new EventHandler(this.OnTimedEvent);
                        aTimer.Start();
                        camInfo.SetBlinkTimer(aTimer);

                        // Expanding the parent makes the highlighted node visible.
                        camNode.Parent.Expand();

                        string message = "Camera " + camInfo.ToString() + ResourceStrings.DecodeString(-1422660540);
                        if (isControlledExternally)
                        {
                            message += ResourceStrings.DecodeString(-1422660521);
                        }
                        message += "...";
                        WriteLog(DateTime.Now, message);
                    }
                    else if (!wasSettingsOnly && isControlledExternally)
                    {
                        // Reached only when the old tag was not settings-only, i.e. the camera has
                        // just become externally controlled.
                        camNode.BackColor = Color.LightBlue;

                        Timer aTimer = new Timer();
                        aTimer.Interval = 10000;
                        aTimer.Tag = camInfo;
                        aTimer.Tick += new EventHandler(this.OnTimedEvent);
                        aTimer.Start();
                        camInfo.SetBlinkTimer(aTimer);

                        camNode.Parent.Expand();

                        WriteLog(DateTime.Now, "Camera " + camInfo.ToString() + ResourceStrings.DecodeString(-1422660480));
                    }
                    else if (wasSettingsOnly)
                    {
                        // A camera that was settings-only is highlighted only once it is reachable
                        // and free again; otherwise it stays uncolored.
                        if (isReachable && !isControlledExternally)
                        {
                            camNode.BackColor = Color.LightBlue;

                            Timer aTimer = new Timer();
                            aTimer.Interval = 10000;
                            aTimer.Tag = camInfo;
                            aTimer.Tick += new EventHandler(this.OnTimedEvent);
                            aTimer.Start();
                            camInfo.SetBlinkTimer(aTimer);

                            camNode.Parent.Expand();

                            WriteLog(DateTime.Now, "Camera " + camInfo.ToString() + ResourceStrings.DecodeString(-1422660431));
                        }
                    }

                    // build tooltip of camera node
                    string toolTip = null;
                    // The tooltip is built from the parts that exist, joined by a separator only
                    // after earlier text; if no part applies, no tooltip is set.
                    if (!string.IsNullOrEmpty(cameraMac))
                    {
                        toolTip = ResourceStrings.DecodeString(-1422660378) + cameraMac;
                    }
                    if (!string.IsNullOrEmpty(ipAddress))
                    {
                        if (!string.IsNullOrEmpty(toolTip))
                        {
                            toolTip += ResourceStrings.DecodeString(-1422660834);
                        }
                        // toolTip may still be null here; C# string concatenation treats null as
                        // empty.
                        toolTip = toolTip + ResourceStrings.DecodeString(-1422660366) + ipAddress;
                    }
                    if (!isReachable)
                    {
                        if (!string.IsNullOrEmpty(toolTip))
                        {
                            toolTip += ResourceStrings.DecodeString(-1422660834);
                        }
                        // += on a null string yields just the appended text, so no separator goes
                        // before it.
                        toolTip += ResourceStrings.DecodeString(-1422662881);
                    }
                    if (isControlledExternally)
                    {
                        if (!string.IsNullOrEmpty(toolTip))
                        {
                            toolTip += ResourceStrings.DecodeString(-1422660834);
                        }
                        toolTip += ResourceStrings.DecodeString(-1422662832);
                    }
                    if (!string.IsNullOrEmpty(toolTip))
                    {
                        // Only set when the text is non-empty, so a node's earlier tooltip is kept
                        // otherwise.
                        _toolTip.SetToolTip(camNode, toolTip);
                    }
                }
                catch (UniControlException uniEx)
                {
                    // Logs the serial and library return code, then shows the camera as lost so
                    // its node is removed after the red highlight.
                    string strError = string.Format("*** Error opening camera {0}! {1}: {2}"
                        , serialNumber
                        , uniEx.ReturnCode
                        , uniEx.Message);
                    WriteLog(DateTime.Now, strError);
                    CameraDisappeared(serialNumber);
                }
                catch (IpConflictException ipEx)
                {
                    // The format string comes from ResourceStrings with the serial and conflicting
                    // address as arguments.
                    string strError = string.Format(ResourceStrings.DecodeString(-1422662704)
                        , serialNumber
                        , ipEx.GetIpAddress());
                    WriteLog(DateTime.Now, strError);
                    CameraDisappeared(serialNumber);
                }
            }

            // The placeholder is restored when no interface nodes remain.
            if (treeView.Nodes.Count == 0)
            {
                treeView.Nodes.Add("(no camera detected)");
            }

            treeView.EndUpdate();

            // Remote clients get the updated list after each pass.
            NotifyCameraListChanged();
        }
        catch (Exception ex)
        {
            // Any other exception is written to Trace and rethrown to the caller or dispatcher.
            Trace.WriteLine(ex.ToString());
            Trace.WriteLine(ex.StackTrace.ToString());
            throw ex;
        }
    }

    // highlight timer of a camera node elapsed
    private void OnTimedEvent(object sender, EventArgs e)
    {
        // Only timers built in this class register this handler; anything else is traced and
        // ignored.
        if (sender.GetType() != typeof(Timer))
        {
            Trace.WriteLine(ResourceStrings.DecodeString(-1422663116));
            return;
        }

        Timer timer = (Timer)sender;
        // Only CameraTag tags are accepted; anything else is traced and ignored.
        if (timer.Tag.GetType() != typeof(CameraTag))
        {
            Trace.WriteLine(ResourceStrings.DecodeString(-1422663031));
            return;
        }

        CameraTag camInfo = (CameraTag)timer.Tag;

        // find node of camera
        TreeNode camNode = null;
        // The node is matched by serial and reachability, because its Tag may since have been
        // replaced by a newer CameraTag from a later pass.
        foreach (TreeNode item in treeView.Nodes)
        {
            foreach (TreeNode child in item.Nodes)
            {
                CameraTag tag = (CameraTag)child.Tag;
                if (tag.GetSerialNumber() == camInfo.GetSerialNumber() && tag.IsReachable() == camInfo.IsReachable())
                {
                    camNode = child;
                    break;
                }
            }

            if (camNode != null)
            {
                break;
            }
        }

        if (camNode != null)
        {
            // Only the background is reset; a lost node's white text and the grey text of
            // unavailable cameras stay as they are.
            camNode.BackColor = Color.White;

            // remove lost camera and empty interface node
            if (camInfo.IsLost())
            {
                // A lost camera's node is removed once its red phase ends, and an interface node
                // left empty goes with it.
                TreeNode parent = camNode.Parent;
                parent.Nodes.Remove(camNode);
                if (parent.Nodes.Count == 0)
                {
                    treeView.Nodes.Remove(parent);
                }
                if (treeView.Nodes.Count == 0)
                {
                    treeView.Nodes.Add("(no camera detected)");
                }
            }
        }

        // The timer is stopped after one tick, so each highlight lasts one interval of 10000 ms.
        timer.Stop();
    }

    #endregion

    #region Auxiliary

    #region IP Management

    /// <summary>
    /// Collects every IPv4 unicast address on every adapter the system reports, whatever its
    /// operational state; the list is compared as strings against camera IPs.
    /// </summary>
    private List<string> GetIPAddresses()
    {
        List<string> addresses = new List<string>();

        NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        foreach (NetworkInterface networkInterface in networkInterfaces)
        {
            IPInterfaceProperties properties = networkInterface.GetIPProperties();
            foreach (UnicastIPAddressInformation ua in properties.UnicastAddresses)
            {
                if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    addresses.Add(ua.Address.ToString());
                }
            }
        }

        return addresses;
    }

    #endregion

    // update camera list in tree view
    private void UpdateCameraList(UniCamera[] ucl)
    {
        // search camlist for cameras that disappeared
        // iterate all TreeView.Nodes
        for (int i = 0; i < treeView.Nodes.Count; i++)
        {
            // iterate subnodes of tree view item
            TreeNode node = treeView.Nodes[i];
            // Checks each camera node under each interface node against the new list.
            for (int j = 0; j < node.Nodes.Count; j++)
            {
                // check if item is present in current camera list
                TreeNode child = node.Nodes[j];
                CameraTag camInfo = (CameraTag)child.Tag;
                bool camera_is_gone = true;
                foreach (UniCamera uc in ucl)
                {
                    // A match needs both serial and reachability, so a camera that becomes
                    // unreachable counts as gone for its old node and gets a new node.
                    if ((uc.SerialNumber == camInfo.GetSerialNumber()) &&
                        (uc.IsReachable == camInfo.IsReachable()))
                    {
                        camera_is_gone = false;
                        break;
                    }
                }

                // Nodes already marked lost are skipped, so a camera is not marked again or given
                // another timer on every pass.
                if (camera_is_gone && !camInfo.IsLost())
                {
                    // camera is gone
                    CameraDisappeared(camInfo.GetSerialNumber());
                }
            }
        }
    }

    // close closable forms of camera. This is called when the camera is no longer alive.
    private void CameraDisappeared(uint serialNumber)
    {
        // Closing the form ends its ShowDialog call in MenuItemEditIPConfigurationClick, which
        // then finds the field set to null.
        if (_editIP != null && serialNumber == _editIPId)
        {
            _editIP.Close();
            _editIP.Dispose();
            _editIP = null;
        }

        // remove camera from list
        _serialNumbers.Remove(serialNumber);

        // mark node in tree view
        TreeNode tvn = FindCameraInTreeView(serialNumber);
        // No node means nothing is shown for the camera, so nothing is logged.
        if (tvn != null)
        {
            CameraTag camInfo = (CameraTag)tvn.Tag;
            // The lost flag makes OnTimedEvent remove the node, blocks opening, and excludes it
            // from the remote camera list.
            camInfo.SetLost(true);

            // Clearing the selection keeps open, close and IP items from acting on a camera that
            // is gone.
            if (treeView.SelectedNode == tvn)
            {
                treeView.SelectedNode = null;
                UpdateUserInterface();
            }

            tvn.BackColor = Color.Red;
            tvn.ForeColor = Color.White;

            // After ten seconds OnTimedEvent removes the node, unless AddCameraToTreeView finds
            // the camera again first and disposes this timer.
            Timer aTimer = new Timer();
            aTimer.Interval = 10000;
            aTimer.Tag = camInfo;
            aTimer.Tick += new EventHandler(this.OnTimedEvent);
            aTimer.Start();
            camInfo.SetBlinkTimer(aTimer);

            tvn.Parent.Expand();

            // log
            WriteLog(DateTime.Now, "Camera " + camInfo.ToString() + " disappeared");
        }
    }

    // add interface into tree view
    private TreeNode AddTypeToTreeView(InterfaceNode itemInfo)
    {
        // Returns the existing interface node that matches, or a newly inserted one.
        TreeNode typeNode = null;

        // search if there is already such an interface type configured
        foreach (TreeNode item in treeView.Nodes)
        {
            // Every top-level node is expected to carry an InterfaceNode here, since the
            // placeholder was removed earlier in the pass.
            InterfaceNode tag = (InterfaceNode)item.Tag;

            // only compare if it's the same interface type:
            if (itemInfo.GetInterfaceType() == tag.GetInterfaceType())
            {
                // FireWire nodes match on card number; Ethernet nodes match on their full text.
                switch (itemInfo.GetInterfaceType())
                {
                    case enUniInterfaceType.FireWire:
                        // compare card number
                        if (itemInfo.GetCardNumber() != tag.GetCardNumber())
                            continue;

                        typeNode = item;

                        // write local datarate into tag (here, we show max. IEEE speed for all cams)
                        if (itemInfo.GetDataBitRate() > tag.GetDataBitRate())
                        {
                            tag.SetDataBitRate(itemInfo.GetDataBitRate());
                            typeNode.Text = itemInfo.ToString();
                        }

                        break;
                    // Ethernet text holds the host network address, or the MAC, and the bit rate
                    // text, so cameras on one adapter with equal rate share a node.
                    case enUniInterfaceType.Ethernet:

                        if (itemInfo.ToString() == tag.ToString())
                        {
                            typeNode = item;
                        }
                        break;
                }

                if (typeNode != null)
                {
                    break;
                }
            }

        }

        // no interface node available, add one
        if (typeNode == null)
        {
            // locate insert position for node: insert FireWire camera nodes before ethernet ones
            int insertAt = 0;
            // Inserts before the first node for which CompareTo is not negative. Example with
            // FireWire nodes for cards 0 and 2 and new card 1: against 0 the result is -1, so the
            // index becomes 1; against 2 it is 1, so insertion at index 1 gives cards 0, 1, 2.
            foreach (TreeNode item in treeView.Nodes)
            {
                InterfaceNode tag = (InterfaceNode)item.Tag;

                if (itemInfo.CompareTo(tag) >= 0)
                {
                    break;
                }

                insertAt++;
            }

            // create and insert new node in front of node at index "insertAt"
            typeNode = treeView.Nodes.Insert(insertAt, itemInfo.ToString(), itemInfo.ToString());
            typeNode.Tag = itemInfo;

            // The interface type's numeric value doubles as the image index.
            typeNode.ImageIndex = (int)itemInfo.GetInterfaceType();
            typeNode.SelectedImageIndex = (int)itemInfo.GetInterfaceType();

            // add MTU tooltip to ethernet adapter node
            if ((itemInfo.GetInterfaceType() == enUniInterfaceType.Ethernet) &&
                (itemInfo.GetMtu() >= 0))
            {
                _toolTip.SetToolTip(typeNode, ResourceStrings.DecodeString(-1422663648) + itemInfo.GetMtu());
            }
        }
        
        return typeNode;
    }

    // add camera into tree view
    private TreeNode AddCameraToTreeView(TreeNode typeNode, CameraTag camInfo, out bool newCamera, out bool wasSettingsOnly)
    {
        // Reuses the node with the same display name under this interface node or inserts a new
        // one, and reports through the out flags what the node was before.
        TreeNode camNode = null;

        // search for branch to add the new camera to
        TreeNode[] nodeArray = typeNode.Nodes.Find(camInfo.ToString(), false);

        // no branch found
        if ((nodeArray == null) || (nodeArray.Length == 0))
        {
            // locate insert position for node
            int index = 0;
            // Keeps cameras in ascending serial order: insertion stops at the first node whose
            // serial is not smaller. Example: existing serials 100 and 300, new 200: 100 gives
            // -100 and continues, 300 gives 100 and stops, so it goes at index 1.
            foreach (TreeNode item in typeNode.Nodes)
            {
                CameraTag ucLocal = ((CameraTag)item.Tag);

                if (camInfo.CompareTo(ucLocal) >= 0)
                {
                    break;
                }

                index++;
            }

            // add branch
            camNode = typeNode.Nodes.Insert(index, camInfo.ToString(), camInfo.ToString());
            camNode.Tag = camInfo;
            // A freshly inserted node always counts as new and never as formerly settings-only.
            newCamera = true;
            wasSettingsOnly = false;
        }
        // found branch
        else
        {
            camNode = nodeArray[0];

            CameraTag tag = (CameraTag)camNode.Tag;

            // A lost camera found again counts as new, and its pending removal timer is stopped
            // and disposed so the node survives.
            if (tag.IsLost())
            {
                // stop timer
                newCamera = tag.IsLost();
                if (tag.GetBlinkTimer() != null)
                {
                    tag.GetBlinkTimer().Stop();
                    tag.GetBlinkTimer().Dispose();
                    tag.SetBlinkTimer(null);
                }
            }
            else
            {
                newCamera = tag.IsLost();
            }

            // Read from the old tag before it is replaced; a running highlight timer still holds
            // the old tag, which OnTimedEvent matches by serial and reachability.
            wasSettingsOnly = tag.ShowSettingsOnly();

            // update tag
            camNode.Tag = camInfo;
        }

        // check if camera is reachable and controlled by another process
        if (!camInfo.IsReachable())
        {
            // Unreachable takes precedence over externally controlled; both use grey text, and
            // only a free reachable camera gets black text.
            camNode.ImageIndex = 4;
            camNode.SelectedImageIndex = 4;
            camNode.ForeColor = Color.LightSlateGray;
        }
        else if (camInfo.IsExternallyControlled())
        {
            camNode.ImageIndex = 3;
            camNode.SelectedImageIndex = 3;
            camNode.ForeColor = Color.LightSlateGray;
        }
        else
        {
            camNode.ImageIndex = 2;
            camNode.SelectedImageIndex = 2;
            camNode.ForeColor = Color.Black;
        }

        return camNode;
    }

    /// <summary>
    /// Matches on serial only, regardless of reachability; returns null when no camera node has
    /// that serial.
    /// </summary>
    private TreeNode FindCameraInTreeView(uint serialNumber)
    {
        TreeNode tvn = null;

        foreach (TreeNode item in treeView.Nodes)
        {
            foreach (TreeNode camNode in item.Nodes)
            {
                CameraTag camInfo = camNode.Tag as CameraTag;
                if (camInfo.GetSerialNumber() == serialNumber)
                {
                    tvn = camNode;
                    break;
                }
            }
        }
        return tvn;
    }

    // return selected item in tree view as CameraTag or null if invalid
    private CameraTag GetSelectedCamInfo()
    {
        // Returns null for no selection, the placeholder (no Tag) and interface nodes
        // (InterfaceNode Tag).
        CameraTag cInfo = null;

        TreeNode selectedNode = treeView.SelectedNode;

        if (selectedNode != null)
        {
            if (selectedNode.Tag != null)
            {
                // An exact type comparison; only CameraTag itself qualifies.
                if (selectedNode.Tag.GetType() == typeof(CameraTag))
                    cInfo = (CameraTag)selectedNode.Tag;
            }
        }

        return cInfo;
    }

    // return tag of camera with given serial number or null
    private CameraTag FindCameraTag(uint serialNumber)
    {
        // Used by remote handlers to map a requested serial to the tag stored in the tree; returns
        // null if none carries it.
        CameraTag cInfo = null;

        foreach (TreeNode item in treeView.Nodes)
        {
            foreach (TreeNode camNode in item.Nodes)
            {
                if (camNode.Tag != null && camNode.Tag is CameraTag)
                {
                    CameraTag camInfo = camNode.Tag as CameraTag;
                    if (camInfo.GetSerialNumber() == serialNumber)
                    {
                        cInfo = camInfo;
                        break;
                    }
                }
            }
        }

        return cInfo;
    }

    // open or close selected camera
    private void OpenSelectedCamera()
    {
        // The whole form is disabled during the open or close, so no further clicks or keys are
        // handled meanwhile.
        Enabled = false;

        CameraTag cInfo = GetSelectedCamInfo();
        if (cInfo != null && cInfo.IsReachable() && !cInfo.IsLost())
        {
            this.Cursor = Cursors.WaitCursor;

            // Presence in _camController decides whether this double click or Enter closes or
            // opens.
            if (_camController.ContainsKey(cInfo.GetSerialNumber()))
            {
                this.CloseSelectedCamera(cInfo);
            }
            else
            {
                this.OpenCamera(cInfo);
            }

            this.Cursor = Cursors.Default;
        }

        Enabled = true;
    }

    // open camera
    private void OpenCamera(CameraTag camInfo)
    {
        // Unreachable and lost cameras cannot be opened; the call then does nothing, not even a UI
        // update.
        if (camInfo != null && camInfo.IsReachable() && !camInfo.IsLost())
        {
            try
            {
                CameraSession session;

                // An existing session is reused and only opened again with the tokens below.
                if (_camController.ContainsKey(camInfo.GetSerialNumber()))
                {
                    session = _camController[camInfo.GetSerialNumber()];
                }
                else
                {
                    // does not exist yet: add a new one
                    session = new CameraSession(camInfo.GetSerialNumber());
                    session.SetConnected(true);
                    // The change handler lets the session remove itself from _camController when
                    // it closes.
                    session.AddChangeHandler(new CameraSession.ChangeHandler(this.CloseCameraController));
                    _camController[camInfo.GetSerialNumber()] = session;
                }

                // Settings-only cameras, meaning unreachable or externally controlled, get only
                // SettingsForm as first token; others get ImageForm first.
                if (camInfo.ShowSettingsOnly())
                {
                    session.SetSecondToken(CommandSource.SettingsForm);
                    session.SetFirstToken(CommandSource.SettingsForm);
                }
                else
                {
                    session.SetSecondToken(CommandSource.ImageForm | CommandSource.SettingsForm);
                    session.SetFirstToken(CommandSource.ImageForm);
                }
                session.Open();
            }
            catch (UniControlException uniEx)
            {
                string strError = string.Format("*** Error opening camera {0}! {1}: {2}"
                    , camInfo.GetSerialNumber()
                    , uniEx.ReturnCode
                    , uniEx.Message);
                WriteLog(DateTime.Now, strError);
                // Dropping the entry makes UpdateUserInterface and HandleOpenCamera see the camera
                // as not open.
                _camController.Remove(camInfo.GetSerialNumber());
            }

            // update titles
            UpdateUserInterface();
        }
    }

    // Close selected camera
    private void CloseSelectedCamera(CameraTag camInfo)
    {
        CloseCamera(camInfo.GetSerialNumber());
    }

    // Close camera with given serial number
    private void CloseCamera(uint serialNumber)
    {
        // Serial 0 is never looked up; Reset leads to removal through the session's change handler
        // rather than here.
        if ((serialNumber != 0) && _camController.ContainsKey(serialNumber))
        {
            _camController[serialNumber].Reset();
        }
    }

    private void UpdateUserInterface()
    {
        // get item
        CameraTag cInfo = GetSelectedCamInfo();

        // Each menu item needs a selected CameraTag; the && chains evaluate cInfo members only
        // after validItem is true.
        bool validItem = cInfo != null;
        bool openCamera = validItem && _camController.ContainsKey(cInfo.GetSerialNumber());
        bool isEthernet = validItem && cInfo.GetInterfaceType() == enUniInterfaceType.Ethernet;
        
        // update menu items
        menuItemFileOpenSDK.Enabled = validItem 
            && cInfo.IsReachable() == true
            && cInfo.IsExternallyControlled() == false
            && openCamera == false;

        menuItemFileCloseSDK.Enabled =  
            validItem == true && 
            cInfo.IsReachable() == true
            && cInfo.IsExternallyControlled() == false
            && openCamera == true;

        // IP editing is offered only for Ethernet cameras that are neither open nor externally
        // controlled.
        menuItemEditIPConfiguration.Enabled = validItem == true
            && isEthernet == true
            && openCamera == false
            && cInfo.IsExternallyControlled() == false;

        contextMenuItemFileOpenSDK.Enabled = menuItemFileOpenSDK.Enabled;
        contextMenuItemFileCloseSDK.Enabled = menuItemFileCloseSDK.Enabled;
        contextMenuItemEditIPConfiguration.Enabled = menuItemEditIPConfiguration.Enabled;

        try
        {
            // set menu item
            menuItemServiceExternalControl.Checked = UniControl.DetectExternallyControlledCameras;
            // Re-enabled on every successful read, which can undo a disable made after an earlier
            // failure.
            menuItemServiceExternalControl.Enabled = true;
        }
        catch (UniControlException)
        {
            menuItemServiceExternalControl.Enabled = false;
        }
    }

    // write a line to trace and log window
    private void WriteLog(DateTime time, string text)
    {
        // Sessions and the remote server may log from other threads; the call is posted to the UI
        // thread with the same arguments.
        if (InvokeRequired)
        {
            BeginInvoke(new LogDelegate(WriteLog), new object[] { time, text });
            return;
        }

        // The timestamp format and separator come from ResourceStrings; the complete line always
        // goes to Trace, even after the pane stops logging.
        string line = time.ToString(ResourceStrings.DecodeString(-1422663629)) + ResourceStrings.DecodeString(-1422663599) + text;
        Trace.WriteLine(line);

        if (_stopLogging)
        {
            return;
        }

        // remember scroll position
        int firstVisibleLine = SendMessage(textBoxLog.Handle, EM_GETFIRSTVISIBLELINE, 0, IntPtr.Zero).ToInt32();
        // A caret at or past the end means the user is following the tail of the log.
        int selectionStart = textBoxLog.SelectionStart;
        bool atEnd = selectionStart >= textBoxLog.TextLength;

        StringBuilder sb = new StringBuilder();
        sb.Append(line);
        sb.Append(ResourceStrings.DecodeString(-1422660834));

        // stop logging when the maximum size is reached
        if (textBoxLog.TextLength + sb.Length > _settings.GetMaxLogLength())
        {
            // The line that crosses the limit is still appended, followed by a marker. Example
            // with the default limit of 1048576: 1048500 characters present plus an 80-character
            // chunk exceed it, so this chunk is written and later lines go only to Trace.
            sb.Append(ResourceStrings.DecodeString(-1422663576));
            _stopLogging = true;
        }

        // Redraw is off during the append, so the box does not visibly jump before the scroll
        // position is restored.
        SendMessage(textBoxLog.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
        textBoxLog.AppendText(sb.ToString());
        SendMessage(textBoxLog.Handle, WM_SETREDRAW, 1, IntPtr.Zero);

        // At the tail the box scrolls to the new end; otherwise the previous top line and caret
        // are restored.
        if (atEnd)
        {
            textBoxLog.SelectionStart = textBoxLog.TextLength;
            textBoxLog.SelectionLength = 0;
            textBoxLog.ScrollToCaret();
        }
        else
        {
            // Scrolls back to the first character of the remembered top line, then puts the caret
            // back where the user left it.
            textBoxLog.SelectionStart = textBoxLog.GetFirstCharIndexFromLine(firstVisibleLine);
            textBoxLog.SelectionLength = 0;
            textBoxLog.ScrollToCaret();
            textBoxLog.SelectionStart = selectionStart;
        }

        // Both buttons turn on once there is text to clear or save.
        toolStripButtonClear.Enabled = true;
        toolStripButtonSaveLog.Enabled = true;
    }

    #endregion

    #region Remote Control

    // start remote control interface if licensed
    private void StartRemoteControl()
    {
        // The server is created only when the hardware key check passes; otherwise _rcIface stays
        // null and every remote feature is inactive.
        HardwareKeyValidator validator = new HardwareKeyValidator();
        if (validator.ValidateKey(ResourceStrings.DecodeString(-1422663538)))
        {
            try
            {
                _rcIface = new RemoteControlServer();
                _rcIface.RemoteControlMessageReceived += new RemoteMessageHandler(OnRemoteControlMessage);
                _rcIface.Start();
                WriteLog(DateTime.Now, ResourceStrings.DecodeString(-1422663515));
            }
            catch (Exception ex)
            {
                // A failure while creating or starting disposes the partial server, swallowing any
                // further error, and leaves _rcIface null.
                Trace.WriteLine(ex.ToString());
                if (_rcIface != null)
                {
                    try
                    {
                        _rcIface.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    _rcIface = null;
                }
            }
        }

        // One trace line records that no server is running, whether because of the key or because
        // of an error.
        if (_rcIface == null)
        {
            Trace.WriteLine(ResourceStrings.DecodeString(-1422663459));
        }
    }

    // send current camera list to remote control clients
    private void NotifyCameraListChanged()
    {
        // Builds the list from the tree rather than from UniControl, so it matches what the window
        // shows.
        if (_rcIface != null)
        {
            List<InterfaceSettings> cameras = new List<InterfaceSettings>();

            foreach (TreeNode item in treeView.Nodes)
            {
                // Fallback type value used when a top-level node's Tag is not an InterfaceNode,
                // such as the placeholder.
                enUniInterfaceType interfaceType = (enUniInterfaceType)255;
                if (item.Tag != null && item.Tag is InterfaceNode)
                {
                    InterfaceNode itemInfo = item.Tag as InterfaceNode;
                    interfaceType = itemInfo.GetInterfaceType();
                }

                foreach (TreeNode camNode in item.Nodes)
                {
                    if (camNode.Tag != null && camNode.Tag is CameraTag)
                    {
                        CameraTag camInfo = camNode.Tag as CameraTag;
                        // Lost and unreachable cameras are left out, so clients only see cameras
                        // they could open.
                        if (!camInfo.IsLost() && camInfo.IsReachable())
                        {
                            InterfaceSettings settings = new InterfaceSettings();
                            // The serial number serves as the index clients use in their later
                            // requests.
                            settings.SetIndex(camInfo.GetSerialNumber());
                            settings.SetInterfaceType(interfaceType);
                            settings.SetName(camInfo.GetDisplayName());
                            cameras.Add(settings);
                        }
                    }
                }
            }

            try
            {
                // A send failure shuts the server down through HandleRemoteControlError.
                _rcIface.CameraListChanged(cameras.ToArray());
            }
            catch (Exception ex)
            {
                HandleRemoteControlError(ex);
            }
        }
    }

    // dispatch remote control message
    private void OnRemoteControlMessage(IMessage message)
    {
        // Messages arrive on the server's thread; handling is posted to the UI thread because the
        // handlers read the tree and sessions.
        if (InvokeRequired)
        {
            BeginInvoke(new RemoteMessageHandler(OnRemoteControlMessage), new object[] { message });
            return;
        }

        // Dispatch is by runtime type, and the first matching test wins; a message of any other
        // type gets no reply.
        if (message is ControlCommand)
        {
            HandleOpenCamera(message as ControlCommand);
            return;
        }
        if (message is NackPacket)
        {
            HandleCloseCamera(message as NackPacket);
            return;
        }
        if (message is AcquisitionCommand)
        {
            HandleAcquisition(message as AcquisitionCommand);
            return;
        }
        if (message is CompactRecord)
        {
            HandleVersionRequest(message as CompactRecord);
            return;
        }
        if (message is AckPacket)
        {
            HandleGetImageLayout(message as AckPacket);
            return;
        }
        if (message is CustomSettingItem)
        {
            HandleSetImageLayout(message as CustomSettingItem);
            return;
        }
        if (message is StatusMessage)
        {
            HandleGetDimensions(message as StatusMessage);
            return;
        }
        if (message is PingPacket)
        {
            HandleGetTransportFormat(message as PingPacket);
            return;
        }
        if (message is UIntMessage)
        {
            HandleReadRegister(message as UIntMessage);
            return;
        }
        if (message is RangePacket)
        {
            HandleWriteRegister(message as RangePacket);
            return;
        }
        if (message is RegisterReadRequest)
        {
            HandleReadRegisterBlock(message as RegisterReadRequest);
            return;
        }
        if (message is PayloadMessage)
        {
            HandleWriteRegisterBlock(message as PayloadMessage);
        }
    }

    private void HandleOpenCamera(ControlCommand message)
    {
        // The reply defaults to Ok, also when the camera is already open. Not-found is reported
        // only when the serial has no tree node, a camera error when opening it fails.
        ControlPacket response = new ControlPacket(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            CameraTag camInfo = FindCameraTag(message.GetRecordId());
            if (camInfo != null)
            {
                OpenCamera(camInfo);
                // OpenCamera swallows library errors, so success is detected only by whether a
                // session entry now exists.
                if (!_camController.ContainsKey(message.GetRecordId()))
                {
                    response.SetMode(Coordinates.CameraError);
                }
            }
            else
            {
                response.SetMode(Coordinates.CameraNotFound);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleCloseCamera(NackPacket message)
    {
        // A camera that is not open gets an Ok reply with nothing done; closing goes through
        // Reset, like the menu.
        SimpleCommand response = new SimpleCommand(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (_camController.ContainsKey(message.GetRecordId()))
        {
            CameraTag camInfo = FindCameraTag(message.GetRecordId());
            if (camInfo != null)
            {
                CloseSelectedCamera(camInfo);
            }
            else
            {
                response.SetMode(Coordinates.CameraNotFound);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleVersionRequest(CompactRecord message)
    {
        // Reads VersionAttribute from the remote interface type; without one, the reply carries
        // -1.-1.-1.-1.
        Version version = GetInterfaceVersion(typeof(IRemoteControlInterface));
        VersionResponse response = new VersionResponse(message.GetRequestId(), Coordinates.Ok, version);

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleGetImageLayout(AckPacket message)
    {
        // Same reply pattern as the other session handlers: Ok by default, CameraNotOpen without a
        // session, CameraError plus the library return code on failure, and exactly one send
        // attempt.
        AoiQueryMessage response = new AoiQueryMessage(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                AOI aoi;
                Size size;
                uint bitDepth;
                enUniColorCode colorCode;
                uint pitch;
                session.GetImageLayout(out aoi, out size, out bitDepth, out colorCode, out pitch);

                response.SetLayout(new ColorRecord());
                // Slots one to four carry the AOI left, top, width and height, five and six the
                // image size, seven the bit depth; the color code and pitch follow.
                response.GetLayout().SetFirstValue(aoi.Left);
                response.GetLayout().SetSecondValue(aoi.Top);
                response.GetLayout().SetThirdValue(aoi.Width);
                response.GetLayout().SetFourthValue(aoi.Height);
                response.GetLayout().SetFifthValue((uint)size.Width);
                response.GetLayout().SetSixthValue((uint)size.Height);
                response.GetLayout().SetSeventhValue(bitDepth);
                response.GetLayout().SetColorCode(colorCode);
                response.GetLayout().SetTrailingValue(pitch);
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleSetImageLayout(CustomSettingItem message)
    {
        AoiSetResponse response = new AoiSetResponse(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                // Reads the AOI from the same four slots GetImageLayout fills; the size slots are
                // not passed on.
                AOI aoi = new AOI(message.GetPayload().GetFirstValue(), message.GetPayload().GetSecondValue(), message.GetPayload().GetThirdValue(), message.GetPayload().GetFourthValue());
                session.SetImageLayout(aoi, message.GetPayload().GetSeventhValue(), message.GetPayload().GetColorCode(), message.GetPayload().GetTrailingValue());
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleGetDimensions(StatusMessage message)
    {
        TwoValueCommand response = new TwoValueCommand(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                uint first;
                uint second;
                // The two values come straight from the session and go into the reply's first and
                // second slots.
                session.GetDimensions(out first, out second);
                response.SetFirstValue(first);
                response.SetSecondValue(second);
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleGetTransportFormat(PingPacket message)
    {
        FormatQueryResponse response = new FormatQueryResponse(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                UniTransportFormatInfo formatInfo;
                Size size;
                byte[] data;
                session.GetTransportFormat(out formatInfo, out size, out data);

                response.SetFormat(new ImageFormat2());
                // Without format info the reply carries an empty format object, but the data array
                // is still attached.
                if (formatInfo != null)
                {
                    response.GetFormat().SetWidth((uint)size.Width);
                    response.GetFormat().SetHeight((uint)size.Height);
                    response.GetFormat().SetAlignment(formatInfo.Alignment);
                    response.GetFormat().SetBayerPattern(formatInfo.BayerPattern);
                    response.GetFormat().SetPitch(formatInfo.BitDepth);
                    response.GetFormat().SetColorCode(formatInfo.ColorCode);
                    response.GetFormat().SetEndianness(formatInfo.Endianness);
                }
                response.SetData(data);
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleAcquisition(AcquisitionCommand message)
    {
        StandardElement response = new StandardElement(message.GetRequestId(), Coordinates.Ok, message.GetRecordId());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                // Action codes 1 and 2 step up and down and 0 aborts; any other code replies
                // UnknownCommand without touching the session.
                switch (message.GetAction())
                {
                    case 1:
                        session.StepUp();
                        break;
                    case 2:
                        session.StepDown();
                        break;
                    case 0:
                        session.Abort();
                        break;
                    default:
                        response.SetMode(Coordinates.UnknownCommand);
                        break;
                }
            }
            catch (UniControlException)
            {
                // Unlike the other handlers, no library return code is added on error.
                response.SetMode(Coordinates.CameraError);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleReadRegister(UIntMessage message)
    {
        // The requested value is echoed in the reply; on success the second value holds what the
        // register read returned.
        DimensionPacket response = new DimensionPacket(message.GetRequestId(), Coordinates.Ok, message.GetRecordId(), 0u, message.GetValue(), 0u);
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                response.SetSecondValue(session.ReadRegister(message.GetValue()));
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleWriteRegister(RangePacket message)
    {
        // GetMinValue and GetMaxValue become WriteRegister's two arguments, and the reply echoes
        // GetMinValue.
        FeatureSetResponse response = new FeatureSetResponse(message.GetRequestId(), Coordinates.Ok, message.GetRecordId(), 0u, message.GetMinValue());
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                session.WriteRegister(message.GetMinValue(), message.GetMaxValue());
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleReadRegisterBlock(RegisterReadRequest message)
    {
        // The payload stays null unless the block read succeeds.
        DataPacket response = new DataPacket(message.GetRequestId(), Coordinates.Ok, message.GetRecordId(), 0u, message.GetAddress(), null);
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                response.SetPayload(session.ReadRegisterBlock(message.GetAddress(), message.GetCount()));
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    private void HandleWriteRegisterBlock(PayloadMessage message)
    {
        PairCommand response = new PairCommand(message.GetRequestId(), Coordinates.Ok, message.GetRecordId(), 0u, message.GetKey(), 0u);
        if (!_camController.ContainsKey(message.GetRecordId()))
        {
            response.SetMode(Coordinates.CameraNotOpen);
        }
        else
        {
            CameraSession session = _camController[message.GetRecordId()];
            try
            {
                session.WriteRegisterBlock(message.GetKey(), message.GetPayload());
                // On success the reply's second value is the payload length in bytes; otherwise it
                // stays 0.
                response.SetSecondValue((uint)message.GetPayload().Length);
            }
            catch (UniControlException uniEx)
            {
                response.SetMode(Coordinates.CameraError);
                response.SetExtraValue(uniEx.ReturnCode);
            }
        }

        try
        {
            _rcIface.SendMessage(response);
        }
        catch (Exception ex)
        {
            HandleRemoteControlError(ex);
        }
    }

    // shut down remote control interface after an error
    private void HandleRemoteControlError(Exception ex)
    {
        // The error goes to Trace and the log pane; the server is then disposed and dropped, so
        // later list notifications are skipped.
        Trace.WriteLine(ResourceStrings.DecodeString(-1422661793) + ex.ToString() + ResourceStrings.DecodeString(-1422661732));
        Trace.WriteLine(ex.ToString());
        WriteLog(DateTime.Now, ResourceStrings.DecodeString(-1422661666));
        WriteLog(DateTime.Now, ex.ToString());
        WriteLog(DateTime.Now, ResourceStrings.DecodeString(-1422662130));

        try
        {
            _rcIface.Dispose();
        }
        catch (Exception)
        {
        }
        // No restart is attempted; remote control stays off until the program runs again.
        _rcIface = null;
    }

    // return version attribute of a type
    private Version GetInterfaceVersion(Type type)
    {
        // Only attributes declared directly on the type count, and the first one found is used.
        object[] attributes = type.GetCustomAttributes(typeof(VersionAttribute), false);
        Version version;
        if (attributes.Length > 0)
        {
            version = ((VersionAttribute)attributes[0]).GetVersion();
        }
        else
        {
            version = new Version(-1, -1, -1, -1);
        }
        return version;
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer-generated layout: it builds the menus, the tree and the log pane and wires every
    /// event handler this form uses.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
        this.toolStripButtonClear = new ToolStripButton();
        this.toolStripButtonSaveLog = new ToolStripButton();
        this.toolStripButtonAbout = new ToolStripButton();
        this.menuStripMain = new MenuStrip();
        this.menuItemFile = new ToolStripMenuItem();
        this.menuItemFileOpenSDK = new ToolStripMenuItem();
        this.menuItemFileCloseSDK = new ToolStripMenuItem();
        this.toolStripSeparatorMenuItemFile = new ToolStripSeparator();
        this.menuItemEditIPConfiguration = new ToolStripMenuItem();
        this.toolStripSeparatorFile = new ToolStripSeparator();
        this.menuItemFileExit = new ToolStripMenuItem();
        this.menuItemService = new ToolStripMenuItem();
        this.menuItemServiceExternalControl = new ToolStripMenuItem();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.menuItemServiceRefresh = new ToolStripMenuItem();
        this.menuItemHelp = new ToolStripMenuItem();
        this.menuItemHelpAbout = new ToolStripMenuItem();
        this.treeView = new TreeView();
        this.imageListTreeView = new ImageList(this.components);
        this.splitContainerMain = new SplitContainer();
        this.toolStripContainerTreeView = new ToolStripContainer();
        this.toolStripContainerLog = new ToolStripContainer();
        this.textBoxLog = new TextBox();
        this.contextMenuItemFileOpenSDK = new ToolStripMenuItem();
        this.contextMenuItemFileCloseSDK = new ToolStripMenuItem();
        this.FileSeparator2 = new ToolStripSeparator();
        this.contextMenuItemEditIPConfiguration = new ToolStripMenuItem();
        this.contextMenuStripTreeView = new ContextMenuStrip(this.components);
        ToolStrip toolStripLog = new ToolStrip();
        ToolStripLabel toolStripLabelLog = new ToolStripLabel();
        NoActivateToolStrip toolStripTreeView = new NoActivateToolStrip();
        toolStripLog.SuspendLayout();
        toolStripTreeView.SuspendLayout();
        this.menuStripMain.SuspendLayout();
        this.splitContainerMain.Panel1.SuspendLayout();
        this.splitContainerMain.Panel2.SuspendLayout();
        this.splitContainerMain.SuspendLayout();
        this.toolStripContainerTreeView.ContentPanel.SuspendLayout();
        this.toolStripContainerTreeView.TopToolStripPanel.SuspendLayout();
        this.toolStripContainerTreeView.SuspendLayout();
        this.toolStripContainerLog.ContentPanel.SuspendLayout();
        this.toolStripContainerLog.TopToolStripPanel.SuspendLayout();
        this.toolStripContainerLog.SuspendLayout();
        this.contextMenuStripTreeView.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStripLog
        // 
        toolStripLog.AutoSize = false;
        toolStripLog.Dock = DockStyle.None;
        toolStripLog.GripStyle = ToolStripGripStyle.Hidden;
        toolStripLog.Items.AddRange(new ToolStripItem[] {
            toolStripLabelLog,
            this.toolStripButtonClear,
            this.toolStripButtonSaveLog});
        toolStripLog.Location = new Point(0, 0);
        toolStripLog.Name = ResourceStrings.DecodeString(-1422662087);
        toolStripLog.Size = new Size(556, 25);
        toolStripLog.Stretch = true;
        toolStripLog.TabIndex = 3;
        toolStripLog.Text = ResourceStrings.DecodeString(-1422662051);
        // 
        // toolStripLabelLog
        // 
        toolStripLabelLog.Name = ResourceStrings.DecodeString(-1422662036);
        toolStripLabelLog.Size = new Size(81, 22);
        toolStripLabelLog.Text = ResourceStrings.DecodeString(-1422662022);
        // 
        // toolStripButtonClear
        // 
        this.toolStripButtonClear.Alignment = ToolStripItemAlignment.Right;
        this.toolStripButtonClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonClear.Image = ImageResources4.GetBitmapTertiary();
        this.toolStripButtonClear.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonClear.Name = ResourceStrings.DecodeString(-1422662009);
        this.toolStripButtonClear.Size = new Size(23, 22);
        this.toolStripButtonClear.Text = ResourceStrings.DecodeString(-1422661972);
        this.toolStripButtonClear.Click += new EventHandler(this.ToolStripButtonClearButtonPressed);
        // 
        // toolStripButtonSaveLog
        // 
        this.toolStripButtonSaveLog.Alignment = ToolStripItemAlignment.Right;
        this.toolStripButtonSaveLog.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonSaveLog.Image = ImageResources4.GetBitmapQuinary();
        this.toolStripButtonSaveLog.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonSaveLog.Name = ResourceStrings.DecodeString(-1422661961);
        this.toolStripButtonSaveLog.Size = new Size(23, 22);
        this.toolStripButtonSaveLog.Text = ResourceStrings.DecodeString(-1422661923);
        this.toolStripButtonSaveLog.Click += new EventHandler(this.ToolStripButtonSaveLogButtonPressed);
        // 
        // toolStripTreeView
        // 
        toolStripTreeView.SetNoActivate(true);
        toolStripTreeView.Dock = DockStyle.None;
        toolStripTreeView.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonAbout});
        toolStripTreeView.Location = new Point(0, 0);
        toolStripTreeView.Name = ResourceStrings.DecodeString(-1422661915);
        toolStripTreeView.Size = new Size(35, 25);
        toolStripTreeView.Stretch = true;
        toolStripTreeView.TabIndex = 0;
        toolStripTreeView.Text = ResourceStrings.DecodeString(-1422662051);
        toolStripTreeView.Visible = false;
        // 
        // toolStripButtonAbout
        // 
        this.toolStripButtonAbout.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonAbout.Image = ImageResources4.GetBitmapQuaternary();
        this.toolStripButtonAbout.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonAbout.Name = ResourceStrings.DecodeString(-1422661897);
        this.toolStripButtonAbout.Size = new Size(23, 22);
        this.toolStripButtonAbout.Text = ResourceStrings.DecodeString(-1422662375);
        this.toolStripButtonAbout.Click += new EventHandler(this.MenuItemHelpAboutSelected);
        // 
        // menuStripMain
        // 
        this.menuStripMain.Items.AddRange(new ToolStripItem[] {
            this.menuItemFile,
            this.menuItemService,
            this.menuItemHelp});
        this.menuStripMain.Location = new Point(0, 0);
        this.menuStripMain.Name = ResourceStrings.DecodeString(-1422662354);
        this.menuStripMain.Size = new Size(556, 24);
        this.menuStripMain.TabIndex = 1;
        this.menuStripMain.Text = ResourceStrings.DecodeString(-1422662344);
        // 
        // menuItemFile
        // 
        this.menuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemFileOpenSDK,
            this.menuItemFileCloseSDK,
            this.toolStripSeparatorMenuItemFile,
            this.menuItemEditIPConfiguration,
            this.toolStripSeparatorFile,
            this.menuItemFileExit});
        this.menuItemFile.Name = ResourceStrings.DecodeString(-1422662325);
        this.menuItemFile.Size = new Size(60, 20);
        this.menuItemFile.Text = ResourceStrings.DecodeString(-1422662289);
        // 
        // menuItemFileOpenSDK
        // 
        this.menuItemFileOpenSDK.Name = ResourceStrings.DecodeString(-1422662275);
        this.menuItemFileOpenSDK.ShortcutKeys = Keys.O | Keys.Control;
        this.menuItemFileOpenSDK.Size = new Size(177, 22);
        this.menuItemFileOpenSDK.Text = ResourceStrings.DecodeString(-1422662266);
        this.menuItemFileOpenSDK.Click += new EventHandler(this.MenuItemSettingsCameraOpenedSelected);
        // 
        // menuItemFileCloseSDK
        // 
        this.menuItemFileCloseSDK.Name = ResourceStrings.DecodeString(-1422662255);
        this.menuItemFileCloseSDK.ShortcutKeys = Keys.F4 | Keys.Control;
        this.menuItemFileCloseSDK.Size = new Size(177, 22);
        this.menuItemFileCloseSDK.Text = ResourceStrings.DecodeString(-1422662219);
        this.menuItemFileCloseSDK.Click += new EventHandler(this.MenuItemSettingsCameraClosedSelected);
        // 
        // toolStripSeparatorMenuItemFile
        // 
        this.toolStripSeparatorMenuItemFile.Name = ResourceStrings.DecodeString(-1422662201);
        this.toolStripSeparatorMenuItemFile.Size = new Size(174, 6);
        // 
        // menuItemEditIPConfiguration
        // 
        this.menuItemEditIPConfiguration.Name = ResourceStrings.DecodeString(-1422662167);
        this.menuItemEditIPConfiguration.ShortcutKeys = Keys.I | Keys.Control;
        this.menuItemEditIPConfiguration.Size = new Size(177, 22);
        this.menuItemEditIPConfiguration.Text = ResourceStrings.DecodeString(-1422662648);
        this.menuItemEditIPConfiguration.Click += new EventHandler(this.MenuItemEditIPConfigurationClick);
        // 
        // toolStripSeparatorFile
        // 
        this.toolStripSeparatorFile.Name = ResourceStrings.DecodeString(-1422662635);
        this.toolStripSeparatorFile.Size = new Size(174, 6);
        // 
        // menuItemFileExit
        // 
        this.menuItemFileExit.Name = ResourceStrings.DecodeString(-1422662593);
        this.menuItemFileExit.ShortcutKeys = Keys.X | Keys.Alt;
        this.menuItemFileExit.Size = new Size(177, 22);
        this.menuItemFileExit.Text = ResourceStrings.DecodeString(-1422662589);
        this.menuItemFileExit.Click += new EventHandler(this.MenuItemFileExitClick);
        // 
        // menuItemService
        // 
        this.menuItemService.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemServiceExternalControl,
            this.toolStripSeparator1,
            this.menuItemServiceRefresh});
        this.menuItemService.Name = ResourceStrings.DecodeString(-1422662569);
        this.menuItemService.Size = new Size(44, 20);
        this.menuItemService.Text = ResourceStrings.DecodeString(-1422662533);
        // 
        // menuItemServiceExternalControl
        // 
        this.menuItemServiceExternalControl.Name = ResourceStrings.DecodeString(-1422662513);
        this.menuItemServiceExternalControl.Size = new Size(233, 22);
        this.menuItemServiceExternalControl.Text = ResourceStrings.DecodeString(-1422662496);
        this.menuItemServiceExternalControl.Click += new EventHandler(this.MenuItemServiceActivateExternalControlClick);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = ResourceStrings.DecodeString(-1422662434);
        this.toolStripSeparator1.Size = new Size(230, 6);
        // 
        // menuItemServiceRefresh
        // 
        this.menuItemServiceRefresh.Name = ResourceStrings.DecodeString(-1422662432);
        this.menuItemServiceRefresh.ShortcutKeys = Keys.F5;
        this.menuItemServiceRefresh.Size = new Size(233, 22);
        this.menuItemServiceRefresh.Text = ResourceStrings.DecodeString(-1422656767);
        this.menuItemServiceRefresh.Click += new EventHandler(this.MenuItemServiceRefreshClick);
        // 
        // menuItemHelp
        // 
        this.menuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemHelpAbout});
        this.menuItemHelp.Name = ResourceStrings.DecodeString(-1422656746);
        this.menuItemHelp.Size = new Size(44, 20);
        this.menuItemHelp.Text = ResourceStrings.DecodeString(-1422656710);
        // 
        // menuItemHelpAbout
        // 
        this.menuItemHelpAbout.Image = ImageResources4.GetBitmapQuaternary();
        this.menuItemHelpAbout.Name = ResourceStrings.DecodeString(-1422656690);
        this.menuItemHelpAbout.ShortcutKeys = Keys.F1;
        this.menuItemHelpAbout.Size = new Size(135, 22);
        this.menuItemHelpAbout.Text = ResourceStrings.DecodeString(-1422656659);
        this.menuItemHelpAbout.Click += new EventHandler(this.MenuItemHelpAboutSelected);
        // 
        // treeView
        // 
        this.treeView.BorderStyle = BorderStyle.None;
        this.treeView.Dock = DockStyle.Fill;
        this.treeView.ImageIndex = 5;
        this.treeView.ImageList = this.imageListTreeView;
        this.treeView.Location = new Point(0, 0);
        this.treeView.Name = ResourceStrings.DecodeString(-1422656643);
        this.treeView.SelectedImageIndex = 5;
        this.treeView.ShowNodeToolTips = true;
        this.treeView.Size = new Size(556, 253);
        this.treeView.TabIndex = 2;
        this.treeView.DoubleClick += new EventHandler(this.TreeViewDoubleClick);
        this.treeView.MouseUp += new MouseEventHandler(this.TreeViewMouseUp);
        this.treeView.AfterSelect += new TreeViewEventHandler(this.TreeViewAfterSelect);
        this.treeView.KeyPress += new KeyPressEventHandler(this.TreeViewKeyPress);
        // 
        // imageListTreeView
        // 
        this.imageListTreeView.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.DecodeString(-1422656626));
        this.imageListTreeView.TransparentColor = Color.Transparent;
        this.imageListTreeView.Images.SetKeyName(0, ResourceStrings.DecodeString(-1422656600));
        this.imageListTreeView.Images.SetKeyName(1, ResourceStrings.DecodeString(-1422656578));
        this.imageListTreeView.Images.SetKeyName(2, ResourceStrings.DecodeString(-1422656564));
        this.imageListTreeView.Images.SetKeyName(3, ResourceStrings.DecodeString(-1422656545));
        this.imageListTreeView.Images.SetKeyName(4, ResourceStrings.DecodeString(-1422656538));
        this.imageListTreeView.Images.SetKeyName(5, ResourceStrings.DecodeString(-1422657010));
        // 
        // splitContainerMain
        // 
        this.splitContainerMain.Dock = DockStyle.Fill;
        this.splitContainerMain.Location = new Point(0, 24);
        this.splitContainerMain.Name = ResourceStrings.DecodeString(-1422656994);
        this.splitContainerMain.Orientation = Orientation.Horizontal;
        this.splitContainerMain.Panel1.Controls.Add(this.toolStripContainerTreeView);
        this.splitContainerMain.Panel2.Controls.Add(this.toolStripContainerLog);
        this.splitContainerMain.Size = new Size(556, 397);
        this.splitContainerMain.SplitterDistance = 253;
        this.splitContainerMain.TabIndex = 3;
        // 
        // toolStripContainerTreeView
        // 
        this.toolStripContainerTreeView.ContentPanel.Controls.Add(this.treeView);
        this.toolStripContainerTreeView.ContentPanel.Size = new Size(556, 253);
        this.toolStripContainerTreeView.Dock = DockStyle.Fill;
        this.toolStripContainerTreeView.Location = new Point(0, 0);
        this.toolStripContainerTreeView.Name = ResourceStrings.DecodeString(-1422656988);
        this.toolStripContainerTreeView.Size = new Size(556, 253);
        this.toolStripContainerTreeView.TabIndex = 4;
        this.toolStripContainerTreeView.Text = ResourceStrings.DecodeString(-1422656988);
        this.toolStripContainerTreeView.TopToolStripPanel.Controls.Add(toolStripTreeView);
        // 
        // toolStripContainerLog
        // 
        this.toolStripContainerLog.BottomToolStripPanelVisible = false;
        this.toolStripContainerLog.ContentPanel.Controls.Add(this.textBoxLog);
        this.toolStripContainerLog.ContentPanel.Size = new Size(556, 115);
        this.toolStripContainerLog.Dock = DockStyle.Fill;
        this.toolStripContainerLog.LeftToolStripPanelVisible = false;
        this.toolStripContainerLog.Location = new Point(0, 0);
        this.toolStripContainerLog.Name = ResourceStrings.DecodeString(-1422656946);
        this.toolStripContainerLog.RightToolStripPanelVisible = false;
        this.toolStripContainerLog.Size = new Size(556, 140);
        this.toolStripContainerLog.TabIndex = 4;
        this.toolStripContainerLog.Text = ResourceStrings.DecodeString(-1422656946);
        this.toolStripContainerLog.TopToolStripPanel.Controls.Add(toolStripLog);
        // 
        // textBoxLog
        // 
        this.textBoxLog.BackColor = SystemColors.Window;
        this.textBoxLog.Dock = DockStyle.Fill;
        this.textBoxLog.Location = new Point(0, 0);
        this.textBoxLog.Multiline = true;
        this.textBoxLog.Name = ResourceStrings.DecodeString(-1422656944);
        this.textBoxLog.ReadOnly = true;
        this.textBoxLog.ScrollBars = ScrollBars.Both;
        this.textBoxLog.Size = new Size(556, 115);
        this.textBoxLog.TabIndex = 0;
        this.textBoxLog.WordWrap = false;
        // 
        // contextMenuItemFileOpenSDK
        // 
        this.contextMenuItemFileOpenSDK.Name = ResourceStrings.DecodeString(-1422656898);
        this.contextMenuItemFileOpenSDK.Size = new Size(130, 22);
        this.contextMenuItemFileOpenSDK.Text = ResourceStrings.DecodeString(-1422656872);
        this.contextMenuItemFileOpenSDK.Click += new EventHandler(this.MenuItemSettingsCameraOpenedSelected);
        // 
        // contextMenuItemFileCloseSDK
        // 
        this.contextMenuItemFileCloseSDK.Name = ResourceStrings.DecodeString(-1422656853);
        this.contextMenuItemFileCloseSDK.Size = new Size(130, 22);
        this.contextMenuItemFileCloseSDK.Text = ResourceStrings.DecodeString(-1422656828);
        this.contextMenuItemFileCloseSDK.Click += new EventHandler(this.MenuItemSettingsCameraClosedSelected);
        // 
        // FileSeparator2
        // 
        this.FileSeparator2.Name = ResourceStrings.DecodeString(-1422656810);
        this.FileSeparator2.Size = new Size(127, 6);
        // 
        // contextMenuItemEditIPConfiguration
        // 
        this.contextMenuItemEditIPConfiguration.Name = ResourceStrings.DecodeString(-1422656776);
        this.contextMenuItemEditIPConfiguration.Size = new Size(130, 22);
        this.contextMenuItemEditIPConfiguration.Text = ResourceStrings.DecodeString(-1422662648);
        this.contextMenuItemEditIPConfiguration.Click += new EventHandler(this.MenuItemEditIPConfigurationClick);
        // 
        // contextMenuStripTreeView
        // 
        this.contextMenuStripTreeView.Items.AddRange(new ToolStripItem[] {
            this.contextMenuItemFileOpenSDK,
            this.contextMenuItemFileCloseSDK,
            this.FileSeparator2,
            this.contextMenuItemEditIPConfiguration});
        this.contextMenuStripTreeView.Name = ResourceStrings.DecodeString(-1422657264);
        this.contextMenuStripTreeView.Size = new Size(131, 76);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(556, 421);
        this.Controls.Add(this.splitContainerMain);
        this.Controls.Add(this.menuStripMain);
        this.Icon = (Icon)resources.GetObject(ResourceStrings.DecodeString(-1422657222));
        this.Name = ResourceStrings.DecodeString(-1422657211);
        this.Text = ResourceStrings.DecodeString(-1422660161);
        this.Load += new EventHandler(this.MainForm_Load);
        this.Shown += new EventHandler(this.MainForm_Shown);
        this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
        this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        toolStripLog.ResumeLayout(false);
        toolStripLog.PerformLayout();
        toolStripTreeView.ResumeLayout(false);
        toolStripTreeView.PerformLayout();
        this.menuStripMain.ResumeLayout(false);
        this.menuStripMain.PerformLayout();
        this.splitContainerMain.Panel1.ResumeLayout(false);
        this.splitContainerMain.Panel2.ResumeLayout(false);
        this.splitContainerMain.ResumeLayout(false);
        this.toolStripContainerTreeView.ContentPanel.ResumeLayout(false);
        this.toolStripContainerTreeView.TopToolStripPanel.ResumeLayout(false);
        this.toolStripContainerTreeView.TopToolStripPanel.PerformLayout();
        this.toolStripContainerTreeView.ResumeLayout(false);
        this.toolStripContainerTreeView.PerformLayout();
        this.toolStripContainerLog.ContentPanel.ResumeLayout(false);
        this.toolStripContainerLog.ContentPanel.PerformLayout();
        this.toolStripContainerLog.TopToolStripPanel.ResumeLayout(false);
        this.toolStripContainerLog.ResumeLayout(false);
        this.toolStripContainerLog.PerformLayout();
        this.contextMenuStripTreeView.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #region Nested types

    // tag of an interface node in the tree view
    private sealed class InterfaceNode : IComparable
    {
        /// <summary>
        /// Tag of a top-level tree node; its text is the node's label and, for Ethernet, the key
        /// AddTypeToTreeView matches on.
        /// </summary>
        private enUniInterfaceType _interfaceType;
        private int _cardNumber;
        private enUniDataBitRate _dataBitRate;
        private string _text;
        private string _hostMac;
        /// <summary>
        /// -1 means unknown; only GetNetworkAddress sets a real value, when it finds the host
        /// adapter.
        /// </summary>
        private int _mtu = -1;

        /// <summary>
        /// Calling SetDataBitRate builds the FireWire-style text immediately; Ethernet callers
        /// replace it with SetHostMac.
        /// </summary>
        public InterfaceNode(enUniInterfaceType interfaceType, int cardNumber, enUniDataBitRate dataBitRate)
        {
            _interfaceType = interfaceType;
            _cardNumber = cardNumber;
            SetDataBitRate(dataBitRate);
        }

        /// <summary>
        /// Returns the other value minus this one, type first and then card number;
        /// AddTypeToTreeView inserts before the first node where the result is not negative, giving
        /// ascending order.
        /// </summary>
        public int CompareTo(object obj)
        {
            InterfaceNode other = (InterfaceNode)obj;
            if (_interfaceType == other._interfaceType)
            {
                return other._cardNumber - _cardNumber;
            }
            return (int)other._interfaceType - (int)_interfaceType;
        }

        public enUniInterfaceType GetInterfaceType()
        {
            return _interfaceType;
        }

        public int GetCardNumber()
        {
            return _cardNumber;
        }

        public enUniDataBitRate GetDataBitRate()
        {
            return _dataBitRate;
        }

        /// <summary>
        /// Also rebuilds the text with a one-based card number (card 0 shows as 1), replacing any
        /// Ethernet text set by SetHostMac.
        /// </summary>
        public void SetDataBitRate(enUniDataBitRate dataBitRate)
        {
            _dataBitRate = dataBitRate;
            _text = string.Concat(new object[] {
                ResourceStrings.DecodeString(-1422660024),
                GetCardNumber() + 1,
                ResourceStrings.DecodeString(-1422660003),
                GetDataBitRateText(),
                ResourceStrings.DecodeString(-1422660012) });
        }

        public string GetHostMac()
        {
            return _hostMac;
        }

        /// <summary>
        /// A null MAC gives a fixed text; a MAC with no matching local adapter puts the MAC into
        /// the text; otherwise the adapter's network address is shown.
        /// </summary>
        public void SetHostMac(string hostMac)
        {
            _hostMac = hostMac;
            if (_hostMac == null)
            {
                _text = ResourceStrings.DecodeString(-1422659988);
                return;
            }

            // Also sets _mtu as a side effect when a matching adapter is found.
            string network = GetNetworkAddress(_hostMac);
            if (network == null)
            {
                _text = string.Concat(new string[] {
                    ResourceStrings.DecodeString(-1422659974),
                    _hostMac,
                    ResourceStrings.DecodeString(-1422660003),
                    GetDataBitRateText(),
                    ResourceStrings.DecodeString(-1422660012) });
                return;
            }

            _text = string.Concat(new string[] {
                ResourceStrings.DecodeString(-1422659974),
                network,
                ResourceStrings.DecodeString(-1422660003),
                GetDataBitRateText(),
                ResourceStrings.DecodeString(-1422660012) });
        }

        public int GetMtu()
        {
            return _mtu;
        }

        public override string ToString()
        {
            return _text;
        }

        /// <summary>
        /// Rates 100 to 102 map to ResourceStrings texts, 0 to 3 to their enum names, and any other
        /// value to a fallback text.
        /// </summary>
        private string GetDataBitRateText()
        {
            string text;
            switch (_dataBitRate)
            {
                case (enUniDataBitRate)100:
                    text = ResourceStrings.DecodeString(-1422659957);
                    break;
                case (enUniDataBitRate)101:
                    text = ResourceStrings.DecodeString(-1422659941);
                    break;
                case (enUniDataBitRate)102:
                    text = ResourceStrings.DecodeString(-1422659926);
                    break;
                case (enUniDataBitRate)0:
                case (enUniDataBitRate)1:
                case (enUniDataBitRate)2:
                case (enUniDataBitRate)3:
                    text = _dataBitRate.ToString();
                    break;
                default:
                    text = ResourceStrings.DecodeString(-1422659909);
                    break;
            }
            return text;
        }

        // return network address of the host adapter with the given MAC address and read its MTU
        private string GetNetworkAddress(string hostMac)
        {
            string result = null;
            // The separator is removed and the text upper-cased before PhysicalAddress.Parse,
            // which then compares against each adapter's address.
            string mac = hostMac.Replace(ResourceStrings.DecodeString(-1422659893), string.Empty).ToUpper();
            PhysicalAddress physicalAddress = PhysicalAddress.Parse(mac);

            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                // Only the first adapter whose physical address equals the camera's host MAC is
                // examined.
                if (!physicalAddress.Equals(networkInterface.GetPhysicalAddress()))
                {
                    continue;
                }

                IPInterfaceProperties properties = networkInterface.GetIPProperties();
                foreach (UnicastIPAddressInformation ua in properties.UnicastAddresses)
                {
                    if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        byte[] address = ua.Address.GetAddressBytes();
                        byte[] mask = ua.IPv4Mask.GetAddressBytes();
                        for (int i = address.Length - 1; i >= 0; i--)
                        {
                            if (mask[i] != 0)
                            {
                                break;
                            }
                            address[i] = 255;
                        }

                        IPAddress network = new IPAddress(address);
                        result = network.ToString();
                        result = result.Replace(ResourceStrings.DecodeString(-1422659901), ResourceStrings.DecodeString(-1422661582));
                        // Only the adapter's first IPv4 address is used.
                        break;
                    }
                }

                // The MTU comes from the adapter's IPv4 properties, or -1 if it has none.
                IPv4InterfaceProperties ipv4Properties = properties.GetIPv4Properties();
                if (ipv4Properties != null)
                {
                    _mtu = ipv4Properties.Mtu;
                }
                else
                {
                    _mtu = -1;
                }
                break;
            }

            return result;
        }
    }

    // cached description of a FireWire camera
    private sealed class CameraSettingsCache
    {
        /// <summary>
        /// Holds what UniCamLiteNodeChange needs to name a non-Ethernet camera and rate its
        /// interface without opening the camera.
        /// </summary>
        private string _modelName;
        private string _infoString;
        private enUniDataBitRate _dataBitRate;

        public CameraSettingsCache()
        {
        }

        public string GetModelName()
        {
            return _modelName;
        }

        public void SetModelName(string modelName)
        {
            _modelName = modelName;
        }

        public string GetInfoString()
        {
            return _infoString;
        }

        public void SetInfoString(string infoString)
        {
            _infoString = infoString;
        }

        public enUniDataBitRate GetDataBitRate()
        {
            return _dataBitRate;
        }

        public void SetDataBitRate(enUniDataBitRate dataBitRate)
        {
            _dataBitRate = dataBitRate;
        }
    }

    // camera uses an address of this host
    private sealed class IpConflictException : Exception
    {
        /// <summary>
        /// Carries the camera address that matched one of this host's addresses, for the log
        /// message.
        /// </summary>
        private IPAddress _ipAddress;

        public IpConflictException(IPAddress ipAddress)
        {
            _ipAddress = ipAddress;
        }

        public IPAddress GetIpAddress()
        {
            return _ipAddress;
        }

        public void SetIpAddress(IPAddress ipAddress)
        {
            _ipAddress = ipAddress;
        }
    }

    // log settings stored in the registry
    private sealed class LogSettings
    {
        /// <summary>
        /// Maximum log pane length in characters, compared with the text box length in WriteLog.
        /// </summary>
        private uint _maxLogLength = 1048576;

        public LogSettings()
        {
        }

        public uint GetMaxLogLength()
        {
            return _maxLogLength;
        }

        public void LoadFromRegistry(RegistryKey key)
        {
            // A missing registry value falls back to the same default of 1048576.
            _maxLogLength = Convert.ToUInt32(key.GetValue(ResourceStrings.DecodeString(-1422659883), 1048576));
        }

        public void SaveToRegistry(RegistryKey key)
        {
            // Stored as a DWORD under the same value name that LoadFromRegistry reads.
            key.SetValue(ResourceStrings.DecodeString(-1422659883), _maxLogLength, RegistryValueKind.DWord);
        }
    }

    // tag of a camera node in the tree view
    private sealed class CameraTag : IComparable
    {
        /// <summary>
        /// Tag of a camera node; it is replaced by a new instance on every enumeration pass, so
        /// state kept here lasts only until the next pass.
        /// </summary>
        private enUniInterfaceType _interfaceType;
        private uint _serialNumber;
        private string _displayName;
        private bool _isReachable;
        private bool _isLost;
        private bool _showSettingsOnly;
        private bool _isExternallyControlled;
        private string _ipAddress;
        private Timer _blinkTimer;

        public CameraTag(enUniInterfaceType interfaceType, uint serialNumber, string displayName, bool isExternallyControlled, bool isReachable)
        {
            _interfaceType = interfaceType;
            _serialNumber = serialNumber;
            _displayName = displayName;
            _isReachable = isReachable;
            _isExternallyControlled = isExternallyControlled;
            // Settings-only when unreachable, or when reachable but externally controlled;
            // OpenCamera and the highlight logic branch on it.
            _showSettingsOnly = !isReachable ? true : isExternallyControlled;
            _isLost = false;
            _blinkTimer = null;
        }

        public int CompareTo(object obj)
        {
            CameraTag other = (CameraTag)obj;
            // Other serial minus this one, as an int; AddCameraToTreeView inserts before the first
            // node where it is not negative, giving ascending serials.
            return (int)(other._serialNumber - _serialNumber);
        }

        public enUniInterfaceType GetInterfaceType()
        {
            return _interfaceType;
        }

        public uint GetSerialNumber()
        {
            return _serialNumber;
        }

        public string GetDisplayName()
        {
            return _displayName;
        }

        public string GetIpAddress()
        {
            return _ipAddress;
        }

        public void SetIpAddress(string ipAddress)
        {
            _ipAddress = ipAddress;
        }

        public bool IsReachable()
        {
            return _isReachable;
        }

        public bool IsLost()
        {
            return _isLost;
        }

        public void SetLost(bool isLost)
        {
            _isLost = isLost;
        }

        public bool ShowSettingsOnly()
        {
            return _showSettingsOnly;
        }

        public bool IsExternallyControlled()
        {
            return _isExternallyControlled;
        }

        public Timer GetBlinkTimer()
        {
            return _blinkTimer;
        }

        /// <summary>
        /// Stops the previous timer so it cannot fire again for this tag; AddCameraToTreeView
        /// disposes a replaced timer itself.
        /// </summary>
        public void SetBlinkTimer(Timer timer)
        {
            if (_blinkTimer != null)
            {
                _blinkTimer.Stop();
            }
            _blinkTimer = timer;
        }

        /// <summary>
        /// AddCameraToTreeView uses this as both node key and text, so Nodes.Find locates a camera
        /// by its display name.
        /// </summary>
        public override string ToString()
        {
            return _displayName;
        }
    }

    /// <summary>
    /// Lets WriteLog post itself to the UI thread through BeginInvoke with its two arguments.
    /// </summary>
    private delegate void LogDelegate(DateTime time, string text);

    #endregion
}
