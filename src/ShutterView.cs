/*
 * Builds a borderless form with a label and a feature control for exposure, binds the control to
 * the owner's camera, and re-reads it on each status change, periodic ones only when the camera
 * asks for a refresh.
 */
using System.Windows.Forms;
using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Settings page for the camera's shutter: one row for the shutter (exposure time) feature, bound to the camera
/// and re-read from it on status changes like the rows of FeaturePanel.
/// </summary>
internal sealed class ShutterView : StatusFormBase
{
    private CameraFeatureControl shutterControl;
    private Label labelShutter;

    internal ShutterView(CameraBase owner) : base(owner)
    {
        InitializeComponent();
        shutterControl.SetCamera(camera.GetCamera());
    }

    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);
        if (reason != StatusChangeReason.Periodic || camera.ShouldRefreshFromCamera())
        {
            shutterControl.RefreshFromCamera();
        }
    }

    private void InitializeComponent()
    {
        this.labelShutter = new System.Windows.Forms.Label();
        this.shutterControl = new CameraFeatureControl();
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(this.labelShutter, 0, 0);
        tableLayoutPanel.Controls.Add(this.shutterControl, 1, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.labelShutter.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelShutter.Margin = new System.Windows.Forms.Padding(3);
        this.labelShutter.Size = new System.Drawing.Size(92, 13);
        this.labelShutter.Text = "Shutter:";
        this.shutterControl.SetFirstToggleEnabled(true);
        this.shutterControl.SetWritable(true);
        this.shutterControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.shutterControl.SetFeature(enUniFeature.uniExposure);
        this.shutterControl.SetCompact(false);
        this.shutterControl.SetLabel(this.labelShutter);
        this.shutterControl.SetRangeEnd(100000);
        this.shutterControl.SetRangeStart(0);
        this.shutterControl.MinimumSize = new System.Drawing.Size(350, 37);
        this.shutterControl.SetSecondToggleEnabled(true);
        this.shutterControl.SetModeEnabled(true);
        this.shutterControl.Size = new System.Drawing.Size(394, 46);
        this.shutterControl.TabIndex = 1;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(503, 60);
        this.Controls.Add(tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(503, 60);
        this.Name = "ShutterView";
        this.Text = ResourceStrings.DecodeString(-1422675461);
        tableLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
