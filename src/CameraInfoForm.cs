/*
 * Builds a borderless panel showing a camera's fixed identity details (model, MAC, serial,
 * license, IP, vendor, firmware) and live transfer statistics. The constructor reads each detail
 * once and disables any caption/value pair whose query throws. It then enables the statistics rows
 * according to the camera's interface type and feature support. After that, state changes and
 * status notifications from the base class either reset the statistics to placeholder text or
 * refresh them from the camera. The same file also holds a command event argument holder and a
 * status message type.
 */
using System;
using System.Windows.Forms;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniControlNet;

sealed class CameraInfoForm : StatusFormBase
{
    /// <summary>
    /// True when the camera uses the GigE Vision (GEV) interface or reports the timestamp tick
    /// frequency feature as available. It is false if either query throws, and it gates all
    /// statistics handling in OnCameraStateChanged.
    /// </summary>
    private bool statisticsAvailable;

    internal CameraInfoForm(CameraBase device) : base(device)
    {
        InitializeComponent();

        try
        {
            statisticsAvailable = (camera.GetInterfaceType() == enUniInterfaceType.INTERFACE_TYPE_GEV ||
                   camera.GetCamera().GetFeatureStatus(enUniFeature.FEATURE_GIGE_TIMESTAMPTICKFREQUENCY) == enUniFeatureState.FEATURE_STATE_AVAILABLE);
        }
        catch (UniControlException)
        {
            statisticsAvailable = false;
        }

        // Each ShowInfo call runs before the group captions below, because those captions take
        // their Enabled state from the Enabled values ShowInfo leaves behind.
        ShowInfo(modelCaptionLabel, modelValueLabel, enUniCameraInfo.CAMERA_INFO_MODELNAME);
        ShowInfo(macCaptionLabel, macValueLabel, enUniCameraInfo.CAMERA_INFO_MAC);
        ShowInfo(serialCaptionLabel, serialValueLabel, enUniCameraInfo.CAMERA_INFO_SERIALNUMBER);

        // The license is not a GetInfoString item, so it is read directly. It uses the same
        // disable-and-blank fallback that ShowInfo applies.
        try { licenseValueLabel.Text = camera.GetCamera().LicenseType.ToString(); }
        catch (UniControlException)
        {
            licenseCaptionLabel.Enabled = false;
            licenseValueLabel.Enabled = false;
            licenseValueLabel.Text = string.Empty;
        }

        ShowInfo(ipCaptionLabel, ipValueLabel, enUniCameraInfo.CAMERA_INFO_MACHINEIP);
        ShowInfo(vendorCaptionLabel, vendorValueLabel, enUniCameraInfo.CAMERA_INFO_VENDOR);
        ShowInfo(firmwareCaptionLabel, firmwareValueLabel, enUniCameraInfo.CAMERA_INFO_FIRMWAREVER);

        // A group caption stays enabled if at least one of its members succeeded. For example, a
        // failed MAC query with a working serial number still leaves the ID caption enabled.
        idCaptionLabel.Enabled = (macCaptionLabel.Enabled || serialCaptionLabel.Enabled);
        versionCaptionLabel.Enabled = (vendorCaptionLabel.Enabled || firmwareCaptionLabel.Enabled);
        imageSizeCaptionLabel.Enabled = statisticsAvailable;
        imageSizeValueLabel.Enabled = imageSizeCaptionLabel.Enabled;
        // Received and resend counters depend only on the interface being GEV. Image size also
        // accepts non-GEV cameras that expose the tick frequency feature.
        receivedCaptionLabel.Enabled = (camera.GetInterfaceType() == enUniInterfaceType.INTERFACE_TYPE_GEV);
        receivedValueLabel.Enabled = receivedCaptionLabel.Enabled;
        transferCaptionLabel.Enabled = (imageSizeCaptionLabel.Enabled || receivedCaptionLabel.Enabled);
        resendRequestsCaptionLabel.Enabled = (camera.GetInterfaceType() == enUniInterfaceType.INTERFACE_TYPE_GEV);
        resendRequestsValueLabel.Enabled = resendRequestsCaptionLabel.Enabled;
        resendReceivedCaptionLabel.Enabled = (camera.GetInterfaceType() == enUniInterfaceType.INTERFACE_TYPE_GEV);
        resendReceivedValueLabel.Enabled = resendReceivedCaptionLabel.Enabled;
        resendCaptionLabel.Enabled = (resendRequestsCaptionLabel.Enabled || resendReceivedCaptionLabel.Enabled);

        // toolTip is created by its field initializer, which runs before this constructor body, so
        // it already exists here.
        toolTip.SetToolTip(imageSizeValueLabel, ResourceStrings.DecodeString(-1422687603), ControlFlags.Disabled | ControlFlags.Enabled);
    }

