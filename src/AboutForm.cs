using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

public sealed class AboutForm : System.Windows.Forms.Form
{
 private System.ComponentModel.IContainer components;

 private System.Windows.Forms.LinkLabel linkLabel;
 private System.Windows.Forms.PictureBox logoPictureBox;
 private System.Windows.Forms.TextBox versionTextBox;
 private System.Windows.Forms.Button versionsButton;
 private System.Windows.Forms.Button okButton;
 private System.Windows.Forms.Label productLabel;

 public AboutForm()
 {
  InitializeComponent();

  Assembly assembly = Assembly.GetExecutingAssembly();
  FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

  productLabel.Text = Program.GetProductName();

  StringBuilder text = new StringBuilder();
  text.Append(ResourceStrings.DecodeString(-1422660855) + assembly.GetName().Version.ToString() + ResourceStrings.DecodeString(-1422660834));
  text.Append(ResourceStrings.DecodeString(-1422660847) + versionInfo.FileVersion + ResourceStrings.DecodeString(-1422660804));
  text.Append(ResourceStrings.DecodeString(-1422660834));
  text.Append(versionInfo.LegalCopyright);
  // Overwrites the placeholder text that the designer code sets.
  versionTextBox.Text = text.ToString();
 }

 private void versionsButton_Click(object sender, EventArgs e)
 {
  VersionForm form = new VersionForm();
  form.ShowDialog();
 }

 protected override void Dispose(bool disposing)
 {
  if (disposing && components != null)
  {
   components.Dispose();
  }
  base.Dispose(disposing);
 }

 private void InitializeComponent()
 {
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
  this.linkLabel = new System.Windows.Forms.LinkLabel();
  this.versionTextBox = new System.Windows.Forms.TextBox();
  this.logoPictureBox = new System.Windows.Forms.PictureBox();
  this.versionsButton = new System.Windows.Forms.Button();
  this.okButton = new System.Windows.Forms.Button();
  this.productLabel = new System.Windows.Forms.Label();
  ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
  this.SuspendLayout();
  // 
  // linkLabel
  // 
  this.linkLabel.Location = new System.Drawing.Point(75, 117);
  this.linkLabel.Name = ResourceStrings.DecodeString(-1422660780);
  this.linkLabel.Size = new System.Drawing.Size(275, 28);
  this.linkLabel.TabIndex = 3;
  this.linkLabel.TabStop = true;
  this.linkLabel.Text = ResourceStrings.DecodeString(-1422660767);
  this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
  this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(delegate(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
  {
   Process.Start(ResourceStrings.DecodeString(-1422660810));
  });
  // 
  // versionTextBox
  // 
  this.versionTextBox.BackColor = System.Drawing.SystemColors.Control;
  this.versionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
  this.versionTextBox.Location = new System.Drawing.Point(75, 57);
  this.versionTextBox.Multiline = true;
  this.versionTextBox.Name = ResourceStrings.DecodeString(-1422660705);
  this.versionTextBox.ReadOnly = true;
  this.versionTextBox.Size = new System.Drawing.Size(275, 57);
  this.versionTextBox.TabIndex = 1;
  this.versionTextBox.Text = ResourceStrings.DecodeString(-1422660692);
  this.versionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
  // 
  // logoPictureBox
  // 
  this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422660668))));
  this.logoPictureBox.InitialImage = null;
  this.logoPictureBox.Location = new System.Drawing.Point(12, 21);
  this.logoPictureBox.Name = ResourceStrings.DecodeString(-1422660628);
  this.logoPictureBox.Size = new System.Drawing.Size(57, 70);
  this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
  this.logoPictureBox.TabIndex = 2;
  this.logoPictureBox.TabStop = false;
  // 
  // versionsButton
  // 
  this.versionsButton.Location = new System.Drawing.Point(12, 97);
  this.versionsButton.Name = ResourceStrings.DecodeString(-1422660610);
  this.versionsButton.Size = new System.Drawing.Size(57, 23);
  this.versionsButton.TabIndex = 2;
  this.versionsButton.Text = ResourceStrings.DecodeString(-1422661109);
  this.versionsButton.UseVisualStyleBackColor = true;
  this.versionsButton.Click += new System.EventHandler(this.versionsButton_Click);
  // 
  // okButton
  // 
  this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
  this.okButton.Location = new System.Drawing.Point(144, 163);
  this.okButton.Name = ResourceStrings.DecodeString(-1422661095);
  this.okButton.Size = new System.Drawing.Size(75, 23);
  this.okButton.TabIndex = 0;
  this.okButton.Text = ResourceStrings.DecodeString(-1422661073);
  this.okButton.UseVisualStyleBackColor = true;
  this.okButton.Click += new System.EventHandler(delegate(object sender, EventArgs e)
  {
   Close();
  });
  // 
  // productLabel
  // 
  this.productLabel.Font = new System.Drawing.Font(ResourceStrings.DecodeString(-1422661082), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
  this.productLabel.Location = new System.Drawing.Point(75, 14);
  this.productLabel.Name = ResourceStrings.DecodeString(-1422661045);
  this.productLabel.Size = new System.Drawing.Size(275, 32);
  this.productLabel.TabIndex = 4;
  this.productLabel.Text = ResourceStrings.DecodeString(-1422661040);
  this.productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
  // 
  // AboutForm
  // 
  this.AcceptButton = this.okButton;
  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  this.CancelButton = this.okButton;
  this.ClientSize = new System.Drawing.Size(362, 200);
  this.Controls.Add(this.productLabel);
  this.Controls.Add(this.okButton);
  this.Controls.Add(this.versionTextBox);
  this.Controls.Add(this.logoPictureBox);
  this.Controls.Add(this.linkLabel);
  this.Controls.Add(this.versionsButton);
  this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
  this.MaximizeBox = false;
  this.MinimizeBox = false;
  this.Name = ResourceStrings.DecodeString(-1422660995);
  this.ShowInTaskbar = false;
  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
  this.Text = ResourceStrings.DecodeString(-1422660979);
  ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
  this.ResumeLayout(false);
  this.PerformLayout();
 }
};
