/*
 * Builds a settings panel that shows and edits a camera's trigger setup, which input pin acts as
 * shutter, the grab line count, and the mode, polarity and state of each output pin. The
 * constructor fills the lists, tidies the trigger and input-pin setup on the camera, and adds one
 * grid row per output pin. It then calls OnStatusChanged to load current values before it attaches
 * the trigger handlers. Each handler writes a user change straight to the camera, then calls
 * RefreshControls or updateIoDgvio to read values back into the controls. The updatingControls and
 * updatingData flags stop these programmatic updates from being written back.
 */
using System;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using System.Diagnostics;

/// <summary>
/// Form that lets the user configure the trigger mode, the trigger polarity and the
/// input pin used as trigger input, as well as the mode, polarity and state of the
/// camera's output pins.
/// </summary>
internal sealed class PinSettingsForm : StatusFormBase
{
    /// <summary>
    /// Trigger mode numbers this form can show. triggerListBox indices 1, 2 and 3 map to these
    /// three values in waShutter_SelectedIndexChanged and back again in RefreshControls; index 0
    /// means the trigger is inactive.
    /// </summary>
    private const uint ContinuousMode = 0u;
    private const uint SingleFrameMode = 1u;
    private const uint SingleLineMode = 15u;

    /// <summary>
    /// At most one input pin is kept in ShutterInputMode; a pin that loses that role is set to
    /// DigitalInputMode.
    /// </summary>
    private const enInputMode DigitalInputMode = (enInputMode)0;
    private const enInputMode ShutterInputMode = (enInputMode)2;

    /// <summary>
    /// Only pins in DirectOutputMode show a state and can be toggled. UnknownOutputMode is left out
    /// of the mode column and appears as an empty cell.
    /// </summary>
    private const enOutputMode DirectOutputMode = (enOutputMode)1;
    private const enOutputMode UnknownOutputMode = (enOutputMode)255;

    /// <summary>
    /// Set by RefreshControls while it assigns selections, so the trigger handlers skip writing to
    /// the camera.
    /// </summary>
    private bool updatingControls;
    /// <summary>
    /// Set by OnStatusChanged while it fills the grid from the camera; ioCell_SelectedIndexChanged
    /// then only refreshes the display.
    /// </summary>
    private bool updatingData;

    private System.ComponentModel.IContainer components;
    private ComboBox triggerListBox;
    private TableLayoutPanel tableLayoutPanel;
    private Label triggerModeLabel;
    private Label ioLineLabel;
    private ComboBox triggerIoLineComboBox;
    private ComboBox triggerInvertListBox;
    private Label invertLabel;
    private Label lineCountLabel;
    private UnsignedNumericUpDown lineCountUpDown;
    private Label ioLabel;
    private DataGridView ioDgvio;
    private DataGridViewTextBoxColumn PinCol;
    private DataGridViewComboBoxColumn OutSelectCol;
    private DataGridViewComboBoxColumn OutPolarCol;
    private DataGridViewTextBoxColumn StateCol;
    private CustomButtonColumn ToggleCol;

