using System;
using System.Windows.Forms;
using System.Drawing;
using AlliedVisionTech.UniTransformNet;
using MiviRio;
using System.Text;
using System.IO;

public sealed partial class ImageProfileControl : UserControl, IImageProfileView
{
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_KEYUP = 0x0101;
    private const int WM_SYSKEYDOWN = 0x0104;
    private const int WM_SYSKEYUP = 0x0105;
    private const int VK_SHIFT = 0x10;
    private const int VK_CONTROL = 0x11;
    private const int VK_MENU = 0x12;

    private Histogram[] m_infos;
    private UniTransportFormatInfo m_format;
    private bool m_formatChanged;
    private BufferMode m_colorCode;
    private int m_bitdepth;
    private ModifierKeys m_modifierKeys;
    private bool m_streamActive;
    private float m_formatBytesSum;
    private float m_formatBytesCount;
    private SelectionPanel m_saveFileDialog;
    private PointF m_imageOffset = PointF.Empty;
    private SizeF m_imageSize = SizeF.Empty;
    private BufferMode m_oldColorCode = BufferMode.E_DBM_LCAAV;
    private SizeF m_oldCanvasSize = SizeF.Empty;
    private Timer m_timer = new Timer();
    private static readonly Size m_histogramTableCellSize = new Size(60, 21);

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageProfileControl"/> class.
    /// </summary>
    public ImageProfileControl()
    {
        InitializeComponent();
        m_saveFileDialog = new SelectionPanel();
        m_tableHistogram.Visible = false;
        m_imageCanvas.SetViewState(this);
        m_imageCanvasResize.SetView(this);
        m_imagePreview.SetView(this);
        m_timer.Enabled = false;
        m_timer.Interval = 250;
        m_timer.Tick += m_timer_Tick;
    }

    /// <summary>
    /// Gets the current image format info.
    /// </summary>
    /// <returns></returns>
    public UniTransportFormatInfo GetFormatInfo()
    {
        return m_format;
    }

    /// <summary>
    /// Sets the image format info.
    /// </summary>
    /// <param name="value">The value.</param>
    public void SetFormat(UniTransportFormatInfo value)
    {
        // Only a real change triggers a rebuild. The flag makes the next SetBuffer call reset
        // the view.
        if (!ImageHelper.AreFormatsEqual(m_format, value))
        {
            m_format = value;
            m_formatChanged = true;
            UpdateColorChannelControl();
        }
    }

    /// <summary>
    /// Gets the preview image transform.
    /// </summary>
    /// <returns>The preview image transform.</returns>
    public BufferMode GetColorMode()
    {
        return m_colorCode;
    }

    /// <summary>
    /// Sets the preview image transform.
    /// </summary>
    /// <param name="value">The preview image transform.</param>
    public void SetBufferMode(BufferMode value)
    {
        if (m_colorCode != value)
        {
            m_colorCode = value;
            UpdateColorChannelControl();
        }
    }

    /// <summary>
    /// Gets a value indicating whether the image viewer
    /// should process the available image data.
    /// </summary>
    /// <returns><c>true</c> if the image data should be processed;
    /// otherwise, <c>false</c>.</returns>
    public bool IsRunning()
    {
        return this.m_streamActive;
    }

    /// <summary>
    /// Sets a value indicating whether the image viewer
    /// should process the available image data.
    /// </summary>
    /// <param name="value"><c>true</c> if the image data should be processed;
    /// otherwise, <c>false</c>.</param>
    public void SetContinuous(bool value)
    {
        this.m_streamActive = value;
        // Starting the stream restarts the timer and clears the averages. Stopping it freezes the
        // range shrinking.
        if (m_streamActive)
        {
            ResetTimer();
        }
        else
        {
            m_timer.Enabled = false;
        }
        UpdateHistogramControls();
    }

    /// <summary>
    /// Shows the whole data range.
    /// </summary>
    public void ResetView()
    {
        // Origin is set before the view size so that SetViewSize clamps against a zero origin and
        // the whole range fits.
        PointF maxOffset = IdentityPoint(new PointF(MaxIndex(), CurrentIndex()));
        SetOrigin(IdentityPoint(new PointF(0.0f, 0.0f)));
        SetViewSize(new SizeF(maxOffset.X, maxOffset.Y));
    }

