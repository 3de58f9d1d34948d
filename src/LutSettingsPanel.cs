/*
 * Lets the user choose one of three tone modes (off, gamma or lookup table) for the owner's
 * camera. It also edits the gamma value, picks a LUT index, loads LUT data from a CSV file, and
 * triggers two LUT feature-status actions. The constructor sizes the editors from the camera's
 * reported ranges, syncs the UI through OnStatusChanged, and only after that subscribes the value
 * handlers. Radio clicks push the chosen mode to the camera, and status changes pull camera state
 * back into the radios and editors. UpdateControlStates recomputes which controls are enabled
 * after every mode click, status refresh and capture-mode change.
 */
using System;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;

internal sealed class LutSettingsPanel : StatusFormBase
{
    private const enUniFeature GammaFeature = (enUniFeature)263;
    private const enUniFeature LutFeature = (enUniFeature)515;
    private const enUniFeatureState FeatureStateOff = (enUniFeatureState)0;
    private const enUniFeatureState FeatureStateOn = (enUniFeatureState)1;
    private const enUniFeatureState LutPrimaryActionState = (enUniFeatureState)6;
    private const enUniFeatureState LutSecondaryActionState = (enUniFeatureState)7;

    private System.ComponentModel.IContainer components;
    private Label labelLut;
    private UnsignedNumericUpDown lutIndexUpDown;
    private FlowLayoutPanel lutFlowPanel;
    private TableLayoutPanel tableLayoutPanel;
    private Button loadCsvButton;
    private ImageList imageList;
    private FlowLayoutPanel modeFlowPanel;
    private RadioButton radioOff;
    private RadioButton radioGamma;
    private RadioButton radioLut;
    private Label labelGamma;
    private Label labelMode;
    private Label labelLutIndex;
    private TrackBarEditor gammaTrackBar;
    private Label labelLutInfo;
    private Button secondaryActionButton;
    private Button primaryActionButton;
    private ConfiguredToolTip toolTip = ToolTipDefaults.CreateToolTip();

    internal LutSettingsPanel(CameraBase owner) : base(owner)
    {
        InitializeComponent();
        // Feature presence is re-read from the camera in each method rather than cached. With no
        // camera, both flags are false, and the camera accesses that follow on this path are
        // short-circuited behind them.
        bool hasLut = camera != null && camera.GetCamera().HasLut;
        bool hasGamma = camera != null && camera.GetCamera().HasFeature(GammaFeature);
        if (hasLut)
        {
            // The index spinner's range follows the LUT feature's min and max as reported by the
            // camera.
            lutIndexUpDown.SetMinimum((int)camera.GetCamera().GetFeatureMin(LutFeature));
            lutIndexUpDown.SetMaximum((int)camera.GetCamera().GetFeatureMax(LutFeature));
        }
        else
        {
            // Without a LUT, the spinner is pinned to 0 in a 0..1 range and the bit-depth text is
            // cleared, so no stale values show.
            lutIndexUpDown.SetMinimum(new decimal(0));
            lutIndexUpDown.SetMaximum(new decimal(1));
            lutIndexUpDown.SetValue(new decimal(0));
            labelLutInfo.Text = string.Empty;
        }
        if (hasGamma)
        {
            gammaTrackBar.SetMinimum((int)camera.GetCamera().GetFeatureMin(GammaFeature));
            gammaTrackBar.SetMaximum((int)camera.GetCamera().GetFeatureMax(GammaFeature));
        }
        else
        {
            // Without gamma, the slider is likewise pinned to 0 in a 0..1 range.
            gammaTrackBar.SetMinimum(0);
            gammaTrackBar.SetMaximum(1);
            gammaTrackBar.SetValue(0);
        }
        // Reason Initial bypasses the periodic throttle, so the radios and editors are always
        // synced from the camera here.
        OnStatusChanged(StatusChangeReason.Initial);
        if (hasLut)
        {
            // Handlers are attached only for features the camera has, and only after the initial
            // sync, so that sync's SetValue calls cannot reach them and push values back to the
            // camera.
            lutIndexUpDown.ValueChanged += new EventHandler(HandleLutIndexChanged);
        }
        if (hasGamma)
        {
            gammaTrackBar.AddValueChangedHandler(new TrackBarEditor.ValueChangedHandler(HandleGammaValueChanged));
        }
        toolTip.AssignToolTip(loadCsvButton, ResourceStrings.DecodeString(-1422686526));
        toolTip.AssignToolTip(primaryActionButton, ResourceStrings.DecodeString(-1422686496));
        toolTip.AssignToolTip(secondaryActionButton, ResourceStrings.DecodeString(-1422686955));
    }

