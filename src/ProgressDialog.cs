/*
 * The abort button's DialogResult.Abort, with the button also set as CancelButton, closes the
 * modal dialog with Abort on a click or on Escape; the getters let the owner update the label and
 * bar.
 */
using System.Windows.Forms;

/// <summary>
/// A modal window with a status line, a progress bar and an abort button; the owner fills the
/// label and moves the bar, and ShowDialog returns DialogResult.Abort when the user aborts.
/// </summary>
public sealed class ProgressDialog : Form
{
    private Label statusLabel;
    private ProgressBar progressBar;
    private Button abortButton;

    public ProgressDialog()
    {
        InitializeComponent();
    }

    public Label GetStatusLabel()
    {
        return statusLabel;
    }

    public ProgressBar GetProgressBar()
    {
        return progressBar;
    }

    private void InitializeComponent()
    {
        this.statusLabel = new System.Windows.Forms.Label();
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.abortButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // statusLabel
        // 
        this.statusLabel.AutoEllipsis = true;
        this.statusLabel.Location = new System.Drawing.Point(12, 12);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(360, 20);
        this.statusLabel.TabIndex = 0;
        // 
        // progressBar
        // 
        this.progressBar.Location = new System.Drawing.Point(12, 38);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new System.Drawing.Size(360, 23);
        this.progressBar.TabIndex = 1;
        // 
        // abortButton
        // 
        this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
        this.abortButton.Location = new System.Drawing.Point(154, 72);
        this.abortButton.Name = "abortButton";
        this.abortButton.Size = new System.Drawing.Size(75, 23);
        this.abortButton.TabIndex = 2;
        this.abortButton.Text = "Abort";
        this.abortButton.UseVisualStyleBackColor = true;
        // 
        // ProgressDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.abortButton;
        this.ClientSize = new System.Drawing.Size(384, 107);
        this.Controls.Add(this.abortButton);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.statusLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProgressDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
    }
}