    /// <summary>
    /// Notifies the image viewer that new image data is available.
    /// </summary>
    /// <param name="imageBuffers">The image buffers.</param>
    /// <param name="bitdepth">the image data bitdepth.</param>
    public void SetBuffer(Histogram[] imageBuffers, uint bitdepth)
    {
        if (this.m_infos != imageBuffers)
        {
            this.m_infos = imageBuffers;
            UpdateHistogramTable();
        }
        if (HasSeries())
        {
            // Cache the color transform for when we create the image data set.
            if (ImageHelper.RequiresColorChannels(this.m_format.ColorCode, m_colorCode))
            {
                foreach (Histogram info in this.m_infos)
                {
                    CheckBox checkbox = GetColorCheckBox(info.GetColor());
                    info.SetVisible(checkbox.Checked);
                }
            }

            // The vertical range grows at once when stopped or when a larger value arrives. While
            // streaming, smaller values are only summed so the timer can shrink the range slowly.
            if (!this.m_streamActive || bitdepth > m_bitdepth)
            {
                SetBitDepthInternal((int)bitdepth);
                if (m_streamActive)
                {
                    ResetTimer();
                }
            }
            else
            {
                // These sums are only read by m_timer_Tick and are cleared by every ResetTimer
                // call.
                this.m_formatBytesSum += bitdepth;
                this.m_formatBytesCount += 1;
            }
            UpdateHistogramCells();
        }
        // This runs after the new bit depth is applied, so ResetView covers the current vertical
        // range. m_formatChanged is set by SetFormat and is consumed here on the next data
        // update.
        if (this.m_formatChanged || this.m_oldColorCode != m_colorCode)
        {
            this.m_oldColorCode = m_colorCode;
            ResetView();
            UpdateHistogramControls();
            m_formatChanged = false;
        }
        this.Refresh();
    }

    /// <summary>
    /// Updates the scroll bar positions after the view has been scrolled.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    private void OnImageViewerScroll(EventArgs e)
    {
        PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
        m_scrollBarHorizontal.Value = (int)GetOrigin().X;
        if (GetViewSize().Height > maxOffset.Y)
        {
            m_scrollBarVertical.Value = 0;
        }
        else
        {
            // The scroll bar runs top-down, but data Y grows upward, so the value is inverted. For
            // example, with a range of 1000, an origin Y of 100 and a view height of 300, the
            // value is 600. If the view is taller than the range, the value pins to 0.
            m_scrollBarVertical.Value = (int)(maxOffset.Y - GetOrigin().Y - GetViewSize().Height);
        }
        this.Invalidate(true);
    }

    /// <summary>
    /// Updates the scroll bars after the view has been resized.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    private void OnImageViewerResize(EventArgs e)
    {
        UpdateImageScrollBars();
        UpdateImageScrollBarSizeChange();
        OnImageViewerScroll(e);
        this.Invalidate(true);
    }

    /// <summary>
    /// Handles the SizeChanged event of the m_imageCanvas control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnImageCanvasSizeChanged(object sender, EventArgs e)
    {
        SizeF newCanvasSize = m_imageCanvas.ClientSize;
        // The first size event only records a size. After that, the view is scaled by the same
        // factor as the canvas so the zoom stays the same, and it is capped at the data range. For
        // example, a width of 256 on a 500-pixel canvas resized to 750 gives 384.
        if (!this.m_oldCanvasSize.IsEmpty && this.m_oldCanvasSize != newCanvasSize)
        {
            PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
            this.SetViewSize(new SizeF(
                Math.Min(maxOffset.X, this.GetViewSize().Width * newCanvasSize.Width / this.m_oldCanvasSize.Width),
                Math.Min(maxOffset.Y, this.GetViewSize().Height * newCanvasSize.Height / this.m_oldCanvasSize.Height)));
        }
        // The size is recorded even when nothing changed, so the next event scales from the latest
        // size.
        m_oldCanvasSize = newCanvasSize;
    }

