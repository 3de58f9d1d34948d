/*
 * Lets the user read and write camera registers by address and keeps a history of each access. The
 * address comes from addressUpDown or from the sorted profile-name combo box, and
 * SetCurrentAddress keeps the two in step. The value is shown in decimal, hex and binary editors,
 * and each editor's change handler pushes its parsed value into the other two. Two flags switch
 * these handlers off while code sets the controls, so the editors do not update each other in a
 * loop. Read and Write put a numbered row at the top of historyGrid, and double-clicking a row
 * restores its address and value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;

#pragma warning disable 1591

internal sealed class RegisterEditorForm : StatusFormBase
{
    /// <summary>
    /// Address and value of one history entry. It is stored in the row's Tag and read back when the
    /// row is double-clicked.
    /// </summary>
    private sealed class RegisterRow
    {
        private uint address;
        private uint value;

        public RegisterRow(uint address, uint value)
        {
            this.address = address;
            this.value = value;
        }

        public uint GetAddress()
        {
            return address;
        }

        public void SetAddress(uint value)
        {
            address = value;
        }

        public uint GetValue()
        {
            return value;
        }

        public void SetValue(uint value)
        {
            this.value = value;
        }
    }

    /// <summary>
    /// Pre-incremented for each read or write, so the first history row is numbered 1.
    /// </summary>
    uint operationCounter;
    private IContainer components = new Container();

    private Label valueLabel = new Label();
    private Label registerLabel = new Label();
    private Label historyLabel = new Label();
    private Label decimalLabel = new Label();
    private Label binaryLabel = new Label();
    private Label addressLabel = new Label();

    private DataGridView historyGrid = new DataGridView();
    private ComboBox registerComboBox = new ComboBox();
    private UnsignedNumericUpDown decimalUpDown = new UnsignedNumericUpDown();
    private Label hexLabel = new Label();
    private BinaryTextBox binaryTextBox = new BinaryTextBox();
    private Button readButton = new Button();
    private Button writeButton = new Button();
    private ConfiguredToolTip toolTip = ToolTipDefaults.CreateToolTip();

    private HexNumericUpDown addressUpDown = new HexNumericUpDown();
    private HexNumericUpDown hexUpDown = new HexNumericUpDown();

    private DataGridViewTextBoxColumn numberColumn = new DataGridViewTextBoxColumn();
    private DataGridViewTextBoxColumn operationColumn = new DataGridViewTextBoxColumn();
    private DataGridViewTextBoxColumn addressColumn = new DataGridViewTextBoxColumn();
    private DataGridViewTextBoxColumn valueColumn = new DataGridViewTextBoxColumn();

    private System.Windows.Forms.Timer tooltipTimer;

    /// <summary>
    /// Cleared while SetCurrentAddress sets addressUpDown and the combo box, so their change
    /// handlers do not call SetCurrentAddress again.
    /// </summary>
    private bool addressEventsEnabled = true;
    /// <summary>
    /// Cleared while one value editor, or SetCurrentValue, writes into the others, so those writes
    /// do not fire their own handlers back.
    /// </summary>
    private bool valueEventsEnabled = true;

    internal RegisterEditorForm(CameraBase parent)
            : base(parent)
    {
        InitializeComponent();

        string[] names = camera.GetUserProfileNames();
        Array.Sort(names);

        foreach (string name in names)
        {
            registerComboBox.Items.Add(name);
        }

        // The binary, address and combo handlers are already attached by InitializeComponent, but
        // they run with their flags off here. SetCurrentAddress(0) also selects the profile name
        // for address 0 when one exists.
        SetCurrentValue(0);
        SetCurrentAddress(0);

        // Must come after InitializeComponent has set the increment to 4 and the maximum to
        // 0xFFFFFFFC. SetMultipleOf throws unless the minimum, maximum and increment are already
        // multiples of 4, and the default increment of 1 is not.
        addressUpDown.SetMultipleOf(4);

        toolTip.SetToolTipText(binaryTextBox, ResourceStrings.DecodeString(-1422681777));

        decimalUpDown.TextChanged +=
                delegate(object sender, EventArgs e)
                    {
                        // Text that does not parse yet, such as an empty box or more than 32 bits,
                        // is ignored, and the hex and binary editors keep their old value.
                        if (valueEventsEnabled)
                        {
                            try
                            {
                                uint value = uint.Parse(decimalUpDown.Text.ToUpper());

                                valueEventsEnabled = false;
                                hexUpDown.SetValue(value);
                                binaryTextBox.SetBinaryValue(value);
                                valueEventsEnabled = true;
                            }
                            catch (FormatException)
                            {
                            }
                            catch (System.OverflowException)
                            {
                            }
                        }
                    };

        hexUpDown.TextChanged += OnHexTextChanged;

        // In this mode the value editors and Write are disabled, so only reading remains possible.
        if (camera.ShouldRefreshFromCamera())
        {
            Enabled = true;

            decimalUpDown.Enabled = false;
            hexUpDown.Enabled = false;
            binaryTextBox.Enabled = false;
            writeButton.Enabled = false;
        }
    }


    /// <summary>
    /// Parses the text as hex, so "1F" gives 31. Empty text counts as 0, so clearing the box zeroes
    /// the decimal and binary editors instead of leaving them stale.
    /// </summary>
    void OnHexTextChanged(object sender, EventArgs e)
    {
        if (valueEventsEnabled)
        {
            try
            {
                uint value;

                if (string.IsNullOrEmpty(hexUpDown.Text))
                {
                    value = 0;
                }
                else
                {
                    value = uint.Parse(hexUpDown.Text.ToUpper(),
                                       System.Globalization.NumberStyles.HexNumber);
                }

                valueEventsEnabled = false;
                decimalUpDown.SetValue(value);
                binaryTextBox.SetBinaryValue(value);
                valueEventsEnabled = true;
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
        }
    }


    /// <summary>
    /// A failed read still adds a history row. Its value cell shows the error text, and its Tag
    /// holds value 0. On success the value cell is formatted from the decimal editor after
    /// SetCurrentValue.
    /// </summary>
    private void OnReadClick(object sender, EventArgs e)
    {
        uint address = GetCurrentAddress();
        uint value = 0;

        string[] row = new string[4];

        row[0] = (++operationCounter).ToString();
        row[1] = ResourceStrings.DecodeString(-1422681789);
        row[2] = string.Format(ResourceStrings.DecodeString(-1422681765), address);

        try
        {
            value = camera.GetCamera().GetRegister(address);
            SetCurrentValue(value);
            row[3] = string.Format(ResourceStrings.DecodeString(-1422681765), GetCurrentValue());
        }
        catch (UniControlException)
        {
            row[3] = ResourceStrings.DecodeString(-1422661570);
        }

        // Inserting at index 0 keeps the newest access at the top, and Rows[0] is then the row
        // just added.
        historyGrid.Rows.Insert(0, row);
        historyGrid.Rows[0].Tag = new RegisterRow(address, value);

        historyGrid.Rows[0].Selected = true;
    }


    /// <summary>
    /// Writes whatever the decimal editor holds. The Tag keeps the attempted value even when the
    /// write fails, so double-clicking the row can retry it.
    /// </summary>
    private void OnWriteClick(object sender, EventArgs e)
    {
        uint address = GetCurrentAddress();
        uint value = GetCurrentValue();

        string[] row = new string[4];

        row[0] = (++operationCounter).ToString();
        row[1] = ResourceStrings.DecodeString(-1422681746);
        row[2] = string.Format(ResourceStrings.DecodeString(-1422681765), address);

        try
        {
            camera.GetCamera().SetRegister(address, value);
            row[3] = string.Format(ResourceStrings.DecodeString(-1422681765), value);
        }
        catch (UniControlException)
        {
            row[3] = ResourceStrings.DecodeString(-1422661570);
        }

        historyGrid.Rows.Insert(0, row);
        historyGrid.Rows[0].Tag = new RegisterRow(address, value);

        historyGrid.Rows[0].Selected = true;
    }

    /// <summary>
    /// Polled every 500 ms from tooltipTimer, because nothing is raised when the selection changes.
    /// The separator is stripped from the selected bits, and the hex width follows the bit count:
    /// more than 16 bits gives 8 digits, 9–16 gives 4, and up to 8 gives 2. For example, selecting
    /// 1010 gives value 10 padded to two hex digits. The tooltip is only set when its text differs.
    /// </summary>
    private void OnTooltipTimerTick(object sender, EventArgs e)
    {
        string text = binaryTextBox.SelectedText.Replace(ResourceStrings.DecodeString(-1422660139), string.Empty);

        if (string.IsNullOrEmpty(text))
        {
            toolTip.SetToolTipText(binaryTextBox, string.Empty);
        }
        else
        {
            uint value = Convert.ToUInt32(text, 2);

            int length;

            if (text.Length > 16)
            {
                length = 8;
            }
            else if (text.Length > 8)
            {
                length = 4;
            }
            else
            {
                length = 2;
            }

            string hex = value.ToString(ResourceStrings.DecodeString(-1422681754)).ToUpper().PadLeft(length, '0');

            string tooltip = value + ResourceStrings.DecodeString(-1422681730) + hex + ResourceStrings.DecodeString(-1422660012);

            if (toolTip.GetToolTip(binaryTextBox) != tooltip)
            {
                toolTip.SetToolTipText(binaryTextBox, tooltip);
            }
        }
    }


    /// <summary>
    /// The maximum of 0xFFFFFFFC keeps this cast within uint.
    /// </summary>
    uint GetCurrentAddress()
    {
        return (uint)addressUpDown.GetValue();
    }


    /// <summary>
    /// The combo box is found by exact text. When the address has no profile name, or the name is
    /// not among the items (FindStringExact gives -1), the selection is cleared.
    /// </summary>
    void SetCurrentAddress(uint value)
    {
        addressEventsEnabled = false;

        addressUpDown.SetValue(value);

        string text = camera.GetUserProfileName(value);
        if (text != null)
        {
            int index = registerComboBox.FindStringExact(text);
            registerComboBox.SelectedIndex = index;
        }
        else
        {
            registerComboBox.SelectedIndex = -1;
        }

        addressEventsEnabled = true;
    }

    uint GetCurrentValue()
    {
        return (uint)decimalUpDown.GetValue();
    }

    /// <summary>
    /// Sets all three editors directly with valueEventsEnabled off, so none of their handlers runs.
    /// </summary>
    void SetCurrentValue(uint value)
    {
        valueEventsEnabled = false;
        decimalUpDown.SetValue(value);
        hexUpDown.SetValue(value);
        binaryTextBox.SetBinaryValue(value);
        valueEventsEnabled = true;
    }

    /// <summary>
    /// components owns tooltipTimer, so disposing it stops the tooltip polling.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }


    /// <summary>
    /// Builds a 5-column, 6-row table whose last row takes the remaining height. The combo handler
    /// maps the chosen name to an address through GetUserProfileIndex. The grid double-click
    /// ignores row index -1, which is the header. The binary handler shifts in one bit for each '0'
    /// or '1' and skips every other character, so "0000 0101" gives 5.
    /// </summary>
    private void InitializeComponent()
    {
        tooltipTimer = new System.Windows.Forms.Timer(components);
        TableLayoutPanel panel = new TableLayoutPanel();

        panel.SuspendLayout();
        ((ISupportInitialize)historyGrid).BeginInit();
        ((ISupportInitialize)decimalUpDown).BeginInit();
        ((ISupportInitialize)addressUpDown).BeginInit();
        ((ISupportInitialize)hexUpDown).BeginInit();
        SuspendLayout();

        //
        // panel
        //
        panel.ColumnCount = 5;
        panel.ColumnStyles.Add(new ColumnStyle());
        panel.ColumnStyles.Add(new ColumnStyle());
        panel.ColumnStyles.Add(new ColumnStyle());
        panel.ColumnStyles.Add(new ColumnStyle());
        panel.ColumnStyles.Add(new ColumnStyle());

        panel.Controls.Add(valueLabel, 0, 1);
        panel.Controls.Add(registerLabel, 0, 0);
        panel.Controls.Add(historyLabel, 0, 4);
        panel.Controls.Add(decimalLabel, 1, 1);
        panel.Controls.Add(binaryLabel, 1, 3);
        panel.Controls.Add(addressLabel, 3, 0);
        panel.Controls.Add(registerComboBox, 1, 0);
        panel.Controls.Add(historyGrid, 1, 4);
        panel.Controls.Add(decimalUpDown, 2, 1);
        panel.Controls.Add(addressUpDown, 4, 0);
        panel.Controls.Add(binaryTextBox, 2, 3);
        panel.Controls.Add(readButton, 4, 4);
        panel.Controls.Add(writeButton, 4, 5);
        panel.Controls.Add(hexLabel, 1, 2);
        panel.Controls.Add(hexUpDown, 2, 2);

        panel.Dock = DockStyle.Fill;
        panel.Location = new Point(3, 3);
        panel.Name = ResourceStrings.DecodeString(-1422664614);
        panel.RowCount = 6;
        panel.RowStyles.Add(new RowStyle());
        panel.RowStyles.Add(new RowStyle());
        panel.RowStyles.Add(new RowStyle());
        panel.RowStyles.Add(new RowStyle());
        panel.RowStyles.Add(new RowStyle());
        panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        panel.Size = new Size(420, 281);
        panel.TabIndex = 1;

        //
        // valueLabel
        //
        valueLabel.Anchor = AnchorStyles.Left;
        valueLabel.AutoSize = true;
        valueLabel.Location = new Point(3, 33);
        valueLabel.Margin = new Padding(3);
        valueLabel.Name = ResourceStrings.DecodeString(-1422686029);
        valueLabel.Size = new Size(33, 13);
        valueLabel.TabIndex = 0;
        valueLabel.Text = ResourceStrings.DecodeString(-1422681741);

        //
        // registerLabel
        //
        registerLabel.Anchor = AnchorStyles.Left;
        registerLabel.AutoSize = true;
        registerLabel.Location = new Point(3, 7);
        registerLabel.Margin = new Padding(3);
        registerLabel.Name = ResourceStrings.DecodeString(-1422684369);
        registerLabel.Size = new Size(49, 13);
        registerLabel.TabIndex = 0;
        registerLabel.Text = ResourceStrings.DecodeString(-1422681722);

        //
        // historyLabel
        //
        historyLabel.Anchor = AnchorStyles.Left;
        historyLabel.AutoSize = true;
        historyLabel.Location = new Point(3, 113);
        historyLabel.Margin = new Padding(3);
        historyLabel.Name = ResourceStrings.DecodeString(-1422659766);
        historyLabel.Size = new Size(42, 13);
        historyLabel.TabIndex = 0;
        historyLabel.Text = ResourceStrings.DecodeString(-1422681711);

        //
        // decimalLabel
        //
        decimalLabel.Anchor = AnchorStyles.Left;
        decimalLabel.AutoSize = true;
        decimalLabel.Location = new Point(58, 33);
        decimalLabel.Margin = new Padding(3);
        decimalLabel.Name = ResourceStrings.DecodeString(-1422659630);
        decimalLabel.Size = new Size(43, 13);
        decimalLabel.TabIndex = 0;
        decimalLabel.Text = ResourceStrings.DecodeString(-1422681695);

        //
        // binaryLabel
        //
        binaryLabel.Anchor = AnchorStyles.Left;
        binaryLabel.AutoSize = true;
        binaryLabel.Location = new Point(58, 85);
        binaryLabel.Margin = new Padding(3);
        binaryLabel.Name = ResourceStrings.DecodeString(-1422659658);
        binaryLabel.Size = new Size(35, 13);
        binaryLabel.TabIndex = 0;
        binaryLabel.Text = ResourceStrings.DecodeString(-1422681673);

        //
        // addressLabel
        //
        addressLabel.Anchor = AnchorStyles.Left;
        addressLabel.AutoSize = true;
        addressLabel.Location = new Point(264, 7);
        addressLabel.Margin = new Padding(3);
        addressLabel.Name = ResourceStrings.DecodeString(-1422674150);
        addressLabel.Size = new Size(48, 13);
        addressLabel.TabIndex = 0;
        addressLabel.Text = ResourceStrings.DecodeString(-1422681654);

        //
        // registerComboBox
        //
        registerComboBox.Anchor = AnchorStyles.Left;
        registerComboBox.AutoCompleteMode = AutoCompleteMode.Append;
        registerComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
        panel.SetColumnSpan(registerComboBox, 2);
        registerComboBox.DropDownHeight = 300;
        registerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        registerComboBox.FormattingEnabled = true;
        registerComboBox.IntegralHeight = false;
        registerComboBox.Location = new Point(58, 3);
        registerComboBox.Name = ResourceStrings.DecodeString(-1422681638);
        registerComboBox.Size = new Size(200, 21);
        registerComboBox.TabIndex = 2;
        registerComboBox.SelectedValueChanged +=
                delegate(object sender, EventArgs e)
                    {
                        if (addressEventsEnabled)
                        {
                            string name = registerComboBox.Text;

                            uint address = camera.GetUserProfileIndex(name);

                            SetCurrentAddress(address);
                        }
                    };

        //
        // historyGrid
        //
        historyGrid.AllowUserToAddRows = false;
        historyGrid.AllowUserToDeleteRows = false;
        historyGrid.BackgroundColor = SystemColors.Window;

        historyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

        historyGrid.Columns.AddRange(new DataGridViewColumn[] { numberColumn, operationColumn, addressColumn, valueColumn });
        panel.SetColumnSpan(historyGrid, 3);
        historyGrid.Dock = DockStyle.Left;
        historyGrid.Location = new Point(58, 108);
        historyGrid.MultiSelect = false;
        historyGrid.Name = ResourceStrings.DecodeString(-1422681622);
        historyGrid.ReadOnly = true;
        historyGrid.RowHeadersVisible = false;
        historyGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        panel.SetRowSpan(historyGrid, 2);
        historyGrid.RowTemplate.Height = 20;
        historyGrid.RowTemplate.ReadOnly = true;
        historyGrid.RowTemplate.Resizable = DataGridViewTriState.False;
        historyGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        historyGrid.Size = new Size(261, 170);
        historyGrid.TabIndex = 1;
        historyGrid.CellDoubleClick +=
                delegate(object sender, DataGridViewCellEventArgs e)
                    {
                        if (e.RowIndex >= 0)
                        {
                            RegisterRow row = (RegisterRow)historyGrid.Rows[e.RowIndex].Tag;

                            SetCurrentAddress(row.GetAddress());
                            SetCurrentValue(row.GetValue());
                        }
                    };

        //
        // numberColumn
        //
        numberColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        numberColumn.DefaultCellStyle = new DataGridViewCellStyle();
        numberColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        numberColumn.HeaderText = ResourceStrings.DecodeString(-1422681609);
        numberColumn.Name = ResourceStrings.DecodeString(-1422682097);
        numberColumn.ReadOnly = true;
        numberColumn.Resizable = DataGridViewTriState.False;
        numberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        numberColumn.Width = 30;

        //
        // operationColumn
        //
        operationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        operationColumn.DefaultCellStyle = new DataGridViewCellStyle();
        operationColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        operationColumn.HeaderText = ResourceStrings.DecodeString(-1422682087);
        operationColumn.Name = ResourceStrings.DecodeString(-1422682093);
        operationColumn.ReadOnly = true;
        operationColumn.Resizable = DataGridViewTriState.False;
        operationColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        operationColumn.Width = 30;

        //
        // addressColumn
        //
        addressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        addressColumn.DefaultCellStyle = new DataGridViewCellStyle();
        addressColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        addressColumn.HeaderText = ResourceStrings.DecodeString(-1422682050);
        addressColumn.Name = ResourceStrings.DecodeString(-1422682036);
        addressColumn.ReadOnly = true;
        addressColumn.Resizable = DataGridViewTriState.False;
        addressColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        addressColumn.Width = 80;

        //
        // valueColumn
        //
        valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        valueColumn.DefaultCellStyle = new DataGridViewCellStyle();
        valueColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        valueColumn.HeaderText = ResourceStrings.DecodeString(-1422682023);
        valueColumn.Name = ResourceStrings.DecodeString(-1422682003);
        valueColumn.ReadOnly = true;
        valueColumn.Resizable = DataGridViewTriState.False;
        valueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

        //
        // decimalUpDown
        //
        decimalUpDown.Anchor = AnchorStyles.Left;
        decimalUpDown.SetIncrement(1);
        decimalUpDown.Location = new Point(107, 30);
        decimalUpDown.SetMaximum(0xFFFFFFFF);
        decimalUpDown.SetMinimum(0);
        decimalUpDown.Name = ResourceStrings.DecodeString(-1422681988);
        decimalUpDown.Size = new Size(80, 20);
        decimalUpDown.SetMultipleOf(1);
        decimalUpDown.TabIndex = 3;
        decimalUpDown.TextAlign = HorizontalAlignment.Right;
        decimalUpDown.SetValue(0);

        //
        // addressUpDown
        //
        addressUpDown.Anchor = AnchorStyles.Left;
        addressUpDown.DecimalPlaces = 8;
        addressUpDown.SetIncrement(4);
        addressUpDown.Location = new Point(325, 3);
        addressUpDown.SetMaximum(0xFFFFFFFC);
        addressUpDown.SetMinimum(0);
        addressUpDown.Name = ResourceStrings.DecodeString(-1422681980);
        addressUpDown.Size = new Size(80, 20);
        addressUpDown.SetMultipleOf(1);
        addressUpDown.TabIndex = 4;
        addressUpDown.TextAlign = HorizontalAlignment.Right;
        addressUpDown.SetValue(0);

        addressUpDown.ValueChanged +=
                delegate(object sender, EventArgs e)
                    {
                        if (addressEventsEnabled)
                        {
                            SetCurrentAddress(GetCurrentAddress());
                        }
                    };

        //
        // binaryTextBox
        //
        binaryTextBox.Anchor = AnchorStyles.Left;
        panel.SetColumnSpan(binaryTextBox, 3);
        binaryTextBox.SetInsertKeyMode(InsertKeyMode.Overwrite);
        binaryTextBox.Location = new Point(107, 82);
        binaryTextBox.Mask = ResourceStrings.DecodeString(-1422681967);
        binaryTextBox.Name = ResourceStrings.DecodeString(-1422681913);
        binaryTextBox.Size = new Size(223, 20);
        binaryTextBox.TabIndex = 5;
        binaryTextBox.Text = ResourceStrings.DecodeString(-1422681876);
        binaryTextBox.TextAlign = HorizontalAlignment.Right;
        binaryTextBox.SetBinaryValue(0);

        binaryTextBox.TextChanged +=
                delegate(object sender, EventArgs e)
                    {
                        if (valueEventsEnabled)
                        {
                            string text = binaryTextBox.Text;

                            uint value = 0;

                            for (int index = 0; index < text.Length; ++index)
                            {
                                if (text[index] == '0' || text[index] == '1')
                                {
                                    value <<= 1;
                                    if (text[index] == '1')
                                    {
                                        value |= 1;
                                    }
                                }
                            }

                            valueEventsEnabled = false;
                            decimalUpDown.SetValue(value);
                            hexUpDown.SetValue(value);
                            valueEventsEnabled = true;
                        }
                    };

        //
        // readButton
        //
        readButton.Anchor = AnchorStyles.Left;
        readButton.Location = new Point(325, 108);
        readButton.Name = ResourceStrings.DecodeString(-1422680315);
        readButton.Size = new Size(75, 23);
        readButton.TabIndex = 6;
        readButton.Text = ResourceStrings.DecodeString(-1422680299);
        readButton.UseVisualStyleBackColor = true;
        readButton.Click += new EventHandler(OnReadClick);

        //
        // writeButton
        //
        writeButton.Location = new Point(325, 137);
        writeButton.Name = ResourceStrings.DecodeString(-1422680274);
        writeButton.Size = new Size(75, 23);
        writeButton.TabIndex = 6;
        writeButton.Text = ResourceStrings.DecodeString(-1422680263);
        writeButton.UseVisualStyleBackColor = true;
        writeButton.Click += new EventHandler(OnWriteClick);

        //
        // hexLabel
        //
        hexLabel.Anchor = AnchorStyles.Left;
        hexLabel.AutoSize = true;
        hexLabel.Location = new Point(58, 59);
        hexLabel.Margin = new Padding(3);
        hexLabel.Name = ResourceStrings.DecodeString(-1422680243);
        hexLabel.Size = new Size(24, 13);
        hexLabel.TabIndex = 0;
        hexLabel.Text = ResourceStrings.DecodeString(-1422680256);

        //
        // hexUpDown
        //
        hexUpDown.Anchor = AnchorStyles.Left;
        hexUpDown.DecimalPlaces = 8;
        hexUpDown.SetIncrement(1);
        hexUpDown.Location = new Point(107, 56);
        hexUpDown.SetMaximum(0xFFFFFFFF);
        hexUpDown.SetMinimum(0);
        hexUpDown.Name = ResourceStrings.DecodeString(-1422680230);
        hexUpDown.Size = new Size(80, 20);
        hexUpDown.SetMultipleOf(1);
        hexUpDown.TabIndex = 4;
        hexUpDown.TextAlign = HorizontalAlignment.Right;
        hexUpDown.SetValue(0);

        //
        // Timer
        //
        tooltipTimer.Enabled = true;
        tooltipTimer.Interval = 500;
        tooltipTimer.Tick += new EventHandler(OnTooltipTimerTick);

        //
        // RegisterEditorForm
        //
        ClientSize = new Size(426, 287);
        Controls.Add(panel);
        FormBorderStyle = FormBorderStyle.None;
        MinimumSize = new Size(426, 287);
        Name = ResourceStrings.DecodeString(-1422680218);
        Padding = new Padding(3);
        Text = ResourceStrings.DecodeString(-1422680181);

        //
        // setup done
        //

        panel.ResumeLayout(false);
        panel.PerformLayout();
        ((ISupportInitialize)historyGrid).EndInit();
        ((ISupportInitialize)decimalUpDown).EndInit();
        ((ISupportInitialize)addressUpDown).EndInit();
        ((ISupportInitialize)hexUpDown).EndInit();
        ResumeLayout(false);
    }
}