    /// <summary>
    /// Queries one info item and writes it to valueLabel. On UniControlException it disables both
    /// labels and clears the value, so callers can test captionLabel.Enabled afterwards.
    /// </summary>
    private void ShowInfo(Label captionLabel, Label valueLabel, enUniCameraInfo info)
    {
        try { valueLabel.Text = camera.GetCamera().GetInfoString(info); }
        catch (UniControlException)
        {
            captionLabel.Enabled = false;
            valueLabel.Enabled = false;
            valueLabel.Text = string.Empty;
        }
    }

    protected override void OnCameraStateChanged(CaptureMode mode)
    {
        if (statisticsAvailable)
        {
            // Stopping or closing triggers one final refresh so the last counts stay visible. Any
            // other mode clears the counters back to placeholder text. When statistics are
            // unavailable, nothing is touched.
            if (mode == CaptureMode.Stopping || mode == CaptureMode.Closed) OnStatusChanged(StatusChangeReason.Refresh);
            else ResetStatistics();
        }
    }

    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        switch (reason)
        {
            case StatusChangeReason.Initialized:
            case StatusChangeReason.Reset: ResetStatistics(); break;

            case StatusChangeReason.Refresh: UpdateStatistics(); break;
        }
    }

    /// <summary>
    /// Writes the same placeholder resource string that InitializeComponent gives these labels at
    /// design time.
    /// </summary>
    private void ResetStatistics()
    {
        imageSizeValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        receivedValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        resendRequestsValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        resendReceivedValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
    }

    /// <summary>
    /// Only enabled labels are queried, and each value is formatted with the invariant culture. A
    /// failing query is ignored and leaves the label's previous text in place.
    /// </summary>
    private void UpdateStatistics()
    {
        if (imageSizeValueLabel.Enabled)
        {
            try { imageSizeValueLabel.Text = camera.GetLastImageSize().ToString(ResourceStrings.DecodeString(-1422687513), System.Globalization.CultureInfo.InvariantCulture); }
            catch (UniControlException)
            { }
        }

        if (receivedValueLabel.Enabled)
        {
            try { receivedValueLabel.Text = camera.GetCamera().ReceivedPackets.ToString(ResourceStrings.DecodeString(-1422687513), System.Globalization.CultureInfo.InvariantCulture); }
            catch (UniControlException)
            { }
        }

        if (resendRequestsValueLabel.Enabled)
        {
            try { resendRequestsValueLabel.Text = camera.GetCamera().PacketResendRequests.ToString(ResourceStrings.DecodeString(-1422687513), System.Globalization.CultureInfo.InvariantCulture); }
            catch (UniControlException)
            { }
        }

        if (resendReceivedValueLabel.Enabled)
        {
            try { resendReceivedValueLabel.Text = camera.GetCamera().PacketResendReceived.ToString(ResourceStrings.DecodeString(-1422687513), System.Globalization.CultureInfo.InvariantCulture); }
            catch (UniControlException)
            { }
        }
    }

    /// <summary>
    /// Releases the component container when disposing explicitly, then lets the base class finish.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    #region Desinger-generated code

    /// <summary>
    /// Lays out a 5-column, 9-row table. The first column has a fixed width of 103, and the last
    /// column and last row take percentage sizing to absorb extra space. Layout is suspended until
    /// every control is configured.
    /// </summary>
    private void InitializeComponent()
    {
        layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        modelCaptionLabel = new System.Windows.Forms.Label();
        resendRequestsValueLabel = new System.Windows.Forms.Label();
        imageSizeValueLabel = new System.Windows.Forms.Label();
        resendReceivedCaptionLabel = new System.Windows.Forms.Label();
        vendorValueLabel = new System.Windows.Forms.Label();
        resendReceivedValueLabel = new System.Windows.Forms.Label();
        receivedCaptionLabel = new System.Windows.Forms.Label();
        macValueLabel = new System.Windows.Forms.Label();
        receivedValueLabel = new System.Windows.Forms.Label();
        firmwareCaptionLabel = new System.Windows.Forms.Label();
        idCaptionLabel = new System.Windows.Forms.Label();
        firmwareValueLabel = new System.Windows.Forms.Label();
        serialCaptionLabel = new System.Windows.Forms.Label();
        licenseCaptionLabel = new System.Windows.Forms.Label();
        serialValueLabel = new System.Windows.Forms.Label();
        ipCaptionLabel = new System.Windows.Forms.Label();
        ipValueLabel = new System.Windows.Forms.Label();
        licenseValueLabel = new System.Windows.Forms.Label();
        transferCaptionLabel = new System.Windows.Forms.Label();
        versionCaptionLabel = new System.Windows.Forms.Label();
        resendCaptionLabel = new System.Windows.Forms.Label();
        macCaptionLabel = new System.Windows.Forms.Label();
        vendorCaptionLabel = new System.Windows.Forms.Label();
        imageSizeCaptionLabel = new System.Windows.Forms.Label();
        resendRequestsCaptionLabel = new System.Windows.Forms.Label();
        modelValueLabel = new System.Windows.Forms.Label();
        this.layoutPanel.SuspendLayout();
        this.SuspendLayout();

        // ---------------------------------------------------------------------
        // container setup

        #region container setup
        this.layoutPanel.ColumnCount = 5;
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103f));
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

        this.layoutPanel.Controls.Add(this.modelCaptionLabel, 0, 0);
        this.layoutPanel.Controls.Add(this.resendRequestsValueLabel, 2, 7);
        this.layoutPanel.Controls.Add(this.imageSizeValueLabel, 2, 6);
        this.layoutPanel.Controls.Add(this.resendReceivedCaptionLabel, 3, 7);
        this.layoutPanel.Controls.Add(this.vendorValueLabel, 2, 4);
        this.layoutPanel.Controls.Add(this.resendReceivedValueLabel, 4, 7);
        this.layoutPanel.Controls.Add(this.receivedCaptionLabel, 3, 6);
        this.layoutPanel.Controls.Add(this.macValueLabel, 2, 1);
        this.layoutPanel.Controls.Add(this.receivedValueLabel, 4, 6);
        this.layoutPanel.Controls.Add(this.firmwareCaptionLabel, 3, 4);
        this.layoutPanel.Controls.Add(this.idCaptionLabel, 0, 1);
        this.layoutPanel.Controls.Add(this.firmwareValueLabel, 4, 4);
        this.layoutPanel.Controls.Add(this.serialCaptionLabel, 3, 1);
        this.layoutPanel.Controls.Add(this.licenseCaptionLabel, 0, 2);
        this.layoutPanel.Controls.Add(this.serialValueLabel, 4, 1);
        this.layoutPanel.Controls.Add(this.ipCaptionLabel, 0, 3);
        this.layoutPanel.Controls.Add(this.ipValueLabel, 1, 3);
        this.layoutPanel.Controls.Add(this.licenseValueLabel, 1, 2);
        this.layoutPanel.Controls.Add(this.transferCaptionLabel, 0, 6);
        this.layoutPanel.Controls.Add(this.versionCaptionLabel, 0, 4);
        this.layoutPanel.Controls.Add(this.resendCaptionLabel, 0, 7);
        this.layoutPanel.Controls.Add(this.macCaptionLabel, 1, 1);
        this.layoutPanel.Controls.Add(this.vendorCaptionLabel, 1, 4);
        this.layoutPanel.Controls.Add(this.imageSizeCaptionLabel, 1, 6);
        this.layoutPanel.Controls.Add(this.resendRequestsCaptionLabel, 1, 7);
        this.layoutPanel.Controls.Add(this.modelValueLabel, 1, 0);

        this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutPanel.Location = new System.Drawing.Point(3, 3);
        this.layoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
        this.layoutPanel.RowCount = 9;
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.layoutPanel.Size = new System.Drawing.Size(487, 146);
        this.layoutPanel.TabIndex = 0;
        #endregion container setup
        // ---------------------------------------------------------------------
        // label setup

        #region label setup
        this.modelCaptionLabel.Anchor = AnchorStyles.Left;
        this.modelCaptionLabel.AutoSize = true;
        this.modelCaptionLabel.Location = new System.Drawing.Point(3, 4);
        this.modelCaptionLabel.Name = ResourceStrings.DecodeString(-1422687490);
        this.modelCaptionLabel.Size = new System.Drawing.Size(71, 13);
        this.modelCaptionLabel.TabIndex = 0;
        this.modelCaptionLabel.Text = ResourceStrings.DecodeString(-1422687971);

        this.resendRequestsValueLabel.Anchor = AnchorStyles.Left;
        this.resendRequestsValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.resendRequestsValueLabel.Location = new System.Drawing.Point(182, 128);
        this.resendRequestsValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.resendRequestsValueLabel.Name = ResourceStrings.DecodeString(-1422687959);
        this.resendRequestsValueLabel.Size = new System.Drawing.Size(105, 15);
        this.resendRequestsValueLabel.TabIndex = 0;
        this.resendRequestsValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        this.resendRequestsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.imageSizeValueLabel.Anchor = AnchorStyles.Left;
        this.imageSizeValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.imageSizeValueLabel.Location = new System.Drawing.Point(182, 108);
        this.imageSizeValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.imageSizeValueLabel.Name = ResourceStrings.DecodeString(-1422687928);
        this.imageSizeValueLabel.Size = new System.Drawing.Size(105, 15);
        this.imageSizeValueLabel.TabIndex = 0;
        this.imageSizeValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        this.imageSizeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.resendReceivedCaptionLabel.Anchor = AnchorStyles.Left;
        this.resendReceivedCaptionLabel.AutoSize = true;
        this.resendReceivedCaptionLabel.Location = new System.Drawing.Point(297, 128);
        this.resendReceivedCaptionLabel.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.resendReceivedCaptionLabel.Name = ResourceStrings.DecodeString(-1422687889);
        this.resendReceivedCaptionLabel.Size = new System.Drawing.Size(53, 13);
        this.resendReceivedCaptionLabel.TabIndex = 0;
        this.resendReceivedCaptionLabel.Text = ResourceStrings.DecodeString(-1422687858);

        this.vendorValueLabel.Anchor = AnchorStyles.Left;
        this.vendorValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.vendorValueLabel.Location = new System.Drawing.Point(182, 87);
        this.vendorValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.vendorValueLabel.Name = ResourceStrings.DecodeString(-1422687841);
        this.vendorValueLabel.Size = new System.Drawing.Size(105, 15);
        this.vendorValueLabel.TabIndex = 0;
        this.vendorValueLabel.Text = ResourceStrings.DecodeString(-1422687835);
        this.vendorValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.resendReceivedValueLabel.Anchor = AnchorStyles.Left;
        this.resendReceivedValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.resendReceivedValueLabel.Location = new System.Drawing.Point(360, 128);
        this.resendReceivedValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.resendReceivedValueLabel.Name = ResourceStrings.DecodeString(-1422687795);
        this.resendReceivedValueLabel.Size = new System.Drawing.Size(105, 15);
        this.resendReceivedValueLabel.TabIndex = 0;
        this.resendReceivedValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        this.resendReceivedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.receivedCaptionLabel.Anchor = AnchorStyles.Left;
        this.receivedCaptionLabel.AutoSize = true;
        this.receivedCaptionLabel.Location = new System.Drawing.Point(297, 108);
        this.receivedCaptionLabel.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.receivedCaptionLabel.Name = ResourceStrings.DecodeString(-1422687764);
        this.receivedCaptionLabel.Size = new System.Drawing.Size(46, 13);
        this.receivedCaptionLabel.TabIndex = 0;
        this.receivedCaptionLabel.Text = ResourceStrings.DecodeString(-1422687758);

        this.macValueLabel.Anchor = AnchorStyles.Left;
        this.macValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.macValueLabel.Location = new System.Drawing.Point(182, 24);
        this.macValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.macValueLabel.Name = ResourceStrings.DecodeString(-1422688256);
        this.macValueLabel.Size = new System.Drawing.Size(90, 15);
        this.macValueLabel.TabIndex = 0;
        this.macValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.macValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.receivedValueLabel.Anchor = AnchorStyles.Left;
        this.receivedValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.receivedValueLabel.Location = new System.Drawing.Point(360, 108);
        this.receivedValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.receivedValueLabel.Name = ResourceStrings.DecodeString(-1422688203);
        this.receivedValueLabel.Size = new System.Drawing.Size(105, 15);
        this.receivedValueLabel.TabIndex = 0;
        this.receivedValueLabel.Text = ResourceStrings.DecodeString(-1422658206);
        this.receivedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.firmwareCaptionLabel.Anchor = AnchorStyles.Left;
        this.firmwareCaptionLabel.AutoSize = true;
        this.firmwareCaptionLabel.Location = new System.Drawing.Point(297, 88);
        this.firmwareCaptionLabel.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.firmwareCaptionLabel.Name = ResourceStrings.DecodeString(-1422688165);
        this.firmwareCaptionLabel.Size = new System.Drawing.Size(57, 13);
        this.firmwareCaptionLabel.TabIndex = 0;
        this.firmwareCaptionLabel.Text = ResourceStrings.DecodeString(-1422688131);

        this.idCaptionLabel.Anchor = AnchorStyles.Left;
        this.idCaptionLabel.AutoSize = true;
        this.idCaptionLabel.Location = new System.Drawing.Point(3, 25);
        this.idCaptionLabel.Name = ResourceStrings.DecodeString(-1422688116);
        this.idCaptionLabel.Size = new System.Drawing.Size(42, 13);
        this.idCaptionLabel.TabIndex = 0;
        this.idCaptionLabel.Text = ResourceStrings.DecodeString(-1422657524);

        this.firmwareValueLabel.Anchor = AnchorStyles.Left;
        this.firmwareValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.firmwareValueLabel.Location = new System.Drawing.Point(360, 87);
        this.firmwareValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.firmwareValueLabel.Name = ResourceStrings.DecodeString(-1422688108);
        this.firmwareValueLabel.Size = new System.Drawing.Size(105, 15);
        this.firmwareValueLabel.TabIndex = 0;
        this.firmwareValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.firmwareValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.serialCaptionLabel.Anchor = AnchorStyles.Left;
        this.serialCaptionLabel.AutoSize = true;
        this.serialCaptionLabel.Location = new System.Drawing.Point(297, 25);
        this.serialCaptionLabel.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.serialCaptionLabel.Name = ResourceStrings.DecodeString(-1422688093);
        this.serialCaptionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.serialCaptionLabel.Size = new System.Drawing.Size(35, 13);
        this.serialCaptionLabel.TabIndex = 0;
        this.serialCaptionLabel.Text = ResourceStrings.DecodeString(-1422688057);

        this.licenseCaptionLabel.Anchor = AnchorStyles.Left;
        this.licenseCaptionLabel.AutoSize = true;
        this.licenseCaptionLabel.Location = new System.Drawing.Point(3, 46);
        this.licenseCaptionLabel.Name = ResourceStrings.DecodeString(-1422688040);
        this.licenseCaptionLabel.Size = new System.Drawing.Size(67, 13);
        this.licenseCaptionLabel.TabIndex = 0;
        this.licenseCaptionLabel.Text = ResourceStrings.DecodeString(-1422688004);

        this.serialValueLabel.Anchor = AnchorStyles.Left;
        this.serialValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.serialValueLabel.Location = new System.Drawing.Point(360, 24);
        this.serialValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.serialValueLabel.Name = ResourceStrings.DecodeString(-1422686455);
        this.serialValueLabel.Size = new System.Drawing.Size(90, 15);
        this.serialValueLabel.TabIndex = 0;
        this.serialValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.serialValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.ipCaptionLabel.Anchor = AnchorStyles.Left;
        this.ipCaptionLabel.AutoSize = true;
        this.ipCaptionLabel.Location = new System.Drawing.Point(3, 67);
        this.ipCaptionLabel.Name = ResourceStrings.DecodeString(-1422686442);
        this.ipCaptionLabel.Size = new System.Drawing.Size(71, 13);
        this.ipCaptionLabel.TabIndex = 0;
        this.ipCaptionLabel.Text = ResourceStrings.DecodeString(-1422686406);

        this.ipValueLabel.Anchor = AnchorStyles.Left;
        this.ipValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.layoutPanel.SetColumnSpan(this.ipValueLabel, 4);
        this.ipValueLabel.Location = new System.Drawing.Point(106, 66);
        this.ipValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.ipValueLabel.Name = ResourceStrings.DecodeString(-1422686393);
        this.ipValueLabel.Size = new System.Drawing.Size(99, 15);
        this.ipValueLabel.TabIndex = 0;
        this.ipValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.ipValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.licenseValueLabel.Anchor = AnchorStyles.Left;
        this.licenseValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.layoutPanel.SetColumnSpan(this.licenseValueLabel, 4);
        this.licenseValueLabel.Location = new System.Drawing.Point(106, 45);
        this.licenseValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.licenseValueLabel.Name = ResourceStrings.DecodeString(-1422686356);
        this.licenseValueLabel.Size = new System.Drawing.Size(99, 15);
        this.licenseValueLabel.TabIndex = 0;
        this.licenseValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.licenseValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.transferCaptionLabel.Anchor = AnchorStyles.Left;
        this.transferCaptionLabel.AutoSize = true;
        this.transferCaptionLabel.Location = new System.Drawing.Point(3, 108);
        this.transferCaptionLabel.Name = ResourceStrings.DecodeString(-1422686347);
        this.transferCaptionLabel.Size = new System.Drawing.Size(44, 13);
        this.transferCaptionLabel.TabIndex = 0;
        this.transferCaptionLabel.Text = ResourceStrings.DecodeString(-1422686307);

        this.versionCaptionLabel.Anchor = AnchorStyles.Left;
        this.versionCaptionLabel.AutoSize = true;
        this.versionCaptionLabel.Location = new System.Drawing.Point(3, 88);
        this.versionCaptionLabel.Name = ResourceStrings.DecodeString(-1422686317);
        this.versionCaptionLabel.Size = new System.Drawing.Size(47, 13);
        this.versionCaptionLabel.TabIndex = 0;
        this.versionCaptionLabel.Text = ResourceStrings.DecodeString(-1422686277);

        this.resendCaptionLabel.Anchor = AnchorStyles.Left;
        this.resendCaptionLabel.AutoSize = true;
        this.resendCaptionLabel.Location = new System.Drawing.Point(3, 128);
        this.resendCaptionLabel.Name = ResourceStrings.DecodeString(-1422686263);
        this.resendCaptionLabel.Size = new System.Drawing.Size(73, 13);
        this.resendCaptionLabel.TabIndex = 0;
        this.resendCaptionLabel.Text = ResourceStrings.DecodeString(-1422686228);

        this.macCaptionLabel.Anchor = AnchorStyles.Left;
        this.macCaptionLabel.AutoSize = true;
        this.macCaptionLabel.Location = new System.Drawing.Point(106, 25);
        this.macCaptionLabel.Name = ResourceStrings.DecodeString(-1422686216);
        this.macCaptionLabel.Size = new System.Drawing.Size(20, 13);
        this.macCaptionLabel.TabIndex = 0;
        this.macCaptionLabel.Text = ResourceStrings.DecodeString(-1422686718);

        this.vendorCaptionLabel.Anchor = AnchorStyles.Left;
        this.vendorCaptionLabel.AutoSize = true;
        this.vendorCaptionLabel.Location = new System.Drawing.Point(106, 88);
        this.vendorCaptionLabel.Name = ResourceStrings.DecodeString(-1422686699);
        this.vendorCaptionLabel.Size = new System.Drawing.Size(70, 13);
        this.vendorCaptionLabel.TabIndex = 0;
        this.vendorCaptionLabel.Text = ResourceStrings.DecodeString(-1422686658);

        this.imageSizeCaptionLabel.Anchor = AnchorStyles.Left;
        this.imageSizeCaptionLabel.AutoSize = true;
        this.imageSizeCaptionLabel.Location = new System.Drawing.Point(106, 108);
        this.imageSizeCaptionLabel.Name = ResourceStrings.DecodeString(-1422686648);
        this.imageSizeCaptionLabel.Size = new System.Drawing.Size(41, 13);
        this.imageSizeCaptionLabel.TabIndex = 0;
        this.imageSizeCaptionLabel.Text = ResourceStrings.DecodeString(-1422686609);

        this.resendRequestsCaptionLabel.Anchor = AnchorStyles.Left;
        this.resendRequestsCaptionLabel.AutoSize = true;
        this.resendRequestsCaptionLabel.Location = new System.Drawing.Point(106, 128);
        this.resendRequestsCaptionLabel.Name = ResourceStrings.DecodeString(-1422686622);
        this.resendRequestsCaptionLabel.Size = new System.Drawing.Size(59, 13);
        this.resendRequestsCaptionLabel.TabIndex = 0;
        this.resendRequestsCaptionLabel.Text = ResourceStrings.DecodeString(-1422686563);

        this.modelValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.modelValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.layoutPanel.SetColumnSpan(this.modelValueLabel, 4);
        this.modelValueLabel.Location = new System.Drawing.Point(106, 3);
        this.modelValueLabel.Margin = new System.Windows.Forms.Padding(3);
        this.modelValueLabel.Name = ResourceStrings.DecodeString(-1422686547);
        this.modelValueLabel.Size = new System.Drawing.Size(166, 15);
        this.modelValueLabel.TabIndex = 0;
        this.modelValueLabel.Text = ResourceStrings.DecodeString(-1422688209);
        this.modelValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        #endregion label setup
        // ---------------------------------------------------------------------
        // form setup

        #region form setup
        this.ClientSize = new System.Drawing.Size(493, 152);
        this.Controls.Add(this.layoutPanel);
        FormBorderStyle = FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(468, 152);
        this.Name = ResourceStrings.DecodeString(-1422686539);
        this.Padding = new System.Windows.Forms.Padding(3);
        this.Text = ResourceStrings.DecodeString(-1422675526);
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.ResumeLayout(false);
        #endregion form setup
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel layoutPanel;
    private System.Windows.Forms.Label modelCaptionLabel, idCaptionLabel, licenseCaptionLabel, ipCaptionLabel, ipValueLabel, licenseValueLabel, modelValueLabel, macValueLabel, serialValueLabel, macCaptionLabel, serialCaptionLabel, vendorCaptionLabel, firmwareCaptionLabel, vendorValueLabel, firmwareValueLabel, transferCaptionLabel, versionCaptionLabel, resendCaptionLabel, imageSizeCaptionLabel, receivedCaptionLabel, imageSizeValueLabel, receivedValueLabel, resendRequestsCaptionLabel, resendRequestsValueLabel, resendReceivedCaptionLabel, resendReceivedValueLabel;
    private ConfiguredToolTip toolTip = ToolTipDefaults.CreateToolTip();
    #endregion Desinger-generated code
}

#region Event args

/// <summary>
/// Carries the command source, fixed at construction, plus optional data and an inner EventArgs.
/// Both of these stay null until their setters are called.
/// </summary>
sealed class CommandEventArgs : EventArgs
{
    public CommandEventArgs(CommandSource source)
    {
        this.source = source;
    }

    public CommandSource GetSource()
    {
        return source;
    }

    public object GetData() { return data; }

    public void SetData(object value) { data = value; }

    public EventArgs GetEventArgs() { return eventArgs; }

    public void SetEventArgs(EventArgs value) { eventArgs = value; }

    #region Member data

    private CommandSource source;
    private object data;
    private EventArgs eventArgs;

    #endregion Member data
}

#endregion Event args

#region Status messages

public sealed class StatusMessage : MessageBase
{
    /// <summary>
    /// Creates a status packet that carries the given id.
    /// </summary>
    public StatusMessage(uint id) : base(PacketType.Status, id)
    { }

    /// <summary>
    /// Creates a status packet without specifying an id.
    /// </summary>
    public StatusMessage() : base(PacketType.Status)
    { }
}

#endregion Status messages
