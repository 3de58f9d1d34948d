/*
 * Shows a borderless panel for the camera's user profiles. A combo box lists an extra first entry
 * followed by profiles 1 to UserProfile_Count, and buttons save, load or set as default the
 * selected profile. SelectedIndex is passed straight to the camera as the profile number, so index
 * 0 is the first entry and index n is profile n. Status and acquisition changes re-read
 * UserProfile_Current and recompute which controls are enabled; a UniControlException while
 * reading the camera disables the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using MiviRio;

namespace JalvaNex
{
    internal sealed class ProfileSelector : StatusFormBase
    {
        private IContainer components;
        private TableLayoutPanel layoutPanel;
        private Label profileLabel;
        private ComboBox profileComboBox;
        private Button saveButton;
        private Button loadButton;
        private Button setDefaultButton;

        internal ProfileSelector(CameraBase cameraBase)
          : base(cameraBase)
        {
            this.InitializeComponent();
            try
            {
                // Without the user profile feature the list stays empty and the panel is disabled.
                if (camera.GetCamera().HasFeature(enUniFeature.UniCore_UserProfile))
                {
                    this.profileComboBox.Items.Add(ResourceStrings.DecodeString(-1422681103));
                    uint profileCount = camera.GetCamera().UserProfile_Count;
                    for (uint index = 1U; index <= profileCount; ++index)
                        this.profileComboBox.Items.Add(index.ToString());
                }
                else
                    this.Enabled = false;
            }
            catch (UniControlException)
            {
                this.Enabled = false;
            }
            // Sets the initial selection before the SelectedIndexChanged handler is attached, so
            // the handler does not run here; OnStatusChanged calls UpdateEnabled itself.
            this.OnStatusChanged(StatusFormBase.StatusChangeReason.Initial);
            this.profileComboBox.SelectedIndexChanged += new EventHandler(this.OnProfileSelectedIndexChanged);
        }

        private void OnProfileSelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateEnabled();
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    // The selected index is used as the profile number, and errors are shown
                    // through ShowProfileError instead of being rethrown.
                    camera.SaveUserProfile((uint)this.profileComboBox.SelectedIndex);
                }
                catch (UniControlException ex)
                {
                    this.ShowProfileError(ResourceStrings.DecodeString(-1422681593), ex.Message);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void OnLoadClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    camera.LoadUserProfile((uint)this.profileComboBox.SelectedIndex);
                }
                catch (UniControlException ex)
                {
                    this.ShowProfileError(ResourceStrings.DecodeString(-1422681561), ex.Message);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnCameraStateChanged(CaptureMode mode)
        {
            base.OnCameraStateChanged(mode);
            this.UpdateEnabled();
        }

        protected override void OnStatusChanged(StatusFormBase.StatusChangeReason reason)
        {
            base.OnStatusChanged(reason);
            // A Refresh reason re-reads the camera only when ShouldRefreshFromCamera returns true;
            // every other reason always re-reads.
            if (reason != StatusFormBase.StatusChangeReason.Refresh || camera.ShouldRefreshFromCamera())
            {
                try
                {
                    // The current profile number becomes the combo box index, matching the item
                    // order built in the constructor.
                    this.profileComboBox.SelectedIndex = (int)camera.GetCamera().UserProfile_Current;
                }
                catch (UniControlException)
                {
                    this.Enabled = false;
                }
                this.UpdateEnabled();
            }
        }

        protected void UpdateEnabled()
        {
            // The panel is enabled only while acquisition is Stopped and no camera refresh is
            // pending. A profile count of 0 is turned into a UniControlException so that it shares
            // the disable path with read failures. Saving is blocked at index 0.
            if (camera.GetAcquisitionState() == CaptureMode.Stopped && !camera.ShouldRefreshFromCamera())
            {
                this.Enabled = true;
                try
                {
                    if (camera.GetCamera().UserProfile_Count == 0U)
                        throw new UniControlException();
                    this.saveButton.Enabled = this.profileComboBox.SelectedIndex != 0;
                }
                catch (UniControlException)
                {
                    this.Enabled = false;
                }
            }
            else
            {
                this.Enabled = false;
            }
        }

        /// <summary>
        /// A non-zero UserProfile_ErrorStatus is shown in place of the exception text. If the
        /// status is zero or cannot be read, the exception detail is shown instead.
        /// </summary>
        private void ShowProfileError(string message, string detail)
        {
            string str;
            try
            {
                uint errorStatus = camera.GetCamera().UserProfile_ErrorStatus;
                str = errorStatus == 0U ? message + ResourceStrings.DecodeString(-1422681458) + detail : message + ResourceStrings.DecodeString(-1422681479) + errorStatus;
            }
            catch (UniControlException)
            {
                str = message + ResourceStrings.DecodeString(-1422681458) + detail;
            }
            MessageBox.Show(str, ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label, combo box and three buttons in row 0 of a six-column table: the first
        /// column is fixed at 103 pixels and the last takes the remaining width. The default
        /// button's click handler is defined inline here and passes the selected index to
        /// SetFeatureValueAndStatus.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.profileLabel = new Label();
            this.profileComboBox = new ComboBox();
            this.saveButton = new Button();
            this.loadButton = new Button();
            this.setDefaultButton = new Button();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.layoutPanel.ColumnCount = 6;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 103f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.layoutPanel.Controls.Add(this.profileLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.profileComboBox, 1, 0);
            this.layoutPanel.Controls.Add(this.saveButton, 2, 0);
            this.layoutPanel.Controls.Add(this.loadButton, 3, 0);
            this.layoutPanel.Controls.Add(this.setDefaultButton, 4, 0);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(3, 3);
            this.layoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
            this.layoutPanel.RowCount = 2;
            this.layoutPanel.RowStyles.Add(new RowStyle());
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.layoutPanel.Size = new Size(423, 31);
            this.layoutPanel.TabIndex = 0;

            this.profileLabel.Anchor = AnchorStyles.Left;
            this.profileLabel.AutoSize = true;
            this.profileLabel.Location = new Point(3, 8);
            this.profileLabel.Name = ResourceStrings.DecodeString(-1422687490);
            this.profileLabel.Size = new Size(84, 13);
            this.profileLabel.TabIndex = 0;
            this.profileLabel.Text = ResourceStrings.DecodeString(-1422681471);

            this.profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.profileComboBox.FormattingEnabled = true;
            this.profileComboBox.Location = new Point(106, 3);
            this.profileComboBox.Name = ResourceStrings.DecodeString(-1422681428);
            this.profileComboBox.Size = new Size(69, 21);
            this.profileComboBox.TabIndex = 1;

            this.saveButton.Location = new Point(181, 3);
            this.saveButton.Name = ResourceStrings.DecodeString(-1422681417);
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = ResourceStrings.DecodeString(-1422681401);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.OnSaveClick);

            this.loadButton.Location = new Point(262, 3);
            this.loadButton.Name = ResourceStrings.DecodeString(-1422681381);
            this.loadButton.Size = new Size(75, 23);
            this.loadButton.TabIndex = 2;
            this.loadButton.Text = ResourceStrings.DecodeString(-1422681365);
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new EventHandler(this.OnLoadClick);

            this.setDefaultButton.Location = new Point(343, 3);
            this.setDefaultButton.Name = ResourceStrings.DecodeString(-1422681345);
            this.setDefaultButton.Size = new Size(75, 23);
            this.setDefaultButton.TabIndex = 2;
            this.setDefaultButton.Text = ResourceStrings.DecodeString(-1422681848);
            this.setDefaultButton.UseVisualStyleBackColor = true;
            this.setDefaultButton.Click += new EventHandler((object sender, EventArgs args) =>
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        camera.SetFeatureValueAndStatus((uint)this.profileComboBox.SelectedIndex);
                    }
                    catch (UniControlException ex)
                    {
                        this.ShowProfileError(ResourceStrings.DecodeString(-1422681530), ex.Message);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            });

            this.ClientSize = new Size(429, 37);
            this.Controls.Add(this.layoutPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimumSize = new Size(429, 37);
            this.Name = ResourceStrings.DecodeString(-1422681831);
            this.Padding = new Padding(3);
            this.Text = ResourceStrings.DecodeString(-1422681821);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