    /// <summary>
    /// Shared Click handler for all three radios. WinForms checks a radio before raising Click, so
    /// the checked state decides the mode. LUT wins when its radio is checked and the camera has a
    /// LUT. Any case that matches neither branch turns off both gamma and the LUT.
    /// </summary>
    private void HandleModeClick(object sender, EventArgs e)
    {
        bool hasLut = camera != null && camera.GetCamera().HasLut;
        bool hasGamma = camera != null && camera.GetCamera().HasFeature(GammaFeature);
        if (hasLut && radioLut.Checked)
        {
            if (hasGamma)
            {
                // Switching to LUT turns gamma off first, then reads the gamma value back so the
                // slider matches the camera.
                camera.GetCamera().SetFeatureStatus(GammaFeature, FeatureStateOff);
                gammaTrackBar.SetValue((int)camera.GetCamera().GetFeatureValue(GammaFeature));
            }
            // The spinner's index is written before activation so the activated table is the one
            // shown.
            camera.GetCamera().LutCurPos = (uint)lutIndexUpDown.GetValue();
            camera.GetCamera().LutActivated = true;
        }
        else if (hasGamma && radioGamma.Checked)
        {
            if (hasLut)
            {
                camera.GetCamera().SetFeatureStatus(LutFeature, FeatureStateOff);
            }
            camera.GetCamera().SetFeatureStatus(GammaFeature, FeatureStateOn);
            gammaTrackBar.SetValue((int)camera.GetCamera().GetFeatureValue(GammaFeature));
        }
        else
        {
            if (hasGamma)
            {
                camera.GetCamera().SetFeatureStatus(GammaFeature, FeatureStateOff);
                gammaTrackBar.SetValue((int)camera.GetCamera().GetFeatureValue(GammaFeature));
            }
            if (hasLut)
            {
                camera.GetCamera().SetFeatureStatus(LutFeature, FeatureStateOff);
            }
        }
        // The radios themselves are not re-read from the camera here; that waits for the next
        // status change.
        UpdateControlStates();
    }

    /// <summary>
    /// Writes the new index to the camera, then rebuilds the info text. indexBits is the width of
    /// the highest table index and valueBits the width of the largest entry. Example: LutValueCount
    /// 1024 gives GetBitCount(1023) = 10, and LutMaxValue 4095 gives 12. A LutValueCount of 0 wraps
    /// to 0xFFFFFFFF under unchecked arithmetic and gives 32.
    /// </summary>
    private void HandleLutIndexChanged(object sender, EventArgs e)
    {
        camera.GetCamera().LutCurPos = (uint)lutIndexUpDown.GetValue();
        uint indexBits = GetBitCount(camera.GetCamera().LutValueCount - 1u);
        uint valueBits = GetBitCount(camera.GetCamera().LutMaxValue);
        labelLutInfo.Text = ResourceStrings.DecodeString(-1422686898) + indexBits
            + ResourceStrings.DecodeString(-1422686906) + valueBits
            + ResourceStrings.DecodeString(-1422686889);
    }

