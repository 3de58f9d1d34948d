/*
 * Drives each settings page of the application against a camera from UniControl, setting the
 * page's private controls directly and asserting on what the camera, its grab settings or the page
 * then report. xUnit builds a new instance for every test, so the constructor and Dispose bracket
 * each one. The constructor initialises UniControl, shows an empty form and opens camera 10001
 * with acquisition off. Dispose puts the camera back in its first free mode before releasing it.
 * Controls are reached by reflection through Field, modal dialogs are answered from an
 * Application.Idle hook, and GrabOneFrame pumps the message loop until a one-frame grab has ended.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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
        // UniControl is initialised before Open calls GetCameras.
        UniControl.Init();
        // The form is shown before the camera is opened, so it is already in Application.OpenForms
        // when the camera exists.
        form.Show();
        camera = Open(10001);
    }

    private static CameraBase Open(uint serial)
    {
        // Picks the camera by serial number from the enumerated list; if none matches, Array.Find
        // yields null and that is what CreateCamera receives.
        CameraBase opened = CameraBase.CreateCamera(Array.Find(UniControl.GetCameras(), c => c.SerialNumber == serial));
        // Acquisition is switched off right after opening, so no capture is running until a test
        // starts one through StartGrab or a toolbar button.
        opened.SetAcquiring(false);
        return opened;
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
        // Reads a private instance field by its exact name. A misspelt name makes GetField return
        // null and the call throws NullReferenceException; a wrong T throws InvalidCastException.
        return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
    }

    /// <summary>Runs the action on the next modal dialog once its message loop is idle.</summary>
    private static void WhenModal(Action<Form> action)
    {
        // The handler is declared before it is assigned, so the delegate can refer to itself to
        // unsubscribe.
        EventHandler idle = null;
        idle = delegate
        {
            foreach (Form open in Application.OpenForms)
            {
                // Only a form shown with ShowDialog has Modal set, so the fixture form and
                // non-modal pages are skipped. Until a modal form appears, the handler stays
                // subscribed and checks again on every idle.
                if (open.Modal)
                {
                    // Unsubscribing before the action runs means it fires once, even if further
                    // idle events follow while the dialog is closing.
                    Application.Idle -= idle;
                    action(open);
                    return;
                }
            }
        };
        // This must be registered before the code that opens the dialog, because ShowDialog blocks
        // until the dialog closes and only its own message loop raises Idle meanwhile.
        Application.Idle += idle;
    }

    private static void ClickOk(Form dialog)
    {
        // Walks every nested control, not just the top-level ones, and clicks each button whose
        // DialogResult is OK.
        foreach (Control control in FormTabSwitcherTests.Descendants(dialog))
        {
            if (control is Button && ((Button)control).DialogResult == DialogResult.OK)
                ((Button)control).PerformClick();
        }
    }

    /// <summary>
    /// Starts a one-frame grab and pumps messages until the state returns to Off or ten seconds
    /// pass. The DoEvents calls matter because the grab is ended through the form's message loop.
    /// </summary>
    private static void GrabOneFrame(CameraBase camera)
    {
        camera.StartGrab(1);
        for (DateTime end = DateTime.Now.AddSeconds(10); camera.GetAcquisitionState() != CaptureMode.Off && DateTime.Now < end; )
            Application.DoEvents();
        // Fails the test if the grab was still running at the deadline.
        Assert.Equal(CaptureMode.Off, camera.GetAcquisitionState());
        // One more pass of the message loop after the state turns Off gives messages still queued
        // from the grab a turn before the buffer is cleared.
        Application.DoEvents();
        camera.ClearImageBuffer();
    }

    /// <summary>
    /// Shows the page non-modally and runs one pass of the message loop, so it is laid out before
    /// the test touches its controls. It returns the same page so it can open a using statement.
    /// </summary>
    private static T Show<T>(T page) where T : Form
    {
        page.Show();
        Application.DoEvents();
        return page;
    }

    /// <summary>
    /// Each change on the page reaches the camera at once. Mono12 changes the current free mode's
    /// colour code, mode 1 switches to the 320-wide mode, and a width of 160 shrinks both the AOI
    /// and the image width CameraBase reports.
    /// </summary>
    [Fact]
    public void FreeModePageAppliesFormatModeAndAoiToTheCamera()
    {
        using (FreeModePanel page = Show(new FreeModePanel(camera)))
        {
            // The combo box items are the enum member names as strings.
            Field<ComboBox>(page, "m_FormatComboBox").SelectedItem = "enUCC_Mono12";
            Assert.Equal(enUniColorCode.enUCC_Mono12, camera.GetCamera().CurFreeMode.ColorCode);

            Field<ComboBox>(page, "m_ModeComboBox").SelectedItem = "1";
            Assert.Equal(320u, camera.GetCamera().CurFreeMode.Width);

            Field<NumericUpDown>(page, "m_WidthField").Value = 160;
            Assert.Equal(160u, camera.GetCamera().Aoi.Width);
            Assert.Equal(160, camera.GetImageWidth());
        }
    }

    [Fact]
    public void PinPageSetsTheTriggerItsInputPinAndTogglesADirectOutput()
    {
        using (PinSettingsForm page = Show(new PinSettingsForm(camera)))
        {
            Field<ComboBox>(page, "triggerListBox").SelectedIndex = 2;
            Assert.True(camera.GetCamera().Trigger.Active);
            Assert.Equal(1u, camera.GetCamera().Trigger.Mode);

            Field<ComboBox>(page, "triggerIoLineComboBox").SelectedIndex = 1;
            Assert.Equal((enInputMode)2, camera.GetCamera().InputPin[1].InputMode);
            Assert.Equal((enInputMode)0, camera.GetCamera().InputPin[0].InputMode);

            // Output 2 is in direct mode: a click on its button flips its state.
            bool state = camera.GetCamera().OutputPin[1].State;
            DataGridView grid = Field<DataGridView>(page, "ioDgvio");
            // OnCellClick is protected, so it is invoked by reflection to raise CellClick as a
            // user click would. The toggle column's DisplayIndex and row 1 address output 2.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(Field<DataGridViewColumn>(page, "ToggleCol").DisplayIndex, 1) });
            Assert.Equal(!state, camera.GetCamera().OutputPin[1].State);

            Field<ComboBox>(page, "triggerListBox").SelectedIndex = 0;
            Assert.False(camera.GetCamera().Trigger.Active);
        }
    }

    [Fact]
    public void RoiPageSwitchesTheAutoFunctionRegionOnAndSetsItAndTheScanValues()
    {
        using (RegionOfInterestForm page = Show(new RegionOfInterestForm(camera)))
        {
            Field<CheckBox>(page, "roiEnableCheckBox").Checked = true;
            // Enabling the region puts ROIWIDTH in Manual; disabling it later sets Off.
            Assert.Equal(enUniFeatureState.Manual, camera.GetCamera().GetFeatureStatus(enUniFeature.ROIWIDTH));

            Field<NumericUpDown>(page, "roiWidth").Value = 200;
            // X is set after the width of 200, and both values must reach their features.
            Field<NumericUpDown>(page, "roiX").Value = 100;
            Assert.Equal(200u, camera.GetCamera().GetFeatureValue(enUniFeature.ROIWIDTH));
            Assert.Equal(100u, camera.GetCamera().GetFeatureValue(enUniFeature.ROIX));

            // Horizontal scanning may not pass vertical: both are written together.
            Field<NumericUpDown>(page, "vScanValue").Value = 3;
            // Vertical 3 followed by horizontal 4 ends with both at 3, so the horizontal value is
            // held to the vertical one.
            Field<NumericUpDown>(page, "hScanValue").Value = 4;
            Assert.Equal(3u, camera.GetCamera().GetFeatureValue(enUniFeature.HORIZONTALSCANNING));
            Assert.Equal(3u, camera.GetCamera().GetFeatureValue(enUniFeature.VERTICALSCANNING));

            Field<CheckBox>(page, "roiEnableCheckBox").Checked = false;
            Assert.Equal(enUniFeatureState.Off, camera.GetCamera().GetFeatureStatus(enUniFeature.ROIWIDTH));
        }
    }

    [Fact]
    public void LutPageSwitchesGammaOnAndLoadsALutFromTheChosenCsvColumnIntoTheImage()
    {
        // GetTempFileName creates an empty file. The finally block deletes it even if an assertion
        // fails.
        string file = Path.GetTempFileName();
        try
        {
            // Column B maps every grey value to black.
            File.WriteAllLines(file, Enumerable.Range(0, 1024).Select(i => i + ",0"));
            using (LutSettingsPanel page = Show(new LutSettingsPanel(camera)))
            {
                Field<RadioButton>(page, "radioGamma").PerformClick();
                // The Gamma radio switches feature 263 on, and the track bar then writes its value
                // to that feature.
                Assert.Equal(enUniFeatureState.On, camera.GetCamera().GetFeatureStatus((enUniFeature)263));
                Field<TrackBarEditor>(page, "gammaTrackBar").SetValue(2);
                Assert.Equal(2u, camera.GetCamera().GetFeatureValue((enUniFeature)263));

                Field<RadioButton>(page, "radioLut").PerformClick();
                // The LUT radio turns the same feature back off.
                Assert.Equal(enUniFeatureState.Off, camera.GetCamera().GetFeatureStatus((enUniFeature)263));
                Field<NumericUpDown>(page, "lutIndexUpDown").Value = 1;
                camera.GetGrabSettings().SetLutFilePath(file);
                // This is registered before the click because the load button opens a modal
                // dialog. Its single combo box is set to index 1, which is column B, and OK is
                // pressed.
                WhenModal(dialog =>
                {
                    FormTabSwitcherTests.Descendants(dialog).OfType<ComboBox>().Single().SelectedIndex = 1;
                    ClickOk(dialog);
                });
                Field<Button>(page, "loadCsvButton").PerformClick();
                // The column index chosen in the dialog is kept, zero-based, in the grab settings.
                Assert.Equal(1, camera.GetGrabSettings().GetLutColumnIndex());

                GrabOneFrame(camera);
                // With every grey value mapped to 0, each byte of the grabbed image must be zero.
                Assert.DoesNotContain(camera.GetImageBytes(), b => b != 0);

                Field<RadioButton>(page, "radioOff").PerformClick();
                // The Off radio deactivates the LUT on the camera.
                Assert.False(camera.GetCamera().LutActivated);
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void RegisterPageWritesAndReadsARegisterChosenByNameAndKeepsAHistory()
    {
        using (RegisterEditorForm page = Show(new RegisterEditorForm(camera)))
        {
            // 0xF1000280 is named in the camera's register map.
            Field<ComboBox>(page, "registerComboBox").SelectedItem = camera.GetUserProfileName(0xF1000280u);
            // Choosing a register by its name fills in its address.
            Assert.Equal((decimal)0xF1000280u, Field<NumericUpDown>(page, "addressUpDown").Value);

            // Text is set rather than Value, so the hex box parses A5 as hex; 0xA5 = 165 then
            // appears in the decimal box.
            Field<NumericUpDown>(page, "hexUpDown").Text = "A5";
            Assert.Equal(165m, Field<NumericUpDown>(page, "decimalUpDown").Value);
            Field<Button>(page, "writeButton").PerformClick();
            // Write sends the decimal value to the register at the shown address.
            Assert.Equal(165u, camera.GetCamera().GetRegister(0xF1000280u));

            // The register is changed directly on the camera, so the Read button has to fetch the
            // new value of 7 from it.
            camera.GetCamera().SetRegister(0xF1000280u, 7u);
            Field<Button>(page, "readButton").PerformClick();
            Assert.Equal(7m, Field<NumericUpDown>(page, "decimalUpDown").Value);
            DataGridView history = Field<DataGridView>(page, "historyGrid");
            // The write and the read each add one history row. When the grid allows adding rows,
            // its placeholder new row is not counted.
            Assert.Equal(2, history.Rows.Count - (history.AllowUserToAddRows ? 1 : 0));
        }
    }

    [Fact]
    public void ProfilePageSavesLoadsAndSetsTheDefaultProfile()
    {
        const enUniFeature brightness = (enUniFeature)256;
        using (ProfileSelector page = Show(new ProfileSelector(camera)))
        {
            // Saving into profile 2 makes it the current profile. Loading then restores the saved
            // brightness of 100 over the 50 written after the save.
            Field<ComboBox>(page, "profileComboBox").SelectedIndex = 2;
            camera.GetCamera().SetFeatureValue(brightness, 100u);
            Field<Button>(page, "saveButton").PerformClick();
            Assert.Equal(2u, camera.GetCamera().UserProfile_Current);

            camera.GetCamera().SetFeatureValue(brightness, 50u);
            Field<Button>(page, "loadButton").PerformClick();
            Assert.Equal(100u, camera.GetCamera().GetFeatureValue(brightness));

            Field<ComboBox>(page, "profileComboBox").SelectedIndex = 0;
            // Making profile 0 the default writes 0 to USER_SETS_AND_PROFILES and leaves
            // brightness at 16.
            Field<Button>(page, "setDefaultButton").PerformClick();
            Assert.Equal(0u, camera.GetCamera().GetFeatureValue(enUniFeature.USER_SETS_AND_PROFILES));
            Assert.Equal(16u, camera.GetCamera().GetFeatureValue(brightness));
        }
    }

    [Fact]
    public void FeaturePageWritesGainAndBrightnessAndRunsAutoAndOnce()
    {
        const enUniFeature gain = (enUniFeature)265, brightness = (enUniFeature)256;
        // These states are set before the page is created, so they are already in place when it
        // first reads the camera.
        camera.GetCamera().SetFeatureStatus(gain, enUniFeatureState.Manual);
        camera.GetCamera().SetFeatureStatus(enUniFeature.uniAutoExposure, enUniFeatureState.Manual);
        using (FeaturePanel page = Show(new FeaturePanel(camera)))
        {
            CameraFeatureControl gainRow = Field<CameraFeatureControl>(page, "gainControl");
            // Slide moves the first TrackBarEditor in the gain row, and the value is written
            // straight to the feature.
            FeatureControlTests.Slide(FeatureControlTests.Find<TrackBarEditor>(gainRow)[0], 300);
            Assert.Equal(300u, camera.GetCamera().GetFeatureValue(gain));
            FeatureControlTests.Slide(FeatureControlTests.Find<TrackBarEditor>(Field<CameraFeatureControl>(page, "brightnessControl"))[0], 100);
            Assert.Equal(100u, camera.GetCamera().GetFeatureValue(brightness));

            // The gain row's second toggle switches gain to Auto.
            FeatureControlTests.Click(Field<CheckBox>(gainRow, "secondToggle"));
            Assert.Equal(enUniFeatureState.Auto, camera.GetCamera().GetFeatureStatus(gain));

            // Once on the exposure row lets the camera settle the exposure from the auto exposure target.
            FeatureControlTests.Click(Field<CheckBox>(Field<CameraFeatureControl4>(page, "primaryFeatureControl"), "firstToggle"));
            // The exposure settles at forty times the auto exposure target; a target of 50 gives
            // 2000.
            Assert.Equal(camera.GetCamera().GetFeatureValue(enUniFeature.uniAutoExposure) * 40, camera.GetCamera().GetFeatureValue(enUniFeature.uniExposure));
        }
    }

    [Fact]
    public void BitRatePageOpensWithTheDefaultBufferCountAndKeepsBufferCountAndFramePeriod()
    {
        using (BitRateForm page = Show(new BitRateForm(camera)))
        {
            // This control carries the buffer count. It opens at 2, and setting 5 becomes the grab
            // settings' buffer count.
            Assert.Equal(2, Field<TrackBarEditor>(page, "ctrl_FramePeriod").GetValue());
            Field<TrackBarEditor>(page, "ctrl_FramePeriod").SetValue(5);
            Assert.Equal(5u, camera.GetGrabSettings().GetBufferCount());

            // This control carries the frame period in thousandths.
            Field<TrackBarEditor>(page, "upDown_FramePeriod").SetValue(500);
            Assert.Equal(500u, camera.GetGrabSettings().GetFramePeriod());
            // A period of 500 thousandths halves the 1 Gbit/s of a non-GigE camera.
            Assert.Equal(500f.ToString("F1"), Field<Label>(page, "label_SrcBitRate").Text);

            // A grab hands on the camera's 1152 bytes a packet: 281 thousandths of S400's 4096.
            GrabOneFrame(camera);
            // 1152 × 1000 / 4096 = 281.25, which the control keeps as 281.
            Assert.Equal(281, Field<TrackBarEditor>(page, "upDown_FramePeriod").GetValue());
        }
        // The page opens again after the grab with the frame period it kept.
        using (BitRateForm page = Show(new BitRateForm(camera)))
            Assert.Equal(281, Field<TrackBarEditor>(page, "upDown_FramePeriod").GetValue());
    }

    [Fact]
    public void InfoPageShowsTheCameraAndTheTransferStatisticsOfAGrab()
    {
        // A second camera, 10002, is opened for this test and disposed by the using, leaving the
        // fixture's camera as it was.
        using (CameraBase gige = Open(10002))
        using (CameraInfoForm page = Show(new CameraInfoForm(gige)))
        {
            Assert.Equal("SIM-G125C", Field<Label>(page, "modelValueLabel").Text);
            Assert.Equal("10002", Field<Label>(page, "serialValueLabel").Text);

            GrabOneFrame(gige);
            // The grab must have produced a non-empty image before its size is compared.
            Assert.NotEqual(0u, gige.GetLastImageSize());
            // The expected text uses the same format string with the invariant culture, so the
            // comparison does not depend on the machine's locale.
            Assert.Equal(gige.GetLastImageSize().ToString(ResourceStrings.DecodeString(-1422687513), System.Globalization.CultureInfo.InvariantCulture),
                Field<Label>(page, "imageSizeValueLabel").Text);
        }
    }

    [Fact]
    public void ColourPageSetsBayerFilterPatternAndHueAndPreviewsTheCorrection()
    {
        using (CameraBase color = Open(10002))
        {
            // Both hue features start writable. After the custom setting is clicked,
            // FID_HueIsSupported must read FS_Readable.
            color.GetCamera().SetFeatureStatus(enUniFeature.FID_HueIsSupported, enUniFeatureState.FS_Writable);
            color.GetCamera().SetFeatureStatus(enUniFeature.FID_HueMat, enUniFeatureState.FS_Writable);
            using (ColorCorrectionPanel2 page = Show(new ColorCorrectionPanel2(color)))
            {
                ComboBox filter = Field<ComboBox>(page, "comboBoxBayerFilter");
                Assert.True(filter.Enabled);
                // Filter index 1 selects the 2×2 buffer mode. Index 0, used later, gives back an
                // 8-bit indexed image.
                filter.SelectedIndex = 1;
                Assert.Equal(BufferMode.E_DBM_2X2, color.GetGrabSettings().GetBufferMode());
                Field<ComboBox>(page, "comboBoxBayerPattern").SelectedIndex = 1;
                // Pattern index 1 maps to Bayer pattern value 0.
                Assert.Equal((enUniBayerPattern)0, color.GetGrabSettings().GetBayerPattern());

                // The stand-in's scene: red rises along x and green down y, both by the frame's
                // shift (the red at the origin), through the camera's RGGB filter.
                GrabOneFrame(color);
                Bitmap image = color.GetBitmap();
                Assert.Equal(PixelFormat.Format24bppRgb, image.PixelFormat);
                // The red of pixel (0,0) gives the frame's shift. Coordinates are offset by it and
                // wrapped with & 255 to stay in 0 to 255; a shift of 10 puts the red point at
                // (190, 30) and the green point at (30, 190).
                int shift = image.GetPixel(0, 0).R;
                Color red = image.GetPixel((200 - shift) & 255, (40 - shift) & 255);
                Color green = image.GetPixel((40 - shift) & 255, (200 - shift) & 255);
                // Demosaicing must keep the channels apart: at each point one channel is at least
                // 200 and the other at most 41.
                Assert.True(red.R >= 200 && red.G <= 41, red.ToString());
                Assert.True(green.G >= 200 && green.R <= 41, green.ToString());
                // The histogram window's series of the frame.
                HistogramHelper.RecordingOptions series = new HistogramHelper.RecordingOptions();
                // BuildHistograms fills the options with one histogram per channel, in blue,
                // green, red order, and each must have a non-zero peak.
                color.ProcessImage(HistogramHelper.BuildHistograms, series);
                Assert.Equal(new[] { Color.Blue, Color.Green, Color.Red }, series.Histograms.Select(h => h.GetColor()));
                Assert.All(series.Histograms, h => Assert.NotEqual(0u, h.GetPeakCount()));

                PictureBox corrected = Field<PictureBox>(page, "pictureBoxCorrected");
                // The preview image is kept from before the hue change, to check that the page
                // replaced it afterwards.
                Image gray = corrected.Image;
                HueFeatureControl hue = Field<HueFeatureControl>(page, "hueControl");
                FeatureControlTests.Click(FeatureControlTests.Find<CheckBox>(hue).Single(box => box.Text == "Use custom setting"));
                Assert.Equal(enUniFeatureState.FS_Readable, color.GetCamera().GetFeatureStatus(enUniFeature.FID_HueIsSupported));
                Assert.NotSame(gray, corrected.Image);

                filter.SelectedIndex = 0;
                GrabOneFrame(color);
                Assert.Equal(PixelFormat.Format8bppIndexed, color.GetBitmap().PixelFormat);
                red = color.GetBitmap().GetPixel((200 - shift) & 255, (40 - shift) & 255);
                // With the filter off the frame is an indexed image, so the pixel read from it is
                // grey, with R, G and B equal.
                Assert.True(red.R == red.G && red.G == red.B, red.ToString());
            }
        }
    }

    [Fact]
    public void SettingsFormToolbarStartsAndStopsCaptureAndTheFormReopensOnItsLastTab()
    {
        // The previous trace sink is restored in finally, so the sink set here does not carry into
        // other tests.
        TraceSink previous = CameraSession.GetTraceSink();
        CameraSession.SetTraceSink(new TraceSink("JalvaNex.Tests", "settings-form-tests"));
        try
        {
            // Created as FormSetController creates it for the camera.
            using (ImageSettingsForm settings = Show(new ImageSettingsForm(camera)))
            {
                ToolStripButton continuous = Field<ToolStripButton>(settings, "_continuouslyButton");
                continuous.PerformClick();
                Assert.Equal(CaptureMode.Continuous, camera.GetAcquisitionState());
                // The stop button, enabled only while a capture runs.
                Field<ToolStripButton>(settings, "_saveImageButton").PerformClick();
                // The stop button ends the running capture.
                Assert.Equal(CaptureMode.Off, camera.GetAcquisitionState());
                continuous.PerformClick();
                // A second click on Continuous stops the capture it started, so the two clicks end
                // with the capture off.
                continuous.PerformClick();
                Assert.Equal(CaptureMode.Off, camera.GetAcquisitionState());

                FormTabSwitcher tabs = Field<FormTabSwitcher>(settings, "_tabControl");
                // The tabs are radio buttons of type SwitcherTab inside the switcher; the fifth is
                // clicked, which is index 4.
                FormTabSwitcherTests.Descendants(tabs).OfType<RadioButton>().Where(t => t.GetType().Name == "SwitcherTab").ElementAt(4).PerformClick();
                Assert.Equal(4, tabs.SelectedIndex());
                // The form is closed explicitly, not only disposed, and the form built next must
                // open on tab 4.
                settings.Close();
            }
            // A closed settings form is no longer told of the camera's settings.
            camera.LoadUserProfile(0);
            using (ImageSettingsForm settings = Show(new ImageSettingsForm(camera)))
                Assert.Equal(4, Field<FormTabSwitcher>(settings, "_tabControl").SelectedIndex());
        }
        finally
        {
            // Deletes the application's registry subtree; passing false means no error is raised
            // if it does not exist.
            RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
            CameraSession.SetTraceSink(previous);
        }
    }
}
