/*
 * Lets the user pick a delimited data file and one of its columns, and warns when that column
 * holds a value above a given maximum. The constructor and the file-selected handler both load
 * column names from the first line, trying semicolons before commas. Each change of the selected
 * column rereads the whole file through GetColumnMaximum. The label shows when the column's
 * largest whole number exceeds maximumValue. filePath is the state shared by these steps: it is
 * set when a file is chosen and nulled when the file is cleared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed class FileValueSelectorDialog : BasePanel
{
    private uint maximumValue;
    private string filePath;
    private System.ComponentModel.IContainer components;
    private Label label_Column;
    private TableLayoutPanel tlp_Main;
    private ComboBox cb_Column;
    private Label label_Warning;
    /// <summary>
    /// Each pattern matches a whole line. Group 1 captures every field but the last and group 2
    /// captures the last, which SplitLine collects in order.
    /// </summary>
    private readonly Regex commaSeparated = new Regex(@"^(?:([^,]*),)*([^,]*)$", RegexOptions.Compiled);
    private readonly Regex semicolonSeparated = new Regex(@"^(?:([^;]*);)*([^;]*)$", RegexOptions.Compiled);

    /// <summary>
    /// Private; callers go through CreateDialog, which adds the caption, resizing and result kind.
    /// </summary>
    private FileValueSelectorDialog(string path, int selectedIndex, uint maximum)
    {
        InitializeComponent();
        maximumValue = maximum;
        SetFilePath(path);
        SetFileFilter("Data files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*");
        SetTextLayout(TextLayoutFlags.Bottom | TextLayoutFlags.SingleLine | TextLayoutFlags.Internal | TextLayoutFlags.TextBoxControl | TextLayoutFlags.PathEllipsis);
        SetFileSelectionEnabled(true);
        SetFileLabel("File:");
        SetFileLabelIndent(0);
        SetLayoutMode(DialogLayoutMode.Vertical);
        // filePath must be set before LoadColumns, because the selection that LoadColumns makes
        // triggers the warning handler, which reads filePath.
        filePath = path;
        LoadColumns(path);
        // An out-of-range index from the caller leaves no column selected instead of throwing.
        if (0 <= selectedIndex && selectedIndex < cb_Column.Items.Count)
        {
            cb_Column.SelectedIndex = selectedIndex;
        }
        else
        {
            cb_Column.SelectedIndex = -1;
        }
        AddFileSelectedHandler(new BasePanel.FileChangedHandler(OnFileSelected));
        // Clearing disables the column controls but keeps the old list and selection.
        AddFileClearedHandler(new BasePanel.FileChangedHandler((IWin32Window owner, string clearedPath) =>
        {
            filePath = null;
            label_Column.Enabled = false;
            cb_Column.Enabled = false;
        }));
    }

    internal static FileValueSelectorDialog CreateDialog(string path, int selectedIndex, uint maximum)
    {
        FileValueSelectorDialog dialog = new FileValueSelectorDialog(path, selectedIndex, maximum);
        dialog.SetCaption("Select Column");
        dialog.SetResizable(true);
        dialog.SetDialogResultKind(DialogResultKind.None);
        return dialog;
    }

    /// <summary>
    /// Returns -1 when no column is selected.
    /// </summary>
    internal int GetSelectedIndex()
    {
        return cb_Column.SelectedIndex;
    }

    private void OnFileSelected(IWin32Window owner, string path)
    {
        filePath = path;
        LoadColumns(path);
    }

    /// <summary>
    /// A single column is selected but left disabled, since there is no choice; with more columns
    /// index 1 is preselected. For example, the header "time;x;y" selects "x".
    /// </summary>
    private void LoadColumns(string path)
    {
        string[] columnNames = ReadColumnNames(path);
        cb_Column.Items.Clear();
        cb_Column.Items.AddRange(columnNames);
        if (cb_Column.Items.Count == 0)
        {
            cb_Column.SelectedIndex = -1;
        }
        else if (cb_Column.Items.Count == 1)
        {
            cb_Column.SelectedIndex = 0;
        }
        else
        {
            cb_Column.SelectedIndex = 1;
        }
        label_Column.Enabled = cb_Column.Items.Count > 1;
        cb_Column.Enabled = cb_Column.Items.Count > 1;
    }

    private string[] ReadColumnNames(string path)
    {
        List<string> names = new List<string>();
        // Missing files, directories, devices and encrypted files yield an empty array.
        if (!string.IsNullOrEmpty(path) && File.Exists(path) && (File.GetAttributes(path) & (FileAttributes.Directory | FileAttributes.Device | FileAttributes.Encrypted)) == 0)
        {
            // An IOException yields an empty array, because names are only filled after the header
            // has been read.
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    string header = reader.ReadLine();
                    if (header != null)
                    {
                        // A header that gives at most one field by semicolon falls back to commas,
                        // and a single field gives no columns at all.
                        string[] fields = SplitLine(header, semicolonSeparated);
                        if (fields.Length <= 1)
                        {
                            fields = SplitLine(header, commaSeparated);
                        }
                        if (fields.Length > 1)
                        {
                            bool hasText = false;
                            foreach (string field in fields)
                            {
                                double value;
                                // One field that parses as a number in neither the current culture
                                // nor en-US makes the header a name row. Otherwise the columns are
                                // lettered, so three numbers give "Column A", "Column B" and
                                // "Column C".
                                if (!double.TryParse(field, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                                    && !double.TryParse(field, NumberStyles.Float, new CultureInfo("en-US"), out value))
                                {
                                    hasText = true;
                                    break;
                                }
                            }
                            if (hasText)
                            {
                                names.AddRange(fields);
                            }
                            else
                            {
                                for (int i = 0; i < fields.Length; i++)
                                {
                                    names.Add("Column " + (char)('A' + i));
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
        return names.ToArray();
    }

    private uint GetColumnMaximum(string path, int column)
    {
        // Every non-empty line counts, the header included, but header names fail to parse and are
        // skipped. Convert.ToUInt32 rounds to even, so 2.5 becomes 2 and 3.7 becomes 4. Values
        // that round outside the uint range throw OverflowException and are ignored.
        uint maximum = 0u;
        if (!string.IsNullOrEmpty(path) && File.Exists(path) && (File.GetAttributes(path) & (FileAttributes.Directory | FileAttributes.Device | FileAttributes.Encrypted)) == 0)
        {
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }
                    // Each line picks its own delimiter, just as the header does.
                    string[] fields = SplitLine(line, semicolonSeparated);
                    if (fields.Length <= 1)
                    {
                        fields = SplitLine(line, commaSeparated);
                    }
                    // Lines with too few fields for the column are skipped.
                    if (fields.Length > column)
                    {
                        double value;
                        bool parsed = double.TryParse(fields[column], NumberStyles.Float, CultureInfo.CurrentCulture, out value);
                        if (!parsed)
                        {
                            parsed = double.TryParse(fields[column], NumberStyles.Float, new CultureInfo("en-US"), out value);
                        }
                        if (parsed)
                        {
                            try
                            {
                                uint number = Convert.ToUInt32(value);
                                if (number > maximum)
                                {
                                    maximum = number;
                                }
                            }
                            catch (OverflowException)
                            {
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
        // Stays 0 for an unreadable file or a column with no parsable value, and 0 never triggers
        // the warning.
        return maximum;
    }

    /// <summary>
    /// "1;2;3" returns "1", "2" and "3": first the group 1 captures, then the group 2 capture.
    /// </summary>
    private string[] SplitLine(string line, Regex pattern)
    {
        List<string> fields = new List<string>();
        Match match = pattern.Match(line);
        for (int group = 1; group < match.Groups.Count; group++)
        {
            foreach (Capture capture in match.Groups[group].Captures)
            {
                fields.Add(capture.Value);
            }
        }
        return fields.ToArray();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The column handler wired here hides the warning for index -1. Otherwise it recomputes the
    /// column maximum and shows both numbers when that maximum exceeds maximumValue.
    /// </summary>
    private void InitializeComponent()
    {
        label_Column = new Label();
        tlp_Main = new TableLayoutPanel();
        cb_Column = new ComboBox();
        label_Warning = new Label();
        tlp_Main.SuspendLayout();
        SuspendLayout();
        // 
        // label_Column
        // 
        label_Column.AutoSize = true;
        label_Column.Location = new System.Drawing.Point(3, 0);
        label_Column.Name = "label_Column";
        label_Column.Size = new System.Drawing.Size(42, 13);
        label_Column.TabIndex = 0;
        label_Column.Text = "Column:";
        // 
        // tlp_Main
        // 
        tlp_Main.ColumnCount = 1;
        tlp_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tlp_Main.Controls.Add(label_Column, 0, 0);
        tlp_Main.Controls.Add(cb_Column, 0, 1);
        tlp_Main.Controls.Add(label_Warning, 0, 2);
        tlp_Main.Dock = DockStyle.Fill;
        tlp_Main.Location = new System.Drawing.Point(10, 10);
        tlp_Main.Name = "tlp_Main";
        tlp_Main.RowCount = 4;
        tlp_Main.RowStyles.Add(new RowStyle());
        tlp_Main.RowStyles.Add(new RowStyle());
        tlp_Main.RowStyles.Add(new RowStyle());
        tlp_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tlp_Main.Size = new System.Drawing.Size(148, 148);
        tlp_Main.TabIndex = 4;
        // 
        // cb_Column
        // 
        cb_Column.AutoCompleteMode = AutoCompleteMode.Suggest;
        cb_Column.AutoCompleteSource = AutoCompleteSource.ListItems;
        cb_Column.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_Column.FormattingEnabled = true;
        cb_Column.Location = new System.Drawing.Point(3, 16);
        cb_Column.Name = "cb_Column";
        cb_Column.Size = new System.Drawing.Size(142, 21);
        cb_Column.TabIndex = 1;
        cb_Column.SelectedIndexChanged += (sender, e) =>
        {
            if (cb_Column.SelectedIndex < 0)
            {
                label_Warning.Visible = false;
                return;
            }
            uint columnMaximum = GetColumnMaximum(filePath, cb_Column.SelectedIndex);
            if (columnMaximum > maximumValue)
            {
                label_Warning.Text = "Values up to " + columnMaximum + " exceed the limit of " + maximumValue + ".";
                label_Warning.Visible = true;
                return;
            }
            label_Warning.Visible = false;
        };
        // 
        // label_Warning
        // 
        label_Warning.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        label_Warning.AutoSize = true;
        label_Warning.Location = new System.Drawing.Point(3, 53);
        label_Warning.Margin = new Padding(3, 13, 3, 13);
        label_Warning.Name = "label_Warning";
        label_Warning.Size = new System.Drawing.Size(142, 13);
        label_Warning.TabIndex = 2;
        label_Warning.Text = "Values exceed the limit.";
        label_Warning.Visible = false;
        label_Warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // FileValueSelectorDialog
        // 
        Controls.Add(tlp_Main);
        MinimumSize = new System.Drawing.Size(168, 168);
        Name = "FileValueSelectorDialog";
        Padding = new Padding(10);
        Size = new System.Drawing.Size(168, 168);
        tlp_Main.ResumeLayout(false);
        tlp_Main.PerformLayout();
        ResumeLayout(false);
    }
}
