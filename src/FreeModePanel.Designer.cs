partial class FreeModePanel
{
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if ( disposing && ( components != null ) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.Label7 = new System.Windows.Forms.Label();
		this.Label2 = new System.Windows.Forms.Label();
		this.Label1 = new System.Windows.Forms.Label();
		this.Label3 = new System.Windows.Forms.Label();
		this.m_Canvas = new CropBox();
		this.m_OffsetXField = new UnsignedNumericUpDown();
		this.m_OffsetYField = new UnsignedNumericUpDown();
		this.m_WidthField = new UnsignedNumericUpDown();
		this.m_HeightField = new UnsignedNumericUpDown();
		this.label1 = new System.Windows.Forms.Label();
		this.m_FormatComboBox = new System.Windows.Forms.ComboBox();
		this.label4 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.m_HorDecComboBox = new System.Windows.Forms.ComboBox();
		this.label6 = new System.Windows.Forms.Label();
		this.m_VertDecComboBox = new System.Windows.Forms.ComboBox();
		this.label8 = new System.Windows.Forms.Label();
		this.m_ModeComboBox = new System.Windows.Forms.ComboBox();
		this.m_ErrorLabel = new System.Windows.Forms.Label();
		this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider();
		System.Windows.Forms.TableLayoutPanel tableLayout = new System.Windows.Forms.TableLayoutPanel();
		System.Windows.Forms.FlowLayoutPanel offsetPanel = new System.Windows.Forms.FlowLayoutPanel();
		System.Windows.Forms.FlowLayoutPanel sizePanel = new System.Windows.Forms.FlowLayoutPanel();
		tableLayout.SuspendLayout();
		offsetPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_OffsetXField)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_OffsetYField)).BeginInit();
		sizePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_WidthField)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_HeightField)).BeginInit();
		this.SuspendLayout();
		// 
		// tableLayout
		// 
		tableLayout.AutoSize = true;
		tableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		tableLayout.ColumnCount = 7;
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayout.Controls.Add(this.Label7, 0, 4);
		tableLayout.Controls.Add(this.Label2, 0, 3);
		tableLayout.Controls.Add(this.Label1, 0, 0);
		tableLayout.Controls.Add(this.Label3, 0, 2);
		tableLayout.Controls.Add(this.m_Canvas, 1, 2);
		tableLayout.Controls.Add(offsetPanel, 1, 3);
		tableLayout.Controls.Add(sizePanel, 1, 4);
		tableLayout.Controls.Add(this.label1, 0, 1);
		tableLayout.Controls.Add(this.m_FormatComboBox, 2, 0);
		tableLayout.Controls.Add(this.label4, 1, 0);
		tableLayout.Controls.Add(this.label5, 1, 1);
		tableLayout.Controls.Add(this.m_HorDecComboBox, 2, 1);
		tableLayout.Controls.Add(this.label6, 3, 1);
		tableLayout.Controls.Add(this.m_VertDecComboBox, 4, 1);
		tableLayout.Controls.Add(this.label8, 3, 0);
		tableLayout.Controls.Add(this.m_ModeComboBox, 4, 0);
		tableLayout.Controls.Add(this.m_ErrorLabel, 5, 0);
		tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayout.Location = new System.Drawing.Point(3, 3);
		tableLayout.Name = ResourceStrings.DecodeString(-1422664614);
		tableLayout.RowCount = 5;
		tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayout.Size = new System.Drawing.Size(479, 346);
		tableLayout.TabIndex = 3;
		// 
		// Label7
		// 
		this.Label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.Label7.AutoSize = true;
		this.Label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.Label7.Location = new System.Drawing.Point(3, 324);
		this.Label7.Margin = new System.Windows.Forms.Padding(3);
		this.Label7.Name = ResourceStrings.DecodeString(-1422684988);
		this.Label7.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
		this.Label7.Size = new System.Drawing.Size(30, 13);
		this.Label7.TabIndex = 8;
		this.Label7.Text = "Height";
		// 
		// Label2
		// 
		this.Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.Label2.AutoSize = true;
		this.Label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.Label2.Location = new System.Drawing.Point(3, 294);
		this.Label2.Margin = new System.Windows.Forms.Padding(3);
		this.Label2.Name = ResourceStrings.DecodeString(-1422684975);
		this.Label2.Size = new System.Drawing.Size(44, 13);
		this.Label2.TabIndex = 8;
		this.Label2.Text = "Offset";
		// 
		// Label1
		// 
		this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.Label1.AutoSize = true;
		this.Label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.Label1.Location = new System.Drawing.Point(3, 7);
		this.Label1.Name = ResourceStrings.DecodeString(-1422684930);
		this.Label1.Size = new System.Drawing.Size(39, 13);
		this.Label1.TabIndex = 1;
		this.Label1.Text = ResourceStrings.DecodeString(-1422687480);
		// 
		// Label3
		// 
		this.Label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.Label3.AutoSize = true;
		this.Label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.Label3.Location = new System.Drawing.Point(3, 163);
		this.Label3.Name = ResourceStrings.DecodeString(-1422687458);
		this.Label3.Size = new System.Drawing.Size(25, 13);
		this.Label3.TabIndex = 2;
		this.Label3.Text = "Preview";
		// 
		// m_Canvas
		// 
		this.m_Canvas.SetCropRect(new System.Drawing.Rectangle(40, 40, 560, 400));
		this.m_Canvas.SetHighlightColor(System.Drawing.SystemColors.Control);
		this.m_Canvas.SetOutlineColor(System.Drawing.Color.FromArgb(64, 64, 64));
		this.m_Canvas.SetCropFillColor(System.Drawing.Color.FromArgb(192, 255, 255, 255));
		tableLayout.SetColumnSpan(this.m_Canvas, 6);
		this.m_Canvas.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_Canvas.SetContentSize(new System.Drawing.Size(640, 480));
		this.m_Canvas.SetGridStep(new System.Drawing.Rectangle(1, 1, 1, 1));
		this.m_Canvas.Location = new System.Drawing.Point(106, 57);
		this.m_Canvas.MinimumSize = new System.Drawing.Size(40, 30);
		this.m_Canvas.SetPositionEditable(true);
		this.m_Canvas.Name = "m_Canvas";
		this.m_Canvas.Size = new System.Drawing.Size(370, 226);
		this.m_Canvas.SetSizeEditable(true);
		this.m_Canvas.TabIndex = 4;
		this.m_Canvas.Text = ResourceStrings.DecodeString(-1422674269);
		this.m_Canvas.AddRectChangedListener(new CropBox.RectangleChangedHandler(this.OnCropRectChanged));
		this.m_Canvas.AddRectChangingListener(new CropBox.RectangleChangingHandler(this.OnCropRectChanging));
		// 
		// offsetPanel
		// 
		offsetPanel.AutoScroll = true;
		tableLayout.SetColumnSpan(offsetPanel, 6);
		offsetPanel.Controls.Add(this.m_OffsetXField);
		offsetPanel.Controls.Add(this.m_OffsetYField);
		offsetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		offsetPanel.Location = new System.Drawing.Point(106, 289);
		offsetPanel.Name = ResourceStrings.DecodeString(-1422674254);
		offsetPanel.Size = new System.Drawing.Size(370, 24);
		offsetPanel.TabIndex = 7;
		// 
		// m_OffsetXField
		// 
		this.m_OffsetXField.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.m_OffsetXField.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
		this.m_OffsetXField.Location = new System.Drawing.Point(3, 0);
		this.m_OffsetXField.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.m_OffsetXField.SetMaximum(new decimal(new int[] { 100000, 0, 0, 0 }));
		this.m_OffsetXField.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
		this.m_OffsetXField.Name = ResourceStrings.DecodeString(-1422674185);
		this.m_OffsetXField.Size = new System.Drawing.Size(57, 20);
		this.m_OffsetXField.SetMultipleOf(1u);
		this.m_OffsetXField.TabIndex = 2;
		this.m_OffsetXField.SetValue(new decimal(new int[] { 99999, 0, 0, 0 }));
		// 
		// m_OffsetYField
		// 
		this.m_OffsetYField.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.m_OffsetYField.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
		this.m_OffsetYField.Location = new System.Drawing.Point(66, 0);
		this.m_OffsetYField.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.m_OffsetYField.SetMaximum(new decimal(new int[] { 100000, 0, 0, 0 }));
		this.m_OffsetYField.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
		this.m_OffsetYField.Name = ResourceStrings.DecodeString(-1422674681);
		this.m_OffsetYField.Size = new System.Drawing.Size(57, 20);
		this.m_OffsetYField.SetMultipleOf(1u);
		this.m_OffsetYField.TabIndex = 9;
		this.m_OffsetYField.SetValue(new decimal(new int[] { 99999, 0, 0, 0 }));
		// 
		// sizePanel
		// 
		sizePanel.AutoScroll = true;
		tableLayout.SetColumnSpan(sizePanel, 6);
		sizePanel.Controls.Add(this.m_WidthField);
		sizePanel.Controls.Add(this.m_HeightField);
		sizePanel.Dock = System.Windows.Forms.DockStyle.Fill;
		sizePanel.Location = new System.Drawing.Point(106, 319);
		sizePanel.Name = ResourceStrings.DecodeString(-1422687441);
		sizePanel.Size = new System.Drawing.Size(370, 24);
		sizePanel.TabIndex = 8;
		// 
		// m_WidthField
		// 
		this.m_WidthField.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.m_WidthField.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
		this.m_WidthField.Location = new System.Drawing.Point(3, 0);
		this.m_WidthField.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.m_WidthField.SetMaximum(new decimal(new int[] { 100000, 0, 0, 0 }));
		this.m_WidthField.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
		this.m_WidthField.Name = ResourceStrings.DecodeString(-1422674629);
		this.m_WidthField.Size = new System.Drawing.Size(57, 20);
		this.m_WidthField.SetMultipleOf(1u);
		this.m_WidthField.TabIndex = 2;
		this.m_WidthField.SetValue(new decimal(new int[] { 99999, 0, 0, 0 }));
		// 
		// m_HeightField
		// 
		this.m_HeightField.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.m_HeightField.SetIncrement(new decimal(new int[] { 1, 0, 0, 0 }));
		this.m_HeightField.Location = new System.Drawing.Point(66, 0);
		this.m_HeightField.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.m_HeightField.SetMaximum(new decimal(new int[] { 100000, 0, 0, 0 }));
		this.m_HeightField.SetMinimum(new decimal(new int[] { 0, 0, 0, 0 }));
		this.m_HeightField.Name = ResourceStrings.DecodeString(-1422674614);
		this.m_HeightField.Size = new System.Drawing.Size(57, 20);
		this.m_HeightField.SetMultipleOf(1u);
		this.m_HeightField.TabIndex = 9;
		this.m_HeightField.SetValue(new decimal(new int[] { 99999, 0, 0, 0 }));
		// 
		// label1
		// 
		this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label1.AutoSize = true;
		this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label1.Location = new System.Drawing.Point(3, 34);
		this.label1.Name = ResourceStrings.DecodeString(-1422687436);
		this.label1.Size = new System.Drawing.Size(42, 13);
		this.label1.TabIndex = 1;
		this.label1.Text = ResourceStrings.DecodeString(-1422687423);
		// 
		// m_FormatComboBox
		// 
		this.m_FormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_FormatComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_FormatComboBox.FormattingEnabled = true;
		this.m_FormatComboBox.Location = new System.Drawing.Point(166, 3);
		this.m_FormatComboBox.Name = ResourceStrings.DecodeString(-1422687401);
		this.m_FormatComboBox.Size = new System.Drawing.Size(84, 21);
		this.m_FormatComboBox.TabIndex = 0;
		this.m_FormatComboBox.SelectedIndexChanged += new System.EventHandler(this.ActiveFormatChanged);
		// 
		// label4
		// 
		this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label4.AutoSize = true;
		this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label4.Location = new System.Drawing.Point(106, 7);
		this.label4.Name = ResourceStrings.DecodeString(-1422687391);
		this.label4.Size = new System.Drawing.Size(31, 13);
		this.label4.TabIndex = 1;
		this.label4.Text = ResourceStrings.DecodeString(-1422675643);
		// 
		// label5
		// 
		this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label5.AutoSize = true;
		this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label5.Location = new System.Drawing.Point(106, 34);
		this.label5.Name = ResourceStrings.DecodeString(-1422687376);
		this.label5.Size = new System.Drawing.Size(54, 13);
		this.label5.TabIndex = 1;
		this.label5.Text = ResourceStrings.DecodeString(-1422687332);
		// 
		// m_HorDecComboBox
		// 
		this.m_HorDecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_HorDecComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_HorDecComboBox.FormattingEnabled = true;
		this.m_HorDecComboBox.Location = new System.Drawing.Point(166, 30);
		this.m_HorDecComboBox.Name = ResourceStrings.DecodeString(-1422687313);
		this.m_HorDecComboBox.Size = new System.Drawing.Size(84, 21);
		this.m_HorDecComboBox.TabIndex = 0;
		this.m_HorDecComboBox.SelectedIndexChanged += new System.EventHandler(this.ActiveModeChanged);
		// 
		// label6
		// 
		this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label6.AutoSize = true;
		this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label6.Location = new System.Drawing.Point(266, 34);
		this.label6.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
		this.label6.Name = ResourceStrings.DecodeString(-1422687281);
		this.label6.Size = new System.Drawing.Size(42, 13);
		this.label6.TabIndex = 1;
		this.label6.Text = ResourceStrings.DecodeString(-1422687269);
		// 
		// m_VertDecComboBox
		// 
		this.m_VertDecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_VertDecComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_VertDecComboBox.FormattingEnabled = true;
		this.m_VertDecComboBox.Location = new System.Drawing.Point(314, 30);
		this.m_VertDecComboBox.MaxDropDownItems = 9;
		this.m_VertDecComboBox.Name = ResourceStrings.DecodeString(-1422687256);
		this.m_VertDecComboBox.Size = new System.Drawing.Size(84, 21);
		this.m_VertDecComboBox.TabIndex = 0;
		this.m_VertDecComboBox.SelectedIndexChanged += new System.EventHandler(this.ActiveModeChanged);
		// 
		// label8
		// 
		this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label8.AutoSize = true;
		this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label8.Location = new System.Drawing.Point(266, 7);
		this.label8.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
		this.label8.Name = ResourceStrings.DecodeString(-1422687730);
		this.label8.Size = new System.Drawing.Size(34, 13);
		this.label8.TabIndex = 1;
		this.label8.Text = ResourceStrings.DecodeString(-1422687714);
		// 
		// m_ModeComboBox
		// 
		this.m_ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_ModeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_ModeComboBox.FormattingEnabled = true;
		this.m_ModeComboBox.Location = new System.Drawing.Point(314, 3);
		this.m_ModeComboBox.Name = ResourceStrings.DecodeString(-1422687725);
		this.m_ModeComboBox.Size = new System.Drawing.Size(84, 21);
		this.m_ModeComboBox.TabIndex = 0;
		this.m_ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ActiveModeChanged);
		// 
		// m_ErrorLabel
		// 
		this.m_ErrorLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_ErrorLabel.AutoSize = true;
		this.m_ErrorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_ErrorLabel.Location = new System.Drawing.Point(414, 20);
		this.m_ErrorLabel.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
		this.m_ErrorLabel.Name = ResourceStrings.DecodeString(-1422687710);
		tableLayout.SetRowSpan(this.m_ErrorLabel, 2);
		this.m_ErrorLabel.Size = new System.Drawing.Size(60, 13);
		this.m_ErrorLabel.TabIndex = 1;
		this.m_ErrorLabel.Text = ResourceStrings.DecodeString(-1422687672);
		// 
		// FreeModePanel
		// 
		this.ClientSize = new System.Drawing.Size(485, 352);
		this.Controls.Add(tableLayout);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MinimumSize = new System.Drawing.Size(485, 352);
		this.Name = "PropertiesDialog";
		this.Padding = new System.Windows.Forms.Padding(3);
		this.Text = "Form1";
		tableLayout.ResumeLayout(false);
		tableLayout.PerformLayout();
		offsetPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_OffsetXField)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_OffsetYField)).EndInit();
		sizePanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_WidthField)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_HeightField)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	private System.Windows.Forms.Label Label7;
	private System.Windows.Forms.Label Label2;
	private System.Windows.Forms.Label Label3;
	private System.Windows.Forms.Label Label1;
	private CropBox m_Canvas;
	private UnsignedNumericUpDown m_OffsetXField;
	private UnsignedNumericUpDown m_OffsetYField;
	private UnsignedNumericUpDown m_WidthField;
	private UnsignedNumericUpDown m_HeightField;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.ComboBox m_HorDecComboBox;
	private System.Windows.Forms.ComboBox m_VertDecComboBox;
	private System.Windows.Forms.Label m_ErrorLabel;
	#endregion
}
