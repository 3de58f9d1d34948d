/*
 * Drives the image viewer window's toolbar and menu commands on simulated cameras and checks
 * camera state, control state and written files. Each test builds a fresh CameraBase and
 * ImageViewerForm through Open; the constructor swaps in a trace sink, and Dispose closes the
 * form, disposes the camera, deletes the program's registry tree and puts the old sink back.
 * Private controls are reached by field name through reflection, clicks are followed by DoEvents
 * so their handlers finish, and WaitFor pumps messages until a condition holds. Modal dialogs are
 * answered by OnDialog, a timer that fires inside the dialog's own message loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using JalvaNex;
using Xunit;

/// <summary>The image window's commands on simulated cameras (10001: FireWire Mono8/12/16, 640 x 480).</summary>
public class ImageViewerFormTests : IDisposable
{
    /// <summary>
    /// Read when the instance is built, so Dispose can restore the sink that was there before.
    /// </summary>
    private readonly TraceSink previousSink = CameraSession.GetTraceSink();
    private ImageViewerForm form;
    private CameraBase camera;

    public ImageViewerFormTests()
    {
        CameraSession.SetTraceSink(new TraceSink("JalvaNex.Tests", "viewer-tests"));
        UniControl.Init();
    }

    public void Dispose()
    {
        if (form != null)
        {
            form.Close();
            form.Dispose();
        }
        if (camera != null)
            camera.Dispose();
        // Removes whatever the window saved, so one test's remembered state, such as an open
        // histogram window, does not reach the next.
        RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
        CameraSession.SetTraceSink(previousSink);
    }

    private void Open(uint serial)
    {
        camera = CameraBase.CreateCamera(Array.Find(UniControl.GetCameras(), c => c.SerialNumber == serial));
        // Acquisition off, so each test starts idle and its first command decides the capture
        // mode.
        camera.SetAcquiring(false);
        form = new ImageViewerForm(camera);
        form.Show();
        Application.DoEvents();
        // A message box no test expects is cancelled, so the test fails instead of waiting.
        OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Cancel);
    }

    private T Item<T>(string name)
    {
        return Item<T>(form, name);
    }

    private static T Item<T>(Form owner, string name)
    {
        // Reads a non-public instance field by exact name; if the name matches no field, GetField
        // gives null and this line throws NullReferenceException.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    private void Click(string name)
    {
        Item<ToolStripItem>(name).PerformClick();
        Application.DoEvents();
    }

    private void Grab(string button)
    {
        Click(button);
        // Single and Multi end on their own; the wait is for acquisition to return to Off.
        WaitFor(() => camera.GetAcquisitionState() == CaptureMode.Off);
    }

    /// <summary>Runs the answer on the first open window that matches, once it is shown.</summary>
    private static void OnDialog(Func<Form, bool> match, Action<Form> answer)
    {
        // A Windows Forms timer ticks on the UI thread even inside a modal dialog's loop, so it
        // can answer a dialog the clicked command is still waiting on.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 10;
        timer.Tick += delegate
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open.Visible && match(open))
                {
                    // Disposed before answering, so the answer runs once.
                    timer.Dispose();
                    answer(open);
                    return;
                }
            }
        };
        timer.Start();
    }

    /// <summary>Types the file name into the next file dialog (Mono's own window) and presses its button.</summary>
    private static void AnswerFileDialog(string fileName)
    {
        OnDialog(f => f.GetType().Name == "DialogForm", f =>
        {
            // The dialog window's private owner field holds the FileDialog, whose private name box
            // and accept button are then reached.
            object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ((ComboBox)field("fileNameComboBox")).Text = fileName;
            ((Button)field("openSaveButton")).PerformClick();
        });
    }

    private static string TempFile(string extension)
    {
        // A GUID name keeps files apart; nothing is created here.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
    }

    private static void WaitFor(Func<bool> done)
    {
        // Polls every 10 ms for up to ten seconds, pumping messages between checks; the final
        // assert checks again so a timeout fails the test.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10))
            Application.DoEvents();
        Assert.True(done());
    }

    [Fact]
    public void LiveMultiSingleAndStopGrabAndShowTheFrameRate()
    {
        Open(10001);
        Click("liveImageToolStripButton");
        // Live runs continuously and disables Single while it is on.
        Assert.Equal(CaptureMode.Continuous, camera.GetAcquisitionState());
        Assert.True(Item<ToolStripButton>("liveImageToolStripButton").Checked);
        Assert.False(Item<ToolStripButton>("singleImageToolStripButton").Enabled);
        // Waits for a full 640 x 480 frame and any frame-rate text.
        WaitFor(() => Item<PictureBox>("pictureBox").Image.Size == new Size(640, 480)
            && Item<ToolStripStatusLabel>("statusFrameRateLabel").Text != "");
        Click("stopToolStripButton");
        Assert.Equal(CaptureMode.Off, camera.GetAcquisitionState());
        Assert.False(Item<ToolStripButton>("stopToolStripButton").Enabled);

        // Multi grabs as many frames as the grab settings' count, Single one.
        camera.GetGrabSettings().SetLineCount(3);
        Grab("multiImageToolStripButton");
        WaitFor(() => camera.GetFrameCount() == 3);
        Grab("singleImageToolStripButton");
        WaitFor(() => camera.GetFrameCount() == 1);
        // After a single grab the camera is idle again and Live is available.
        Assert.True(Item<ToolStripButton>("liveImageToolStripButton").Enabled);
    }

    [Fact]
    public void SaveAsWritesAnEightBitImageInTheChosenFormatAndSaveRepeatsIt()
    {
        string file = TempFile(".png");
        try
        {
            Open(10001);
            // Save is off before any frame is grabbed.
            Assert.False(Item<ToolStripButton>("saveImageToolStripButton").Enabled);
            Grab("singleImageToolStripButton");
            // Armed before the click, because the save dialog is modal and the click does not
            // return until it closes.
            AnswerFileDialog(file);
            Click("saveImageAsMenuItem");
            using (Image saved = Image.FromFile(file))
            {
                // The .png name typed into the dialog gives a PNG of the full frame size.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, saved.RawFormat);
                Assert.Equal(new Size(640, 480), saved.Size);
            }

            // Save writes to the same file and format without asking.
            File.Delete(file);
            Click("saveImageToolStripButton");
            Assert.True(File.Exists(file));
        }
        finally
        {
            // Runs even on failure; File.Delete on a missing file does not throw.
            File.Delete(file);
        }
    }

    [Fact]
    public void RecordingIsSetUpOnAndOffAndSavedBehindAProgressDialog()
    {
        string file = TempFile(".avi");
        try
        {
            Open(10001);
            // Answers the recording settings dialog with the target file and a 200 MiB limit (200
            // << 20 bytes) before its menu item is clicked.
            OnDialog(f => f is StorageSettingsForm, f =>
            {
                ((StorageSettingsForm)f).SetFilePath(file);
                ((StorageSettingsForm)f).SetSizeInBytes(200UL << 20);
                f.DialogResult = DialogResult.OK;
            });
            Click("deviceRecordSettingsMenuItem");
            Assert.Equal(file, camera.GetRecorder().GetFilePath());
            Assert.Equal(200UL << 20, camera.GetRecorder().GetMaxSize());

            // Record toggles: on and then off with no frames leaves the recorder not recording and
            // the button unchecked.
            Click("recordToolStripButton");
            Assert.True(Item<ToolStripButton>("recordToolStripButton").Checked);
            Click("recordToolStripButton");
            Assert.False(camera.GetRecorder().IsRecording());
            Assert.False(Item<ToolStripButton>("recordToolStripButton").Checked);

            // Recording is armed, then live capture runs until at least 30 frames have arrived.
            Click("recordToolStripButton");
            Click("liveImageToolStripButton");
            WaitFor(() => camera.GetFrameCount() >= 30);
            bool progressShown = false;
            // Armed before Stop, since stopping saves the recording behind the progress dialog.
            OnDialog(f => f is ProgressDialog, f => progressShown = true);
            Click("stopToolStripButton");
            WaitFor(() => camera.GetRecorder().GetState() == RecorderState.Idle && progressShown);
            WaitFor(() => Array.TrueForAll(Application.OpenForms.Cast<Form>().ToArray(), f => !(f is ProgressDialog)));
            // At least 30 frames of 640 x 480 at three bytes each, so the file holds more than
            // 27,648,000 bytes.
            Assert.True(new FileInfo(file).Length > 30 * 640 * 480 * 3);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void PixelFormatAndViewModeAreChosenFromTheMenu()
    {
        Open(10001);
        // Stretch is off until a frame is shown.
        Assert.False(Item<ToolStripMenuItem>("fileMenuViewModeStretchMenuEntry").Enabled);
        Grab("singleImageToolStripButton");
        // The first frame shows the image unscaled in the centre.
        Assert.True(Item<ToolStripMenuItem>("fileMenuViewModeCenterMenuEntry").Checked);
        Assert.Equal(PictureBoxSizeMode.CenterImage, Item<PictureBox>("pictureBox").SizeMode);

        Click("fileMenuViewModeStretchMenuEntry");
        Assert.Equal(PictureBoxSizeMode.StretchImage, Item<PictureBox>("pictureBox").SizeMode);
        Assert.False(Item<ToolStripMenuItem>("fileMenuViewModeCenterMenuEntry").Checked);

        // The window widened, the stretched picture is wider than the frame: the default cuts each
        // pixel to its nearest source pixel, while Scale smooths.
        form.Width += 10;
        Application.DoEvents();
        // The default mode's painting, kept to compare with Scale and then with Mono.
        byte[] truncated = Painted();
        Click("pixelFormatScaleToolStripMenuItem");
        Assert.Equal(DrawMode.Scale, Item<DrawModePictureBox>("pictureBox").GetDrawMode());
        Assert.False(Item<ToolStripMenuItem>("pixelFormatMonoToolStripMenuItem").Checked);
        // Scale must change the painted bytes, and choosing Mono must give back exactly the
        // default's bytes.
        Assert.NotEqual(truncated, Painted());
        Click("pixelFormatMonoToolStripMenuItem");
        Assert.Equal(truncated, Painted());
    }

    /// <summary>What the picture box paints, as bitmap file bytes.</summary>
    private byte[] Painted()
    {
        PictureBox box = Item<PictureBox>("pictureBox");
        // A bitmap of the box's size, drawn with DrawToBitmap and saved as BMP so two paintings
        // compare byte by byte.
        using (Bitmap bitmap = new Bitmap(box.Width, box.Height))
        using (MemoryStream file = new MemoryStream())
        {
            box.DrawToBitmap(bitmap, box.ClientRectangle);
            bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            return file.ToArray();
        }
    }

    [Fact]
    public void TheFullScreenWindowTakesTheFramesUntilItCloses()
    {
        Open(10001);
        Click("displayNewPageToolStripButton");
        // Single fails if no full-screen preview opened or more than one did.
        ImagePreviewForm preview = Application.OpenForms.OfType<ImagePreviewForm>().Single();
        Assert.Equal(Screen.PrimaryScreen.Bounds, preview.Bounds);
        Assert.False(Item<ToolStripButton>("displayNewPageToolStripButton").Enabled);
        Assert.Equal(DrawMode.Truncate, preview.GetDrawMode());

        Grab("singleImageToolStripButton");
        Image frame = preview.GetImage();
        Assert.Equal(new Size(640, 480), frame.Size);
        // While the preview is open, frames go to it and the main picture box keeps a different
        // image.
        Assert.NotSame(frame, Item<PictureBox>("pictureBox").Image);

        preview.Close();
        Application.DoEvents();
        // Closing the preview hands its last frame back to the main picture box, the very same
        // object.
        Assert.Same(frame, Item<PictureBox>("pictureBox").Image);
        Assert.True(Item<ToolStripButton>("displayNewPageToolStripButton").Enabled);
    }

    [Fact]
    public void TheHistogramWindowOpensFromTheMenuAndAgainAtTheNextStart()
    {
        Open(10001);
        Click("drawingFormMenuItem");
        DrawingForm histogram = Application.OpenForms.OfType<DrawingForm>().Single();
        Assert.False(Item<ToolStripMenuItem>("drawingFormMenuItem").Enabled);
        // Each frame's histogram goes to the window: one series of 256 bins for a Mono8 frame.
        Grab("singleImageToolStripButton");
        Histogram series = histogram.GetDrawingCanvas().GetSeries().Single();
        // A Mono8 frame gives one series of 256 bins with a nonzero peak.
        Assert.Equal(256u, series.GetBinCount());
        Assert.True(series.GetPeakCount() > 0);

        // Closing the image window closes the histogram and remembers it was open.
        form.Close();
        Application.DoEvents();
        Assert.Empty(Application.OpenForms.OfType<DrawingForm>());
        form.Dispose();
        // A new window on the same camera reopens the histogram window from the remembered
        // setting; Dispose deletes that setting afterwards.
        form = new ImageViewerForm(camera);
        form.Show();
        Application.DoEvents();
        Assert.Single(Application.OpenForms.OfType<DrawingForm>());
    }

    [Fact]
    public void RecoverSettingsRunsTheCamerasConfigurationRead()
    {
        // Camera 10002 is used here; recovering settings leaves feature 522 in OnePush.
        Open(10002);
        Assert.True(Item<ToolStripMenuItem>("recoverCameraSettingsToolStripMenuItem").Enabled);
        Click("recoverCameraSettingsToolStripMenuItem");
        Assert.Equal(enUniFeatureState.OnePush,
            camera.GetCamera().GetFeatureStatus((enUniFeature)522));
    }

    [Fact]
    public void TheSettingsCommandAsksForTheSettingsForm()
    {
        Open(10001);
        object request = null;
        form.SettingsRequested += (sender, e) => request = e;
        Click("SettingsToolStripButton");
        // The button does not open the settings form itself; it raises SettingsRequested with
        // SettingsForm as the source.
        Assert.Equal(CommandSource.SettingsForm, ((CommandEventArgs)request).GetSource());
    }
}