    internal PinSettingsForm(CameraBase cameraBase) : base(cameraBase)
    {
        InitializeComponent();

        triggerListBox.Items.AddRange(new object[] {
            ResourceStrings.DecodeString(-1422680935),
            ResourceStrings.DecodeString(-1422680914),
            ResourceStrings.DecodeString(-1422680898),
            ResourceStrings.DecodeString(-1422680887)});

        // Adds one entry per input pin, labelled from 1, so combo index i is InputPin index i.
        for (uint pin = 0u; pin < camera.GetCamera().InputPin.Count; pin++)
        {
            triggerIoLineComboBox.Items.Add(ResourceStrings.DecodeString(-1422680871) + (pin + 1u));
        }

        TriggerCtrlInfo trigInfo = camera.GetTriggerInfo();
        if (trigInfo != null)
        {
            // A trigger mode the list has no entry for is switched off on the camera, so the
            // trigger list always has a matching selection.
            if (trigInfo.Active && trigInfo.Mode != ContinuousMode && trigInfo.Mode != SingleFrameMode && trigInfo.Mode != SingleLineMode)
            {
                trigInfo.Active = false;
                camera.SetTriggerInfo(trigInfo);
            }

            // only one INPUT PIN may act as SHUTTER PIN
            mShutterPinIndex = int.MaxValue;
            // mShutterPinIndex starts at int.MaxValue, so the first shutter-mode pin found is kept
            // and every later one is set back to digital. For example, with pins 1 and 3 in
            // shutter mode, pin 1 stays the shutter pin. Every shutter-mode pin, kept or not, has
            // Polarity cleared.
            for (int i = 0; i < camera.GetCamera().InputPin.Count; i++)
            {
                InputCtrlInfo iInfo = camera.GetCamera().InputPin[i];
                if (iInfo.InputMode == ShutterInputMode)
                {
                    if (mShutterPinIndex >= camera.GetCamera().InputPin.Count)
                        mShutterPinIndex = i;
                    else
                        iInfo.InputMode = DigitalInputMode;
                    iInfo.Polarity = false;
                    // The changed entry is assigned back to the same index, as with every pin edit
                    // in this form.
                    camera.GetCamera().InputPin[i] = iInfo;
                }
            }

            // If no pin was in shutter mode, pin 0 takes the role, so mShutterPinIndex ends as a
            // real pin index whenever any input pin exists.
            if (mShutterPinIndex >= camera.GetCamera().InputPin.Count && camera.GetCamera().InputPin.Count > 0)
            {
                mShutterPinIndex = 0;
                InputCtrlInfo iInfo = camera.GetCamera().InputPin[mShutterPinIndex];
                iInfo.InputMode = ShutterInputMode;
                camera.GetCamera().InputPin[mShutterPinIndex] = iInfo;
            }
        }

        // Mode items are the enum names, so Enum.Parse in ioCell_SelectedIndexChanged can turn a
        // chosen item back into its value.
        foreach (enOutputMode mode in Enum.GetValues(typeof(enOutputMode)))
        {
            if (mode != UnknownOutputMode)
                OutSelectCol.Items.Add(mode.ToString());
        }

        // The second string stands for Polarity true, as the comparisons in
        // ioCell_SelectedIndexChanged and OnStatusChanged show.
        OutPolarCol.Items.Add(ResourceStrings.DecodeString(-1422680852));
        OutPolarCol.Items.Add(ResourceStrings.DecodeString(-1422680857));

        // With no output pins the grid and its label are disabled. Otherwise grid row index equals
        // OutputPin index, and every grid handler relies on this.
        if (camera.GetCamera().OutputPin.Count == 0)
        {
            ioDgvio.Enabled = false;
            ioLabel.Enabled = ioDgvio.Enabled;
        }
        else
        {
            for (uint pin = 0u; pin < camera.GetCamera().OutputPin.Count; pin++)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(ioDgvio);
                // Columns are added in this order in InitializeComponent, so each column's
                // DisplayIndex is also its cell index in the row.
                row.Cells[PinCol.DisplayIndex].Value = pin + 1u;
                row.Cells[ToggleCol.DisplayIndex].Value = ResourceStrings.DecodeString(-1422680839);
                ioDgvio.Rows.Add(row);
            }
        }

        // Loads values before the trigger handlers below are attached, so selections set during
        // the load cannot reach the camera through them.
        OnStatusChanged(StatusChangeReason.Initial);

