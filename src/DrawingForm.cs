/*
 * Hosts one ImageProfileControl that fills the form, set up by the designer code with unit zoom
 * and no buffering.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed class DrawingForm : System.Windows.Forms.Form
{
 private System.ComponentModel.IContainer components;

 private ImageProfileControl displayWindow;

 public DrawingForm(string toolWindowUri) : base()
 {
  InitializeComponent();
 }

 public ImageProfileControl GetDrawingCanvas()
 {
  return displayWindow;
 }

 public void SetDrawingCanvas(ImageProfileControl displayWindow)
 {
  // Replaces only the field; the control added to Controls at startup stays on the form.
  this.displayWindow = displayWindow;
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
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingForm));
  displayWindow = new ImageProfileControl();
  this.SuspendLayout();
  // 
  // displayWindow
  // 
  this.displayWindow.SetContinuous(false);
  this.displayWindow.SetBufferMode(BufferMode.E_DBM_NONE);
  this.displayWindow.Dock = System.Windows.Forms.DockStyle.Fill;
  this.displayWindow.SetFormat(null);
  this.displayWindow.Location = new System.Drawing.Point(0, 0);
  this.displayWindow.MinimumSize = new System.Drawing.Size(362, 399);
  this.displayWindow.Name = "displayWindow";
  this.displayWindow.Size = new System.Drawing.Size(597, 419);
  this.displayWindow.TabIndex = 0;
  this.displayWindow.SetOrigin(((System.Drawing.PointF)(resources.GetObject("displayWindow._offset"))));
  this.displayWindow.SetViewSize(new System.Drawing.SizeF(0, 0));
  this.displayWindow.SetZoomX(1);
  this.displayWindow.SetZoomY(1);
  // 
  // cDataboundDevice
  // 
  this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  this.AutoScroll = false;
  this.ClientSize = new System.Drawing.Size(597, 419);
  this.Controls.Add(this.displayWindow);
  this.Name = "cDataboundDevice";
  this.ShowIcon = false;
  this.Text = "UniDataboundDevice:";
  this.ResumeLayout(false);
 }
};
