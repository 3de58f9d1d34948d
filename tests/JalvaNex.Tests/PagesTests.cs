using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using JalvaNex;
using Xunit;

/// <summary>The settings pages on the simulated FireWire camera 10001 (640 x 480 and 320 x 240; Mono8, Mono12, Mono16).</summary>
public class PagesTests : IDisposable
{
    // CameraBase ends a counted grab through the first open form.
    private readonly Form form = new Form();
    private readonly CameraBase camera;

    public PagesTests()
    {
        UniControl.Init();
        form.Show();
        camera = CameraBase.CreateCamera(Array.Find(UniControl.GetCameras(), c => c.SerialNumber == 10001));
        camera.SetAcquiring(false);
    }

    public void Dispose()
    {
        // Other tests expect the camera's first free mode, full size.
        camera.GetCamera().PrepareFreeGrab(camera.GetCamera().FreeModes[0]);
        camera.Dispose();
        form.Dispose();
    }

    private static T Field<T>(object page, string name)
    {
        return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
    }

    private static T Show<T>(T page) where T : Form
    {
        page.Show();
        Application.DoEvents();
        return page;
    }

    [Fact]
    public void FreeModePageAppliesFormatModeAndAoiToTheCamera()
    {
        using (FreeModePanel page = Show(new FreeModePanel(camera)))
        {
            Field<ComboBox>(page, "m_FormatComboBox").SelectedItem = "enUCC_Mono12";
            Assert.Equal(enUniColorCode.enUCC_Mono12, camera.GetCamera().CurFreeMode.ColorCode);

            Field<ComboBox>(page, "m_ModeComboBox").SelectedItem = "1";
            Assert.Equal(320u, camera.GetCamera().CurFreeMode.Width);

            Field<NumericUpDown>(page, "m_WidthField").Value = 160;
            Assert.Equal(160u, camera.GetCamera().Aoi.Width);
            Assert.Equal(160, camera.GetImageWidth());
        }
    }
}