        triggerListBox.SelectedIndexChanged += new EventHandler(waShutter_SelectedIndexChanged);
        triggerInvertListBox.SelectedIndexChanged += new EventHandler(waInvert_SelectedIndexChanged);
        triggerIoLineComboBox.SelectedIndexChanged += new EventHandler(ioLine_SelectedIndexChanged);
    }

    #region Trigger configuration methods

    /// <summary>
    /// Index of the input pin currently in shutter mode; it equals triggerIoLineComboBox's index.
    /// </summary>
    private int mShutterPinIndex;

    /// <summary>
    /// Index 0 clears Active but keeps the stored Mode; indices 1 to 3 set Active and the matching
    /// mode. RefreshControls then rebuilds the invert list, whose labels depend on the mode.
    /// </summary>
    private void waShutter_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!updatingControls && Enabled == true)
        {
            TriggerCtrlInfo trigInfo = camera.GetTriggerInfo();

            switch (triggerListBox.SelectedIndex)
            {
                case 0: trigInfo.Active = false; break;
                case 1: trigInfo.Active = true; trigInfo.Mode = ContinuousMode; break;
                case 2: trigInfo.Active = true; trigInfo.Mode = SingleFrameMode; break;
                case 3: trigInfo.Active = true; trigInfo.Mode = SingleLineMode; break;
            }
            camera.SetTriggerInfo(trigInfo);

            RefreshControls();
        }
    }

    /// <summary>
    /// Index 0 means not inverted; any other index means inverted.
    /// </summary>
    private void waInvert_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!updatingControls && Enabled == true)
        {
            TriggerCtrlInfo trigInfo = camera.GetTriggerInfo();
            trigInfo.Invert = !(triggerInvertListBox.SelectedIndex == 0);
            camera.SetTriggerInfo(trigInfo);

            RefreshControls();
        }
    }

    /// <summary>
    /// The previous pin is set back to digital before the new one is set to shutter, so the role is
    /// never held by two pins.
    /// </summary>
    private void ioLine_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!updatingControls && Enabled == true)
        {
            // deconfigure the INPUT PIN prevously selected
            InputCtrlInfo iInfo = camera.GetCamera().InputPin[mShutterPinIndex];
            iInfo.InputMode = DigitalInputMode;
            camera.GetCamera().InputPin[mShutterPinIndex] = iInfo;

            mShutterPinIndex = triggerIoLineComboBox.SelectedIndex;

            // configure the INPUT PIN selected to be the SHUTTER PIN
            iInfo = camera.GetCamera().InputPin[mShutterPinIndex];
            iInfo.InputMode = ShutterInputMode;
            camera.GetCamera().InputPin[mShutterPinIndex] = iInfo;

            RefreshControls();
        }
    }
    #endregion

    #region IO Configuration methods

    /// <summary>
    /// Entering a mode or polarity cell starts editing and opens the drop-down, so a single click
    /// is enough to choose a value.
    /// </summary>
    private void ioDgvio_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            if ((e.ColumnIndex == OutSelectCol.DisplayIndex) ||
                (e.ColumnIndex == OutPolarCol.DisplayIndex))
            {
                ioDgvio.BeginEdit(false);

                if ((ioDgvio.EditingControl != null) &&
                    (ioDgvio.EditingControl is ComboBox))
                {
                    ComboBox cb = (ComboBox)ioDgvio.EditingControl;
                    cb.DroppedDown = true;
                }
            }
        }
    }

    /// <summary>
    /// Data errors from the grid are only written to trace output. Handling this event keeps the
    /// grid from showing its default error dialog.
    /// </summary>
    private void ioDgvio_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Trace.WriteLine("DVGIO_DataError Event" );
        Trace.Indent();

        Trace.WriteLine("Row " + e.RowIndex + " Column " + e.ColumnIndex);
        Trace.WriteLine("Context: " + e.Context.ToString());
        Trace.WriteLine("Ex Handler, described as:");
        Trace.WriteLine(e.Exception.ToString());
        Trace.WriteLine(e.Exception.StackTrace.ToString());

        Trace.Unindent();
    }

    /// <summary>
    /// The toggle acts only for direct-mode pins. Other modes keep their state, matching the
    /// disabled button drawn by updateIoDgvio.
    /// </summary>
    private void ioDgvio_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.ColumnIndex == ToggleCol.DisplayIndex)
        {
            OutputCtrlInfo oInfo = camera.GetCamera().OutputPin[e.RowIndex];
            if (oInfo.OutputMode == DirectOutputMode)
            {
                oInfo.State = !oInfo.State;
                camera.GetCamera().OutputPin[e.RowIndex] = oInfo;
                updateIoDgvio(e.RowIndex);
            }
        }
    }

    /// <summary>
    /// The grid reuses its editing combo boxes, so the handler is removed before it is added. This
    /// leaves exactly one subscription per control.
    /// </summary>
    private void ioDgvio_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        int colIndex = ioDgvio.CurrentCell.ColumnIndex;

        if (colIndex == OutSelectCol.DisplayIndex || colIndex == OutPolarCol.DisplayIndex)
        {
            ComboBox cb = (ComboBox)e.Control;
            cb.SelectedIndexChanged -= new EventHandler(ioCell_SelectedIndexChanged);
            cb.SelectedIndexChanged += new EventHandler(ioCell_SelectedIndexChanged);
        }
    }

    /// <summary>
    /// Works on the current cell's row, whose index is the OutputPin index.
    /// </summary>
    private void ioCell_SelectedIndexChanged(object sender, EventArgs e)
    {
        ComboBox cb = (ComboBox)sender;


        int rowIndex = ioDgvio.CurrentCell.RowIndex;
        int colIndex = ioDgvio.CurrentCell.ColumnIndex;

        if (colIndex == OutSelectCol.DisplayIndex)
        {
            string modeString = (string)cb.SelectedItem;
            DataGridViewRow row = ioDgvio.Rows[rowIndex];

            OutputCtrlInfo oInfo = camera.GetCamera().OutputPin[rowIndex];
            // Parsing the item text works because the items are the enum names added in the
            // constructor.
            oInfo.OutputMode = (enOutputMode)Enum.Parse(typeof(enOutputMode), modeString);

            // During OnStatusChanged the value already came from the camera, so nothing is written
            // back.
            if (!updatingData)
            {
                try
                {
                    camera.GetCamera().OutputPin[rowIndex] = oInfo;
                    // The cell Tag records the list index of the last mode the camera accepted, so
                    // a failed change can return to it.
                    row.Cells[OutSelectCol.DisplayIndex].Tag = cb.SelectedIndex;
                }
                catch (UniControlException ex)
                {
                    Trace.WriteLine("Failed to set Output Mode");
                    Trace.Indent();
                    Trace.WriteLine(ex.ToString());
                    Trace.Unindent();

                    MessageBox.Show("Output Mode not supported by Framegrabber", "ERROR",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // A Tag of -1 means the pin's mode had no list entry, so there is no earlier
                    // choice to restore. Instead, modes are tried in list order, and the first one
                    // the camera accepts is selected and stored in the Tag.
                    int modeIndex = (int)row.Cells[OutSelectCol.DisplayIndex].Tag;
                    if (modeIndex == -1)
                    {
                        int i;
                        for (i = 0; i < OutSelectCol.Items.Count; i++)
                        {
                            string newModeString = (string)OutSelectCol.Items[i];
                            oInfo.OutputMode = (enOutputMode)Enum.Parse(typeof(enOutputMode), newModeString);

                            try
                            {
                                camera.GetCamera().OutputPin[rowIndex] = oInfo;
                                break;
                            }
                            catch (UniControlException) { }
                        }

                        cb.SelectedIndex = i;
                        row.Cells[OutSelectCol.DisplayIndex].Tag = i;
                    }
                    else
                    {
                        // Setting SelectedIndex raises this handler again, which writes the
                        // restored mode back to the camera.
                        cb.SelectedIndex = modeIndex;
                    }

                }
            }

            // update display (state/button enable/disable)
            updateIoDgvio(rowIndex);
        }
        else if (colIndex == OutPolarCol.DisplayIndex)
        {
            string polarString = (string)cb.SelectedItem;
            DataGridViewRow row = ioDgvio.Rows[rowIndex];

            // Converts the text to a bool using the same string that OnStatusChanged uses for
            // true.
            bool polarBool = (polarString == ResourceStrings.DecodeString(-1422680857)) ? true : false;

            OutputCtrlInfo oInfo = camera.GetCamera().OutputPin[rowIndex];

            // When the user changes polarity, State is flipped along with it. While loading, the
            // handler only compares the values and writes nothing.
            if (oInfo.Polarity != polarBool)
            {
                oInfo.Polarity = polarBool;
                if (!updatingData)
                    oInfo.State = !oInfo.State;
            }

            if (!updatingData)
                camera.GetCamera().OutputPin[rowIndex] = oInfo;

            updateIoDgvio(rowIndex);
        }

    }

    /// <summary>
    /// The toggle cell is cast to DisableableButtonCell, the cell type this column must supply.
    /// Direct mode shows the state text and enables the button; any other mode clears the text and
    /// disables it.
    /// </summary>
    private void updateIoDgvio(int rowIndex)
    {
        DataGridViewRow row = ioDgvio.Rows[rowIndex];
        OutputCtrlInfo oInfo = camera.GetCamera().OutputPin[rowIndex];

        if (oInfo.OutputMode == DirectOutputMode)
        {
            row.Cells[StateCol.DisplayIndex].Value = oInfo.State ? ResourceStrings.DecodeString(-1422683627) : ResourceStrings.DecodeString(-1422683644);
            DisableableButtonCell buttonCell = (DisableableButtonCell)row.Cells[ToggleCol.DisplayIndex];
            buttonCell.SetButtonEnabled(true);
            return;
        }

        row.Cells[StateCol.DisplayIndex].Value = string.Empty;
        DisableableButtonCell disabledCell = (DisableableButtonCell)row.Cells[ToggleCol.DisplayIndex];
        disabledCell.SetButtonEnabled(false);
    }
    #endregion

    /// <summary>
    /// The spinner's range, 2 to 65535 set in InitializeComponent, bounds the value sent to the
    /// grab settings.
    /// </summary>
    private void lineCountUpDown_ValueChanged(object sender, EventArgs e)
    {
        camera.GetGrabSettings().SetLineCount((uint)lineCountUpDown.GetValue());
    }

    /// <summary>
    /// Starting or stopping acquisition changes whether the form is enabled, so the controls are
    /// refreshed.
    /// </summary>
    protected override void OnCameraStateChanged(CaptureMode mode)
    {
        base.OnCameraStateChanged(mode);
        RefreshControls();
    }

    /// <summary>
    /// Reloads all values from the camera. The grid is expected to have one row per OutputPin
    /// entry, as the constructor built it.
    /// </summary>
    protected override void OnStatusChanged(StatusChangeReason reason)
    {
        base.OnStatusChanged(reason);

        lineCountUpDown.SetValue(camera.GetGrabSettings().GetLineCount());

        // Stays set through the cell updates and RefreshControls, so the grid handlers treat these
        // changes as display only.
        updatingData = true;
        for (int rowIndex = 0; rowIndex < camera.GetCamera().OutputPin.Count; rowIndex++)
        {
            OutputCtrlInfo oInfo = camera.GetCamera().OutputPin[rowIndex];
            DataGridViewRow row = ioDgvio.Rows[rowIndex];

            if (oInfo.OutputMode == UnknownOutputMode)
                row.Cells[OutSelectCol.DisplayIndex].Value = null;
            else
                row.Cells[OutSelectCol.DisplayIndex].Value = oInfo.OutputMode.ToString();

            // Finds the pin's mode in the column items. The result is -1 when the mode is missing,
            // as for UnknownOutputMode, which was never added.
            int modeIndex = -1;
            for (int i = 0; i < OutSelectCol.Items.Count; i++)
            {
                string modeString = (string)OutSelectCol.Items[i];
                if (modeString == oInfo.OutputMode.ToString())
                {
                    modeIndex = i;
                    break;
                }
            }
            row.Cells[OutSelectCol.DisplayIndex].Tag = modeIndex;

            row.Cells[OutPolarCol.DisplayIndex].Value = oInfo.Polarity ? ResourceStrings.DecodeString(-1422680857) : ResourceStrings.DecodeString(-1422680852);

            updateIoDgvio(rowIndex);
        }
        RefreshControls();
        updatingData = false;
    }

    /// <summary>
    /// Disables the whole form during acquisition, or while the camera reports it should be
    /// refreshed. Otherwise it sets the trigger controls from the camera. With no input pins they
    /// show an inactive, non-inverted default and stay disabled.
    /// </summary>
    protected void RefreshControls()
    {
        updatingControls = true;

        if (camera.GetAcquisitionState() != 0)
        {
            this.Enabled = false;
        }
        else
        {
            if (camera.ShouldRefreshFromCamera())
                this.Enabled = false;
            else
                this.Enabled = true;

            if (camera != null && camera.GetCamera().InputPin.Count >= 1)
            {
                TriggerCtrlInfo trigInfo = camera.GetTriggerInfo();
                if (trigInfo != null)
                {
                    if (trigInfo.Active)
                    {
                        switch (trigInfo.Mode)
                        {
                            case ContinuousMode: triggerListBox.SelectedIndex = 1; break;
                            case SingleFrameMode: triggerListBox.SelectedIndex = 2; break;
                            case SingleLineMode: triggerListBox.SelectedIndex = 3; break;
                            default: triggerListBox.SelectedIndex = 0; break;
                        }
                    }
                    else
                    {
                        triggerListBox.SelectedIndex = 0;
                    }
                    triggerListBox.Enabled = true;

                    triggerInvertListBox.Items.Clear();
                    // Single-frame mode uses a different pair of invert labels. In both pairs,
                    // index 1 means Invert is true.
                    if (trigInfo.Active && trigInfo.Mode == SingleFrameMode)
                    {
                        triggerInvertListBox.Items.AddRange(new object[] {
                            ResourceStrings.DecodeString(-1422683194),
                            ResourceStrings.DecodeString(-1422683183)});
                    }
                    else
                    {
                        triggerInvertListBox.Items.AddRange(new object[] {
                            ResourceStrings.DecodeString(-1422683165),
                            ResourceStrings.DecodeString(-1422683151)});
                    }
                    // Invert shows as off while the trigger is inactive, whatever the stored flag.
                    triggerInvertListBox.SelectedIndex = (trigInfo.Active && trigInfo.Invert) ? 1 : 0;
                    triggerInvertListBox.Enabled = trigInfo.Active;

                    // The pin and invert choices only matter for an active trigger, so both are
                    // disabled otherwise.
                    triggerIoLineComboBox.SelectedIndex = mShutterPinIndex;
                    triggerIoLineComboBox.Enabled = trigInfo.Active;
                }
                else
                {
                    this.Enabled = false;
                }
            }
            else
            {
                triggerListBox.SelectedIndex = 0;
                triggerListBox.Enabled = false;

                triggerInvertListBox.Items.Clear();
                triggerInvertListBox.Items.AddRange(new object[] {
                    ResourceStrings.DecodeString(-1422683165),
                    ResourceStrings.DecodeString(-1422683151)});
                triggerInvertListBox.SelectedIndex = 0;
                triggerInvertListBox.Enabled = false;

                triggerIoLineComboBox.Enabled = false;
            }
        }

        updatingControls = false;
    }

    /// <summary>
    /// Designer components are disposed only on explicit disposal; the base class handles the rest
    /// in both cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout: trigger mode, invert and input pin sit in row 0 of a six-column table, the line
    /// count in row 1, and the output grid in row 2 spanning five columns. The spinner is set to 2
    /// before its ValueChanged handler is attached.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle pinCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle modeCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle polarityCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle stateCellStyle = new DataGridViewCellStyle();
        this.triggerListBox = new ComboBox();
        this.tableLayoutPanel = new TableLayoutPanel();
        this.triggerInvertListBox = new ComboBox();
        this.triggerModeLabel = new Label();
        this.invertLabel = new Label();
        this.ioLineLabel = new Label();
        this.triggerIoLineComboBox = new ComboBox();
        this.lineCountLabel = new Label();
        this.lineCountUpDown = new UnsignedNumericUpDown();
        this.ioLabel = new Label();
        this.ioDgvio = new DataGridView();
        this.PinCol = new DataGridViewTextBoxColumn();
        this.OutSelectCol = new DataGridViewComboBoxColumn();
        this.OutPolarCol = new DataGridViewComboBoxColumn();
        this.StateCol = new DataGridViewTextBoxColumn();
        this.ToggleCol = new CustomButtonColumn();
        this.tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lineCountUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ioDgvio)).BeginInit();
        this.SuspendLayout();
        //
        // triggerListBox
        //
        this.triggerListBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.triggerListBox.FormattingEnabled = true;
        this.triggerListBox.Location = new System.Drawing.Point(106, 3);
        this.triggerListBox.Name = ResourceStrings.DecodeString(-1422683608);
        this.triggerListBox.Size = new System.Drawing.Size(103, 21);
        this.triggerListBox.TabIndex = 3;
        //
        // tableLayoutPanel
        //
        this.tableLayoutPanel.ColumnCount = 6;
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 103F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        this.tableLayoutPanel.Controls.Add(this.triggerListBox, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.triggerInvertListBox, 3, 0);
        this.tableLayoutPanel.Controls.Add(this.triggerModeLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.invertLabel, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.ioLineLabel, 4, 0);
        this.tableLayoutPanel.Controls.Add(this.triggerIoLineComboBox, 5, 0);
        this.tableLayoutPanel.Controls.Add(this.lineCountLabel, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.lineCountUpDown, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.ioLabel, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.ioDgvio, 1, 2);
        this.tableLayoutPanel.Dock = DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
        this.tableLayoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
        this.tableLayoutPanel.RowCount = 4;
        this.tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(508, 344);
        this.tableLayoutPanel.TabIndex = 5;
        //
        // triggerInvertListBox
        //
        this.triggerInvertListBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.triggerInvertListBox.FormattingEnabled = true;
        this.triggerInvertListBox.Location = new System.Drawing.Point(263, 3);
        this.triggerInvertListBox.Name = ResourceStrings.DecodeString(-1422683599);
        this.triggerInvertListBox.Size = new System.Drawing.Size(103, 21);
        this.triggerInvertListBox.TabIndex = 3;
        //
        // triggerModeLabel
        //
        this.triggerModeLabel.Anchor = AnchorStyles.Left;
        this.triggerModeLabel.AutoSize = true;
        this.triggerModeLabel.Location = new System.Drawing.Point(3, 7);
        this.triggerModeLabel.Margin = new Padding(3);
        this.triggerModeLabel.Name = ResourceStrings.DecodeString(-1422659766);
        this.triggerModeLabel.Size = new System.Drawing.Size(69, 13);
        this.triggerModeLabel.TabIndex = 0;
        this.triggerModeLabel.Text = ResourceStrings.DecodeString(-1422683558);
        //
        // invertLabel
        //
        this.invertLabel.Anchor = AnchorStyles.Left;
        this.invertLabel.AutoSize = true;
        this.invertLabel.Location = new System.Drawing.Point(216, 7);
        this.invertLabel.Margin = new Padding(3);
        this.invertLabel.Name = ResourceStrings.DecodeString(-1422659658);
        this.invertLabel.Size = new System.Drawing.Size(41, 13);
        this.invertLabel.TabIndex = 0;
        this.invertLabel.Text = ResourceStrings.DecodeString(-1422683546);
        //
        // ioLineLabel
        //
        this.ioLineLabel.Anchor = AnchorStyles.Left;
        this.ioLineLabel.AutoSize = true;
        this.ioLineLabel.Location = new System.Drawing.Point(373, 7);
        this.ioLineLabel.Margin = new Padding(3);
        this.ioLineLabel.Name = ResourceStrings.DecodeString(-1422659630);
        this.ioLineLabel.RightToLeft = RightToLeft.No;
        this.ioLineLabel.Size = new System.Drawing.Size(22, 13);
        this.ioLineLabel.TabIndex = 0;
        this.ioLineLabel.Text = ResourceStrings.DecodeString(-1422683530);
        //
        // triggerIoLineComboBox
        //
        this.triggerIoLineComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.triggerIoLineComboBox.FormattingEnabled = true;
        this.triggerIoLineComboBox.Location = new System.Drawing.Point(401, 3);
        this.triggerIoLineComboBox.Name = ResourceStrings.DecodeString(-1422683509);
        this.triggerIoLineComboBox.Size = new System.Drawing.Size(104, 21);
        this.triggerIoLineComboBox.TabIndex = 3;
        //
        // lineCountLabel
        //
        this.lineCountLabel.Anchor = AnchorStyles.Left;
        this.lineCountLabel.AutoSize = true;
        this.lineCountLabel.Location = new System.Drawing.Point(3, 33);
        this.lineCountLabel.Margin = new Padding(3);
        this.lineCountLabel.Name = ResourceStrings.DecodeString(-1422674150);
        this.lineCountLabel.Size = new System.Drawing.Size(88, 13);
        this.lineCountLabel.TabIndex = 0;
        this.lineCountLabel.Text = ResourceStrings.DecodeString(-1422683503);
        //
        // lineCountUpDown
        //
        this.lineCountUpDown.Anchor = AnchorStyles.Left;
        this.lineCountUpDown.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
        this.lineCountUpDown.Location = new System.Drawing.Point(106, 30);
        this.lineCountUpDown.SetMaximum(new decimal(new int[] { 65535, 0, 0, 0 }));
        this.lineCountUpDown.SetMinimum(new decimal(new int[] { 2, 0, 0, 0 }));
        this.lineCountUpDown.Name = ResourceStrings.DecodeString(-1422683464);
        this.lineCountUpDown.Size = new System.Drawing.Size(55, 20);
        this.lineCountUpDown.SetMultipleOf(1u);
        this.lineCountUpDown.TabIndex = 4;
        this.lineCountUpDown.TextAlign = HorizontalAlignment.Right;
        this.lineCountUpDown.SetValue(new decimal(new int[] { 2, 0, 0, 0 }));
        this.lineCountUpDown.ValueChanged += new EventHandler(this.lineCountUpDown_ValueChanged);
        //
        // ioLabel
        //
        this.ioLabel.Anchor = AnchorStyles.Left;
        this.ioLabel.AutoSize = true;
        this.ioLabel.Location = new System.Drawing.Point(3, 110);
        this.ioLabel.Margin = new Padding(3);
        this.ioLabel.Name = ResourceStrings.DecodeString(-1422683428);
        this.ioLabel.Size = new System.Drawing.Size(61, 13);
        this.ioLabel.TabIndex = 0;
        this.ioLabel.Text = ResourceStrings.DecodeString(-1422683414);
        //
        // ioDgvio
        //
        this.ioDgvio.AllowUserToAddRows = false;
        this.ioDgvio.AllowUserToDeleteRows = false;
        this.ioDgvio.AllowUserToResizeColumns = false;
        this.ioDgvio.AllowUserToResizeRows = false;
        this.ioDgvio.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        this.ioDgvio.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ioDgvio.Columns.AddRange(new DataGridViewColumn[] {
            this.PinCol,
            this.OutSelectCol,
            this.OutPolarCol,
            this.StateCol,
            this.ToggleCol});
        this.tableLayoutPanel.SetColumnSpan(this.ioDgvio, 5);
        this.ioDgvio.Location = new System.Drawing.Point(106, 56);
        this.ioDgvio.MultiSelect = false;
        this.ioDgvio.Name = ResourceStrings.DecodeString(-1422683404);
        this.ioDgvio.RowHeadersVisible = false;
        this.ioDgvio.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.ioDgvio.Size = new System.Drawing.Size(328, 121);
        this.ioDgvio.TabIndex = 5;
        this.ioDgvio.CellClick += new DataGridViewCellEventHandler(this.ioDgvio_CellClick);
        this.ioDgvio.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ioDgvio_EditingControlShowing);
        this.ioDgvio.DataError += new DataGridViewDataErrorEventHandler(this.ioDgvio_DataError);
        this.ioDgvio.CellEnter += new DataGridViewCellEventHandler(this.ioDgvio_CellEnter);
        //
        // PinCol
        //
        pinCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        pinCellStyle.Format = ResourceStrings.DecodeString(-1422687513);
        pinCellStyle.NullValue = null;
        this.PinCol.DefaultCellStyle = pinCellStyle;
        this.PinCol.HeaderText = ResourceStrings.DecodeString(-1422683902);
        this.PinCol.Name = ResourceStrings.DecodeString(-1422683884);
        this.PinCol.ReadOnly = true;
        this.PinCol.Width = 30;
        //
        // OutSelectCol
        //
        modeCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        this.OutSelectCol.DefaultCellStyle = modeCellStyle;
        this.OutSelectCol.HeaderText = ResourceStrings.DecodeString(-1422687714);
        this.OutSelectCol.Name = ResourceStrings.DecodeString(-1422683872);
        this.OutSelectCol.Width = 120;
        //
        // OutPolarCol
        //
        polarityCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        this.OutPolarCol.DefaultCellStyle = polarityCellStyle;
        this.OutPolarCol.HeaderText = ResourceStrings.DecodeString(-1422683855);
        this.OutPolarCol.Name = ResourceStrings.DecodeString(-1422683836);
        this.OutPolarCol.Width = 50;
        //
        // StateCol
        //
        stateCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        this.StateCol.DefaultCellStyle = stateCellStyle;
        this.StateCol.HeaderText = ResourceStrings.DecodeString(-1422683817);
        this.StateCol.Name = ResourceStrings.DecodeString(-1422683797);
        this.StateCol.ReadOnly = true;
        this.StateCol.Width = 50;
        //
        // ToggleCol
        //
        this.ToggleCol.HeaderText = string.Empty;
        this.ToggleCol.Name = ResourceStrings.DecodeString(-1422683781);
        this.ToggleCol.Resizable = DataGridViewTriState.True;
        this.ToggleCol.Width = 75;
        //
        // PinSettingsForm
        //
        this.ClientSize = new System.Drawing.Size(514, 350);
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = FormBorderStyle.None;
        this.MinimumSize = new System.Drawing.Size(514, 60);
        this.Name = ResourceStrings.DecodeString(-1422683766);
        this.Padding = new Padding(3);
        this.Text = ResourceStrings.DecodeString(-1422675884);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lineCountUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ioDgvio)).EndInit();
        this.ResumeLayout(false);
    }
}
