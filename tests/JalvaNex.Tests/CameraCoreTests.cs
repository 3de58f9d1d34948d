using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using JalvaNex;
using Xunit;

/// <summary>CameraBase on the simulated FireWire camera 10001 (640 x 480, Mono8).</summary>
public class CameraCoreTests : IDisposable
{
    private readonly TraceSink previousSink = CameraSession.GetTraceSink();
    // CameraBase ends a counted grab through the first open form.
    private readonly Form form = new Form();

    public CameraCoreTests()
    {
        // The version text is part of the registry path: these tests keep their settings apart.
        CameraSession.SetTraceSink(new TraceSink("JalvaNex.Tests", "core-tests"));
        UniControl.Init();
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        try
        {
            RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
        }
        catch (DirectoryNotFoundException)
        {
            // Mono keeps a new key in memory until it is flushed: nothing on disk to delete.
        }
        CameraSession.SetTraceSink(previousSink);
    }

    private static CameraBase Open(uint serial)
    {
        CameraBase camera = CameraBase.CreateCamera(Array.Find(UniControl.GetCameras(), c => c.SerialNumber == serial));
        camera.SetAcquiring(false);
        return camera;
    }

    private static void WaitFor(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10))
            Application.DoEvents();
        Assert.True(done());
    }

    [Fact]
    public void MultiGrabDeliversItsFramesIntoTheImageBufferAndStops()
    {
        using (CameraBase camera = Open(10001))
        {
            camera.StartGrab(3);
            Assert.Equal(CaptureMode.Multi, camera.GetAcquisitionState());
            WaitFor(() => camera.GetAcquisitionState() == CaptureMode.Off);

            Assert.Equal(3, camera.GetFrameCount());
            camera.ClearImageBuffer();
            Assert.Equal(new Size(640, 480), camera.GetBitmap().Size);
            Assert.Contains(camera.GetImageBytes(), b => b != 0);
        }
    }

    /// <summary>Records a continuous grab of at least five frames; gives the video file's bytes.</summary>
    private static byte[] Record(ulong maxSize)
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".avi");
        try
        {
            using (CameraBase camera = Open(10001))
            {
                FrameRecorder recorder = camera.GetRecorder();
                recorder.SetFilePath(file);
                recorder.SetMaxSize(maxSize);
                recorder.SetRecording(true);
                camera.StartGrab(-1);
                WaitFor(() => camera.GetFrameCount() >= 5);
                camera.StopGrab();
                Assert.Equal(CaptureMode.Off, camera.GetAcquisitionState());
                WaitFor(() => !recorder.IsBusy());
                Assert.Equal(RecorderState.Idle, recorder.GetState());
            }
            return File.ReadAllBytes(file);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void RecordingDuringAContinuousGrabIsSavedAsAVideo()
    {
        // An uncompressed AVI: 24-bit frames of 640 x 480, one for each frame grabbed.
        byte[] avi = Record(524288000L);
        int frames = BitConverter.ToInt32(avi, 48);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(avi, 0, 4));
        Assert.True(frames >= 5);
        Assert.Equal(640, BitConverter.ToInt32(avi, 64));
        Assert.Equal(480, BitConverter.ToInt32(avi, 68));
        Assert.Equal(224 + frames * (8 + 640 * 480 * 3) + 8 + frames * 16, avi.Length);
    }

    [Fact]
    public void RecordingKeepsTheFramesThatFitItsMaximumSize()
    {
        // Two raw Mono8 frames fit; the third makes the recorder full.
        Assert.Equal(2, BitConverter.ToInt32(Record(2 * 640 * 480), 48));
    }

    [Fact]
    public void GrabSettingsKeptInTheRegistryAreRestoredWhenTheCameraIsOpenedAgain()
    {
        using (CameraBase camera = Open(10001))
        {
            camera.GetGrabSettings().SetBufferMode(BufferMode.E_DBM_LCAA);
            camera.GetGrabSettings().SetBufferCount(9);
            // As the session stores them when it is disposed ...
            camera.ReadRegistrySettings(RegistryPaths.CreateCameraKey(camera));
        }
        using (CameraBase camera = Open(10001))
        {
            // ... and restores them when it opens the camera.
            camera.WriteRegistrySettings(RegistryPaths.OpenCameraKey(camera));
            Assert.Equal(BufferMode.E_DBM_LCAA, camera.GetGrabSettings().GetBufferMode());
            Assert.Equal(9u, camera.GetGrabSettings().GetBufferCount());
        }
    }

    [Fact]
    public void RegistersAreWrittenAndReadByAddressAndByName()
    {
        using (CameraBase camera = Open(10001))
        {
            // 0xF1000280 is registered under two names; both lead to it.
            string first = ResourceStrings.DecodeString(-1422679735), second = ResourceStrings.DecodeString(-1422679653);
            Assert.Contains(first, camera.GetUserProfileNames());
            Assert.Equal(0xF1000280u, camera.GetUserProfileIndex(first));
            Assert.Equal(0xF1000280u, camera.GetUserProfileIndex(second));
            Assert.Equal(second, camera.GetUserProfileName(0xF1000280u));

            camera.GetCamera().SetRegister(camera.GetUserProfileIndex(first), 0x12345678u);
            Assert.Equal(0x12345678u, camera.GetCamera().GetRegister(0xF1000280u));
        }
    }
}
