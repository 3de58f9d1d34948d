#pragma warning disable 1591

partial class TrackBarEditor
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
    protected System.Windows.Forms.TrackBar trackBar;
    private System.Windows.Forms.Label _labelMinValue;
    private System.Windows.Forms.Label _labelMaxValue;
    protected UnsignedNumericUpDown valueUpDown;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code


    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.trackBar = new System.Windows.Forms.TrackBar();
        this._labelMinValue = new System.Windows.Forms.Label();
        this._labelMaxValue = new System.Windows.Forms.Label();
        this.valueUpDown = new UnsignedNumericUpDown();
        this._tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.valueUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // _tableLayoutPanel
        // 
        this._tableLayoutPanel.ColumnCount = 4;
        this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._tableLayoutPanel.Controls.Add(this.trackBar, 1, 0);
        this._tableLayoutPanel.Controls.Add(this.valueUpDown, 0, 0);
        this._tableLayoutPanel.Controls.Add(this._labelMinValue, 1, 1);
        this._tableLayoutPanel.Controls.Add(this._labelMaxValue, 3, 1);
        this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this._tableLayoutPanel.Name = "_tableLayoutPanel";
        this._tableLayoutPanel.RowCount = 2;
        this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tableLayoutPanel.Size = new System.Drawing.Size(236, 48);
        this._tableLayoutPanel.TabIndex = 0;
        // 
        // trackBar
        // 
        this.trackBar.AutoSize = false;
        this._tableLayoutPanel.SetColumnSpan(this.trackBar, 3);
        this.trackBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.trackBar.Location = new System.Drawing.Point(83, 0);
        this.trackBar.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.trackBar.Maximum = int.MaxValue;
        this.trackBar.Name = "_trackbarSlider";
        this.trackBar.Size = new System.Drawing.Size(153, 27);
        this.trackBar.TabIndex = 1;
        this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
        this.trackBar.ValueChanged += new System.EventHandler(this.TrackbarSlider_ValueChanged);
        // 
        // _lblMinValue
        // 
        this._labelMinValue.AutoSize = true;
        this._labelMinValue.Location = new System.Drawing.Point(83, 27);
        this._labelMinValue.Name = "_lblMinValue";
        this._labelMinValue.Size = new System.Drawing.Size(48, 13);
        this._labelMinValue.TabIndex = 2;
        this._labelMinValue.Text = "_lblMin";
        // 
        // _lblMaxValue
        // 
        this._labelMaxValue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this._labelMaxValue.AutoSize = true;
        this._labelMaxValue.Location = new System.Drawing.Point(182, 27);
        this._labelMaxValue.Name = "_lblMaxValue";
        this._labelMaxValue.Size = new System.Drawing.Size(51, 13);
        this._labelMaxValue.TabIndex = 3;
        this._labelMaxValue.Text = "_lblMax";
        this._labelMaxValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // valueUpDown
        // 
        this.valueUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
        this.valueUpDown.SetIncrement(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        this.valueUpDown.Location = new System.Drawing.Point(0, 14);
        this.valueUpDown.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.valueUpDown.SetMaximum(new decimal(new int[] {
        int.MaxValue,
        0,
        0,
        0}));
        this.valueUpDown.SetMinimum(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.valueUpDown.Name = "_numericUpDown1";
        this._tableLayoutPanel.SetRowSpan(this.valueUpDown, 2);
        this.valueUpDown.Size = new System.Drawing.Size(77, 20);
        this.valueUpDown.SetMultipleOf(1u);
        this.valueUpDown.TabIndex = 0;
        this.valueUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.valueUpDown.SetValue(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        this.valueUpDown.ValueChanged += delegate(object sender, System.EventArgs e)
        {
            SetValue((int)valueUpDown.GetValue());
        };
        // 
        // TrackBarEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._tableLayoutPanel);
        this.Name = "CLabSlider";
        this.Size = new System.Drawing.Size(236, 48);
        this._tableLayoutPanel.ResumeLayout(false);
        this._tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.valueUpDown)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