    /// <summary>
    /// Ignores the event's value argument and re-reads the slider, casting to uint for the camera.
    /// </summary>
    private void HandleGammaValueChanged(object sender, int value)
    {
        camera.GetCamera().SetFeatureValue(GammaFeature, (uint)gammaTrackBar.GetValue());
    }

    /// <summary>
    /// Capture mode gates the CSV and action buttons, so their enabled state is recomputed on every
    /// capture-mode change.
    /// </summary>
    protected override void OnCameraStateChanged(CaptureMode mode)
    {
        base.OnCameraStateChanged(mode);
        UpdateControlStates();
    }

    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);
        if (reason != StatusChangeReason.Periodic || camera.ShouldRefreshFromCamera())
        {
            bool hasLut = camera != null && camera.GetCamera().HasLut;
            bool hasGamma = camera != null && camera.GetCamera().HasFeature(GammaFeature);
            // The active flags are false whenever their feature is absent, so the radio logic
            // below never queries a missing feature.
            bool lutActive = hasLut && camera.GetCamera().LutActivated;
            bool gammaActive = hasGamma && camera.GetCamera().GetFeatureStatus(GammaFeature) != FeatureStateOff;
            if (hasLut)
            {
                lutIndexUpDown.SetValue((int)camera.GetCamera().LutCurPos);
                uint indexBits = GetBitCount(camera.GetCamera().LutValueCount - 1u);
                uint valueBits = GetBitCount(camera.GetCamera().LutMaxValue);
                labelLutInfo.Text = ResourceStrings.DecodeString(-1422686898) + indexBits
                    + ResourceStrings.DecodeString(-1422686906) + valueBits
                    + ResourceStrings.DecodeString(-1422686889);
            }
            // The slider follows the camera only while gamma is active; otherwise it keeps its
            // last value.
            if (hasGamma && gammaActive)
            {
                gammaTrackBar.SetValue((int)camera.GetCamera().GetFeatureValue(GammaFeature));
            }
            // In every branch exactly one radio ends up checked. With both features present, gamma
            // takes precedence: if the camera reports both active, Gamma is checked and LUT is
            // not.
            if (hasLut && hasGamma)
            {
                radioOff.Checked = !gammaActive && !lutActive;
                radioGamma.Checked = gammaActive;
                radioLut.Checked = !gammaActive && lutActive;
            }
            else if (hasLut)
            {
                radioOff.Checked = !lutActive;
                radioGamma.Checked = false;
                radioLut.Checked = lutActive;
            }
            else if (hasGamma)
            {
                radioOff.Checked = !gammaActive;
                radioGamma.Checked = gammaActive;
                radioLut.Checked = false;
            }
            else
            {
                radioOff.Checked = true;
                radioGamma.Checked = false;
                radioLut.Checked = false;
            }
            UpdateControlStates();
        }
    }

    /// <summary>
    /// Enables controls from feature presence, the checked radio and capture mode. CSV load and
    /// both action buttons need LUT mode with acquisition Off. Each action button also needs the
    /// LUT feature to support its matching status.
    /// </summary>
    private void UpdateControlStates()
    {
        bool hasLut = camera != null && camera.GetCamera().HasLut;
        bool hasGamma = camera != null && camera.GetCamera().HasFeature(GammaFeature);
        labelMode.Enabled = hasLut || hasGamma;
        labelLut.Enabled = hasLut;
        labelGamma.Enabled = hasGamma;
        radioOff.Enabled = hasLut || hasGamma;
        radioGamma.Enabled = hasGamma;
        radioLut.Enabled = hasLut;
        // The index spinner is usable only when the camera has more than one LUT.
        labelLutIndex.Enabled = hasLut && radioLut.Checked && camera.GetCamera().LutCount > 1u;
        lutIndexUpDown.Enabled = labelLutIndex.Enabled;
        loadCsvButton.Enabled = hasLut && radioLut.Checked && camera.GetAcquisitionState() == CaptureMode.Off;
        bool canPrimaryAction = false;
        bool canSecondaryAction = false;
        if (camera != null && camera.GetCamera().HasFeature(LutFeature))
        {
            canPrimaryAction = camera.GetCamera().HasFeatureStatus(LutFeature, LutPrimaryActionState);
            canSecondaryAction = camera.GetCamera().HasFeatureStatus(LutFeature, LutSecondaryActionState);
        }
        primaryActionButton.Enabled = hasLut && radioLut.Checked && camera.GetAcquisitionState() == CaptureMode.Off && canPrimaryAction;
        secondaryActionButton.Enabled = hasLut && radioLut.Checked && camera.GetAcquisitionState() == CaptureMode.Off && canSecondaryAction;
        // The slider is enabled only if the gamma range spans more than one value. For example,
        // min 0 and max 0 give 0 - 0 + 1 = 1, so it stays disabled. Max uint.MaxValue with min 0
        // wraps to 0 and also disables it.
        gammaTrackBar.SetControlEnabled(hasGamma && radioGamma.Checked
            && camera.GetCamera().GetFeatureMax(GammaFeature) - camera.GetCamera().GetFeatureMin(GammaFeature) + 1u > 1u);
    }

    /// <summary>
    /// Returns the number of bits needed to hold value, which is the highest set bit's position
    /// plus one. The loop scans down from bit 31 and stops at the first set bit. Examples: 0 gives
    /// 0, 1 gives 1, 255 gives 8, 256 gives 9.
    /// </summary>
    private uint GetBitCount(uint value)
    {
        uint bits = 0u;
        for (int bit = 31; bit >= 0; bit--)
        {
            if ((value & (1u << bit)) != 0u)
            {
                bits = (uint)(bit + 1);
                break;
            }
        }
        return bits;
    }

    /// <summary>
    /// Opens the file and column picker, seeded with the last saved path and column and given the
    /// camera's LutMaxValue. It then loads the chosen column into the LUT at the spinner's index.
    /// The path and column are saved only after a successful load. A UniControlException leaves
    /// them unchanged and shows an error naming the file.
    /// </summary>
    private void HandleLoadCsvClick(object sender, EventArgs e)
    {
        FileValueSelectorDialog dialog = FileValueSelectorDialog.CreateDialog(
            camera.GetGrabSettings().GetLutFilePath(),
            camera.GetGrabSettings().GetLutColumnIndex(),
            camera.GetCamera().LutMaxValue);
        if (dialog.ShowModal(this) == DialogResult.OK)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                camera.GetCamera().LutLoadFromCSV(dialog.GetFileName(), (uint)lutIndexUpDown.GetValue(), (uint)dialog.GetSelectedIndex());
                camera.GetGrabSettings().SetLutFilePath(dialog.GetFileName());
                camera.GetGrabSettings().SetLutColumnIndex(dialog.GetSelectedIndex());
            }
            catch (UniControlException)
            {
                string message = string.Format(ResourceStrings.DecodeString(-1422686869), dialog.GetFileName());
                MessageBox.Show(this, message, ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Runs in finally, so the cursor is restored even when the load throws.
                this.Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// Requests the LUT feature's primary action state, showing an error box on
    /// UniControlException. UpdateControlStates enables this button only when the camera supports
    /// that state.
    /// </summary>
    private void HandlePrimaryActionClick(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        try
        {
            camera.GetCamera().SetFeatureStatus(LutFeature, LutPrimaryActionState);
        }
        catch (UniControlException)
        {
            MessageBox.Show(this, ResourceStrings.DecodeString(-1422686739), ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Mirrors the primary action for the secondary LUT feature state.
    /// </summary>
    private void HandleSecondaryActionClick(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        try
        {
            camera.GetCamera().SetFeatureStatus(LutFeature, LutSecondaryActionState);
        }
        catch (UniControlException)
        {
            MessageBox.Show(this, ResourceStrings.DecodeString(-1422686790), ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // imageList was created with components as its container, so disposing components also
        // releases it.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the three-row table (mode radios, gamma slider, LUT index row) and wires each radio's
    /// Click to HandleModeClick and each button to its handler. The spinner and slider ranges set
    /// here are replaced in the constructor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.labelLut = new System.Windows.Forms.Label();
        this.lutIndexUpDown = new UnsignedNumericUpDown();
        this.lutFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.labelLutIndex = new System.Windows.Forms.Label();
        this.loadCsvButton = new System.Windows.Forms.Button();
        this.primaryActionButton = new System.Windows.Forms.Button();
        this.secondaryActionButton = new System.Windows.Forms.Button();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.modeFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.radioOff = new System.Windows.Forms.RadioButton();
        this.radioGamma = new System.Windows.Forms.RadioButton();
        this.radioLut = new System.Windows.Forms.RadioButton();
        this.labelLutInfo = new System.Windows.Forms.Label();
        this.labelGamma = new System.Windows.Forms.Label();
        this.labelMode = new System.Windows.Forms.Label();
        this.gammaTrackBar = new TrackBarEditor();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.lutIndexUpDown)).BeginInit();
        this.lutFlowPanel.SuspendLayout();
        this.tableLayoutPanel.SuspendLayout();
        this.modeFlowPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelLut
        // 
        this.labelLut.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelLut.AutoSize = true;
        this.labelLut.Location = new System.Drawing.Point(3, 94);
        this.labelLut.Margin = new System.Windows.Forms.Padding(3);
        this.labelLut.Name = ResourceStrings.DecodeString(-1422687228);
        this.labelLut.Size = new System.Drawing.Size(72, 13);
        this.labelLut.TabIndex = 0;
        this.labelLut.Text = ResourceStrings.DecodeString(-1422687211);
        // 
        // lutIndexUpDown
        // 
        this.lutIndexUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lutIndexUpDown.AutoSize = true;
        this.lutIndexUpDown.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
        this.lutIndexUpDown.Location = new System.Drawing.Point(53, 4);
        this.lutIndexUpDown.SetMaximum(new decimal(new int[] { 100, 0, 0, 0 }));
        this.lutIndexUpDown.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
        this.lutIndexUpDown.Name = ResourceStrings.DecodeString(-1422687199);
        this.lutIndexUpDown.Size = new System.Drawing.Size(41, 20);
        this.lutIndexUpDown.SetMultipleOf(1u);
        this.lutIndexUpDown.TabIndex = 2;
        this.lutIndexUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.lutIndexUpDown.SetValue(new decimal(new int[] { 0, 0, 0, 0 }));
        // 
        // lutFlowPanel
        // 
        this.lutFlowPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lutFlowPanel.AutoSize = true;
        this.lutFlowPanel.Controls.Add(this.labelLutIndex);
        this.lutFlowPanel.Controls.Add(this.lutIndexUpDown);
        this.lutFlowPanel.Controls.Add(this.loadCsvButton);
        this.lutFlowPanel.Controls.Add(this.primaryActionButton);
        this.lutFlowPanel.Controls.Add(this.secondaryActionButton);
        this.lutFlowPanel.Location = new System.Drawing.Point(106, 86);
        this.lutFlowPanel.Name = ResourceStrings.DecodeString(-1422674254);
        this.lutFlowPanel.Size = new System.Drawing.Size(251, 29);
        this.lutFlowPanel.TabIndex = 4;
        // 
        // labelLutIndex
        // 
        this.labelLutIndex.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelLutIndex.AutoSize = true;
        this.labelLutIndex.Location = new System.Drawing.Point(3, 8);
        this.labelLutIndex.Name = ResourceStrings.DecodeString(-1422687156);
        this.labelLutIndex.Size = new System.Drawing.Size(44, 13);
        this.labelLutIndex.TabIndex = 4;
        this.labelLutIndex.Text = ResourceStrings.DecodeString(-1422687141);
        // 
        // loadCsvButton
        // 
        this.loadCsvButton.Image = ImageResources3.GetBrowseIcon();
        this.loadCsvButton.Location = new System.Drawing.Point(110, 3);
        this.loadCsvButton.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
        this.loadCsvButton.Name = ResourceStrings.DecodeString(-1422687127);
        this.loadCsvButton.Size = new System.Drawing.Size(30, 23);
        this.loadCsvButton.TabIndex = 3;
        this.loadCsvButton.UseVisualStyleBackColor = true;
        this.loadCsvButton.Click += new System.EventHandler(this.HandleLoadCsvClick);
        // 
        // primaryActionButton
        // 
        this.primaryActionButton.Location = new System.Drawing.Point(156, 3);
        this.primaryActionButton.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
        this.primaryActionButton.Name = ResourceStrings.DecodeString(-1422687117);
        this.primaryActionButton.Size = new System.Drawing.Size(43, 23);
        this.primaryActionButton.TabIndex = 6;
        this.primaryActionButton.Text = ResourceStrings.DecodeString(-1422687076);
        this.primaryActionButton.UseVisualStyleBackColor = true;
        this.primaryActionButton.Click += new System.EventHandler(this.HandlePrimaryActionClick);
        // 
        // secondaryActionButton
        // 
        this.secondaryActionButton.Location = new System.Drawing.Point(205, 3);
        this.secondaryActionButton.Name = ResourceStrings.DecodeString(-1422687087);
        this.secondaryActionButton.Size = new System.Drawing.Size(43, 23);
        this.secondaryActionButton.TabIndex = 5;
        this.secondaryActionButton.Text = ResourceStrings.DecodeString(-1422659505);
        this.secondaryActionButton.UseVisualStyleBackColor = true;
        this.secondaryActionButton.Click += new System.EventHandler(this.HandleSecondaryActionClick);
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 2;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.labelLut, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.lutFlowPanel, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.modeFlowPanel, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.labelGamma, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.labelMode, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.gammaTrackBar, 1, 1);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
        this.tableLayoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
        this.tableLayoutPanel.RowCount = 4;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(419, 118);
        this.tableLayoutPanel.TabIndex = 5;
        // 
        // modeFlowPanel
        // 
        this.modeFlowPanel.AutoSize = true;
        this.modeFlowPanel.Controls.Add(this.radioOff);
        this.modeFlowPanel.Controls.Add(this.radioGamma);
        this.modeFlowPanel.Controls.Add(this.radioLut);
        this.modeFlowPanel.Controls.Add(this.labelLutInfo);
        this.modeFlowPanel.Location = new System.Drawing.Point(106, 3);
        this.modeFlowPanel.Name = ResourceStrings.DecodeString(-1422687441);
        this.modeFlowPanel.Size = new System.Drawing.Size(310, 23);
        this.modeFlowPanel.TabIndex = 5;
        // 
        // radioOff
        // 
        this.radioOff.AutoSize = true;
        this.radioOff.Location = new System.Drawing.Point(3, 3);
        this.radioOff.Name = ResourceStrings.DecodeString(-1422687070);
        this.radioOff.Size = new System.Drawing.Size(39, 17);
        this.radioOff.TabIndex = 0;
        this.radioOff.TabStop = true;
        this.radioOff.Text = ResourceStrings.DecodeString(-1422687053);
        this.radioOff.UseVisualStyleBackColor = true;
        this.radioOff.Click += new System.EventHandler(this.HandleModeClick);
        // 
        // radioGamma
        // 
        this.radioGamma.AutoSize = true;
        this.radioGamma.Location = new System.Drawing.Point(48, 3);
        this.radioGamma.Name = ResourceStrings.DecodeString(-1422687036);
        this.radioGamma.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
        this.radioGamma.Size = new System.Drawing.Size(81, 17);
        this.radioGamma.TabIndex = 0;
        this.radioGamma.TabStop = true;
        this.radioGamma.Text = ResourceStrings.DecodeString(-1422687017);
        this.radioGamma.UseVisualStyleBackColor = true;
        this.radioGamma.Click += new System.EventHandler(this.HandleModeClick);
        // 
        // radioLut
        // 
        this.radioLut.AutoSize = true;
        this.radioLut.Location = new System.Drawing.Point(135, 3);
        this.radioLut.Name = ResourceStrings.DecodeString(-1422686998);
        this.radioLut.Size = new System.Drawing.Size(90, 17);
        this.radioLut.TabIndex = 0;
        this.radioLut.TabStop = true;
        this.radioLut.Text = ResourceStrings.DecodeString(-1422686981);
        this.radioLut.UseVisualStyleBackColor = true;
        this.radioLut.Click += new System.EventHandler(this.HandleModeClick);
        // 
        // labelLutInfo
        // 
        this.labelLutInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelLutInfo.AutoSize = true;
        this.labelLutInfo.Location = new System.Drawing.Point(241, 5);
        this.labelLutInfo.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.labelLutInfo.Name = ResourceStrings.DecodeString(-1422681338);
        this.labelLutInfo.Size = new System.Drawing.Size(66, 13);
        this.labelLutInfo.TabIndex = 4;
        this.labelLutInfo.Text = ResourceStrings.DecodeString(-1422681325);
        // 
        // labelGamma
        // 
        this.labelGamma.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelGamma.Location = new System.Drawing.Point(3, 49);
        this.labelGamma.Margin = new System.Windows.Forms.Padding(3);
        this.labelGamma.Name = ResourceStrings.DecodeString(-1422681282);
        this.labelGamma.Size = new System.Drawing.Size(92, 13);
        this.labelGamma.TabIndex = 6;
        this.labelGamma.Text = ResourceStrings.DecodeString(-1422681271);
        // 
        // labelMode
        // 
        this.labelMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelMode.AutoSize = true;
        this.labelMode.Location = new System.Drawing.Point(3, 8);
        this.labelMode.Margin = new System.Windows.Forms.Padding(3);
        this.labelMode.Name = ResourceStrings.DecodeString(-1422687730);
        this.labelMode.Size = new System.Drawing.Size(34, 13);
        this.labelMode.TabIndex = 0;
        this.labelMode.Text = ResourceStrings.DecodeString(-1422687714);
        // 
        // gammaTrackBar
        // 
        this.gammaTrackBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.gammaTrackBar.SetAssociatedLabel(null);
        this.gammaTrackBar.Location = new System.Drawing.Point(106, 32);
        this.gammaTrackBar.SetMaximum(int.MaxValue);
        this.gammaTrackBar.SetMinimum(0);
        this.gammaTrackBar.Name = ResourceStrings.DecodeString(-1422681251);
        this.gammaTrackBar.Size = new System.Drawing.Size(310, 48);
        this.gammaTrackBar.TabIndex = 7;
        this.gammaTrackBar.SetUnit(null);
        this.gammaTrackBar.SetValue(0);
        // 
        // imageList
        // 
        this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        this.imageList.ImageSize = new System.Drawing.Size(16, 16);
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // LutSettingsPanel
        // 
        this.ClientSize = new System.Drawing.Size(425, 124);
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(425, 124);
        this.Name = ResourceStrings.DecodeString(-1422681239);
        this.Padding = new System.Windows.Forms.Padding(3);
        this.Text = ResourceStrings.DecodeString(-1422681225);
        ((System.ComponentModel.ISupportInitialize)(this.lutIndexUpDown)).EndInit();
        this.lutFlowPanel.ResumeLayout(false);
        this.lutFlowPanel.PerformLayout();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.modeFlowPanel.ResumeLayout(false);
        this.modeFlowPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
