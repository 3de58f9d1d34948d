/*
 * Lets the user view and edit a camera's region of interest and its horizontal and vertical scan
 * values. The constructor checks which device features exist, and OnStatusChanged reloads every
 * control from the camera. During that reload the shared inConversion flag is set, so the check
 * box and spinner handlers don't write back what was just read. User edits flow the other way. The
 * crop box or the ROI check boxes reach the camera through adaptROISize and
 * roiCheckBox_CheckedChanged. The scan spinners reach it through cSIValueChange, which keeps the
 * horizontal value at or below the vertical one.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;

/// <summary>
/// This form sets the region of interest of the automatic functions and the scan values.
/// </summary>
internal sealed class RegionOfInterestForm : StatusFormBase
{
    #region UniCam members

    /// <summary>Switch to indicate whether ROI related features are available on device.</summary>
    private bool roiEnabled = false;

    /// <summary>Switch to indicate whether auto ROI size is available on device.</summary>
    private bool roiAutoSize = false;

    /// <summary>Switch to handle whether HScan and VScan features are available on device.</summary>
    private bool scanEnabled = false;

    /// <summary>Switch to indicate whether the controls are being updated from the device.</summary>
    private bool inConversion = false;

    #region  Windows elements
    /// <summary>Container object to store components.</summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Designer controls built in InitializeComponent; the four ROI spinners are later bound to
    /// imageDisplay, and the two scan spinners share the cSIValueChange handler.
    /// </summary>
    private System.Windows.Forms.Label labelImage;
    private CropBox imageDisplay;
    private UnsignedNumericUpDown roiX;
    private System.Windows.Forms.Label roiPositionLabel;
    private UnsignedNumericUpDown roiY;
    private System.Windows.Forms.Label roiSizeLabel;
    private UnsignedNumericUpDown roiWidth;
    private UnsignedNumericUpDown roiHeight;
    private System.Windows.Forms.CheckBox roiEnableCheckBox;
    private System.Windows.Forms.Panel roiPanel;
    private System.Windows.Forms.CheckBox roiAutoSizeCheckBox;
    private System.Windows.Forms.Label labelScan;
    private System.Windows.Forms.FlowLayoutPanel scanPanel;
    private System.Windows.Forms.Label hScanLabel;
    /// <summary>
    /// Together with vScanValue, this spinner is kept by cSIValueChange so that its value never
    /// exceeds the vertical one.
    /// </summary>
    private UnsignedNumericUpDown hScanValue;
    private System.Windows.Forms.Button  hScanButton;
    private System.Windows.Forms.Label vScanLabel;
    private UnsignedNumericUpDown vScanValue;
    private System.Windows.Forms.Button vScanButton;
    /// <summary>Tool tip for the controls of this form.</summary>
    private ConfiguredToolTip toolTip = ToolTipDefaults.CreateToolTip();

    #endregion  //Windows elements
    #endregion //UniCam members

    #region UniCam methods
    /// <summary>
    /// Initializes a new instance of the <see cref="RegionOfInterestForm"/> class.
    /// </summary>
    internal RegionOfInterestForm(CameraBase camera)
        : base(camera)
    {
        this.InitializeComponent();
        // Must follow InitializeComponent, because the crop box and the spinners exist only after
        // it.
        this.imageDisplay.BindSpinners(this.roiX, this.roiY, this.roiWidth, this.roiHeight);
        // All six features are required, because resizeImageDisplay reads the four ROI values and
        // both grid step values without further checks.
        this.roiEnabled = this.camera.GetCamera().HasFeature(enUniFeature.ROIX)
            && this.camera.GetCamera().HasFeature(enUniFeature.ROIY)
            && this.camera.GetCamera().HasFeature(enUniFeature.ROIWIDTH)
            && this.camera.GetCamera().HasFeature(enUniFeature.ROIHEIGHT)
            && this.camera.GetCamera().HasFeature(enUniFeature.GSCHWIDTH)
            && this.camera.GetCamera().HasFeature(enUniFeature.GSCHHEIGHT);

        if (this.roiEnabled)
        {
            // The width status stands for the whole region: the device is asked whether ROIWIDTH
            // supports Auto, and the same feature is later set to Auto, Manual or Off.
            this.roiAutoSize = this.camera.GetCamera().HasFeatureStatus(enUniFeature.ROIWIDTH, enUniFeatureState.Auto);
            this.roiEnableCheckBox.Enabled = true;
            this.camera.AddFreeModeHandler(new CameraBase.FreeModeHandler(
                (enUniColorCode colorCode, uint bitsPerPixel, uint cols, uint rows, uint address, uint xOffset, uint yOffset, uint packetSize) =>
                {
                    // resizeImageDisplay uses only the width and height of this rectangle, so the
                    // offsets passed here have no effect on the display.
                    this.resizeImageDisplay(new Rectangle((int)xOffset, (int)yOffset, (int)cols, (int)rows));
                }));
        }
        else
        {
            this.roiAutoSize = false;
            // The enable check box itself is disabled later by updateControlStates, which runs in
            // the Load handler and at the end of OnStatusChanged.
            this.roiEnableCheckBox.Checked = false;
        }

        this.scanEnabled = this.camera.GetCamera().HasFeature(enUniFeature.VERTICALSCANNING)
            && this.camera.GetCamera().HasFeature(enUniFeature.HORIZONTALSCANNING);

        // Connected is not RefreshTick, so this first refresh always reads the camera and fills
        // the controls.
        this.OnStatusChanged(StatusChangeReason.Connected);
    }

    /// <summary>
    /// Updates the image display on image size updates.
    /// </summary>
    /// <param name = "imageRect">
    /// Region whose size is the size of the image.
    /// </param>
    private void resizeImageDisplay(Rectangle imageRect)
    {
        // Each ROI value is capped by the image size. Example: a 640x480 image with ROIX 600 and
        // ROIWIDTH 200 gives X 600 and width 200.
        Rectangle rectMax = new Rectangle((int)Math.Min((long)this.camera.GetCamera().GetFeatureValue(enUniFeature.ROIX), (long)imageRect.Width),
                                          (int)Math.Min((long)this.camera.GetCamera().GetFeatureValue(enUniFeature.ROIY), (long)imageRect.Height),
                                          (int)Math.Min((long)this.camera.GetCamera().GetFeatureValue(enUniFeature.ROIWIDTH), (long)imageRect.Width),
                                          (int)Math.Min((long)this.camera.GetCamera().GetFeatureValue(enUniFeature.ROIHEIGHT), (long)imageRect.Height));
        rectMax.Width = Math.Min(rectMax.Width, imageRect.Width);
        rectMax.Height = Math.Min(rectMax.Height, imageRect.Height);
        // Shifting the origin keeps the rectangle inside the image. In the example above, X
        // becomes min(600, 640 - 200) = 440.
        rectMax.X = Math.Min(rectMax.X, imageRect.Width - rectMax.Width);
        rectMax.Y = Math.Min(rectMax.Y, imageRect.Height - rectMax.Height);

        this.imageDisplay.SetContentSize(imageRect.Size);
        this.imageDisplay.SetCropRect(rectMax);
        // The same two grid values serve as the step for the position and for the size of the crop
        // rectangle.
        this.imageDisplay.SetGridStep(new Rectangle(
            (int)this.camera.GetCamera().GetFeatureValue(enUniFeature.GSCHWIDTH),
            (int)this.camera.GetCamera().GetFeatureValue(enUniFeature.GSCHHEIGHT),
            (int)this.camera.GetCamera().GetFeatureValue(enUniFeature.GSCHWIDTH),
            (int)this.camera.GetCamera().GetFeatureValue(enUniFeature.GSCHHEIGHT)));
    }

    /// <summary>
    /// Enables the controls and sets their tool tips according to the available features.
    /// </summary>
    private void updateControlStates()
    {
        bool roiActive;
        string roiToolTip;
        if (this.roiEnabled)
        {
            roiActive = this.roiEnableCheckBox.Checked;
            // Auto size can only be chosen when the device supports it and the region is switched
            // on.
            this.roiAutoSizeCheckBox.Enabled = this.roiAutoSize && roiActive;
            this.labelImage.Enabled = true;
            this.imageDisplay.SetEnabledState(roiActive);
            this.roiPositionLabel.Enabled = roiActive;
            this.roiSizeLabel.Enabled = roiActive;
            // Without an active region, the crop box gets an empty tool tip.
            roiToolTip = roiActive ? ResourceStrings.Lookup(-1422674399) : string.Empty;
            this.toolTip.SetToolTip(this.imageDisplay, roiToolTip);
        }
        else
        {
            this.roiEnableCheckBox.Enabled = false;
            this.roiAutoSizeCheckBox.Enabled = false;
            this.labelImage.Enabled = false;
            this.imageDisplay.SetEnabledState(false);
            this.roiPositionLabel.Enabled = false;
            this.roiSizeLabel.Enabled = false;
        }

        // The scan label and panel follow only scanEnabled, whatever the state of the ROI
        // controls.
        this.labelScan.Enabled = this.scanEnabled;
        this.scanPanel.Enabled = this.scanEnabled;
        string scanToolTip = this.scanEnabled ? ResourceStrings.Lookup(-1422674323) : string.Empty;
        this.toolTip.SetToolTip(this.hScanButton, scanToolTip);
        this.toolTip.SetToolTip(this.vScanButton, scanToolTip);
    }

    /// <summary>
    /// Sets the control states when the form is loaded.
    /// </summary>
    /// <param name="sender">The form.</param>
    /// <param name="e">Argument for the event.</param>
    private void RegionOfInterestForm_Load(object sender, EventArgs e)
    {
        // Applies the enabled states once more after load, using the check box values set by the
        // constructor's refresh.
        this.updateControlStates();
    }

    /// <summary>
    /// Adapt local GUI to the updated camera state.
    /// </summary>
    /// <param name="reason">
    /// This value states by which reason the update is called.
    /// </param>
    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);
        // A refresh tick returns early unless the camera asks for refreshing. Connected and
        // SettingsChanged always continue.
        if (!((reason != StatusChangeReason.RefreshTick) || this.camera.ShouldRefreshFromCamera()))
        {
            return;
        }

        // While set, the check box and spinner handlers return at once, and so does adaptROISize,
        // which the crop box calls on rectangle changes.
        this.inConversion = true;
        if (this.roiEnabled)
        {
            this.resizeImageDisplay(CameraBase.ToRectangle(this.camera.GetCamera().Aoi));

            // Any status other than Off counts as enabled, so both Auto and Manual tick the box.
            this.roiEnableCheckBox.Checked = 
                !(this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIWIDTH)
                == enUniFeatureState.Off);
            // This uses the enabled state left by the previous updateControlStates call, so on the
            // first refresh the auto box takes its state from the constructor.
            if (this.roiAutoSizeCheckBox.Enabled)
            {
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIX);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIY);
                enUniFeatureState widthState =
                    this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIWIDTH);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIHEIGHT);
                // Only the width status decides the auto size check box; the other three reads
                // are discarded.
                this.roiAutoSizeCheckBox.Checked = widthState == enUniFeatureState.Auto;
            }
        }

        if (this.scanEnabled)
        {
            // The results of these two reads are discarded; the values used below are read again.
            this.camera.GetCamera().GetFeatureValue(enUniFeature.HORIZONTALSCANNING);
            this.camera.GetCamera().GetFeatureValue(enUniFeature.VERTICALSCANNING);
            // The limits are set before the value, so the value is applied within the device range
            // and not the designer range of 0 to 100.
            this.hScanValue.SetMinimum((int)this.camera.GetCamera().GetFeatureMin(enUniFeature.HORIZONTALSCANNING));
            this.hScanValue.SetMaximum((int)this.camera.GetCamera().GetFeatureMax(enUniFeature.HORIZONTALSCANNING));
            this.hScanValue.SetValue((int)this.camera.GetCamera().GetFeatureValue(enUniFeature.HORIZONTALSCANNING));
            this.vScanValue.SetMinimum((int)this.camera.GetCamera().GetFeatureMin(enUniFeature.VERTICALSCANNING));
            this.vScanValue.SetMaximum((int)this.camera.GetCamera().GetFeatureMax(enUniFeature.VERTICALSCANNING));
            this.vScanValue.SetValue((int)this.camera.GetCamera().GetFeatureValue(enUniFeature.VERTICALSCANNING));
        }

        // Control states are derived from the check box values that were just loaded, while
        // inConversion is still set.
        this.updateControlStates();
        this.inConversion = false;
    }

    /// <summary>
    /// This method handles the ROI check boxes.
    /// </summary>
    /// <param name="sender">The check box which has been changed.</param>
    /// <param name="e">Argument for the event.</param>
    private void roiCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Device refreshes in OnStatusChanged change the check boxes too; returning here keeps
        // those changes off the camera.
        if (this.inConversion)
        {
            return;
        }

        // Both check boxes share this handler, so toggling auto size also runs the whole enable
        // path again.
        if (this.roiEnableCheckBox.Checked)
        {
            if (this.roiAutoSizeCheckBox.Checked)
            {
                // The auto or manual mode is set only on ROIWIDTH; OnStatusChanged reads the mode
                // back from the same feature.
                this.camera.GetCamera().SetFeatureStatus(enUniFeature.ROIWIDTH, enUniFeatureState.Auto);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIX);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIY);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIWIDTH);
                this.camera.GetCamera().GetFeatureStatus(enUniFeature.ROIHEIGHT);
            }
            else
            {
                this.camera.GetCamera().SetFeatureStatus(enUniFeature.ROIWIDTH, enUniFeatureState.Manual);
            }
            // In both modes the current crop rectangle is written to the camera after the mode
            // change.
            this.adaptROISize(this.imageDisplay.GetCropRect());
        }
        else
        {
            // Switching off changes only the status, so the stored ROI values stay on the device.
            this.camera.GetCamera().SetFeatureStatus(enUniFeature.ROIWIDTH, enUniFeatureState.Off);
        }

        // Re-enables or greys out the auto box, crop box and labels to match the new check box
        // states.
        this.updateControlStates();
    }

    /// <summary>
    /// This method handles setting of the ROI size.
    /// </summary>
    /// <param name="r">
    /// Desired region dimensions.
    /// </param>
    private void adaptROISize(Rectangle r)
    {
        // Writes nothing during a device refresh or when the ROI features are missing.
        if (!this.inConversion && this.roiEnabled)
        {
            // Example: a crop rectangle of (40, 40, 560, 400) writes ROIX 40, ROIY 40, ROIWIDTH
            // 560 and ROIHEIGHT 400, in that order.
            this.camera.GetCamera().SetFeatureValue(
                enUniFeature.ROIX, (uint)r.Left);
            this.camera.GetCamera().SetFeatureValue(
                enUniFeature.ROIY, (uint)r.Top);
            this.camera.GetCamera().SetFeatureValue(
                enUniFeature.ROIWIDTH, (uint)r.Width);
            this.camera.GetCamera().SetFeatureValue(
                enUniFeature.ROIHEIGHT, (uint)r.Height);
        }
    }

    /// <summary>
    /// This method handles a feature change due to an updated scan value.
    /// </summary>
    /// <param name="sender">Refererence to the object which has been changed.</param>
    /// <param name="e">Argument for the event.</param>
    private void cSIValueChange(object sender, EventArgs e)
    {
        // Returns during a device refresh, and also when the scan features are missing.
        if (this.inConversion || !this.scanEnabled)
        {
            return;
        }

        // Set here so that the corrective SetValue below does not run this handler again.
        this.inConversion = true;

        // Keeps horizontal at or below vertical. Example: with vertical 30, entering horizontal 45
        // resets horizontal to 30. With horizontal 20, entering vertical 10 resets vertical to 20.
        if (sender == this.hScanValue && this.hScanValue.GetValue() > this.vScanValue.GetValue())
        {
            this.hScanValue.SetValue(this.vScanValue.GetValue());
        }
        else if (sender == this.vScanValue && this.vScanValue.GetValue() < this.hScanValue.GetValue())
        {
            this.vScanValue.SetValue(this.hScanValue.GetValue());
        }

        // Both values are written after every change, whichever spinner raised the event.
        this.camera.GetCamera().SetFeatureValue(
            enUniFeature.HORIZONTALSCANNING, (uint)this.hScanValue.GetValue());
        this.camera.GetCamera().SetFeatureValue(
            enUniFeature.VERTICALSCANNING, (uint)this.vScanValue.GetValue());

        // Cleared only after both writes, so any change events raised by the writes are ignored.
        this.inConversion = false;
    }

    /// <summary>
    /// Reloads a scan value from the device.
    /// </summary>
    /// <param name = "sender">
    /// Push button that has been clicked.
    /// </param>
    /// <param name = "e">
    /// Additional arguments.
    /// </param>
    private void setFromReg(object sender, EventArgs e)
    {
        // Both buttons load the same SCANNINGDEFAULT value, each into its own spinner.
        if (sender == this.hScanButton)
        {
            this.hScanValue.SetValue((int)this.camera.GetCamera().GetFeatureValue(enUniFeature.SCANNINGDEFAULT));
            // Returning here makes sure only one spinner is reset for a single click.
            return;
        }

        if (sender == this.vScanButton)
        {
            this.vScanValue.SetValue((int)this.camera.GetCamera().GetFeatureValue(enUniFeature.SCANNINGDEFAULT));
        }
    }

    #endregion

    #region Windows generated code
    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; 
    /// otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Only the designer container is released here. The camera handlers of the base class are
        // removed by base.Dispose.
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// This method is created automatically by code generation.
    /// NOTE: The following procedure is required by the Windows Form Designer
    /// It can be modified using the Windows Form Designer.  
    /// Do not modify it using the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.labelImage = new System.Windows.Forms.Label();
        this.imageDisplay = new CropBox();
        this.roiPositionLabel = new System.Windows.Forms.Label();
        this.roiX = new UnsignedNumericUpDown();
        this.roiY = new UnsignedNumericUpDown();
        this.roiSizeLabel = new System.Windows.Forms.Label();
        this.roiWidth = new UnsignedNumericUpDown();
        this.roiHeight = new UnsignedNumericUpDown();
        this.roiPanel = new System.Windows.Forms.Panel();
        this.roiAutoSizeCheckBox = new System.Windows.Forms.CheckBox();
        this.roiEnableCheckBox = new System.Windows.Forms.CheckBox();
        this.labelScan = new System.Windows.Forms.Label();
        this.scanPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.hScanLabel = new System.Windows.Forms.Label();
        this.hScanValue = new UnsignedNumericUpDown();
        this.hScanButton = new System.Windows.Forms.Button();
        this.vScanLabel = new System.Windows.Forms.Label();
        this.vScanValue = new UnsignedNumericUpDown();
        this.vScanButton = new System.Windows.Forms.Button();
        System.Windows.Forms.TableLayoutPanel chartLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        System.Windows.Forms.FlowLayoutPanel roiLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        chartLayoutPanel.SuspendLayout();
        roiLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.roiX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiWidth)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiHeight)).BeginInit();
        this.roiPanel.SuspendLayout();
        this.scanPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hScanValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.vScanValue)).BeginInit();
        this.SuspendLayout();
        // 
        // chartLayoutPanel
        // 
        chartLayoutPanel.AutoSize = true;
        chartLayoutPanel.ColumnCount = 2;
        chartLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
        chartLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        chartLayoutPanel.Controls.Add(this.labelImage, 0, 0);
        chartLayoutPanel.Controls.Add(this.imageDisplay, 1, 1);
        chartLayoutPanel.Controls.Add(roiLayoutPanel, 1, 2);
        chartLayoutPanel.Controls.Add(this.roiPanel, 1, 0);
        chartLayoutPanel.Controls.Add(this.labelScan, 0, 4);
        chartLayoutPanel.Controls.Add(this.scanPanel, 1, 4);
        chartLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        chartLayoutPanel.Location = new System.Drawing.Point(3, 3);
        chartLayoutPanel.Name = "chartLayoutPanel";
        chartLayoutPanel.RowCount = 5;
        chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        chartLayoutPanel.Size = new System.Drawing.Size(478, 351);
        chartLayoutPanel.TabIndex = 3;
        // 
        // labelImage
        // 
        this.labelImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelImage.AutoSize = true;
        this.labelImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelImage.Location = new System.Drawing.Point(3, 151);
        this.labelImage.Name = "labelImage";
        chartLayoutPanel.SetRowSpan(this.labelImage, 3);
        this.labelImage.Size = new System.Drawing.Size(25, 13);
        this.labelImage.TabIndex = 2;
        this.labelImage.Text = "ROI";
        // 
        // imageDisplay
        // 
        this.imageDisplay.SetCropRect(new System.Drawing.Rectangle(40, 40, 560, 400));
        this.imageDisplay.SetHighlightColor(System.Drawing.SystemColors.Control);
        this.imageDisplay.SetOutlineColor(System.Drawing.Color.FromArgb(64, 64, 64));
        this.imageDisplay.SetCropFillColor(System.Drawing.Color.FromArgb(192, 255, 255, 255));
        this.imageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        this.imageDisplay.SetContentSize(new System.Drawing.Size(640, 480));
        this.imageDisplay.SetGridStep(new System.Drawing.Rectangle(1, 1, 1, 1));
        this.imageDisplay.Location = new System.Drawing.Point(106, 26);
        this.imageDisplay.MinimumSize = new System.Drawing.Size(40, 30);
        this.imageDisplay.SetPositionEditable(true);
        this.imageDisplay.Name = "imageDisplay";
        this.imageDisplay.Size = new System.Drawing.Size(369, 262);
        this.imageDisplay.SetSizeEditable(true);
        this.imageDisplay.TabIndex = 4;
        this.imageDisplay.Text = "Image Display";
        this.imageDisplay.AddRectChangedListener(new CropBox.RectangleChangedHandler(this.adaptROISize));
        // 
        // roiLayoutPanel
        // 
        roiLayoutPanel.AutoScroll = true;
        roiLayoutPanel.Controls.Add(this.roiPositionLabel);
        roiLayoutPanel.Controls.Add(this.roiX);
        roiLayoutPanel.Controls.Add(this.roiY);
        roiLayoutPanel.Controls.Add(this.roiSizeLabel);
        roiLayoutPanel.Controls.Add(this.roiWidth);
        roiLayoutPanel.Controls.Add(this.roiHeight);
        roiLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        roiLayoutPanel.Location = new System.Drawing.Point(103, 291);
        roiLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
        roiLayoutPanel.Name = "roiTablePanel";
        roiLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
        roiLayoutPanel.Size = new System.Drawing.Size(375, 24);
        roiLayoutPanel.TabIndex = 7;
        // 
        // roiPositionLabel
        // 
        this.roiPositionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiPositionLabel.AutoSize = true;
        this.roiPositionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.roiPositionLabel.Location = new System.Drawing.Point(6, 6);
        this.roiPositionLabel.Margin = new System.Windows.Forms.Padding(3);
        this.roiPositionLabel.Name = ResourceStrings.Lookup(-1422674213);
        this.roiPositionLabel.Size = new System.Drawing.Size(44, 13);
        this.roiPositionLabel.TabIndex = 8;
        this.roiPositionLabel.Text = ResourceStrings.Lookup(-1422674201);
        // 
        // roiX
        // 
        this.roiX.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiX.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.roiX.Location = new System.Drawing.Point(56, 3);
        this.roiX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.roiX.SetMaximum(new decimal(new int[] {
        100000,
        0,
        0,
        0}));
        this.roiX.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.roiX.Name = ResourceStrings.Lookup(-1422674185);
        this.roiX.Size = new System.Drawing.Size(57, 20);
        this.roiX.SetMultipleOf(1u);
        this.roiX.TabIndex = 2;
        this.roiX.SetValue(new decimal(new int[] {
        99999,
        0,
        0,
        0}));
        // 
        // roiY
        // 
        this.roiY.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiY.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.roiY.Location = new System.Drawing.Point(119, 3);
        this.roiY.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.roiY.SetMaximum(new decimal(new int[] {
        100000,
        0,
        0,
        0}));
        this.roiY.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.roiY.Name = ResourceStrings.Lookup(-1422674681);
        this.roiY.Size = new System.Drawing.Size(57, 20);
        this.roiY.SetMultipleOf(1u);
        this.roiY.TabIndex = 9;
        this.roiY.SetValue(new decimal(new int[] {
        99999,
        0,
        0,
        0}));
        // 
        // roiSizeLabel
        // 
        this.roiSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiSizeLabel.AutoSize = true;
        this.roiSizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.roiSizeLabel.Location = new System.Drawing.Point(209, 6);
        this.roiSizeLabel.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
        this.roiSizeLabel.Name = ResourceStrings.Lookup(-1422674665);
        this.roiSizeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.roiSizeLabel.Size = new System.Drawing.Size(30, 13);
        this.roiSizeLabel.TabIndex = 8;
        this.roiSizeLabel.Text = ResourceStrings.Lookup(-1422674649);
        // 
        // roiWidth
        // 
        this.roiWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiWidth.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.roiWidth.Location = new System.Drawing.Point(245, 3);
        this.roiWidth.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.roiWidth.SetMaximum(new decimal(new int[] {
        100000,
        0,
        0,
        0}));
        this.roiWidth.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.roiWidth.Name = ResourceStrings.Lookup(-1422674629);
        this.roiWidth.Size = new System.Drawing.Size(57, 20);
        this.roiWidth.SetMultipleOf(1u);
        this.roiWidth.TabIndex = 2;
        this.roiWidth.SetValue(new decimal(new int[] {
        99999,
        0,
        0,
        0}));
        // 
        // roiHeight
        // 
        this.roiHeight.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.roiHeight.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.roiHeight.Location = new System.Drawing.Point(308, 3);
        this.roiHeight.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.roiHeight.SetMaximum(new decimal(new int[] {
        100000,
        0,
        0,
        0}));
        this.roiHeight.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.roiHeight.Name = ResourceStrings.Lookup(-1422674614);
        this.roiHeight.Size = new System.Drawing.Size(57, 20);
        this.roiHeight.SetMultipleOf(1u);
        this.roiHeight.TabIndex = 9;
        this.roiHeight.SetValue(new decimal(new int[] {
        99999,
        0,
        0,
        0}));
        // 
        // roiPanel
        // 
        this.roiPanel.AutoSize = true;
        this.roiPanel.Controls.Add(this.roiAutoSizeCheckBox);
        this.roiPanel.Controls.Add(this.roiEnableCheckBox);
        this.roiPanel.Location = new System.Drawing.Point(103, 0);
        this.roiPanel.Margin = new System.Windows.Forms.Padding(0);
        this.roiPanel.Name = "roiWidthPanel";
        this.roiPanel.Size = new System.Drawing.Size(178, 23);
        this.roiPanel.TabIndex = 10;
        //
        // roiAutoSizeCheckBox
        //
        this.roiAutoSizeCheckBox.AutoSize = true;
        this.roiAutoSizeCheckBox.Location = new System.Drawing.Point(73, 3);
        this.roiAutoSizeCheckBox.Name = "roiAutoSizeCheckBox";
        this.roiAutoSizeCheckBox.Size = new System.Drawing.Size(102, 17);
        this.roiAutoSizeCheckBox.TabIndex = 9;
        this.roiAutoSizeCheckBox.Text = "Auto size";
        this.roiAutoSizeCheckBox.UseVisualStyleBackColor = true;
        this.roiAutoSizeCheckBox.CheckedChanged += new System.EventHandler(this.roiCheckBox_CheckedChanged);
        //
        // roiEnableCheckBox
        //
        this.roiEnableCheckBox.AutoSize = true;
        this.roiEnableCheckBox.Location = new System.Drawing.Point(0, 3);
        this.roiEnableCheckBox.Name = "roiCheckBox";
        this.roiEnableCheckBox.Size = new System.Drawing.Size(40, 17);
        this.roiEnableCheckBox.TabIndex = 9;
        this.roiEnableCheckBox.Text = "ON";
        this.roiEnableCheckBox.UseVisualStyleBackColor = true;
        this.roiEnableCheckBox.CheckedChanged += new System.EventHandler(this.roiCheckBox_CheckedChanged);
        // 
        // labelScan
        // 
        this.labelScan.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelScan.AutoSize = true;
        this.labelScan.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelScan.Location = new System.Drawing.Point(3, 326);
        this.labelScan.Margin = new System.Windows.Forms.Padding(3);
        this.labelScan.Name = "labelScan";
        this.labelScan.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.labelScan.Size = new System.Drawing.Size(97, 13);
        this.labelScan.TabIndex = 8;
        this.labelScan.Text = "Scan";
        //
        // scanPanel
        //
        this.scanPanel.Controls.Add(this.hScanLabel);
        this.scanPanel.Controls.Add(this.hScanValue);
        this.scanPanel.Controls.Add(this.hScanButton);
        this.scanPanel.Controls.Add(this.vScanLabel);
        this.scanPanel.Controls.Add(this.vScanValue);
        this.scanPanel.Controls.Add(this.vScanButton);
        this.scanPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.scanPanel.Location = new System.Drawing.Point(106, 318);
        this.scanPanel.Name = "scanPanel";
        this.scanPanel.Size = new System.Drawing.Size(369, 30);
        this.scanPanel.TabIndex = 11;
        //
        // hScanLabel
        //
        this.hScanLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.hScanLabel.AutoSize = true;
        this.hScanLabel.Location = new System.Drawing.Point(3, 8);
        this.hScanLabel.Margin = new System.Windows.Forms.Padding(3);
        this.hScanLabel.Name = "hScanLabel";
        this.hScanLabel.Size = new System.Drawing.Size(30, 13);
        this.hScanLabel.TabIndex = 1;
        this.hScanLabel.Text = "HV :";
        //
        // hScanValue
        //
        this.hScanValue.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.hScanValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.hScanValue.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.hScanValue.Location = new System.Drawing.Point(39, 4);
        this.hScanValue.SetMaximum(new decimal(new int[] {
        100,
        0,
        0,
        0}));
        this.hScanValue.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.hScanValue.Name = "hScanValue";
        this.hScanValue.Size = new System.Drawing.Size(71, 20);
        this.hScanValue.SetMultipleOf(1u);
        this.hScanValue.TabIndex = 0;
        this.hScanValue.SetValue(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.hScanValue.ValueChanged += new System.EventHandler(this.cSIValueChange);
        //
        // hScanButton
        //
        this.hScanButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.hScanButton.Location = new System.Drawing.Point(116, 3);
        this.hScanButton.Name = "hScanButton";
        this.hScanButton.Size = new System.Drawing.Size(59, 23);
        this.hScanButton.TabIndex = 2;
        this.hScanButton.Text = "Apply";
        this.hScanButton.UseVisualStyleBackColor = true;
        this.hScanButton.Click += new System.EventHandler(this.setFromReg);
        //
        // vScanLabel
        //
        this.vScanLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.vScanLabel.AutoSize = true;
        this.vScanLabel.Location = new System.Drawing.Point(203, 8);
        this.vScanLabel.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
        this.vScanLabel.Name = "vScanLabel";
        this.vScanLabel.Size = new System.Drawing.Size(20, 13);
        this.vScanLabel.TabIndex = 4;
        this.vScanLabel.Text = "V :";
        //
        // vScanValue
        //
        this.vScanValue.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.vScanValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.vScanValue.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.vScanValue.Location = new System.Drawing.Point(229, 4);
        this.vScanValue.SetMaximum(new decimal(new int[] {
        100,
        0,
        0,
        0}));
        this.vScanValue.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.vScanValue.Name = "vScanValue";
        this.vScanValue.Size = new System.Drawing.Size(71, 20);
        this.vScanValue.SetMultipleOf(1u);
        this.vScanValue.TabIndex = 3;
        this.vScanValue.SetValue(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.vScanValue.ValueChanged += new System.EventHandler(this.cSIValueChange);
        //
        // vScanButton
        //
        this.vScanButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.vScanButton.Location = new System.Drawing.Point(306, 3);
        this.vScanButton.Name = "vScanButton";
        this.vScanButton.Size = new System.Drawing.Size(59, 23);
        this.vScanButton.TabIndex = 5;
        this.vScanButton.Text = "Apply";
        this.vScanButton.UseVisualStyleBackColor = true;
        this.vScanButton.Click += new System.EventHandler(this.setFromReg);
        // 
        // RegionOfInterestForm
        // 
        this.ClientSize = new System.Drawing.Size(484, 357);
        this.Controls.Add(chartLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(484, 357);
        this.Name = "CSI";
        this.Padding = new System.Windows.Forms.Padding(3);
        this.Text = "Slate Information";
        this.Load += new System.EventHandler(this.RegionOfInterestForm_Load);
        chartLayoutPanel.ResumeLayout(false);
        chartLayoutPanel.PerformLayout();
        roiLayoutPanel.ResumeLayout(false);
        roiLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.roiX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.roiHeight)).EndInit();
        this.roiPanel.ResumeLayout(false);
        this.roiPanel.PerformLayout();
        this.scanPanel.ResumeLayout(false);
        this.scanPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hScanValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.vScanValue)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

}
