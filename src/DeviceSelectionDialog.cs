/*
 * One of the factory methods picks open or save mode and seeds the file box and the camera choice.
 * The caller runs Execute and then reads GetFileName and GetSaveMode. TextChanged on the file box
 * calls UpdateOkButton, so OK stays enabled only while the text is usable for the mode. Browse
 * opens a save or open file dialog to match the mode and writes its choice back into the box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Asks for the settings file to load or save and for the cameras the settings belong to: every
/// camera of the model (ALL_FEATURES) or this camera alone (ONLY_SELECTED_FEATURES), the two
/// cases CameraBase tells apart when it reads and writes the file.
/// </summary>
internal sealed class DeviceSelectionDialog : Form
{
    private readonly bool forSave;
    private TextBox fileTextBox;
    private Button browseButton;
    private RadioButton modelRadioButton;
    private RadioButton cameraRadioButton;
    private Button okButton;
    private Button cancelButton;

    private DeviceSelectionDialog(string fileName, enUniSaveSettingsMode saveMode, bool forSave)
    {
        this.forSave = forSave;
        InitializeComponent();
        Text = forSave ? "Save Camera Settings" : "Load Camera Settings";
        fileTextBox.Text = fileName;
        // Any mode other than ALL_FEATURES checks the single-camera button, so exactly one button
        // is checked.
        modelRadioButton.Checked = saveMode == enUniSaveSettingsMode.ALL_FEATURES;
        cameraRadioButton.Checked = !modelRadioButton.Checked;
        // Text raises TextChanged only when it changes, so an empty starting name would leave OK
        // unchecked without this call.
        UpdateOkButton(this, EventArgs.Empty);
    }

    /// <summary>
    /// A dialog for an existing settings file, starting from the last file and mode used.
    /// </summary>
    internal static DeviceSelectionDialog CreateOpenDialog(string fileName, enUniSaveSettingsMode saveMode)
    {
        return new DeviceSelectionDialog(fileName, saveMode, false);
    }

    /// <summary>
    /// A dialog for the file the settings are saved to, starting from the last file and mode used.
    /// </summary>
    internal static DeviceSelectionDialog CreateSaveDialog(string fileName, enUniSaveSettingsMode saveMode)
    {
        return new DeviceSelectionDialog(fileName, saveMode, true);
    }

    internal DialogResult Execute(IWin32Window owner)
    {
        return ShowDialog(owner);
    }

    internal string GetFileName()
    {
        return fileTextBox.Text;
    }

    internal enUniSaveSettingsMode GetSaveMode()
    {
        return modelRadioButton.Checked ? enUniSaveSettingsMode.ALL_FEATURES : enUniSaveSettingsMode.ONLY_SELECTED_FEATURES;
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        FileDialog dialog = forSave ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
        using (dialog)
        {
            dialog.Filter = "Settings files (*.xml)|*.xml|All files (*.*)|*.*";
            // Only the file-name part seeds the dialog; the folder in the box is not passed on.
            dialog.FileName = Path.GetFileName(fileTextBox.Text);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                fileTextBox.Text = dialog.FileName;
            }
        }
    }

    /// <summary>
    /// Trim stops a name of spaces alone from enabling OK, and File.Exists returns false for an
    /// empty or malformed path instead of throwing.
    /// </summary>
    private void UpdateOkButton(object sender, EventArgs e)
    {
        // Loading needs a file that is there; saving needs a name.
        okButton.Enabled = forSave ? fileTextBox.Text.Trim().Length > 0 : File.Exists(fileTextBox.Text);
    }

    /// <summary>
    /// Rows are the file box with browse, then the two radio buttons, then the buttons across both
    /// columns. The radio buttons share one container, so checking one unchecks the other.
    /// </summary>
    private void InitializeComponent()
    {
        TableLayoutPanel layout = new TableLayoutPanel();
        fileTextBox = new TextBox();
        browseButton = new Button();
        modelRadioButton = new RadioButton();
        cameraRadioButton = new RadioButton();
        okButton = new Button();
        cancelButton = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        layout.SuspendLayout();
        SuspendLayout();

        layout.ColumnCount = 2;
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        layout.ColumnStyles.Add(new ColumnStyle());
        layout.Dock = DockStyle.Fill;
        layout.Controls.Add(fileTextBox, 0, 0);
        layout.Controls.Add(browseButton, 1, 0);
        layout.Controls.Add(cameraRadioButton, 0, 1);
        layout.Controls.Add(modelRadioButton, 0, 2);
        layout.Controls.Add(buttonPanel, 0, 3);
        layout.SetColumnSpan(buttonPanel, 2);

        fileTextBox.Dock = DockStyle.Fill;
        fileTextBox.TextChanged += new EventHandler(UpdateOkButton);
        browseButton.Text = "...";
        browseButton.AutoSize = true;
        browseButton.Click += new EventHandler(OnBrowseClick);
        cameraRadioButton.Text = "This camera only";
        cameraRadioButton.AutoSize = true;
        modelRadioButton.Text = "All cameras of this model";
        modelRadioButton.AutoSize = true;

        okButton.Text = "&OK";
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Text = "&Cancel";
        cancelButton.DialogResult = DialogResult.Cancel;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.Dock = DockStyle.Fill;
        buttonPanel.AutoSize = true;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(okButton);

        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(400, 120);
        Controls.Add(layout);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DeviceSelectionDialog";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        layout.ResumeLayout(false);
        ResumeLayout(false);
    }
}
