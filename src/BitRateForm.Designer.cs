sealed partial class BitRateForm
{
    private System.ComponentModel.IContainer _components;
    private System.Windows.Forms.Label label_FramePeriod;
    private TrackBarEditor ctrl_FramePeriod;
    private TrackBarEditor upDown_FramePeriod;
    private System.Windows.Forms.Label label_BitRate;
    private System.Windows.Forms.ListBox cb_BitRate;
    private System.Windows.Forms.Label label_SrcBitRate;
    private System.Windows.Forms.Label label_DataRate;
    private System.Windows.Forms.Label label_DataRateUnit;
    private System.Windows.Forms.Label label_DataRateByte;
    private System.Windows.Forms.Label label_DataRateUnitByte;
    private System.Windows.Forms.Label lbMaxFrameRate2;
    private System.Windows.Forms.Label label_HeartbeatInt;
    private System.Windows.Forms.Label label_HeartbeatIntUnit;
    private CameraFeatureControl ccs_UniCamSelection;
    private System.Windows.Forms.Label label_EnableLimitDiv;
    private System.Windows.Forms.Label label_ClientRegLabel;
    private System.Windows.Forms.ErrorProvider _errorProvider;
    private System.Windows.Forms.TableLayoutPanel tlp_MainPanel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && _components != null)
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        _components = new System.ComponentModel.Container();
        tlp_MainPanel = new System.Windows.Forms.TableLayoutPanel();
        label_EnableLimitDiv = new System.Windows.Forms.Label();
        label_FramePeriod = new System.Windows.Forms.Label();
        ctrl_FramePeriod = new TrackBarEditor();
        upDown_FramePeriod = new TrackBarEditor();
        label_BitRate = new System.Windows.Forms.Label();
        cb_BitRate = new System.Windows.Forms.ListBox();
        label_SrcBitRate = new System.Windows.Forms.Label();
        label_DataRate = new System.Windows.Forms.Label();
        label_DataRateUnit = new System.Windows.Forms.Label();
        label_DataRateByte = new System.Windows.Forms.Label();
        label_DataRateUnitByte = new System.Windows.Forms.Label();
        lbMaxFrameRate2 = new System.Windows.Forms.Label();
        label_HeartbeatInt = new System.Windows.Forms.Label();
        label_HeartbeatIntUnit = new System.Windows.Forms.Label();
        label_ClientRegLabel = new System.Windows.Forms.Label();
        ccs_UniCamSelection = new CameraFeatureControl();
        _errorProvider = new System.Windows.Forms.ErrorProvider(_components);
        tlp_MainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(_errorProvider)).BeginInit();
        SuspendLayout();
        // 
        // tlp_MainPanel
        // 
        tlp_MainPanel.ColumnCount = 4;
        tlp_MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
        tlp_MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tlp_MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
        tlp_MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
        tlp_MainPanel.Controls.Add(label_BitRate, 0, 6);
        tlp_MainPanel.Controls.Add(ctrl_FramePeriod, 1, 0);
        tlp_MainPanel.Controls.Add(this.upDown_FramePeriod, 1, 1);
        tlp_MainPanel.Controls.Add(this.cb_BitRate, 1, 6);
        tlp_MainPanel.Controls.Add(label_SrcBitRate, 2, 1);
        tlp_MainPanel.Controls.Add(label_DataRate, 3, 1);
        tlp_MainPanel.Controls.Add(label_DataRateUnit, 3, 2);
        tlp_MainPanel.Controls.Add(label_DataRateByte, 2, 2);
        tlp_MainPanel.Controls.Add(label_DataRateUnitByte, 3, 3);
        tlp_MainPanel.Controls.Add(label_FramePeriod, 0, 0);
        tlp_MainPanel.Controls.Add(this.lbMaxFrameRate2, 0, 1);
        tlp_MainPanel.Controls.Add(this.label_HeartbeatInt, 2, 3);
        tlp_MainPanel.Controls.Add(this.label_EnableLimitDiv, 0, 4);
        tlp_MainPanel.Controls.Add(this.label_HeartbeatIntUnit, 1, 4);
        tlp_MainPanel.Controls.Add(label_ClientRegLabel, 0, 5);
        tlp_MainPanel.Controls.Add(ccs_UniCamSelection, 1, 5);
        tlp_MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tlp_MainPanel.Location = new System.Drawing.Point(3, 3);
        tlp_MainPanel.Name = "tlp_MainPanel";
        tlp_MainPanel.RowCount = 8;
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tlp_MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tlp_MainPanel.Size = new System.Drawing.Size(516, 243);
        tlp_MainPanel.TabIndex = 0;
        // 
        // label_EnableLimitDiv
        // 
        label_EnableLimitDiv.Anchor = System.Windows.Forms.AnchorStyles.Left;
        label_EnableLimitDiv.AutoSize = true;
        label_EnableLimitDiv.Location = new System.Drawing.Point(3, 111);
        label_EnableLimitDiv.Margin = new System.Windows.Forms.Padding(3);
        label_EnableLimitDiv.Name = "label_EnableLimitDiv";
        label_EnableLimitDiv.Size = new System.Drawing.Size(88, 13);
        label_EnableLimitDiv.TabIndex = 5;
        label_EnableLimitDiv.Text = "FPS Limiter:";
        label_EnableLimitDiv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_BitRate
        // 
        label_BitRate.AutoSize = true;
        label_BitRate.Location = new System.Drawing.Point(3, 183);
        label_BitRate.Margin = new System.Windows.Forms.Padding(3);
        label_BitRate.Name = "label_BitRate";
        label_BitRate.Size = new System.Drawing.Size(68, 13);
        label_BitRate.TabIndex = 3;
        label_BitRate.Text = "Bit Rate:";
        label_BitRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label_FramePeriod
        // 
        label_FramePeriod.Location = new System.Drawing.Point(3, 3);
        label_FramePeriod.Margin = new System.Windows.Forms.Padding(3);
        label_FramePeriod.Name = "label_FramePeriod";
        label_FramePeriod.Size = new System.Drawing.Size(67, 26);
        label_FramePeriod.TabIndex = 0;
        label_FramePeriod.Text = "Frame Period:";
        label_FramePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // ctrl_FramePeriod
        // 
        ctrl_FramePeriod.Dock = System.Windows.Forms.DockStyle.Fill;
        ctrl_FramePeriod.SetAssociatedLabel(null);
        ctrl_FramePeriod.Location = new System.Drawing.Point(106, 3);
        ctrl_FramePeriod.SetMaximum(16);
        ctrl_FramePeriod.SetMinimum(2);
        ctrl_FramePeriod.Name = "ctrl_FramePeriod";
        ctrl_FramePeriod.Size = new System.Drawing.Size(231, 42);
        ctrl_FramePeriod.TabIndex = 1;
        ctrl_FramePeriod.SetUnit(null);
        ctrl_FramePeriod.SetValue(3);
        ctrl_FramePeriod.AddValueChangedHandler(new TrackBarEditor.ValueChangedHandler((object sender, int value) =>
        {
            camera.GetGrabSettings().SetBufferCount((uint)ctrl_FramePeriod.GetValue());
        }));
        // 
        // upDown_FramePeriod
        // 
        this.upDown_FramePeriod.Dock = System.Windows.Forms.DockStyle.Fill;
        this.upDown_FramePeriod.SetAssociatedLabel(null);
        this.upDown_FramePeriod.Location = new System.Drawing.Point(106, 51);
        this.upDown_FramePeriod.SetMaximum(1000);
        this.upDown_FramePeriod.SetMinimum(1);
        this.upDown_FramePeriod.Name = "upDown_FramePeriod";
        tlp_MainPanel.SetRowSpan(this.upDown_FramePeriod, 3);
        this.upDown_FramePeriod.Size = new System.Drawing.Size(231, 54);
        this.upDown_FramePeriod.TabIndex = 2;
        this.upDown_FramePeriod.SetUnit(string.Empty);
        this.upDown_FramePeriod.SetValue(500);
        this.upDown_FramePeriod.AddValueChangedHandler(new TrackBarEditor.ValueChangedHandler(FramePeriodEdit_ValueChanged));
        this.upDown_FramePeriod.EnabledChanged += (sender, e) =>
        {
            label_SrcBitRate.Enabled = upDown_FramePeriod.IsControlEnabled();
            label_DataRateByte.Enabled = upDown_FramePeriod.IsControlEnabled();
            label_DataRate.Enabled = upDown_FramePeriod.IsControlEnabled();
            label_DataRateUnit.Enabled = upDown_FramePeriod.IsControlEnabled();
            label_HeartbeatInt.Enabled = upDown_FramePeriod.IsControlEnabled();
            label_DataRateUnitByte.Enabled = upDown_FramePeriod.IsControlEnabled();
        };
        // 
        // lbMaxFrameRate2
        // 
        this.lbMaxFrameRate2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lbMaxFrameRate2.AutoSize = true;
        this.lbMaxFrameRate2.Location = new System.Drawing.Point(3, 51);
        this.lbMaxFrameRate2.Margin = new System.Windows.Forms.Padding(3);
        this.lbMaxFrameRate2.Name = "lbMaxFrameRate2";
        this.lbMaxFrameRate2.Size = new System.Drawing.Size(92, 13);
        this.lbMaxFrameRate2.TabIndex = 0;
        this.lbMaxFrameRate2.Text = "Max FPS:";
        this.lbMaxFrameRate2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // cb_BitRate
        // 
        this.cb_BitRate.FormattingEnabled = true;
        this.cb_BitRate.Location = new System.Drawing.Point(106, 183);
        this.cb_BitRate.Name = "cb_BitRate";
        this.cb_BitRate.Size = new System.Drawing.Size(46, 56);
        this.cb_BitRate.TabIndex = 4;
        this.cb_BitRate.SelectedIndexChanged += cb_BitRateTrig_SelectionChanged;
        // 
        // label_SrcBitRate
        // 
        this.label_SrcBitRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.label_SrcBitRate.AutoSize = true;
        this.label_SrcBitRate.Location = new System.Drawing.Point(359, 51);
        this.label_SrcBitRate.Name = "label_SrcBitRate";
        this.label_SrcBitRate.Size = new System.Drawing.Size(72, 13);
        this.label_SrcBitRate.TabIndex = 5;
        this.label_SrcBitRate.Text = "Data Rate:";
        this.label_SrcBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_DataRate
        // 
        this.label_DataRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label_DataRate.AutoSize = true;
        this.label_DataRate.Location = new System.Drawing.Point(437, 51);
        this.label_DataRate.Name = "label_DataRate";
        this.label_DataRate.Size = new System.Drawing.Size(37, 13);
        this.label_DataRate.TabIndex = 5;
        this.label_DataRate.Text = "label1";
        this.label_DataRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_DataRateUnit
        // 
        this.label_DataRateUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label_DataRateUnit.AutoSize = true;
        this.label_DataRateUnit.Location = new System.Drawing.Point(437, 71);
        this.label_DataRateUnit.Name = "label_DataRateUnit";
        this.label_DataRateUnit.Size = new System.Drawing.Size(47, 13);
        this.label_DataRateUnit.TabIndex = 5;
        this.label_DataRateUnit.Text = "Mbit/s";
        this.label_DataRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_DataRateByte
        // 
        this.label_DataRateByte.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.label_DataRateByte.AutoSize = true;
        this.label_DataRateByte.Location = new System.Drawing.Point(359, 71);
        this.label_DataRateByte.Name = "label_DataRateByte";
        this.label_DataRateByte.Size = new System.Drawing.Size(72, 13);
        this.label_DataRateByte.TabIndex = 5;
        this.label_DataRateByte.Text = "Data Rate:";
        this.label_DataRateByte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_DataRateUnitByte
        // 
        this.label_DataRateUnitByte.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label_DataRateUnitByte.AutoSize = true;
        this.label_DataRateUnitByte.Location = new System.Drawing.Point(439, 91);
        this.label_DataRateUnitByte.Margin = new System.Windows.Forms.Padding(3);
        this.label_DataRateUnitByte.Name = "label_DataRateUnitByte";
        this.label_DataRateUnitByte.Size = new System.Drawing.Size(72, 13);
        this.label_DataRateUnitByte.TabIndex = 5;
        this.label_DataRateUnitByte.Text = "MByte/s";
        this.label_DataRateUnitByte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_HeartbeatInt
        // 
        this.label_HeartbeatInt.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label_HeartbeatInt.AutoSize = true;
        this.label_HeartbeatInt.Location = new System.Drawing.Point(343, 91);
        this.label_HeartbeatInt.Margin = new System.Windows.Forms.Padding(3);
        this.label_HeartbeatInt.Name = "label_HeartbeatInt";
        this.label_HeartbeatInt.Size = new System.Drawing.Size(79, 13);
        this.label_HeartbeatInt.TabIndex = 5;
        this.label_HeartbeatInt.Text = "Frame Size:";
        this.label_HeartbeatInt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_HeartbeatIntUnit
        // 
        this.label_HeartbeatIntUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label_HeartbeatIntUnit.AutoSize = true;
        this.label_HeartbeatIntUnit.Location = new System.Drawing.Point(106, 111);
        this.label_HeartbeatIntUnit.Margin = new System.Windows.Forms.Padding(3);
        this.label_HeartbeatIntUnit.Name = "label_HeartbeatIntUnit";
        this.label_HeartbeatIntUnit.Size = new System.Drawing.Size(31, 13);
        this.label_HeartbeatIntUnit.TabIndex = 5;
        this.label_HeartbeatIntUnit.Text = "fps";
        this.label_HeartbeatIntUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // 
        // label_ClientRegLabel
        // 
        this.label_ClientRegLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label_ClientRegLabel.AutoSize = true;
        this.label_ClientRegLabel.Location = new System.Drawing.Point(3, 141);
        this.label_ClientRegLabel.Name = "label_ClientRegLabel";
        this.label_ClientRegLabel.Size = new System.Drawing.Size(86, 26);
        this.label_ClientRegLabel.TabIndex = 7;
        this.label_ClientRegLabel.Text = "Select Client\nRegister Count:";

        // 
        // ccs_UniCamSelection
        // 
        ccs_UniCamSelection.SetFirstToggleEnabled(true);
        ccs_UniCamSelection.SetWritable(true);
        tlp_MainPanel.SetColumnSpan(ccs_UniCamSelection, 3);
        ccs_UniCamSelection.Dock = System.Windows.Forms.DockStyle.Top;
        ccs_UniCamSelection.SetFeature(AlliedVisionTech.UniFoundationNet.enUniFeature.eUF_HeartbeatInterval);
        ccs_UniCamSelection.SetCompact(false);
        ccs_UniCamSelection.SetLabel(null);
        ccs_UniCamSelection.Location = new System.Drawing.Point(106, 131);
        ccs_UniCamSelection.SetRangeEnd(100000);
        ccs_UniCamSelection.SetRangeStart(0);
        ccs_UniCamSelection.MinimumSize = new System.Drawing.Size(350, 37);
        ccs_UniCamSelection.Name = "ccs_HeartbeatInterval";
        ccs_UniCamSelection.SetSecondToggleEnabled(true);
        ccs_UniCamSelection.SetModeEnabled(true);
        ccs_UniCamSelection.Size = new System.Drawing.Size(407, 46);
        ccs_UniCamSelection.SetFeatureState(default(AlliedVisionTech.UniFoundationNet.enUniFeatureState));
        ccs_UniCamSelection.TabIndex = 6;
        ccs_UniCamSelection.SetValue(0);
        ccs_UniCamSelection.AddValueChanged(new FeatureControl.ValueChangedHandler(cb_EnableLimitationDiv_SelectionChanged));
        // 
        // _errorProvider
        // 
        _errorProvider.ContainerControl = this;
        // 
        // BitRateForm
        // 
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(522, 249);
        this.Controls.Add(tlp_MainPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(522, 249);
        this.Name = "UniCamControlView";
        this.Padding = new System.Windows.Forms.Padding(3);
        this.Text = "UniCam Configuration";
        this.tlp_MainPanel.ResumeLayout(false);
        this.tlp_MainPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
        this.ResumeLayout(false);

    }

}