    /// <summary>
    /// Handles the MouseLeave event of the m_imageCanvas control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnImageCanvasMouseLeave(object sender, EventArgs e)
    {
        m_imageCanvasResize.ClearMarker();
        m_imagePreview.ClearMarker();
    }

    /// <summary>
    /// Handles the Scroll event of the m_scrollBarVertical control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.ScrollEventArgs"/> instance containing the event data.</param>
    private void OnverticalScrollBarScroll(object sender, ScrollEventArgs e)
    {
        PointF offset = GetOrigin();
        // This is the inverse of the mapping in OnImageViewerScroll. A value of 600 with a height
        // of 300 and a range of 1000 gives an origin Y of 100, floored at 0.
        offset.Y = Math.Max(0, (int)(CurrentIndex() - (e.NewValue + GetViewSize().Height)));
        SetOrigin(offset);
    }

    /// <summary>
    /// Handles the CheckedChanged event of the CheckBox objects of all colors.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnchannelCheckBoxCheckedChanged(object sender, EventArgs e)
    {
        CheckBox checkbox = (CheckBox)sender;
        Color color = GetColor(checkbox);

        // Set the enabled of the buffer with the specitifc color.
        Histogram buffer = null;
        foreach (Histogram info in this.m_infos)
        {
            if (info.GetColor() == color)
            {
                buffer = info;
                break;
            }
        }

        if (buffer != null)
        {
            // Toggling a channel only repaints the plot; the statistics table is not recomputed.
            buffer.SetVisible(checkbox.Checked);
            m_imageCanvas.Invalidate();
        }
    }

