/*
 * Shows four camera-feature editors, each paired with its label, in a two-column table on a
 * borderless form. The constructor builds the controls and then binds every editor to the owner's
 * camera. OnStatusChanged pulls fresh values into all four editors together.
 */
using System.Windows.Forms;
using AlliedVisionTech.UniFoundationNet;

internal sealed class FeaturePanel : StatusFormBase
{
    private const enUniFeature BrightnessFeature = (enUniFeature)256;
    private const enUniFeature AutoExposureFeature = (enUniFeature)257;
    private const enUniFeature GainFeature = (enUniFeature)265;
    private const enUniFeatureState FeatureStateOff = (enUniFeatureState)0;

    private System.ComponentModel.IContainer components;
    private CameraFeatureControl4 primaryFeatureControl;
    private CameraFeatureControl gainControl;
    private CameraFeatureControl autoExposureControl;
    private CameraFeatureControl brightnessControl;
    private Label labelGain;
    private Label labelAutoExposure;
    private Label labelPrimaryFeature;
    private Label labelBrightness;

    internal FeaturePanel(CameraBase owner) : base(owner)
    {
        // This must run first: the editor fields stay null until InitializeComponent creates them,
        // so the SetCamera calls below would throw NullReferenceException.
        InitializeComponent();
        autoExposureControl.SetCamera(camera.GetCamera());
        primaryFeatureControl.SetCamera(camera.GetCamera());
        gainControl.SetCamera(camera.GetCamera());
        brightnessControl.SetCamera(camera.GetCamera());
    }

    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);
        // Periodic ticks refresh only when the owner's camera asks for it. Every other reason,
        // such as Initial, always refreshes all four editors.
        if (reason != StatusChangeReason.Periodic || camera.ShouldRefreshFromCamera())
        {
            autoExposureControl.RefreshFromCamera();
            primaryFeatureControl.RefreshFromCamera();
            gainControl.RefreshFromCamera();
            brightnessControl.RefreshFromCamera();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.labelGain = new System.Windows.Forms.Label();
        this.labelAutoExposure = new System.Windows.Forms.Label();
        this.primaryFeatureControl = new CameraFeatureControl4();
        this.labelPrimaryFeature = new System.Windows.Forms.Label();
        this.gainControl = new CameraFeatureControl();
        this.autoExposureControl = new CameraFeatureControl();
        this.labelBrightness = new System.Windows.Forms.Label();
        this.brightnessControl = new CameraFeatureControl();
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(this.labelGain, 0, 1);
        tableLayoutPanel.Controls.Add(this.labelAutoExposure, 0, 2);
        tableLayoutPanel.Controls.Add(this.primaryFeatureControl, 1, 0);
        tableLayoutPanel.Controls.Add(this.gainControl, 1, 1);
        tableLayoutPanel.Controls.Add(this.autoExposureControl, 1, 2);
        tableLayoutPanel.Controls.Add(this.labelPrimaryFeature, 0, 0);
        tableLayoutPanel.Controls.Add(this.labelBrightness, 0, 3);
        tableLayoutPanel.Controls.Add(this.brightnessControl, 1, 3);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
        tableLayoutPanel.RowCount = 5;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Size = new System.Drawing.Size(503, 209);
        tableLayoutPanel.TabIndex = 0;
        // 
        // labelGain
        // 
        this.labelGain.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelGain.Location = new System.Drawing.Point(3, 71);
        this.labelGain.Margin = new System.Windows.Forms.Padding(3);
        this.labelGain.Name = ResourceStrings.DecodeString(-1422686029);
        this.labelGain.Size = new System.Drawing.Size(29, 13);
        this.labelGain.TabIndex = 0;
        this.labelGain.Text = ResourceStrings.DecodeString(-1422686013);
        // 
        // labelAutoExposure
        // 
        this.labelAutoExposure.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelAutoExposure.Location = new System.Drawing.Point(3, 123);
        this.labelAutoExposure.Margin = new System.Windows.Forms.Padding(3);
        this.labelAutoExposure.Name = ResourceStrings.DecodeString(-1422685993);
        this.labelAutoExposure.Size = new System.Drawing.Size(92, 13);
        this.labelAutoExposure.TabIndex = 0;
        this.labelAutoExposure.Text = ResourceStrings.DecodeString(-1422685960);
        // 
        // primaryFeatureControl
        // 
        this.primaryFeatureControl.SetFirstToggleEnabled(true);
        this.primaryFeatureControl.SetFeatureAvailable(true);
        this.primaryFeatureControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.primaryFeatureControl.SetReadOnlyMode(false);
        this.primaryFeatureControl.SetLabel(this.labelPrimaryFeature);
        this.primaryFeatureControl.Location = new System.Drawing.Point(106, 3);
        this.primaryFeatureControl.SetRangeEnd(100000);
        this.primaryFeatureControl.SetRangeStart(0);
        this.primaryFeatureControl.MinimumSize = new System.Drawing.Size(350, 34);
        this.primaryFeatureControl.Name = ResourceStrings.DecodeString(-1422684413);
        this.primaryFeatureControl.SetSecondToggleEnabled(true);
        this.primaryFeatureControl.SetModeEnabled(true);
        this.primaryFeatureControl.Size = new System.Drawing.Size(394, 46);
        this.primaryFeatureControl.SetFeatureState(FeatureStateOff);
        this.primaryFeatureControl.TabIndex = 1;
        this.primaryFeatureControl.SetValue(0);
        // 
        // labelPrimaryFeature
        // 
        this.labelPrimaryFeature.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelPrimaryFeature.Location = new System.Drawing.Point(3, 19);
        this.labelPrimaryFeature.Margin = new System.Windows.Forms.Padding(3);
        this.labelPrimaryFeature.Name = ResourceStrings.DecodeString(-1422684369);
        this.labelPrimaryFeature.Size = new System.Drawing.Size(41, 13);
        this.labelPrimaryFeature.TabIndex = 0;
        this.labelPrimaryFeature.Text = ResourceStrings.DecodeString(-1422684360);
        // 
        // gainControl
        // 
        this.gainControl.SetFirstToggleEnabled(true);
        this.gainControl.SetWritable(true);
        this.gainControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.gainControl.SetFeature(GainFeature);
        this.gainControl.SetCompact(false);
        this.gainControl.SetLabel(this.labelGain);
        this.gainControl.Location = new System.Drawing.Point(106, 55);
        this.gainControl.SetRangeEnd(100000);
        this.gainControl.SetRangeStart(0);
        this.gainControl.MinimumSize = new System.Drawing.Size(350, 37);
        this.gainControl.Name = ResourceStrings.DecodeString(-1422684343);
        this.gainControl.SetSecondToggleEnabled(true);
        this.gainControl.SetModeEnabled(true);
        this.gainControl.Size = new System.Drawing.Size(394, 46);
        this.gainControl.SetFeatureState(FeatureStateOff);
        this.gainControl.TabIndex = 2;
        this.gainControl.SetValue(0);
        // 
        // autoExposureControl
        // 
        this.autoExposureControl.SetFirstToggleEnabled(true);
        this.autoExposureControl.SetWritable(true);
        this.autoExposureControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.autoExposureControl.SetFeature(AutoExposureFeature);
        this.autoExposureControl.SetCompact(false);
        this.autoExposureControl.SetLabel(this.labelAutoExposure);
        this.autoExposureControl.Location = new System.Drawing.Point(106, 107);
        this.autoExposureControl.SetRangeEnd(100000);
        this.autoExposureControl.SetRangeStart(0);
        this.autoExposureControl.MinimumSize = new System.Drawing.Size(350, 37);
        this.autoExposureControl.Name = ResourceStrings.DecodeString(-1422684328);
        this.autoExposureControl.SetSecondToggleEnabled(true);
        this.autoExposureControl.SetModeEnabled(true);
        this.autoExposureControl.Size = new System.Drawing.Size(394, 46);
        this.autoExposureControl.SetFeatureState(FeatureStateOff);
        this.autoExposureControl.TabIndex = 2;
        this.autoExposureControl.SetValue(0);
        // 
        // labelBrightness
        // 
        this.labelBrightness.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelBrightness.Location = new System.Drawing.Point(3, 176);
        this.labelBrightness.Margin = new System.Windows.Forms.Padding(3);
        this.labelBrightness.Name = ResourceStrings.DecodeString(-1422684292);
        this.labelBrightness.Size = new System.Drawing.Size(92, 13);
        this.labelBrightness.TabIndex = 0;
        this.labelBrightness.Text = ResourceStrings.DecodeString(-1422684278);
        // 
        // brightnessControl
        // 
        this.brightnessControl.SetFirstToggleEnabled(true);
        this.brightnessControl.SetWritable(true);
        this.brightnessControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.brightnessControl.SetFeature(BrightnessFeature);
        this.brightnessControl.SetCompact(false);
        this.brightnessControl.SetLabel(this.labelBrightness);
        this.brightnessControl.Location = new System.Drawing.Point(106, 159);
        this.brightnessControl.SetRangeEnd(100000);
        this.brightnessControl.SetRangeStart(0);
        this.brightnessControl.MinimumSize = new System.Drawing.Size(350, 34);
        this.brightnessControl.Name = ResourceStrings.DecodeString(-1422684268);
        this.brightnessControl.SetSecondToggleEnabled(true);
        this.brightnessControl.SetModeEnabled(true);
        this.brightnessControl.Size = new System.Drawing.Size(394, 47);
        this.brightnessControl.SetFeatureState(FeatureStateOff);
        this.brightnessControl.TabIndex = 3;
        this.brightnessControl.SetValue(0);
        // 
        // FeaturePanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(503, 209);
        this.Controls.Add(tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(503, 209);
        this.Name = ResourceStrings.DecodeString(-1422684227);
        this.Text = ResourceStrings.DecodeString(-1422675612);
        tableLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
