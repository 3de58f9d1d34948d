/*
 * Lets the user choose a file name for a recording, a temporary folder and a maximum size in
 * megabytes. These values are exposed through Get/Set pairs that read and write the controls
 * directly. The two browse buttons open a save-file dialog and a folder dialog and write the
 * choice into the path labels. Any change to the folder label queries WMI for the free space on
 * that drive letter and proposes a tenth of it as the size, clamped to the control's 100–100000 MB
 * range. OK and Cancel close the dialog with the matching DialogResult.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using AlliedVisionTech.UniTransformNet;

public sealed class StorageSettingsForm : Form
{
   #region . Members

   IContainer            components;
   System.Windows.Forms.GroupBox grpLocation;
   System.Windows.Forms.Label     label6;
   System.Windows.Forms.Button    btnSelectTempDir;
   System.Windows.Forms.NumericUpDown  nudMaxSize;
   System.Windows.Forms.Label          lbM;
   System.Windows.Forms.Label          label4;
   System.Windows.Forms.Label          lbTempDir;
   System.Windows.Forms.Label          lbDirectory;
   System.Windows.Forms.Button         btnLocationDefault;
   System.Windows.Forms.Button         btnOk;
   System.Windows.Forms.Button         btnCancel;
   System.Windows.Forms.SaveFileDialog sfdlgSaveFile;
   System.Windows.Forms.FolderBrowserDialog fbdlgSelectTempFolder;
   System.Windows.Forms.Label          lbFileName;
   #endregion


   #region . Construction / Destruction
   /// <summary>
   /// InitializePrivate must run first because it creates the labels and hooks OnTempFolderChanged.
   /// Setting the temp path afterwards therefore already fills in a size from that drive's free
   /// space.
   /// </summary>
   public StorageSettingsForm()
   {
      InitializePrivate();
      lbTempDir.Text = Path.GetTempPath();
      FormInitialize();
   }
   #endregion

   #region Interface

   /// <summary>
   /// The labels double as storage, so this returns whatever text the label shows, including a
   /// value put there by SetFilePath.
   /// </summary>
   public string GetFilePath()
   {
      return lbFileName.Text;
   }

   public void SetFilePath(string value)
   {
      lbFileName.Text = value;
   }

   public string GetFolderPath()
   {
      return lbTempDir.Text;
   }

   /// <summary>
   /// When the text actually changes, the label raises TextChanged and the size is recalculated
   /// from the new drive. Call SetSizeInBytes afterwards to keep an explicit size.
   /// </summary>
   public void SetFolderPath(string value)
   {
      lbTempDir.Text = value;
   }

   /// <summary>
   /// Treats the control value as mebibytes: 500 gives 500 × 1024 × 1024 = 524288000 bytes.
   /// </summary>
   public UInt64 GetSizeInBytes()
   {
      return (UInt64)(nudMaxSize.Value * 1024 * 1024);
   }

   /// <summary>
   /// Integer division rounds down to whole megabytes, e.g. 524288000 gives 500. The result must
   /// lie within the control's 100–100000 range, or NumericUpDown rejects it with
   /// ArgumentOutOfRangeException.
   /// </summary>
   public void SetSizeInBytes(UInt64 value)
   {
      nudMaxSize.Value = value / 1024 / 1024;
   }

   /// <summary>
   /// Opens the save dialog preset to the current name and keeps the old name if the user cancels.
   /// </summary>
   void OnFileNameBrowseBuutonClick(object sender, EventArgs e)
   {
      sfdlgSaveFile.FileName = lbFileName.Text;
      if (sfdlgSaveFile.ShowDialog(this) == DialogResult.OK)
      {
         lbFileName.Text = sfdlgSaveFile.FileName;
      }
   }

   /// <summary>
   /// A new selection changes lbTempDir and therefore triggers OnTempFolderChanged.
   /// </summary>
   void OnTempFolderBrowseButtonClick(object sender, EventArgs e)
   {
      fbdlgSelectTempFolder.SelectedPath = lbTempDir.Text;
      if (fbdlgSelectTempFolder.ShowDialog(this) == DialogResult.OK)
      {
         lbTempDir.Text = fbdlgSelectTempFolder.SelectedPath;
      }
   }
   
   /// <summary>
   /// Handles only paths that start with a drive letter and a colon; other paths, such as UNC
   /// paths, leave the size unchanged. The path C:\Temp, for example, gives DeviceId "C:", and Get
   /// loads that disk's properties. With 50 GB free, 53687091200 bytes become 51200 MB and then
   /// 5120 after the division by ten, which lies in range and becomes the size. A drive with under
   /// 1000 MB free ends at the minimum of 100.
   /// </summary>
   void OnTempFolderChanged(object sender, EventArgs e)
   {
      if (lbTempDir.Text.Length >= 2 && lbTempDir.Text[1] == ':')
      {
         string query = "Win32_LogicalDisk.DeviceId=\"" + lbTempDir.Text[0] + ":\"";
         ManagementObject mo = new ManagementObject( query);
         // An exception from Get, for example for a drive letter WMI does not know, is not caught
         // here.
         mo.Get();
         decimal totalFreeSpace = Convert.ToDecimal(mo["FreeSpace"]);
         totalFreeSpace /= 1024 * 1024; // bytes to MB
         totalFreeSpace /= 10;
         if (totalFreeSpace < nudMaxSize.Minimum)
         {
            totalFreeSpace = nudMaxSize.Minimum;
         }
         if (totalFreeSpace > nudMaxSize.Maximum)
         {
            totalFreeSpace = nudMaxSize.Maximum;
         }
         nudMaxSize.Value = totalFreeSpace;
      }
   }
   void FormInitialize()
   {
   }
   

   #endregion 

   #region . Private


   #endregion

   #region Overrides
   /// <summary>
   /// Disposes the designer component container when it exists, then lets the base form dispose its
   /// controls.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }
   #endregion


   #region Component Designer generated code
   /// <summary>
   /// Creates and places the controls. Layout is suspended while properties are set and resumed at
   /// the end, so the form lays out only once.
   /// </summary>
   void InitializePrivate()
   {
      this.grpLocation = new System.Windows.Forms.GroupBox();
      this.nudMaxSize = new System.Windows.Forms.NumericUpDown();
      this.lbTempDir = new System.Windows.Forms.Label();
      this.lbM = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.lbDirectory = new System.Windows.Forms.Label();
      this.lbFileName = new System.Windows.Forms.Label();
      this.btnLocationDefault = new System.Windows.Forms.Button();
      this.btnSelectTempDir = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.sfdlgSaveFile = new System.Windows.Forms.SaveFileDialog();
      this.fbdlgSelectTempFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.grpLocation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxSize)).BeginInit();
      this.SuspendLayout();
      // 
      // grpLocation
      // 
      this.grpLocation.Controls.Add(this.nudMaxSize);
      this.grpLocation.Controls.Add(this.btnSelectTempDir);
      this.grpLocation.Controls.Add(this.label6);
      this.grpLocation.Controls.Add(this.lbTempDir);
      this.grpLocation.Controls.Add(this.lbM);
      this.grpLocation.Controls.Add(this.label4);
      this.grpLocation.Location = new System.Drawing.Point(12, 76);
      this.grpLocation.Name = "grpLocation";
      this.grpLocation.Size = new System.Drawing.Size(506, 87);
      this.grpLocation.TabIndex = 5;
      this.grpLocation.TabStop = false;
      this.grpLocation.Text = "Location";
      // 
      // nudMaxSize
      // 
      this.nudMaxSize.Location = new System.Drawing.Point(97, 53);
      // Limits the size to 100–100000 MB, starting at 500. OnTempFolderChanged clamps to the same
      // bounds, and SetSizeInBytes has to stay within them.
      this.nudMaxSize.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudMaxSize.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.nudMaxSize.Name = "nudMaxSize";
      this.nudMaxSize.Size = new System.Drawing.Size(77, 20);
      this.nudMaxSize.TabIndex = 4;
      this.nudMaxSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nudMaxSize.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
      // 
      // btnSelectTempDir
      // 
      this.btnSelectTempDir.Image = ImageResources3.GetBrowseIcon();
      this.btnSelectTempDir.Location = new System.Drawing.Point(470, 24);
      this.btnSelectTempDir.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
      this.btnSelectTempDir.Name = "btnSelectTempDir";
      this.btnSelectTempDir.Size = new System.Drawing.Size(30, 23);
      this.btnSelectTempDir.TabIndex = 2;
      this.btnSelectTempDir.UseVisualStyleBackColor = true;
      // Opens the folder browser; the chosen folder then reaches the size calculation through
      // lbTempDir.TextChanged.
      this.btnSelectTempDir.Click += new System.EventHandler(this.OnTempFolderBrowseButtonClick);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(180, 55);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(42, 13);
      this.label6.TabIndex = 5;
      this.label6.Text = "MByte";
      // 
      // lbTempDir
      // 
      this.lbTempDir.AutoEllipsis = true;
      // Long paths are cut with an ellipsis only on screen; Text still holds the full path that
      // the getters return.
      this.lbTempDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lbTempDir.Location = new System.Drawing.Point(97, 25);
      this.lbTempDir.Name = "lbTempDir";
      this.lbTempDir.Size = new System.Drawing.Size(357, 20);
      this.lbTempDir.TabIndex = 1;
      this.lbTempDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // This hook makes every change of the temp folder, including the one in the constructor,
      // recompute the size.
      this.lbTempDir.TextChanged += new System.EventHandler(this.OnTempFolderChanged);
      // 
      // lbM
      // 
      this.lbM.AutoSize = true;
      this.lbM.Location = new System.Drawing.Point(6, 55);
      this.lbM.Name = "lbM";
      this.lbM.Size = new System.Drawing.Size(72, 13);
      this.lbM.TabIndex = 3;
      this.lbM.Text = "Maximum size:";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 29);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(49, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Temp dir:";
      // 
      // lbDirectory
      // 
      this.lbDirectory.AutoSize = true;
      this.lbDirectory.Location = new System.Drawing.Point(18, 29);
      this.lbDirectory.Name = "lbDirectory";
      this.lbDirectory.Size = new System.Drawing.Size(49, 13);
      this.lbDirectory.TabIndex = 2;
      this.lbDirectory.Text = "Save to:";
      // 
      // btnLocationDefault
      // 
      this.btnLocationDefault.Image = ImageResources3.GetBrowseIcon();
      this.btnLocationDefault.Location = new System.Drawing.Point(482, 24);
      this.btnLocationDefault.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
      this.btnLocationDefault.Name = "btnLocationDefault";
      this.btnLocationDefault.Size = new System.Drawing.Size(30, 23);
      this.btnLocationDefault.TabIndex = 4;
      this.btnLocationDefault.UseVisualStyleBackColor = true;
      // This button sits beside lbFileName and opens the save-file dialog for the recording name.
      this.btnLocationDefault.Click += new System.EventHandler(this.OnFileNameBrowseBuutonClick);
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(159, 194);
      this.btnOk.Margin = new System.Windows.Forms.Padding(10);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(294, 194);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // sfdlgSaveFile
      // 
      this.sfdlgSaveFile.DefaultExt = "txt";
      // The save dialog proposes .txt files and restores the working directory after it closes.
      this.sfdlgSaveFile.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
      this.sfdlgSaveFile.RestoreDirectory = true;
      // 
      // lbFileName
      // 
      this.lbFileName.AutoEllipsis = true;
      this.lbFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lbFileName.Location = new System.Drawing.Point(109, 25);
      this.lbFileName.Name = "lbFileName";
      this.lbFileName.Size = new System.Drawing.Size(357, 20);
      this.lbFileName.TabIndex = 3;
      this.lbFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // StorageSettingsForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(529, 234);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnLocationDefault);
      this.Controls.Add(this.lbFileName);
      this.Controls.Add(this.lbDirectory);
      this.Controls.Add(this.grpLocation);
      // Shown with no minimize or maximize box and no taskbar entry.
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmSave";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Save recording";
      // These calls resume layout for the group, the numeric control and the form, matching the
      // suspend calls at the top.
      this.grpLocation.ResumeLayout(false);
      this.grpLocation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxSize)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
   }
   
   #endregion

}
