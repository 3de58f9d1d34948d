using System;
using System.Windows.Forms;
using System.Drawing;
using AlliedVisionTech.UniTransformNet;

partial class ImageProfileControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel m_formLayout;
    private PlotPanel m_imageCanvas;
    private RulerControl m_imageCanvasResize;
    private System.Windows.Forms.HScrollBar m_scrollBarHorizontal;
    private System.Windows.Forms.VScrollBar m_scrollBarVertical;
    private RulerControl2 m_imagePreview;
    private System.Windows.Forms.FlowLayoutPanel m_tablePanelChannel;
    private System.Windows.Forms.ToolTip m_toolTip;
    private System.Windows.Forms.TableLayoutPanel m_tableHistogram;
    private System.Windows.Forms.Label m_labelStat;
    private System.Windows.Forms.Label m_labelmy;
    private System.Windows.Forms.Label m_labelDeviation;
    private System.Windows.Forms.Label m_labelMinimum;
    private System.Windows.Forms.Label m_labelMaximum;
    private System.Windows.Forms.Label m_labelMonochromeMy;
    private System.Windows.Forms.Label m_labelRedMy;
    private System.Windows.Forms.Label m_labelGreenMy;
    private System.Windows.Forms.Label m_labelBlueMy;
    private System.Windows.Forms.FlowLayoutPanel m_panelChannels;
    private System.Windows.Forms.Button m_buttonCopy;
    private System.Windows.Forms.Panel m_panelColors;
    private System.Windows.Forms.CheckBox m_checkBoxMonochrome;
    private System.Windows.Forms.CheckBox m_checkBoxColorGreen;
    private System.Windows.Forms.Label m_labelChannel;
    private System.Windows.Forms.CheckBox m_checkBoxColorBlue;
    private System.Windows.Forms.CheckBox m_checkboxBayer;
    private System.Windows.Forms.Button m_buttonSave;
    private System.Windows.Forms.Panel m_panelStats;
    private System.Windows.Forms.CheckBox m_checkBoxShowStats;

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><see langword="true"/> to release
    /// both managed and unmanaged resources;
    /// <see langword="false"/> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.m_formLayout = new System.Windows.Forms.TableLayoutPanel();
        this.m_imageCanvasResize = new RulerControl();
        this.m_imageCanvas = new PlotPanel();
        this.m_scrollBarHorizontal = new System.Windows.Forms.HScrollBar();
        this.m_panelChannels = new System.Windows.Forms.FlowLayoutPanel();
        this.m_panelColors = new System.Windows.Forms.Panel();
        this.m_checkBoxMonochrome = new System.Windows.Forms.CheckBox();
        this.m_checkBoxColorGreen = new System.Windows.Forms.CheckBox();
        this.m_labelChannel = new System.Windows.Forms.Label();
        this.m_checkBoxColorBlue = new System.Windows.Forms.CheckBox();
        this.m_checkboxBayer = new System.Windows.Forms.CheckBox();
        this.m_panelStats = new System.Windows.Forms.Panel();
        this.m_checkBoxShowStats = new System.Windows.Forms.CheckBox();
        this.m_buttonSave = new System.Windows.Forms.Button();
        this.m_buttonCopy = new System.Windows.Forms.Button();
        this.m_tableHistogram = new System.Windows.Forms.TableLayoutPanel();
        this.m_labelStat = new System.Windows.Forms.Label();
        this.m_labelmy = new System.Windows.Forms.Label();
        this.m_labelDeviation = new System.Windows.Forms.Label();
        this.m_labelMinimum = new System.Windows.Forms.Label();
        this.m_labelMaximum = new System.Windows.Forms.Label();
        this.m_labelMonochromeMy = new System.Windows.Forms.Label();
        this.m_labelRedMy = new System.Windows.Forms.Label();
        this.m_labelGreenMy = new System.Windows.Forms.Label();
        this.m_labelBlueMy = new System.Windows.Forms.Label();
        this.m_imagePreview = new RulerControl2();
        this.m_tablePanelChannel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_scrollBarVertical = new System.Windows.Forms.VScrollBar();
        this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.m_formLayout.SuspendLayout();
        this.m_panelChannels.SuspendLayout();
        this.m_panelColors.SuspendLayout();
        this.m_panelStats.SuspendLayout();
        this.m_tableHistogram.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_formLayout
        // 
        this.m_formLayout.ColumnCount = 3;
        this.m_formLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.m_formLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.m_formLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.m_formLayout.Controls.Add(this.m_imageCanvasResize, 2, 3);
        this.m_formLayout.Controls.Add(this.m_imageCanvas, 2, 1);
        this.m_formLayout.Controls.Add(this.m_scrollBarHorizontal, 2, 2);
        this.m_formLayout.Controls.Add(this.m_panelChannels, 0, 0);
        this.m_formLayout.Controls.Add(this.m_tableHistogram, 0, 4);
        this.m_formLayout.Controls.Add(this.m_imagePreview, 0, 1);
        this.m_formLayout.Controls.Add(this.m_tablePanelChannel, 0, 2);
        this.m_formLayout.Controls.Add(this.m_scrollBarVertical, 1, 1);
        this.m_formLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_formLayout.Location = new System.Drawing.Point(0, 0);
        this.m_formLayout.Name = "m_tableLayouPannel";
        this.m_formLayout.RowCount = 5;
        this.m_formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.m_formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.m_formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_formLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_formLayout.Size = new System.Drawing.Size(364, 399);
        this.m_formLayout.TabIndex = 2;
        // 
        // m_imageCanvasResize
        // 
        this.m_imageCanvasResize.SetView(null);
        this.m_imageCanvasResize.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_imageCanvasResize.Location = new System.Drawing.Point(71, 270);
        this.m_imageCanvasResize.Name = "m_imageCanvasResize";
        this.m_imageCanvasResize.Size = new System.Drawing.Size(290, 34);
        this.m_imageCanvasResize.TabIndex = 1;
        this.m_imageCanvasResize.Text = "m_imageCanvasResize";
        // 
        // m_imageCanvas
        // 
        this.m_imageCanvas.Cursor = System.Windows.Forms.Cursors.Cross;
        this.m_imageCanvas.SetViewState(null);
        this.m_imageCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_imageCanvas.Location = new System.Drawing.Point(71, 72);
        this.m_imageCanvas.Name = "m_imageCanvas";
        this.m_imageCanvas.Size = new System.Drawing.Size(290, 172);
        this.m_imageCanvas.TabIndex = 0;
        this.m_imageCanvas.Text = "m_imageCanvas";
        this.m_imageCanvas.MouseLeave += new System.EventHandler(this.OnImageCanvasMouseLeave);
        this.m_imageCanvas.MouseMove += (object sender, MouseEventArgs e) =>
        {
            PointF p = this.CanvasToDataPoint(e.Location, this.m_imageCanvas.ClientSize);
            this.m_imageCanvasResize.SetMarker(p.X);
            this.m_imagePreview.SetMarker(p.Y);
            if (p.X < this.MaxIndex())
            {
                uint x = (uint)Math.Round(p.X);
                var value = new System.Text.StringBuilder();

                value.AppendLine("Index: " + x);
                foreach (Histogram info in this.m_infos)
                {
                    if (info.IsVisible())
                    {
                        PointF zp = this.IdentityPoint(new PointF(x, info.GetBin(x)));
                        value.AppendLine(info.GetLabel() + " Value: " + zp.Y);
                    }
                }
                var newStr = value.ToString();
                if (newStr != this.m_toolTip.GetToolTip(this.m_imageCanvas))
                {
                    this.m_toolTip.SetToolTip(this.m_imageCanvas, newStr);
                }
            }
        };
        this.m_imageCanvas.SizeChanged += new System.EventHandler(this.OnImageCanvasSizeChanged);
        // 
        // m_scrollBarHorizontal
        // 
        this.m_scrollBarHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_scrollBarHorizontal.Location = new System.Drawing.Point(68, 247);
        this.m_scrollBarHorizontal.Name = "m_scrollBarHorizontal";
        this.m_scrollBarHorizontal.Size = new System.Drawing.Size(296, 20);
        this.m_scrollBarHorizontal.TabIndex = 2;
        this.m_scrollBarHorizontal.Scroll += (object sender, ScrollEventArgs e) =>
        {
            PointF offset = this.GetOrigin();
            offset.X = e.NewValue;
            SetOrigin(offset);
        };
        // 
        // m_panelChannels
        // 
        this.m_panelChannels.AutoSize = true;
        this.m_formLayout.SetColumnSpan(this.m_panelChannels, 3);
        this.m_panelChannels.Controls.Add(this.m_panelColors);
        this.m_panelChannels.Controls.Add(this.m_panelStats);
        this.m_panelChannels.Controls.Add(this.m_buttonSave);
        this.m_panelChannels.Controls.Add(this.m_buttonCopy);
        this.m_panelChannels.Location = new System.Drawing.Point(3, 3);
        this.m_panelChannels.Name = "m_panelChannels";
        this.m_panelChannels.Size = new System.Drawing.Size(287, 63);
        this.m_panelChannels.TabIndex = 8;
        // 
        // m_panelColors
        // 
        this.m_panelColors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
        this.m_panelColors.AutoSize = true;
        this.m_panelColors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.m_panelColors.Controls.Add(this.m_checkBoxMonochrome);
        this.m_panelColors.Controls.Add(this.m_checkBoxColorGreen);
        this.m_panelColors.Controls.Add(this.m_labelChannel);
        this.m_panelColors.Controls.Add(this.m_checkBoxColorBlue);
        this.m_panelColors.Controls.Add(this.m_checkboxBayer);
        this.m_panelColors.Location = new System.Drawing.Point(3, 3);
        this.m_panelColors.Name = "m_panelStats";
        this.m_panelColors.Size = new System.Drawing.Size(281, 25);
        this.m_panelColors.TabIndex = 0;
        // 
        // m_checkBoxMonochrome
        // 
        this.m_checkBoxMonochrome.AutoSize = true;
        this.m_checkBoxMonochrome.Checked = true;
        this.m_checkBoxMonochrome.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkBoxMonochrome.Location = new System.Drawing.Point(53, 3);
        this.m_checkBoxMonochrome.Name = "m_checkBoxMonochrome";
        this.m_checkBoxMonochrome.Size = new System.Drawing.Size(46, 17);
        this.m_checkBoxMonochrome.TabIndex = 0;
        this.m_checkBoxMonochrome.Text = "Red";
        this.m_checkBoxMonochrome.UseVisualStyleBackColor = true;
        this.m_checkBoxMonochrome.CheckedChanged += new System.EventHandler(this.OnchannelCheckBoxCheckedChanged);
        // 
        // m_checkBoxColorGreen
        // 
        this.m_checkBoxColorGreen.AutoSize = true;
        this.m_checkBoxColorGreen.Checked = true;
        this.m_checkBoxColorGreen.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkBoxColorGreen.Location = new System.Drawing.Point(105, 3);
        this.m_checkBoxColorGreen.Name = "m_checkBoxColorGreen";
        this.m_checkBoxColorGreen.Size = new System.Drawing.Size(55, 17);
        this.m_checkBoxColorGreen.TabIndex = 0;
        this.m_checkBoxColorGreen.Text = "Green";
        this.m_checkBoxColorGreen.UseVisualStyleBackColor = true;
        this.m_checkBoxColorGreen.CheckedChanged += new System.EventHandler(this.OnchannelCheckBoxCheckedChanged);
        // 
        // m_labelChannel
        // 
        this.m_labelChannel.AutoSize = true;
        this.m_labelChannel.Location = new System.Drawing.Point(3, 4);
        this.m_labelChannel.Margin = new System.Windows.Forms.Padding(3, 0, 23, 0);
        this.m_labelChannel.Name = "m_labelChannel";
        this.m_labelChannel.Size = new System.Drawing.Size(36, 13);
        this.m_labelChannel.TabIndex = 6;
        this.m_labelChannel.Text = "Color:";
        // 
        // m_checkBoxColorBlue
        // 
        this.m_checkBoxColorBlue.AutoSize = true;
        this.m_checkBoxColorBlue.Checked = true;
        this.m_checkBoxColorBlue.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkBoxColorBlue.Location = new System.Drawing.Point(160, 3);
        this.m_checkBoxColorBlue.Name = "m_checkBoxColorBlue";
        this.m_checkBoxColorBlue.Size = new System.Drawing.Size(47, 17);
        this.m_checkBoxColorBlue.TabIndex = 0;
        this.m_checkBoxColorBlue.Text = "Blue";
        this.m_checkBoxColorBlue.UseVisualStyleBackColor = true;
        this.m_checkBoxColorBlue.CheckedChanged += new System.EventHandler(this.OnchannelCheckBoxCheckedChanged);
        // 
        // m_checkboxBayer
        // 
        this.m_checkboxBayer.AutoSize = true;
        this.m_checkboxBayer.Checked = true;
        this.m_checkboxBayer.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkboxBayer.Location = new System.Drawing.Point(223, 3);
        this.m_checkboxBayer.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
        this.m_checkboxBayer.Name = "m_checkboxBayer";
        this.m_checkboxBayer.Size = new System.Drawing.Size(53, 17);
        this.m_checkboxBayer.TabIndex = 0;
        this.m_checkboxBayer.Text = "Gray";
        this.m_checkboxBayer.UseVisualStyleBackColor = true;
        this.m_checkboxBayer.CheckedChanged += new System.EventHandler(this.OnchannelCheckBoxCheckedChanged);
        // 
        // m_panelStats
        // 
        this.m_panelStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
        this.m_panelStats.AutoSize = true;
        this.m_panelStats.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.m_panelStats.Controls.Add(this.m_checkBoxShowStats);
        this.m_panelStats.Location = new System.Drawing.Point(3, 34);
        this.m_panelStats.Name = "m_panelStats";
        this.m_panelStats.Size = new System.Drawing.Size(82, 26);
        this.m_panelStats.TabIndex = 4;
        // 
        // m_checkBoxShowStats
        // 
        this.m_checkBoxShowStats.AutoSize = true;
        this.m_checkBoxShowStats.Location = new System.Drawing.Point(9, 4);
        this.m_checkBoxShowStats.Name = "m_checkBoxShowStats";
        this.m_checkBoxShowStats.Size = new System.Drawing.Size(68, 17);
        this.m_checkBoxShowStats.TabIndex = 3;
        this.m_checkBoxShowStats.Text = "Statistics";
        this.m_checkBoxShowStats.UseVisualStyleBackColor = true;
        this.m_checkBoxShowStats.CheckedChanged += (sender, args) =>
        {
            this.m_tableHistogram.Visible = this.m_checkBoxShowStats.Checked;
            this.UpdateHistogramCells();
            this.PerformLayout();
        };
        // 
        // m_buttonSave
        // 
        this.m_buttonSave.AutoSize = true;
        this.m_buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_buttonSave.Image = ImageResources.GetSecondBitmap();
        this.m_buttonSave.Location = new System.Drawing.Point(91, 34);
        this.m_buttonSave.Name = "m_buttonSave";
        this.m_buttonSave.Size = new System.Drawing.Size(22, 22);
        this.m_buttonSave.TabIndex = 1;
        this.m_buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.m_toolTip.SetToolTip(this.m_buttonSave, "Save image data to disk");
        this.m_buttonSave.UseVisualStyleBackColor = true;
        this.m_buttonSave.Click += new System.EventHandler(this.OnbuttonSaveClick);
        // 
        // m_buttonCopy
        // 
        this.m_buttonCopy.AutoSize = true;
        this.m_buttonCopy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_buttonCopy.Image = ImageResources.GetFirstBitmap();
        this.m_buttonCopy.Location = new System.Drawing.Point(119, 34);
        this.m_buttonCopy.Name = "m_buttonCopy";
        this.m_buttonCopy.Size = new System.Drawing.Size(22, 22);
        this.m_buttonCopy.TabIndex = 2;
        this.m_buttonCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.m_toolTip.SetToolTip(this.m_buttonCopy, "Copy image data to clipboard");
        this.m_buttonCopy.UseVisualStyleBackColor = true;
        this.m_buttonCopy.Click += new System.EventHandler(this.OnbuttonCopyClick);
        // 
        // m_tableHistogram
        // 
        this.m_tableHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
        this.m_tableHistogram.AutoSize = true;
        this.m_tableHistogram.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
        this.m_tableHistogram.ColumnCount = 5;
        this.m_formLayout.SetColumnSpan(this.m_tableHistogram, 3);
        this.m_tableHistogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.m_tableHistogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.m_tableHistogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.m_tableHistogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.m_tableHistogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
        this.m_tableHistogram.Controls.Add(this.m_labelStat, 0, 1);
        this.m_tableHistogram.Controls.Add(this.m_labelmy, 1, 0);
        this.m_tableHistogram.Controls.Add(this.m_labelDeviation, 2, 0);
        this.m_tableHistogram.Controls.Add(this.m_labelMinimum, 3, 0);
        this.m_tableHistogram.Controls.Add(this.m_labelMaximum, 4, 0);
        this.m_tableHistogram.Controls.Add(this.m_labelMonochromeMy, 1, 1);
        this.m_tableHistogram.Controls.Add(this.m_labelRedMy, 2, 1);
        this.m_tableHistogram.Controls.Add(this.m_labelGreenMy, 3, 1);
        this.m_tableHistogram.Controls.Add(this.m_labelBlueMy, 4, 1);
        this.m_tableHistogram.Location = new System.Drawing.Point(6, 322);
        this.m_tableHistogram.Margin = new System.Windows.Forms.Padding(6, 15, 3, 15);
        this.m_tableHistogram.Name = "m_tableHistogram";
        this.m_tableHistogram.RowCount = 2;
        this.m_tableHistogram.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_tableHistogram.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_tableHistogram.Size = new System.Drawing.Size(348, 62);
        this.m_tableHistogram.TabIndex = 9;
        // 
        // m_labelStat
        // 
        this.m_labelStat.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelStat.AutoSize = true;
        this.m_labelStat.Location = new System.Drawing.Point(4, 41);
        this.m_labelStat.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelStat.Name = "m_labelStat";
        this.m_labelStat.Size = new System.Drawing.Size(34, 13);
        this.m_labelStat.TabIndex = 0;
        this.m_labelStat.Text = "Media";
        // 
        // m_labelmy
        // 
        this.m_labelmy.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelmy.AutoSize = true;
        this.m_labelmy.Location = new System.Drawing.Point(53, 10);
        this.m_labelmy.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelmy.Name = "m_labelmy";
        this.m_labelmy.Size = new System.Drawing.Size(48, 13);
        this.m_labelmy.TabIndex = 0;
        this.m_labelmy.Text = "Minimum";
        this.m_labelmy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // m_labelDeviation
        // 
        this.m_labelDeviation.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelDeviation.AutoSize = true;
        this.m_labelDeviation.Location = new System.Drawing.Point(124, 10);
        this.m_labelDeviation.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelDeviation.Name = "m_labelDeviation";
        this.m_labelDeviation.Size = new System.Drawing.Size(47, 13);
        this.m_labelDeviation.TabIndex = 0;
        this.m_labelDeviation.Text = "Average";
        this.m_labelDeviation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // m_labelMinimum
        // 
        this.m_labelMinimum.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelMinimum.AutoSize = true;
        this.m_labelMinimum.Location = new System.Drawing.Point(193, 10);
        this.m_labelMinimum.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelMinimum.Name = "m_labelMinimum";
        this.m_labelMinimum.Size = new System.Drawing.Size(51, 13);
        this.m_labelMinimum.TabIndex = 0;
        this.m_labelMinimum.Text = "Deviation";
        this.m_labelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // m_labelMaximum
        // 
        this.m_labelMaximum.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelMaximum.AutoSize = true;
        this.m_labelMaximum.Location = new System.Drawing.Point(276, 4);
        this.m_labelMaximum.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelMaximum.Name = "m_labelMaximum";
        this.m_labelMaximum.Size = new System.Drawing.Size(50, 26);
        this.m_labelMaximum.TabIndex = 0;
        this.m_labelMaximum.Text = "Maximum";
        this.m_labelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // m_labelMonochromeMy
        // 
        this.m_labelMonochromeMy.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelMonochromeMy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.m_labelMonochromeMy.Location = new System.Drawing.Point(47, 37);
        this.m_labelMonochromeMy.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelMonochromeMy.Name = "m_labelMonochromeMy";
        this.m_labelMonochromeMy.Padding = new System.Windows.Forms.Padding(3);
        this.m_labelMonochromeMy.Size = new System.Drawing.Size(60, 21);
        this.m_labelMonochromeMy.TabIndex = 0;
        this.m_labelMonochromeMy.Text = "--";
        this.m_labelMonochromeMy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // m_labelRedMy
        // 
        this.m_labelRedMy.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelRedMy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.m_labelRedMy.Location = new System.Drawing.Point(118, 37);
        this.m_labelRedMy.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelRedMy.Name = "m_labelRedMy";
        this.m_labelRedMy.Padding = new System.Windows.Forms.Padding(3);
        this.m_labelRedMy.Size = new System.Drawing.Size(60, 21);
        this.m_labelRedMy.TabIndex = 0;
        this.m_labelRedMy.Text = "--";
        this.m_labelRedMy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // m_labelGreenMy
        // 
        this.m_labelGreenMy.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelGreenMy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.m_labelGreenMy.Location = new System.Drawing.Point(189, 37);
        this.m_labelGreenMy.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelGreenMy.Name = "m_labelGreenMy";
        this.m_labelGreenMy.Padding = new System.Windows.Forms.Padding(3);
        this.m_labelGreenMy.Size = new System.Drawing.Size(60, 21);
        this.m_labelGreenMy.TabIndex = 0;
        this.m_labelGreenMy.Text = "--";
        this.m_labelGreenMy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // m_labelBlueMy
        // 
        this.m_labelBlueMy.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.m_labelBlueMy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.m_labelBlueMy.Location = new System.Drawing.Point(271, 37);
        this.m_labelBlueMy.Margin = new System.Windows.Forms.Padding(3);
        this.m_labelBlueMy.Name = "m_labelBlueMy";
        this.m_labelBlueMy.Padding = new System.Windows.Forms.Padding(3);
        this.m_labelBlueMy.Size = new System.Drawing.Size(60, 21);
        this.m_labelBlueMy.TabIndex = 0;
        this.m_labelBlueMy.Text = "--";
        this.m_labelBlueMy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // m_tablePanelChannel
        // 
        this.m_tablePanelChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
        this.m_tablePanelChannel.AutoSize = true;
        this.m_formLayout.SetColumnSpan(this.m_tablePanelChannel, 2);
        this.m_tablePanelChannel.Location = new System.Drawing.Point(3, 257);
        this.m_tablePanelChannel.Name = "m_tablePanelChannel";
        this.m_tablePanelChannel.Size = new System.Drawing.Size(0, 0);
        this.m_tablePanelChannel.TabIndex = 5;
        // 
        // m_scrollBarVertical
        // 
        this.m_scrollBarVertical.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_scrollBarVertical.Location = new System.Drawing.Point(48, 69);
        this.m_scrollBarVertical.Name = "m_scrollBarVertical";
        this.m_scrollBarVertical.Size = new System.Drawing.Size(20, 178);
        this.m_scrollBarVertical.TabIndex = 3;
        this.m_scrollBarVertical.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnverticalScrollBarScroll);
        // 
        // m_imagePreview
        // 
        this.m_imagePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
        this.m_imagePreview.SetView(null);
        this.m_imagePreview.Location = new System.Drawing.Point(3, 72);
        this.m_imagePreview.Name = "m_imagePreview";
        this.m_imagePreview.Size = new System.Drawing.Size(42, 172);
        this.m_imagePreview.TabIndex = 4;
        this.m_imagePreview.Text = "m_imagePreview";
        // 
        // ImageProfileControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_formLayout);
        this.MinimumSize = new System.Drawing.Size(362, 399);
        this.Name = "ImageViewer";
        this.Size = new System.Drawing.Size(364, 399);
        this.m_formLayout.ResumeLayout(false);
        this.m_formLayout.PerformLayout();
        this.m_panelChannels.ResumeLayout(false);
        this.m_panelChannels.PerformLayout();
        this.m_panelColors.ResumeLayout(false);
        this.m_panelColors.PerformLayout();
        this.m_panelStats.ResumeLayout(false);
        this.m_panelStats.PerformLayout();
        this.m_tableHistogram.ResumeLayout(false);
        this.m_tableHistogram.PerformLayout();
        this.ResumeLayout(false);
    }
}
