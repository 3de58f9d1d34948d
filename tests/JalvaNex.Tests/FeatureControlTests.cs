/*
 * Checks that camera feature rows pass user actions on to a simulated camera and keep their hands
 * off in automatic states. Each test opens a camera by serial through OpenCamera, which remembers
 * it so Dispose closes it afterwards; the static helpers are shared with other test classes. A row
 * gets its feature and availability, is bound with SetCamera, and is then worked through its child
 * controls, found by a recursive search: sliders by setting the TrackBar value, buttons by raising
 * OnClick, mode boxes by setting Checked. The camera's value and status are read back to confirm
 * what was written or left as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using Xunit;

/// <summary>Feature rows on a simulated camera: sliders, Once and Auto reach the camera.</summary>
public class FeatureControlTests : IDisposable
{
    /// <summary>
    /// Feature number the first test's row is bound to; on camera 10001 the row reports its range
    /// as ending at 680.
    /// </summary>
    private const enUniFeature Gain = (enUniFeature)265;

    /// <summary>
    /// The camera the current test opened, or null if it opened none; Dispose closes only this one.
    /// </summary>
    private UniCamera opened;

    // Other test classes open the simulated cameras themselves, so each test closes its own.
    public void Dispose()
    {
        // Null when a test never reached OpenCamera, so there is nothing to close.
        if (opened != null)
        {
            opened.Close();
        }
    }

    private UniCamera OpenCamera(uint serial)
    {
        // Stored before returning, so Dispose closes the camera even if a later assertion throws.
        opened = Open(serial);
        return opened;
    }

    /// <summary>
    /// Initialises camera control, scans the listed cameras for the serial and opens the match only
    /// if it is closed, so a camera another class left open is returned as it is; throws
    /// InvalidOperationException when no camera has the serial.
    /// </summary>
    internal static UniCamera Open(uint serial)
    {
        UniControl.Init();
        foreach (UniCamera camera in UniControl.GetCameras())
        {
            if (camera.SerialNumber == serial)
            {
                if (!camera.IsOpen)
                {
                    camera.Open();
                }
                return camera;
            }
        }
        throw new InvalidOperationException("no simulated camera " + serial);
    }

    /// <summary>
    /// Depth-first over the control tree: each child is tested before its own descendants, so
    /// results follow nesting and layout order. The root itself is never tested, only what it
    /// contains.
    /// </summary>
    internal static List<T> Find<T>(Control root) where T : Control
    {
        List<T> found = new List<T>();
        foreach (Control child in root.Controls)
        {
            if (child is T)
            {
                found.Add((T)child);
            }
            found.AddRange(Find<T>(child));
        }
        return found;
    }

    // A click as the user makes it: a check box toggles, then Click is raised.
    internal static void Click(Control control)
    {
        CropBoxTests.Raise(control, "OnClick", EventArgs.Empty);
    }

    // The user drags a row's slider.
    internal static void Slide(TrackBarEditor editor, int value)
    {
        // Takes the first TrackBar inside the editor and sets its Value as a drag would; the same
        // value as before raises no change, and a value outside the bar's range throws.
        Find<TrackBar>(editor)[0].Value = value;
    }

    private static CheckBox Button(Control root, string text)
    {
        // Matches a check box by its exact text and returns null when none carries it.
        return Find<CheckBox>(root).Find(box => box.Text == text);
    }

    [Fact]
    public void SliderWritesTheValueInManualAndOnceAndAutoSetTheStatus()
    {
        UniCamera camera = OpenCamera(10001);
        // Manual is set before binding, so the row starts in the state where the slider writes.
        camera.SetFeatureStatus(Gain, enUniFeatureState.Manual);
        CameraFeatureControl control = new CameraFeatureControl();
        control.SetFeature(Gain);
        control.SetWritable(true);
        control.SetCamera(camera);
        // The row reads the feature's range from the camera when it is bound.
        Assert.Equal(680, control.GetRangeEnd());

        Slide(Find<TrackBarEditor>(control)[0], 300);
        // The slider value reaches the camera unchanged: 300 in, 300 read back.
        Assert.Equal(300u, camera.GetFeatureValue(Gain));

        Click(Button(control, "Once"));
        Assert.Equal(enUniFeatureState.OnePush, camera.GetFeatureStatus(Gain));
        // The camera is put back to Manual and the row refreshed after each, so the Auto click
        // starts from a manual row again.
        control.RefreshFromCamera();
        camera.SetFeatureStatus(Gain, enUniFeatureState.Manual);
        control.RefreshFromCamera();

        Click(Button(control, "Auto"));
        Assert.Equal(enUniFeatureState.Auto, camera.GetFeatureStatus(Gain));
        // In an automatic state the slider is the camera's: moving it writes nothing.
        Slide(Find<TrackBarEditor>(control)[0], 100);
        // Still 300 from the earlier slide, not the 100 just set.
        Assert.Equal(300u, camera.GetFeatureValue(Gain));
    }

    [Fact]
    public void ExposureRowTurnsOffAndOnThroughItsModeBox()
    {
        UniCamera camera = OpenCamera(10001);
        // Auto exposure starts in Manual, so unchecking the mode box below is a real change that
        // writes Off.
        camera.SetFeatureStatus(enUniFeature.uniAutoExposure, enUniFeatureState.Manual);
        CameraFeatureControl4 control = new CameraFeatureControl4();
        control.SetFeatureAvailable(true);
        control.SetCamera(camera);

        // The mode box is the first check box with empty text.
        CheckBox mode = Find<CheckBox>(control).Find(box => box.Text == string.Empty);
        mode.Checked = false;
        Assert.Equal(enUniFeatureState.Off, camera.GetFeatureStatus(enUniFeature.uniAutoExposure));
        // Checking it again writes Manual; each write happens as soon as Checked changes.
        mode.Checked = true;
        Assert.Equal(enUniFeatureState.Manual, camera.GetFeatureStatus(enUniFeature.uniAutoExposure));

        // The slider writes the exposure feature, not the auto-exposure one the mode box controls:
        // 5000 in, 5000 read back.
        Slide(Find<TrackBarEditor>(control)[0], 5000);
        Assert.Equal(5000u, camera.GetFeatureValue(enUniFeature.uniExposure));
    }

    [Fact]
    public void HdrBarsWriteTheirFeaturesOnlyInTheReadWriteState()
    {
        UniCamera camera = OpenCamera(10001);
        // Feature 548 is put in state 1 before binding; in that state the third bar writes feature
        // 547.
        camera.SetFeatureStatus((enUniFeature)548, (enUniFeatureState)1);
        CameraFeatureControl2 control = new CameraFeatureControl2();
        control.SetActive(true);
        control.SetCamera(camera);

        List<TrackBarEditor> bars = Find<TrackBarEditor>(control);
        // Four bars in layout order; index 2 is the one tied to feature 547.
        Assert.Equal(4, bars.Count);
        Slide(bars[2], 40);
        Assert.Equal(40u, camera.GetFeatureValue((enUniFeature)547));

        Click(Button(control, "Cont."));
        // Cont. moves feature 548 to state 3, after which sliding the same bar to 10 leaves 547 at
        // 40.
        Assert.Equal((enUniFeatureState)3, camera.GetFeatureStatus((enUniFeature)548));
        Slide(bars[2], 10);
        Assert.Equal(40u, camera.GetFeatureValue((enUniFeature)547));
    }

    [Fact]
    public void HistogramRowWritesBothBarsWhenOnAndOnceAndContSetTheStatus()
    {
        UniCamera camera = OpenCamera(10001);
        // Histogram starts On, the state in which both bars write.
        camera.SetFeatureStatus(enUniFeature.Histogram, enUniFeatureState.On);
        CameraFeatureControl3 control = new CameraFeatureControl3();
        control.SetIsAvailable(true);
        control.SetCamera(camera);

        // The lower bar comes first in the layout.
        List<TrackBarEditor> bars = Find<TrackBarEditor>(control);
        Slide(bars[1], 20);
        Slide(bars[0], 7);
        // bars[1] writes Histogram and bars[0] HistogramOverflow: 20 and 7 read back from those
        // features.
        Assert.Equal(20u, camera.GetFeatureValue(enUniFeature.Histogram));
        Assert.Equal(7u, camera.GetFeatureValue(enUniFeature.HistogramOverflow));

        Click(Button(control, "Once"));
        Assert.Equal(enUniFeatureState.OnePush, camera.GetFeatureStatus(enUniFeature.Histogram));
        // The camera is set back to On and the row refreshed, so the Cont. click starts from On;
        // Cont. then writes Auto.
        camera.SetFeatureStatus(enUniFeature.Histogram, enUniFeatureState.On);
        control.RefreshFromCamera();
        Click(Button(control, "Cont."));
        Assert.Equal(enUniFeatureState.Auto, camera.GetFeatureStatus(enUniFeature.Histogram));
    }

    [Fact]
    public void HueRowWritesHueSaturationAndCustomState()
    {
        // Camera 10002 is bound with no status set first, and the row must come up enabled.
        UniCamera camera = OpenCamera(10002);
        HueFeatureControl control = new HueFeatureControl();
        int changes = 0;
        // Counts hue-change notifications; the single -90 slide must raise exactly one.
        control.AddHueChangedHandler((sender, e) => changes++);
        control.SetCamera(camera);
        Assert.True(control.Enabled);

        List<TrackBarEditor> bars = Find<TrackBarEditor>(control);
        // Hue is signed: -90 on the slider reads back as -90 from HueValue.
        Slide(bars[0], -90);
        Assert.Equal(-90, camera.HueValue);
        Assert.Equal(1, changes);
        Slide(bars[1], 50);
        // The second bar does not write its raw value: 50 on the slider reads back as 250 from
        // FID_HueMat.
        Assert.Equal(250u, camera.GetFeatureValue(enUniFeature.FID_HueMat));

        CheckBox custom = Find<CheckBox>(control)[0];
        // Toggles from whichever state the box starts in; checked expects FS_Readable and
        // unchecked FS_Writable on both features.
        custom.Checked = !custom.Checked;
        enUniFeatureState expected = custom.Checked ? enUniFeatureState.FS_Readable : enUniFeatureState.FS_Writable;
        Assert.Equal(expected, camera.GetFeatureStatus(enUniFeature.FID_HueIsSupported));
        Assert.Equal(expected, camera.GetFeatureStatus(enUniFeature.FID_HueMat));
    }
}