    /// <summary>
    /// Handles the Click event of the buttonSave control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnbuttonSaveClick(object sender, EventArgs e)
    {
        // The dialog supplies the value delimiter and the line break used in the written text.
        if (HasSeries() && m_saveFileDialog.ShowModal(this) == DialogResult.OK)
        {
            string text = GetBuffersAsText(
                true, m_saveFileDialog.GetFirstValue(), m_saveFileDialog.GetSecondValue());
            try
            {
                File.WriteAllText(m_saveFileDialog.GetFileName(), text);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show("Error saving to file: " + ex.Message, "GARVIDEX UniCam - Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Handles the Click event of the 'Copy to Clipboard' Button objects.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnbuttonCopyClick(object sender, EventArgs e)
    {
        if (HasSeries())
        {
            string text = GetBuffersAsText(
                true, "\t", "\r\n");
            Clipboard.SetText(text);
        }
    }

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Control.MouseWheel"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // The wheel is handled at this level and routed to the plot or ruler under the cursor,
        // together with the modifier keys tracked in ProcessKeyPreview.
        Control control = GetScalingControlAt(e.Location);
        if (control == m_imageCanvas)
        {
            m_imageCanvas.Navigate(e.Delta, m_modifierKeys);
        }
        else if (control == m_imageCanvasResize)
        {
            m_imageCanvasResize.Navigate(e.Delta, m_modifierKeys);
        }
        else if (control == m_imagePreview)
        {
            m_imagePreview.Navigate(e.Delta, m_modifierKeys);
        }
    }

    /// <summary>
    /// Handles the Tick event of the m_timer control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_timer_Tick(object sender, EventArgs e)
    {
        // Every 250 ms, if the average incoming value is below 90% of the current range, the range
        // shrinks to 90%. For example, with a range of 1000 and an average of 800, the range
        // becomes 900. It shrinks by at most 10% per tick, so the plot does not jump.
        if (m_formatBytesCount > 0)
        {
            float average = m_formatBytesSum / m_formatBytesCount;
            if (average < CurrentIndex() * 0.9f)
            {
                SetBitDepthInternal((int)(CurrentIndex() * 0.9f));
            }
        }
        // The sums are cleared so each tick averages only the values from its own interval.
        ResetTimer();
    }

    /// <summary>
    /// Processes keyboard messages (overridden method).
    /// </summary>
    /// <param name="msg">The message object sent to this form.</param>
    /// <returns></returns>
    protected override bool ProcessKeyPreview(ref Message msg)
    {
        // Modifier state is tracked from key messages so wheel navigation can tell Shift, Control
        // and Alt apart. Alt arrives as WM_SYSKEYDOWN/WM_SYSKEYUP, so those messages are handled
        // too. Every message is still passed on to the base class.
        if ((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
        {
            IntPtr wParam = msg.WParam;
            int wParamValue = wParam.ToInt32();

            switch (wParamValue)
            {
                case VK_SHIFT:
                    m_modifierKeys |= global::ModifierKeys.Shift;
                    break;
                case VK_CONTROL:
                    m_modifierKeys |= global::ModifierKeys.Control;
                    break;
                case VK_MENU:
                    m_modifierKeys |= global::ModifierKeys.Alt;
                    break;
            }
        }
        else if ((msg.Msg == WM_KEYUP) || (msg.Msg == WM_SYSKEYUP))
        {
            IntPtr wParam = msg.WParam;
            int wParamValue = wParam.ToInt32();
            switch (wParamValue)
            {
                case VK_SHIFT:
                    m_modifierKeys &= ~global::ModifierKeys.Shift;
                    break;
                case VK_CONTROL:
                    m_modifierKeys &= ~global::ModifierKeys.Control;
                    break;
                case VK_MENU:
                    m_modifierKeys &= ~global::ModifierKeys.Alt;
                    break;
            }
        }

        return base.ProcessKeyPreview(ref msg);
    }

    /// <summary>
    /// Gets the control at display point <paramref name="pt"/>
    /// </summary>
    /// <param name="pt">A value of type <see cref="T:System.Drawing.Point"/> containing the coordinates at which to determine if a child control is currently displayed.</param>
    /// <returns>Returns a <see cref="T:System.Windows.Forms.Control"/> if a control is currently at the specified point.</returns>
    private Control GetScalingControlAt(Point pt)
    {
        Point realpt = pt;
        Control child = GetChildAtPoint(pt);
        // GetChildAtPoint only looks at direct children. The loop descends through nested panels,
        // shifting the point into each child's coordinates until a non-panel control, or nothing,
        // is found.
        while (child != null && child is Panel)
        {
            realpt.X -= child.Location.X; realpt.Y -= child.Location.Y;
            child = child.GetChildAtPoint(realpt);
        }
        return child;
    }

    /// <summary>
    /// Updates the scroll bar ranges.
    /// </summary>
    private void UpdateImageScrollBars()
    {
        PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
        if (m_scrollBarHorizontal.Maximum != (int)maxOffset.X)
        {
            m_scrollBarHorizontal.Maximum = (int)maxOffset.X;
        }
        if (m_scrollBarVertical.Maximum != (int)maxOffset.Y)
        {
            m_scrollBarVertical.Maximum = (int)maxOffset.Y;
        }
    }

    /// <summary>
    /// Updates the scroll bar step sizes.
    /// </summary>
    private void UpdateImageScrollBarSizeChange()
    {
        // A page is one view width or height, and a small step is 1/20 of it, never below 1. For
        // example, a view of 300 gives steps of 300 and 15.
        m_scrollBarHorizontal.LargeChange = Math.Max(1, (int)this.GetViewSize().Width);
        m_scrollBarVertical.LargeChange = Math.Max(1, (int)this.GetViewSize().Height);
        m_scrollBarHorizontal.SmallChange = Math.Max(1,
            (int)Math.Round(m_scrollBarHorizontal.LargeChange / 20.0));
        m_scrollBarVertical.SmallChange = Math.Max(1,
            (int)Math.Round(m_scrollBarVertical.LargeChange / 20.0));
    }

    /// <summary>
    /// Updates the color channel control.
    /// </summary>
    private void UpdateColorChannelControl()
    {
        bool colorChannels = this.m_format != null
                            && ImageHelper.RequiresColorChannels(this.m_format.ColorCode, m_colorCode);
        bool grayChannel = this.m_format != null
                            && ImageHelper.IsRgba8(this.m_format.ColorCode);
        m_checkBoxMonochrome.Visible = colorChannels;
        m_checkBoxColorGreen.Visible = colorChannels;
        m_checkBoxColorBlue.Visible = colorChannels;

        m_checkboxBayer.Visible = grayChannel;

        m_labelChannel.Visible = colorChannels || grayChannel;
        m_panelColors.Visible = colorChannels || grayChannel;
    }

    /// <summary>
    /// Updates the histogram table.
    /// </summary>
    private void UpdateHistogramTable()
    {
        m_tableHistogram.SuspendLayout();
        // The table is made visible so its handle exists before rows are rebuilt. Its final
        // visibility follows the Statistics checkbox below.
        m_tableHistogram.Visible = true; // force the handle to be created
        // Row 0 holds the column headers and is kept. Every other row is removed and rebuilt for
        // the current series.
        for (int row = 1; row < m_tableHistogram.RowCount; row++) // no need to remove the first row
        {
            for (int column = 0; column < m_tableHistogram.ColumnCount; column++)
            {
                Control control = m_tableHistogram.GetControlFromPosition(column, row);
                if (control != null)
                    m_tableHistogram.Controls.Remove(control);
            }
        }
        m_tableHistogram.RowCount = 1;
        while (m_tableHistogram.RowStyles.Count > 1)
        {
            m_tableHistogram.RowStyles.RemoveAt(m_tableHistogram.RowStyles.Count-1);
        }

        // One row per histogram, under its label: UpdateHistogramCells finds each row by that text.
        if (this.m_infos != null)
            foreach (Histogram info in this.m_infos)
                AddRowHistogramTable(info.GetLabel());

        m_tableHistogram.Visible = m_checkBoxShowStats.Checked;
        m_tableHistogram.ResumeLayout(false);
        m_tableHistogram.PerformLayout();
    }

    /// <summary>
    /// Adds a row to the histogram table.
    /// </summary>
    private void AddRowHistogramTable(string text)
    {
        m_tableHistogram.RowCount += 1;
        int row = m_tableHistogram.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        Label label = new Label();
        label = new Label();
        label.Anchor = AnchorStyles.None;
        label.Margin = new Padding(3);
        label.Size = m_histogramTableCellSize;
        label.Text = text;
        label.TextAlign = ContentAlignment.MiddleLeft;
        m_tableHistogram.Controls.Add(label, 0, row);

        m_tableHistogram.Controls.Add(CreateTableHistoramLabel(), 1, row);
        m_tableHistogram.Controls.Add(CreateTableHistoramLabel(), 2, row);
        m_tableHistogram.Controls.Add(CreateTableHistoramLabel(), 3, row);
        m_tableHistogram.Controls.Add(CreateTableHistoramLabel(), 4, row);
    }

    /// <summary>
    /// Creates a label for a histogram table cell.
    /// </summary>
    /// <returns></returns>
    private Label CreateTableHistoramLabel()
    {
        Label label = new Label();
        label.Anchor = AnchorStyles.None;
        label.BorderStyle = BorderStyle.Fixed3D;
        label.Margin = new Padding(3);
        label.Size = m_histogramTableCellSize;
        label.Text = string.Empty;
        label.TextAlign = ContentAlignment.MiddleRight;
        return label;
    }

    /// <summary>
    /// Updates the histogram cells.
    /// </summary>
    private void UpdateHistogramCells()
    {
        if (m_tableHistogram.Visible && HasSeries())
        {
            foreach (Histogram buffer in m_infos)
            {
                double total = 0;

                // This computes the sum over populated bins of the squared distance to the mean,
                // weighted by the bin count. Dividing by the sample count gives the population
                // variance.
                for (uint i = buffer.GetMinValue(); i <= buffer.GetMaxValue(); i++)
                    total += Math.Pow(i - buffer.GetMean(), 2) * buffer.GetBin(i);

                // Square root of the variance (standard deviation)
                double dev = Math.Sqrt(total / buffer.GetSampleCount());

                for (int rowNr = 1; rowNr < m_tableHistogram.RowCount; rowNr++)
                {
                    Control label = m_tableHistogram.GetControlFromPosition(0, rowNr);
                    // Rows are matched by text: UpdateHistogramTable wrote each histogram's label
                    // into its row.
                    if (label.Text == buffer.GetLabel())
                    {
                        Control other = m_tableHistogram.GetControlFromPosition(1, rowNr);
                        other.Text = string.Format("{0}   ", buffer.GetMinValue());
                        other = m_tableHistogram.GetControlFromPosition(2, rowNr);
                        other.Text = buffer.GetMean().ToString("f2");
                        other = m_tableHistogram.GetControlFromPosition(3, rowNr);
                        other.Text = dev.ToString("f2");
                        other = m_tableHistogram.GetControlFromPosition(4, rowNr);
                        other.Text = string.Format("{0}   ", buffer.GetMaxValue());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets the buffers as text.
    /// </summary>
    /// <param name="columns">if set to <see langword="true"/> the first row contains the column names.</param>
    /// <param name="delimiter">The delimiter (to seperate values).</param>
    /// <param name="newLine">The string representing a new line.</param>
    /// <returns></returns>
    private string GetBuffersAsText(bool columns, string delimiter, string newLine)
    {
        StringBuilder b = new StringBuilder();
        if (columns)
        {
            b.Append("X");
            for (int i = 0; i < m_infos.Length; i++)
            {
                if (m_infos[i].IsVisible())
                {
                    b.Append(delimiter);
                    b.Append(m_infos[i].GetLabel());
                }
            }
        }
        // The number of output rows is taken from the first histogram. Only visible histograms add
        // a column, to the header and to each row.
        for (uint x = 0; x < m_infos[0].GetBinCount(); x++)
        {
            // A line break is written before every row except the first line of the text, which
            // may be the header or the first data row.
            if (b.Length > 0)
            {
                b.Append(newLine);
            }
            b.Append(x);
            foreach (Histogram info in m_infos)
            {
                if (info.IsVisible())
                {
                    uint value = info.GetBin(x);
                    b.Append(delimiter);
                    b.Append(value);
                }
            }
        }
        return b.ToString();
    }

    /// <summary>
    /// Resets the timer.
    /// </summary>
    private void ResetTimer()
    {
        // Turning the timer off and on again restarts the interval, so the next tick is a full 250
        // ms away.
        m_timer.Enabled = false;
        m_timer.Enabled = true;
        m_formatBytesSum = 0;
        m_formatBytesCount = 0;
    }

    /// <summary>
    /// Gets the color for the check box.
    /// </summary>
    /// <param name="checkbox">The check box.</param>
    /// <returns></returns>
    private Color GetColor(CheckBox checkbox)
    {
        // This mapping must stay the exact inverse of GetColorCheckBox. Note that the monochrome
        // checkbox stands for red, and the Bayer checkbox stands for light gray.
        if (checkbox == m_checkBoxMonochrome)
            return Color.Red;
        if (checkbox == m_checkBoxColorGreen)
            return Color.Green;
        if (checkbox == m_checkBoxColorBlue)
            return Color.Blue;
        if (checkbox == m_checkboxBayer)
            return Color.LightGray;
        throw new InvalidOperationException("Unsupported checkbox: " + checkbox);
    }

    /// <summary>
    /// Gets the check box for the color.
    /// </summary>
    /// <param name="color">The color.</param>
    /// <returns></returns>
    private CheckBox GetColorCheckBox(Color color)
    {
        if (color == Color.Red)
            return m_checkBoxMonochrome;
        if (color == Color.Green)
            return m_checkBoxColorGreen;
        if (color == Color.Blue)
            return m_checkBoxColorBlue;
        if (color == Color.LightGray)
            return m_checkboxBayer;
        throw new InvalidOperationException("Unsupported color: " + color);
    }

    /// <summary>
    /// Updates the enabled state of the controls.
    /// </summary>
    private void UpdateHistogramControls()
    {
        m_panelColors.Enabled = HasSeries();
        m_panelStats.Enabled = HasSeries();
        // Save and copy are allowed only while the stream is stopped, so the exported data does
        // not change underneath them.
        m_buttonSave.Enabled = HasSeries() && !m_streamActive;
        m_buttonCopy.Enabled = m_buttonSave.Enabled;
    }

    public int MaxIndex()
    {
        if (HasSeries())
        {
            // The horizontal range ends at the last bin index. For example, 1024 bins give a
            // maximum of 1023.
            return (int)this.m_infos[0].GetBinCount() - 1;
        }
        return 0;
    }

    public int CurrentIndex()
    {
        if (HasSeries())
        {
            // The vertical data range is the stored bit depth value, not a bin count.
            return m_bitdepth;
        }
        return 0;
    }

    private void SetBitDepthInternal(int value)
    {
        // The current view is kept across a range change. Size and offset are cleared first so
        // that the setters do not return early on equal values, and so they clamp again against
        // the new range. Size is set before the origin, so the origin is clamped with the final
        // size.
        if (m_bitdepth != value)
        {
            RectangleF region;
            if (HasSeries())
            {
                region = new RectangleF(GetOrigin(), GetViewSize());
            }
            else
            {
                region = RectangleF.Empty;
            }
            m_bitdepth = value;
            if (!region.IsEmpty)
            {
                this.m_imageSize = SizeF.Empty;
                this.m_imageOffset = PointF.Empty;
                this.SetViewSize(region.Size);
                this.SetOrigin(region.Location);
            }
            // The preview only grows here and is never shrunk, so the vertical ruler keeps room
            // for the widest label seen.
            var size = m_imagePreview.GetPreferredSize(Size.Empty);
            m_imagePreview.Size = new Size(
                Math.Max(m_imagePreview.Size.Width, size.Width),
                Math.Max(m_imagePreview.Size.Height, size.Height));
        }
    }

    public PointF GetOrigin()
    {
        return m_imageOffset;
    }

    public void SetOrigin(PointF value)
    {
        if (this.m_imageOffset != value)
        {
            this.m_imageOffset = value;
            // Negative values are clamped first and the upper bound second. When the view is
            // larger than the range, the upper clamp decides the result.
            if (this.m_imageOffset.X < 0)
            {
                this.m_imageOffset.X = 0.0f;
            }
            if (this.m_imageOffset.Y < 0)
            {
                this.m_imageOffset.Y = 0.0f;
            }

            PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());

            if (this.m_imageOffset.X + GetViewSize().Width > maxOffset.X)
            {
                this.m_imageOffset.X = maxOffset.X - GetViewSize().Width;
            }
            if (this.m_imageOffset.Y + GetViewSize().Height > maxOffset.Y)
            {
                this.m_imageOffset.Y = maxOffset.Y - GetViewSize().Height;
            }

            this.OnImageViewerScroll(EventArgs.Empty);
        }
        this.Invalidate(true);

    }

    public SizeF GetViewSize()
    {
        return m_imageSize;
    }

    public void SetViewSize(SizeF value)
    {
        if (m_imageSize != value)
        {
            this.m_imageSize = value;
            PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
            PointF imageOffset = GetOrigin();

            // The view may not extend past the range from the current origin. For example, an
            // origin of 900 with a range of 1023 limits the width to 123.
            if (imageOffset.X + this.m_imageSize.Width > maxOffset.X)
            {
                this.m_imageSize.Width = maxOffset.X - GetOrigin().X;
            }
            {
                PointF imageOffset1 = GetOrigin();
                if (imageOffset1.Y + this.m_imageSize.Height > maxOffset.Y)
                {
                    this.m_imageSize.Height = maxOffset.Y - GetOrigin().Y;
                }

                this.OnImageViewerResize(EventArgs.Empty);
            }
        }
        this.Invalidate(true);
    }

    public float GetZoomX()
    {
        if (this.DesignMode)
            return 1.0f;
        // Zoom is undefined for an empty view, so this throws. The designer gets 1 so that
        // design-time painting works.
        if (GetViewSize().Width == 0.0f)
            throw new InvalidOperationException("Cannot compute image zoom with empty image width.");
        return MaxIndex() / GetViewSize().Width;
    }

    public void SetZoomX(float value)
    {
        if (value <= 0)
        {
            throw new ArgumentException("Value needs to be > 0.");
        }
        var screen = SystemInformation.VirtualScreen;
        // Zoom is clamped between 1, where the whole range is visible, and five times the virtual
        // screen size. For example, with a range of 1023, a zoom of 4 gives a view width of
        // 255.75.
        value = Math.Min(screen.Width * 5, value);
        value = Math.Max(1.0f, value);
        PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
        this.m_imageSize.Width = maxOffset.X / value;
        if (GetOrigin().X + this.m_imageSize.Width > MaxIndex())
        {
            PointF imageOffset = GetOrigin();
            imageOffset.X = maxOffset.X - this.m_imageSize.Width;
            SetOrigin(imageOffset);
        }
        OnImageViewerResize(EventArgs.Empty);
    }

    public float GetZoomY()
    {
        if (this.DesignMode)
            return 1.0f;
        if (GetViewSize().Height == 0.0f)
            throw new InvalidOperationException("Cannot compute image zoom with empty image width.");
        return CurrentIndex() / GetViewSize().Height;
    }

    public void SetZoomY(float value)
    {
        if (value <= 0)
        {
            throw new ArgumentException("Value needs to be > 0.");
        }
        var screen = SystemInformation.VirtualScreen;
        value = Math.Min(screen.Height * 5, value);
        value = Math.Max(1.0f, value);
        PointF maxOffset = new PointF(MaxIndex(), CurrentIndex());
        this.m_imageSize.Height = maxOffset.Y / value;
        if (GetOrigin().Y + this.m_imageSize.Height > maxOffset.Y)
        {
            PointF imageOffset = GetOrigin();
            imageOffset.Y = maxOffset.Y - this.m_imageSize.Height;
            SetOrigin(imageOffset);
        }
        OnImageViewerResize(EventArgs.Empty);
    }

    public bool HasSeries()
    {
        // A series counts only when the first histogram has bins, because the ranges and the
        // export are all based on m_infos[0].
        return this.m_infos != null && this.m_infos.Length > 0
            && this.m_infos[0].GetBinCount() != 0;
    }

    public Histogram[] GetSeries()
    {
        return this.m_infos;
    }

    public PointF DataToCanvasPoint(PointF point, SizeF imageSize)
    {
        PointF p = new PointF();
        PointF ip = new PointF();
        PointF cp = new PointF();

        // Compute the offset into the image view (pixels).
        p.X = point.X - this.GetOrigin().X;
        p.Y = point.Y - this.GetOrigin().Y;

        // This scales view units to canvas pixels. For example, a view width of 256 on a 512-pixel
        // canvas with origin 0 maps data X 10 to pixel 20.
        ip.X = (imageSize.Width / GetViewSize().Width) * p.X;
        ip.Y = (imageSize.Height / GetViewSize().Height) * p.Y;

        // Flip the image vertically because Win GDI has +y pointing down.
        cp.X = ip.X;
        // This flips the Y axis. With a canvas height of 200, data Y at the origin lands on pixel
        // row 199.
        cp.Y = imageSize.Height - 1.0f - ip.Y;

        return cp;
    }

    public PointF CanvasToDataPoint(PointF point, SizeF imageSize)
    {
        PointF cp = new PointF();
        PointF ip = new PointF();
        PointF p = new PointF();

        // Flip the image vertically because Win GDI has +y pointing down.
        cp.X = point.X;
        // This undoes the flip and scaling of DataToCanvasPoint in reverse order, so the two
        // methods remain inverses.
        cp.Y = imageSize.Height - 1.0f - point.Y;

        ip.X = cp.X / (imageSize.Width / GetViewSize().Width);
        ip.Y = cp.Y / (imageSize.Height / GetViewSize().Height);

        // Compute the offset into the image view (pixels).
        p.X = ip.X + GetOrigin().X;
        p.Y = ip.Y + GetOrigin().Y;

        return p;
    }

    public string ToPlainString(float value)
    {
        return value.ToString();
    }

    public string ToFormattedString(float value)
    {
        return value.ToString("p");
    }

    public PointF IdentityPoint(PointF mousePosition)
    {
        return mousePosition;
    }
}
