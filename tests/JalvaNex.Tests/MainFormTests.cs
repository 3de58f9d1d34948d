/*
 * Starts the whole program once through its assembly entry point on a background STA thread and
 * drives its main window from the test thread. MainWindow is the shared class fixture: it copies
 * the simulated cameras file named by JALVANEX_CAMERAS to a temporary file the tests rewrite,
 * points the variable at the copy, clears and seeds the saved window placement, then waits for the
 * main form's handle and the first camera node. Every access to the form goes through Ui, which
 * marshals to the program's thread with Invoke; items that open modal dialogs are clicked with
 * BeginInvoke so the test thread stays free to drive the dialog. All tests share the one program
 * instance and its state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using JalvaNex;
using JalvaNex.RemoteControlInterface;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The program as Program.Main starts it, on a thread of its own (one main window a process), on a
/// copy of the simulated cameras file that the tests edit.
/// </summary>
public sealed class MainWindow : IDisposable
{
    /// <summary>
    /// Placement written to the registry before start; the form must come up with exactly these
    /// bounds.
    /// </summary>
    public static readonly Rectangle SavedBounds = new Rectangle(40, 30, 620, 470);
    /// <summary>
    /// Temporary copy the program reads its cameras from; tests plug cameras in and out by
    /// rewriting it.
    /// </summary>
    public readonly string CameraFile = Path.GetTempFileName();
    // tests/run names the simulated cameras file.
    public readonly string Cameras = File.ReadAllText(Environment.GetEnvironmentVariable("JALVANEX_CAMERAS"));
    public readonly MainForm Form;
    /// <summary>
    /// Field initialisers run before the constructor points the variable at the copy, so this holds
    /// the original value for Dispose to restore.
    /// </summary>
    private readonly string previousCameras = Environment.GetEnvironmentVariable("JALVANEX_CAMERAS");
    private readonly Thread thread;

    public MainWindow()
    {
        File.WriteAllText(CameraFile, Cameras);
        Environment.SetEnvironmentVariable("JALVANEX_CAMERAS", CameraFile);
        UniControl.Release();
        // The placement an earlier start left behind.
        CameraSession.SetTraceSink(new TraceSink(ResourceStrings.DecodeString(-1422660161), ResourceStrings.DecodeString(-1422660146)));
        // The program's settings tree is deleted and only the placement values are written back,
        // so no other remembered state carries in.
        RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
        RegistryKey placement = RegistryPaths.GetUserRoot().CreateSubKey(RegistryPaths.GetBaseKeyPath() + @"\Application");
        placement.SetValue(ResourceStrings.DecodeString(-1422681754), SavedBounds.X);
        placement.SetValue(ResourceStrings.DecodeString(-1422693792), SavedBounds.Y);
        placement.SetValue(ResourceStrings.DecodeString(-1422693768), SavedBounds.Width);
        placement.SetValue(ResourceStrings.DecodeString(-1422693748), SavedBounds.Height);

        // Runs the entry point as a normal start would; Windows Forms needs STA, and the
        // background flag lets the test process exit even if the program does not.
        thread = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        FieldInfo instance = typeof(MainForm).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
        // Polls the static _instance field every 50 ms, up to 300 times (15 s), until the form
        // exists and has a handle, since Invoke needs one.
        for (int i = 0; i < 300 && ((Form = (MainForm)instance.GetValue(null)) == null || !Form.IsHandleCreated); i++)
            Thread.Sleep(50);
        // Start-up counts as done once camera 10001 appears in the tree.
        WaitFor(() => Node(10001) != null);
    }

    public void Dispose()
    {
        // Unhooks the form's private WriteLog from the static log event, so CameraSession no
        // longer calls into the form once it closes.
        CameraSession.RemoveLogHandler((CameraSession.LogHandler)Delegate.CreateDelegate(typeof(CameraSession.LogHandler), Form, "WriteLog"));
        // Close is posted to the program's thread; the join waits up to 20 s for its loop to end.
        Form.BeginInvoke(new MethodInvoker(Form.Close));
        thread.Join(20000);
        RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
        Environment.SetEnvironmentVariable("JALVANEX_CAMERAS", previousCameras);
        File.Delete(CameraFile);
    }

    /// <summary>Runs on the program's thread.</summary>
    public T Ui<T>(Func<T> f)
    {
        // Invoke blocks until the function has run on the UI thread and returns its result; an
        // exception thrown there surfaces here.
        return (T)Form.Invoke(f);
    }

    public void Ui(Action a)
    {
        Form.Invoke(a);
    }

    public void WaitFor(Func<bool> done)
    {
        // Each check runs on the UI thread; polls every 50 ms for up to 15 s, then asserts once
        // more.
        for (DateTime end = DateTime.Now.AddSeconds(15); !Ui(done) && DateTime.Now < end; )
            Thread.Sleep(50);
        Assert.True(Ui(done));
    }

    public T Field<T>(string name)
    {
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public string Log
    {
        get { return Ui(() => Field<TextBox>("textBoxLog").Text); }
    }

    /// <summary>The tree node of a camera, found by its serial number in the node's text.</summary>
    public TreeNode Node(uint serial)
    {
        // Searches only one level below the interface nodes and takes the first node whose text
        // contains the serial; null if none does.
        return Ui(() => Field<TreeView>("treeView").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
            .FirstOrDefault(n => n.Text.Contains(serial.ToString())));
    }

    public void Select(uint serial)
    {
        TreeNode node = Node(serial);
        Ui(() => Field<TreeView>("treeView").SelectedNode = node);
    }

    public void Click(string item)
    {
        Ui(() => Field<ToolStripItem>(item).PerformClick());
    }

    /// <summary>Clicks an item that opens a modal dialog, and waits for the dialog.</summary>
    public T ClickForDialog<T>(string item) where T : Form
    {
        // BeginInvoke rather than Invoke: the click enters a modal loop, and Invoke would block
        // until the dialog closed.
        Form.BeginInvoke(new MethodInvoker(() => Field<ToolStripItem>(item).PerformClick()));
        return WaitForForm<T>();
    }

    public T WaitForForm<T>() where T : Form
    {
        // The main form is excluded, so WaitForForm<Form> finds only a dialog.
        WaitFor(() => OpenForms().OfType<T>().Any(f => f.Visible && f != Form));
        return OpenForms().OfType<T>().First(f => f.Visible && f != Form);
    }

    public static TField Private<TField>(object owner, string name)
    {
        return (TField)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public Form[] OpenForms()
    {
        return Ui(() => Application.OpenForms.Cast<Form>().ToArray());
    }

    public bool IsOpen(uint serial)
    {
        // A camera counts as open while _camController holds its serial.
        return Ui(() => Field<System.Collections.Generic.Dictionary<uint, CameraSession>>("_camController").ContainsKey(serial));
    }

    public void WriteCameras(string text)
    {
        File.WriteAllText(CameraFile, text);
    }
}

public class MainFormTests : IClassFixture<MainWindow>
{
    private readonly MainWindow w;

    public MainFormTests(MainWindow window)
    {
        w = window;
    }

    private static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    [Fact]
    public void StartListsTheCamerasUnderTheirInterfacesAndKeepsTheRemoteControlLocked()
    {
        TreeNode[] interfaces = w.Ui(() => w.Field<TreeView>("treeView").Nodes.Cast<TreeNode>().ToArray());
        // FireWire card 0, the unreachable camera's own node, then one node an Ethernet adapter.
        Assert.Equal(4, interfaces.Length);
        int fireWire = (int)enUniInterfaceType.FireWire, ethernet = (int)enUniInterfaceType.Ethernet;
        // Interface node images are the interface type values: two FireWire nodes, then two
        // Ethernet.
        Assert.Equal(new[] { fireWire, fireWire, ethernet, ethernet }, interfaces.Select(n => n.ImageIndex));
        // Camera node images differ by state: 10001 and 10002 show 2, the externally controlled
        // 10004 shows 3 and the unreachable 10003 shows 4.
        Assert.Equal(2, w.Node(10001).ImageIndex);
        Assert.Equal(4, w.Node(10003).ImageIndex);
        Assert.Equal(2, w.Node(10002).ImageIndex);
        Assert.Equal(3, w.Node(10004).ImageIndex);
        Assert.Contains("Attempting to open FirewireBus", w.Log);
        // The remote control interface stays null after start.
        Assert.Null(w.Field<IRemoteControlInterface>("_rcIface"));
    }

    [Fact]
    public void PlaceFromTheLastStartIsTakenAndSavedWhenTheWindowCloses()
    {
        // The form took the bounds seeded before start.
        Assert.Equal(MainWindow.SavedBounds, w.Ui(() => w.Form.Bounds));

        w.Ui(() => w.Form.Bounds = new Rectangle(60, 50, 640, 480));
        // The closing event alone: the window itself stays.
        w.Ui(() => typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(w.Form, new object[] { new FormClosingEventArgs(CloseReason.UserClosing, true) }));
        RegistryKey key = RegistryPaths.GetUserRoot().OpenSubKey(RegistryPaths.GetBaseKeyPath() + @"\Application");
        // The closing handler wrote the new left edge 60 and height 480 under the same names it
        // read them from.
        Assert.Equal(60, key.GetValue(ResourceStrings.DecodeString(-1422681754)));
        Assert.Equal(480, key.GetValue(ResourceStrings.DecodeString(-1422693748)));
    }

    [Fact]
    public void CameraPluggedInAndOutIsHighlightedLoggedAndRemovedAfterItsTimer()
    {
        // Appending a line for serial 10005 to the cameras file plugs in a new camera, whose node
        // then shows LawnGreen.
        w.WriteCameras(w.Cameras + "serial=10005 model=SIM-NEW interface=FireWire card=0 sizes=320x240 codes=enUCC_Mono8\n");
        w.WaitFor(() => w.Node(10005) != null);
        Assert.Equal(Color.LawnGreen, w.Node(10005).BackColor);
        Assert.Contains("Camera SIM-NEW", w.Log);

        // Opened, then unplugged: its form stays, with nothing left to work.
        w.Select(10005);
        w.Click("menuItemFileOpenSDK");
        // Writing the original text back unplugs it again, and its node turns Red.
        w.WriteCameras(w.Cameras);
        w.WaitFor(() => w.Node(10005).BackColor == Color.Red);
        Assert.Contains("disappeared", w.Log);
        // Nothing is selected any more, so the close item is off and choosing it does nothing.
        Assert.False(w.Ui(() => w.Field<ToolStripMenuItem>("menuItemFileCloseSDK").Enabled));
        w.Click("menuItemFileCloseSDK");
        ImageViewerForm viewer = w.OpenForms().OfType<ImageViewerForm>().Single();
        // The viewer stays open, with every control disabled.
        w.WaitFor(() => viewer.Controls.Cast<Control>().All(c => !c.Enabled));
        w.Ui(() => viewer.Close());
        w.WaitFor(() => !w.IsOpen(10005));
        // Its timer, made short.
        w.Ui(() => ((System.Windows.Forms.Timer)w.Node(10005).Tag.GetType().GetMethod("GetBlinkTimer").Invoke(w.Node(10005).Tag, null)).Interval = 10);
        // Once the shortened timer fires, the node is removed.
        w.WaitFor(() => w.Node(10005) == null);
    }

    [Fact]
    public void RefreshReadsTheCamerasAgain()
    {
        // The bus stops telling externally controlled cameras apart; nothing tells the window.
        UniControl.DetectExternallyControlledCameras = false;
        w.Click("menuItemServiceRefresh");
        // With detection off, the externally controlled 10004 shows the ordinary index 2; with it
        // back on, it shows 3.
        Assert.Equal(2, w.Node(10004).ImageIndex);

        UniControl.DetectExternallyControlledCameras = true;
        w.Click("menuItemServiceRefresh");
        Assert.Equal(3, w.Node(10004).ImageIndex);
    }

    [Fact]
    public void ExternalControlToggleSwitchesTheBusAndTheMenu()
    {
        // Each click toggles the bus detection flag and the menu check; turning it off logs text
        // containing "disconnect...".
        w.Click("menuItemServiceExternalControl");
        Assert.False(UniControl.DetectExternallyControlledCameras);
        Assert.False(w.Ui(() => w.Field<ToolStripMenuItem>("menuItemServiceExternalControl").Checked));
        Assert.Contains("disconnect...", w.Log);

        w.Click("menuItemServiceExternalControl");
        Assert.True(UniControl.DetectExternallyControlledCameras);
        Assert.True(w.Ui(() => w.Field<ToolStripMenuItem>("menuItemServiceExternalControl").Checked));
    }

    [Fact]
    public void CameraOpensAndClosesByDoubleClickEnterMenuAndContextMenu()
    {
        TreeView tree = w.Field<TreeView>("treeView");
        w.Select(10001);
        // The protected OnDoubleClick is raised on the tree as a double-click on the selected node
        // would raise it.
        w.Ui(() => Raise(tree, "OnDoubleClick", EventArgs.Empty));
        Assert.True(w.IsOpen(10001));
        ImageViewerForm viewer = w.OpenForms().OfType<ImageViewerForm>().Single();
        Assert.True(viewer.Visible);
        // The image form's settings button brings up the settings form.
        w.Ui(() => MainWindow.Private<ToolStripButton>(viewer, "SettingsToolStripButton").PerformClick());
        Assert.True(w.OpenForms().OfType<ImageSettingsForm>().Single().Visible);

        // Enter on the tree closes the open camera, and its forms close with it.
        w.Ui(() => Raise(tree, "OnKeyPress", new KeyPressEventArgs('\r')));
        w.WaitFor(() => !w.IsOpen(10001));
        Assert.DoesNotContain(w.OpenForms(), f => f is ImageViewerForm || f is ImageSettingsForm);

        // Both forms come back, as they were when the camera closed.
        w.Click("menuItemFileOpenSDK");
        Assert.True(w.IsOpen(10001));
        Assert.True(w.OpenForms().OfType<ImageSettingsForm>().Single().Visible);
        // Context menu items open and close a camera the same way the main menu items do.
        w.Click("contextMenuItemFileCloseSDK");
        w.WaitFor(() => !w.IsOpen(10001));

        w.Click("contextMenuItemFileOpenSDK");
        Assert.True(w.IsOpen(10001));
        w.Click("menuItemFileCloseSDK");
        w.WaitFor(() => !w.IsOpen(10001));
    }

    [Fact]
    public void CameraErrorIsLoggedAndTheCameraClosed()
    {
        w.Select(10001);
        w.Click("menuItemFileOpenSDK");
        Assert.True(w.IsOpen(10001));

        // As an error escaping a handler of the camera's forms reaches it.
        w.Ui(() => Application.OnThreadException(new UniControlException(10001, UniControlException.NotReachable)));
        w.WaitFor(() => !w.IsOpen(10001));
        Assert.Contains("*** Error with camera 10001! " + UniControlException.NotReachable, w.Log);
    }

    [Fact]
    public void EthernetCameraGetsANewIpConfiguration()
    {
        w.Select(10002);
        // The dialog is modal, so it is opened with BeginInvoke and then driven through its
        // private controls.
        IpConfigDialog dialog = w.ClickForDialog<IpConfigDialog>("menuItemEditIPConfiguration");
        w.Ui(() =>
        {
            MainWindow.Private<RadioButton>(dialog, "mIPConfigurationModeDHCP").Checked = true;
            MainWindow.Private<Button>(dialog, "buttonApply").PerformClick();
        });
        w.WaitFor(() => !dialog.Visible);
        // Apply with DHCP chosen writes DHCP mode for camera 10002.
        Assert.Equal(enUniIPConfigurationMode.DHCP, UniControl.GetIPConfiguration(10002).ConfigurationMode);
    }

    [Fact]
    public void LogIsSavedToAFileAndCleared()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        // The private _logFile is set to the temporary path; accepting the dialog must then leave
        // the log at that path.
        typeof(MainForm).GetField("_logFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w.Form, file);
        Form dialog = w.ClickForDialog<Form>("toolStripButtonSaveLog");
        w.Ui(() => dialog.AcceptButton.PerformClick());
        w.WaitFor(() => File.Exists(file));
        Assert.Contains("Attempting to open FirewireBus", File.ReadAllText(file));
        File.Delete(file);

        w.Click("toolStripButtonClear");
        Assert.Equal(string.Empty, w.Log);
        // After clearing, the log box is empty and Save log is disabled.
        Assert.False(w.Ui(() => w.Field<ToolStripButton>("toolStripButtonSaveLog").Enabled));
    }

    [Fact]
    public void AboutShowsTheProductAndTheVersionsTable()
    {
        AboutForm about = w.ClickForDialog<AboutForm>("menuItemHelpAbout");
        Assert.Equal("JalvaNex", w.Ui(() => MainWindow.Private<Label>(about, "productLabel").Text));
        Assert.Contains("1.0.0", w.Ui(() => MainWindow.Private<TextBox>(about, "versionTextBox").Text));

        about.BeginInvoke(new MethodInvoker(MainWindow.Private<Button>(about, "versionsButton").PerformClick));
        VersionForm versions = w.WaitForForm<VersionForm>();
        // Each row joins its first two cells with a space.
        string[] rows = w.Ui(() => MainWindow.Private<DataGridView>(versions, "dataGridViewVersions").Rows.Cast<DataGridViewRow>()
            .Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray());
        Assert.Contains("UniControl.NET 1.2.0.0", rows);
        Assert.Contains("GigE PPxL 1.2.0.0", rows);
        Assert.Equal(6, rows.Length);

        w.Ui(() => versions.Close());
        w.Ui(() => about.Close());
        w.WaitFor(() => !about.Visible);
    }

    [Fact]
    public void LogOptionSendsTheTraceToTheFile()
    {
        string log = Path.GetTempFileName();
        // A second program process runs with /log and the path, reading the same copy of the
        // cameras file through the variable.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\" /log " + log);
        start.UseShellExecute = false;
        start.EnvironmentVariables["JALVANEX_CAMERAS"] = w.CameraFile;
        using (Process program = Process.Start(start))
        {
            try
            {
                // Opened with FileShare.ReadWrite so the file can be read while the other process
                // still holds it open for writing.
                Func<string> text = () => { using (StreamReader r = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); };
                // Polls every 100 ms for up to 30 s until the trace contains SIM-G032B.
                for (DateTime end = DateTime.Now.AddSeconds(30); !text().Contains("SIM-G032B") && DateTime.Now < end; )
                    Thread.Sleep(100);
                Assert.Contains("Operating system:", text());
                Assert.Contains("Attempting to open FirewireBus", text());
                Assert.Contains("SIM-G032B", text());
            }
            finally
            {
                // Kill ends the second process whatever the outcome, before its log is removed.
                program.Kill();
                File.Delete(log);
            }
        }
    }

    [Fact]
    public void RemoteClientOpensACameraWritesAndReadsARegisterAndClosesIt()
    {
        // Behind the licence check, as the main window goes on when the key is valid.
        RemoteControlServer server = new RemoteControlServer();
        w.Ui(() =>
        {
            // Wired on the UI thread: the server goes into _rcIface, its message event is bound to
            // the private OnRemoteControlMessage, and then it starts.
            typeof(MainForm).GetField("_rcIface", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w.Form, server);
            server.RemoteControlMessageReceived += (RemoteMessageHandler)Delegate.CreateDelegate(typeof(RemoteMessageHandler), w.Form, "OnRemoteControlMessage");
            server.Start();
        });
        int heartbeats = 0;
        using (Socket client = RemoteControlTests.Connect())
        {
            NetworkStream stream = new NetworkStream(client);
            // The first frame after connecting is read and ignored.
            RemoteControlTests.ReadFrame(stream, ref heartbeats);
            w.Click("menuItemServiceRefresh");
            BinaryReader list = RemoteControlTests.ReadFrame(stream, ref heartbeats);
            // After Refresh, the next frame is the camera list: 8 bytes skipped, a count, then for
            // each camera a serial, a uint and a string.
            list.ReadBytes(8);
            uint[] listed = new uint[list.ReadUInt32()];
            for (int i = 0; i < listed.Length; i++, list.ReadUInt32(), list.ReadString())
                listed[i] = list.ReadUInt32();
            Assert.Contains(10001u, listed);
            // The unreachable 10003 is left out of the list.
            Assert.DoesNotContain(10003u, listed);

            ControlPacket opened = new ControlPacket();
            RemoteControlTests.WriteFrame(stream, new ControlCommand(10001));
            opened.Deserialize(RemoteControlTests.ReadFrame(stream, ref heartbeats));
            Assert.Equal(Coordinates.Ok, opened.GetMode());
            Assert.True(w.IsOpen(10001));
            // The unreachable 10003 is in the tree but does not open.
            RemoteControlTests.WriteFrame(stream, new ControlCommand(10003));
            opened.Deserialize(RemoteControlTests.ReadFrame(stream, ref heartbeats));
            Assert.Equal(Coordinates.CameraError, opened.GetMode());

            // Writes 0x1234 to register 0x1000 of 10001 and reads the reply, then reads the
            // register back and expects 0x1234.
            RemoteControlTests.WriteFrame(stream, new RangePacket(10001, 0x1000, 0x1234));
            RemoteControlTests.ReadFrame(stream, ref heartbeats);
            DimensionPacket read = new DimensionPacket();
            RemoteControlTests.WriteFrame(stream, new UIntMessage(10001, 0x1000));
            read.Deserialize(RemoteControlTests.ReadFrame(stream, ref heartbeats));
            Assert.Equal(0x1234u, read.GetSecondValue());

            SimpleCommand closed = new SimpleCommand();
            // NackPacket for 10001 closes that camera: the reply mode is Ok and the serial leaves
            // _camController.
            RemoteControlTests.WriteFrame(stream, new NackPacket(10001));
            closed.Deserialize(RemoteControlTests.ReadFrame(stream, ref heartbeats));
            Assert.Equal(Coordinates.Ok, closed.GetMode());
            w.WaitFor(() => !w.IsOpen(10001));
        }
        // Unhooked before disposing; Dispose runs on a thread of its own, so a hang fails after 5
        // s instead of blocking the run.
        w.Ui(() => typeof(MainForm).GetField("_rcIface", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w.Form, null));
        Thread disposing = new Thread(server.Dispose);
        disposing.Start();
        Assert.True(disposing.Join(5000));
    }
}
