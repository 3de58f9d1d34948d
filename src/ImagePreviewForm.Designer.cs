using System.ComponentModel;
using System.Windows.Forms;

partial class ImagePreviewForm
{
    private IContainer components = null;

    private DrawModePictureBox _pictureBoxSingle;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagePreviewForm));
        this._pictureBoxSingle = new DrawModePictureBox();
        Panel singlePanel = new System.Windows.Forms.Panel();
        singlePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pictureBoxSingle)).BeginInit();
        this.SuspendLayout();
      
        // 
        // singlePanel
        // 
        singlePanel.Controls.Add(this._pictureBoxSingle);
        singlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        singlePanel.Location = new System.Drawing.Point(0, 0);
        singlePanel.Name = "_simgleImage";
        singlePanel.Size = new System.Drawing.Size(859, 518);
        singlePanel.TabIndex = 1;
        // 
        // _pictureBoxSingle
        // 
        this._pictureBoxSingle.BackColor = System.Drawing.Color.White;
        this._pictureBoxSingle.Dock = System.Windows.Forms.DockStyle.Fill;
        this._pictureBoxSingle.DrawMode = DrawMode.StretchKeepAspectRatio;
        this._pictureBoxSingle.Image = ((System.Drawing.Image)(ImageResources3.GetImageResource01()));
        this._pictureBoxSingle.Location = new System.Drawing.Point(0, 0);
        this._pictureBoxSingle.Margin = new System.Windows.Forms.Padding(0);
        this._pictureBoxSingle.Name = "_pictureBoxSingle";
        this._pictureBoxSingle.Size = new System.Drawing.Size(859, 518);
        this._pictureBoxSingle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this._pictureBoxSingle.TabIndex = 0;
        this._pictureBoxSingle.TabStop = false;
        this._pictureBoxSingle.DoubleClick += new System.EventHandler(this.OnPreviewDoubleClick);
        // 
        // ImagePreviewForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(859, 518);
        this.Controls.Add(singlePanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "SingleImage";
        this.Text = "SingleImage";
        singlePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._pictureBoxSingle)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

}
