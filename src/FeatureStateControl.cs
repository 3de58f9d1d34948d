/*
 * Provides a Windows Forms control for choosing a feature's mode: an off check box plus "Once" and
 * "Cont." toggle buttons, with two integer track-bar editors for its values. UI events go through
 * RequestFeatureState into SetFeatureState, which sets the children's enabled, checked and image
 * state and then raises the feature-state callback. Track-bar edits come back through
 * OnValueBarValueChanged and are forwarded to the top- or bottom-value handlers. RulerControl
 * draws a horizontal tick ruler whose origin, zoom and labels all come from the shared
 * ViewportHelper, plus a dotted marker line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlliedVisionTech.UniFoundationNet;

public class FeatureStateControl : UserControl {

	public delegate void FeatureStateChangedHandler(object sender, enUniFeatureState previousState, enUniFeatureState currentState);

	public delegate void IntValueChangedHandler(object sender, int value);

	private FeatureStateChangedHandler featureStateChanged;

	private IntValueChangedHandler topValueChanged;

	private IntValueChangedHandler bottomValueChanged;

	/// <summary>
	/// Starts at the enum's default value, so a first SetFeatureState call with that same value
	/// returns early and leaves the children as the designer set them.
	/// </summary>
	private enUniFeatureState featureState;

	private bool offCheckBoxEnabled = true;

	/// <summary>
	/// These two flags are what the F_FEAT_READABLE branch of SetFeatureState restores, so
	/// caller-chosen enablement survives leaving a state that disabled the buttons.
	/// </summary>
	private bool manualCheckBoxEnabled = true;

	private bool autoCheckBoxEnabled = true;

	protected Label statusLabel;

	private IContainer components;

	protected CheckBox AutoCheckBox;

	protected CheckBox OffCheckBox;

	protected CheckBox ManualCheckBox;

	private TableLayoutPanel tableLayoutPanel;

	protected TrackBarEditor LowerValueBar;

	protected TrackBarEditor UpperValueBar;

	private ImageList imageList;

	public FeatureStateControl() {
		InitializeComponent();
	}

	/// <summary>
	/// Synchronized locks on this instance, so concurrent add and remove calls cannot drop a
	/// subscription while the multicast delegate is being rebuilt.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddFeatureStateChangedHandler(FeatureStateChangedHandler handler) {
		featureStateChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveFeatureStateChangedHandler(FeatureStateChangedHandler handler) {
		featureStateChanged -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddTopValueChangedHandler(IntValueChangedHandler handler) {
		topValueChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveTopValueChangedHandler(IntValueChangedHandler handler) {
		topValueChanged -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBottomValueChangedHandler(IntValueChangedHandler handler) {
		bottomValueChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveBottomValueChangedHandler(IntValueChangedHandler handler) {
		bottomValueChanged -= handler;
	}

	public enUniFeatureState GetFeatureState() {
		return featureState;
	}

	/// <summary>
	/// Every state not named in the switch only updates the field but still raises the event.
	/// F_FEAT_ONCE leaves AutoCheckBox.Enabled unchanged. For example, going from READABLE to ONCE
	/// disables both bars and the Cont. button and shows the Once button checked.
	/// </summary>
	public void SetFeatureState(enUniFeatureState state) {
		if (state == featureState) {
			return;
		}
		enUniFeatureState previousState = featureState;
		featureState = state;
		switch (featureState) {
		case enUniFeatureState.F_FEAT_UNSUPPORTED:
			UpperValueBar.SetControlEnabled(false);
			LowerValueBar.SetControlEnabled(false);
			AutoCheckBox.Enabled = false;
			ManualCheckBox.Enabled = false;
			AutoCheckBox.Checked = false;
			ManualCheckBox.Checked = false;
			// Image index 0 is the normal image and 1 is the checked image in imageList.
			AutoCheckBox.ImageIndex = 0;
			ManualCheckBox.ImageIndex = 0;
			break;
		case enUniFeatureState.F_FEAT_READABLE:
			UpperValueBar.SetControlEnabled(true);
			LowerValueBar.SetControlEnabled(true);
			AutoCheckBox.Enabled = autoCheckBoxEnabled;
			ManualCheckBox.Enabled = manualCheckBoxEnabled;
			AutoCheckBox.Checked = false;
			ManualCheckBox.Checked = false;
			AutoCheckBox.ImageIndex = 0;
			ManualCheckBox.ImageIndex = 0;
			break;
		case enUniFeatureState.F_FEAT_ONCE:
			UpperValueBar.SetControlEnabled(false);
			LowerValueBar.SetControlEnabled(false);
			ManualCheckBox.Enabled = false;
			AutoCheckBox.Checked = true;
			ManualCheckBox.Checked = false;
			AutoCheckBox.ImageIndex = 1;
			ManualCheckBox.ImageIndex = 0;
			break;
		case enUniFeatureState.F_FEAT_SET_TO_CONTINUOUS:
			UpperValueBar.SetControlEnabled(false);
			LowerValueBar.SetControlEnabled(false);
			AutoCheckBox.Enabled = false;
			ManualCheckBox.Enabled = false;
			AutoCheckBox.Checked = false;
			ManualCheckBox.Checked = true;
			AutoCheckBox.ImageIndex = 0;
			ManualCheckBox.ImageIndex = 1;
			break;
		}
		OnFeatureStateChanged(previousState);
	}

	public int GetUpperBarMinimum() {
		return UpperValueBar.GetMinimum();
	}

	public void SetUpperBarMinimum(int value) {
		UpperValueBar.SetMinimum(value);
	}

	public int GetLowerBarMinimum() {
		return LowerValueBar.GetMinimum();
	}

	public void SetLowerBarMinimum(int value) {
		LowerValueBar.SetMinimum(value);
	}

	public int GetUpperBarMaximum() {
		return UpperValueBar.GetMaximum();
	}

	public void SetUpperBarMaximum(int value) {
		UpperValueBar.SetMaximum(value);
	}

	public int GetLowerBarMaximum() {
		return LowerValueBar.GetMaximum();
	}

	public void SetLowerBarMaximum(int value) {
		LowerValueBar.SetMaximum(value);
	}

	public int GetUpperBarValue() {
		return UpperValueBar.GetValue();
	}

	/// <summary>
	/// The handler fires even when the value is unchanged. When called from OnValueBarValueChanged
	/// the bar already holds the value, so SetValue is skipped and only the handler runs.
	/// </summary>
	public void SetUpperBarValue(int value) {
		if (UpperValueBar.GetValue() != value) {
			UpperValueBar.SetValue(value);
		}
		topValueChanged?.Invoke(this, value);
	}

	public int GetLowerBarValue() {
		return LowerValueBar.GetValue();
	}

	public void SetLowerBarValue(int value) {
		if (LowerValueBar.GetValue() != value) {
			LowerValueBar.SetValue(value);
		}
		bottomValueChanged?.Invoke(this, value);
	}

	public Label GetStatusLabel() {
		return statusLabel;
	}

	/// <summary>
	/// The label's enablement is copied from this control once, at assignment. SetControlEnabled
	/// keeps it in step afterwards.
	/// </summary>
	public void SetStatusLabel(Label label) {
		statusLabel = label;
		if (statusLabel != null) {
			statusLabel.Enabled = GetControlEnabled();
		}
	}

	public bool GetOffCheckBoxEnabled() {
		return OffCheckBox.Enabled;
	}

	public void SetOffCheckBoxEnabled(bool enabled) {
		offCheckBoxEnabled = enabled;
		OffCheckBox.Enabled = enabled;
	}

	public bool GetControlEnabled() {
		return base.Enabled;
	}

	/// <summary>
	/// Ignores the passed value and re-reads it from the sending bar. A sender that is neither bar
	/// is ignored.
	/// </summary>
	private void OnValueBarValueChanged(object sender, int value) {
		if (sender == UpperValueBar) {
			SetUpperBarValue(UpperValueBar.GetValue());
		} else if (sender == LowerValueBar) {
			SetLowerBarValue(LowerValueBar.GetValue());
		}
	}

	public void SetControlEnabled(bool enabled) {
		if (statusLabel != null) {
			statusLabel.Enabled = enabled;
		}
		base.Enabled = enabled;
	}

	public bool GetManualCheckBoxEnabled() {
		return ManualCheckBox.Enabled;
	}

	public void SetManualCheckBoxEnabled(bool enabled) {
		manualCheckBoxEnabled = enabled;
		ManualCheckBox.Enabled = enabled;
	}

	public bool GetAutoCheckBoxEnabled() {
		return AutoCheckBox.Enabled;
	}

	public void SetAutoCheckBoxEnabled(bool enabled) {
		autoCheckBoxEnabled = enabled;
		AutoCheckBox.Enabled = enabled;
	}

	/// <summary>
	/// For a button-style CheckBox with AutoCheck, WinForms toggles Checked before raising Click.
	/// Checked here therefore means the user just turned Once on. Otherwise the user turned it off:
	/// it is re-checked, and then READABLE (off box ticked) or UNSUPPORTED is requested, and both
	/// of those branches clear it again.
	/// </summary>
	private void OnAutoCheckBoxClick(object sender, EventArgs e) {
		if (AutoCheckBox.Checked) {
			RequestFeatureState(enUniFeatureState.F_FEAT_ONCE);
			return;
		}
		AutoCheckBox.Checked = true;
		if (OffCheckBox.Checked) {
			RequestFeatureState(enUniFeatureState.F_FEAT_READABLE);
		} else {
			RequestFeatureState(enUniFeatureState.F_FEAT_UNSUPPORTED);
		}
	}

	/// <summary>
	/// Every UI-driven change passes through here. The base version applies the state at once, and
	/// an override can replace that.
	/// </summary>
	protected virtual void RequestFeatureState(enUniFeatureState state) {
		SetFeatureState(state);
	}

	/// <summary>
	/// The current state is read after the field is assigned, so handlers receive the old and the
	/// new value.
	/// </summary>
	protected virtual void OnFeatureStateChanged(enUniFeatureState previousState) {
		if (featureStateChanged != null) {
			featureStateChanged(this, previousState, GetFeatureState());
		}
	}

	/// <summary>
	/// Disposing components also disposes imageList, which was created in that container.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the grid: the off box, labels and buttons sit in fixed columns and the value bars sit
	/// in the stretching column. Ticking the off box requests READABLE and unticking it requests
	/// UNSUPPORTED. The Cont. button only requests CONTINUOUS when the click leaves it checked.
	/// </summary>
	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FeatureStateControl));
		OffCheckBox = new CheckBox();
		AutoCheckBox = new CheckBox();
		imageList = new ImageList(components);
		ManualCheckBox = new CheckBox();
		tableLayoutPanel = new TableLayoutPanel();
		LowerValueBar = new TrackBarEditor();
		UpperValueBar = new TrackBarEditor();
		System.Windows.Forms.Label label = new Label();
		System.Windows.Forms.Label label2 = new Label();
		tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		label.Anchor = AnchorStyles.None;
		label.AutoSize = true;
		label.Location = new Point(30, 17);
		label.Margin = new Padding(5);
		label.Name = "Label1";
		label.Size = new Size(22, 13);
		label.TabIndex = 6;
		label.Text = "Auto";
		label2.Anchor = AnchorStyles.None;
		label2.AutoSize = true;
		label2.Location = new Point(30, 64);
		label2.Margin = new Padding(5);
		label2.Name = "Label2";
		label2.Size = new Size(22, 13);
		label2.TabIndex = 6;
		label2.Text = "Man.";
		OffCheckBox.Anchor = AnchorStyles.None;
		OffCheckBox.Checked = true;
		OffCheckBox.CheckState = CheckState.Checked;
		OffCheckBox.Location = new Point(5, 40);
		OffCheckBox.Margin = new Padding(5);
		OffCheckBox.Name = "CheckBox2";
		tableLayoutPanel.SetRowSpan(OffCheckBox, 2);
		OffCheckBox.Size = new Size(15, 14);
		OffCheckBox.TabIndex = 5;
		OffCheckBox.UseVisualStyleBackColor = true;
		OffCheckBox.CheckedChanged += delegate(object sender, EventArgs e) {
			if (!OffCheckBox.Checked) {
				RequestFeatureState(enUniFeatureState.F_FEAT_UNSUPPORTED);
			} else {
				RequestFeatureState(enUniFeatureState.F_FEAT_READABLE);
			}
		};
		AutoCheckBox.Anchor = AnchorStyles.None;
		AutoCheckBox.Appearance = Appearance.Button;
		AutoCheckBox.ImageAlign = ContentAlignment.TopRight;
		AutoCheckBox.ImageIndex = 0;
		AutoCheckBox.ImageList = imageList;
		AutoCheckBox.Location = new Point(267, 36);
		AutoCheckBox.Margin = new Padding(5);
		AutoCheckBox.Name = "btnAutoOnce";
		tableLayoutPanel.SetRowSpan(AutoCheckBox, 2);
		AutoCheckBox.Size = new Size(50, 23);
		AutoCheckBox.TabIndex = 3;
		AutoCheckBox.Text = "Once";
		AutoCheckBox.TextAlign = ContentAlignment.MiddleCenter;
		AutoCheckBox.UseVisualStyleBackColor = true;
		AutoCheckBox.Click += OnAutoCheckBoxClick;
		imageList.ImageStream = (ImageListStreamer)resources.GetObject("btnAutoOnce.ImageStream");
		imageList.TransparentColor = Color.White;
		imageList.Images.SetKeyName(0, "framerate_rbutton_normal.png");
		imageList.Images.SetKeyName(1, "framerate_rbutton_checked.png");
		ManualCheckBox.Anchor = AnchorStyles.None;
		ManualCheckBox.Appearance = Appearance.Button;
		ManualCheckBox.ImageAlign = ContentAlignment.TopRight;
		ManualCheckBox.ImageIndex = 0;
		ManualCheckBox.ImageList = imageList;
		ManualCheckBox.Location = new Point(327, 36);
		ManualCheckBox.Margin = new Padding(5);
		ManualCheckBox.Name = "btnAutoCont";
		tableLayoutPanel.SetRowSpan(ManualCheckBox, 2);
		ManualCheckBox.Size = new Size(50, 23);
		ManualCheckBox.TabIndex = 3;
		ManualCheckBox.Text = "Cont.";
		ManualCheckBox.TextAlign = ContentAlignment.MiddleCenter;
		ManualCheckBox.UseVisualStyleBackColor = true;
		ManualCheckBox.Click += delegate(object sender, EventArgs e) {
			if (ManualCheckBox.Checked) {
				RequestFeatureState(enUniFeatureState.F_FEAT_SET_TO_CONTINUOUS);
			}
		};
		tableLayoutPanel.ColumnCount = 5;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		tableLayoutPanel.Controls.Add(LowerValueBar, 2, 1);
		tableLayoutPanel.Controls.Add(OffCheckBox, 0, 0);
		tableLayoutPanel.Controls.Add(ManualCheckBox, 4, 0);
		tableLayoutPanel.Controls.Add(AutoCheckBox, 3, 0);
		tableLayoutPanel.Controls.Add(label, 1, 0);
		tableLayoutPanel.Controls.Add(label2, 1, 1);
		tableLayoutPanel.Controls.Add(UpperValueBar, 2, 0);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new Point(0, 0);
		tableLayoutPanel.Name = "TableLayoutPanel1";
		tableLayoutPanel.RowCount = 2;
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.Size = new Size(382, 95);
		tableLayoutPanel.TabIndex = 2;
		LowerValueBar.Dock = DockStyle.Fill;
		LowerValueBar.SetAssociatedLabel(null);
		LowerValueBar.Location = new Point(60, 50);
		LowerValueBar.SetMaximum(int.MaxValue);
		LowerValueBar.SetMinimum(0);
		LowerValueBar.Name = "svb_gain";
		LowerValueBar.Size = new Size(199, 42);
		LowerValueBar.TabIndex = 8;
		LowerValueBar.SetUnit(null);
		LowerValueBar.SetValue(0);
		LowerValueBar.AddValueChangedHandler(OnValueBarValueChanged);
		UpperValueBar.Dock = DockStyle.Fill;
		UpperValueBar.SetAssociatedLabel(null);
		UpperValueBar.Location = new Point(60, 3);
		UpperValueBar.SetMaximum(int.MaxValue);
		UpperValueBar.SetMinimum(0);
		UpperValueBar.Name = "svb_exptime";
		UpperValueBar.Size = new Size(199, 41);
		UpperValueBar.TabIndex = 7;
		UpperValueBar.SetUnit(null);
		UpperValueBar.SetValue(0);
		UpperValueBar.AddValueChangedHandler(OnValueBarValueChanged);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(tableLayoutPanel);
		base.MinimumSize = new Size(382, 95);
		base.Name = "AutoFeatureControl";
		base.Size = new Size(382, 95);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}

/// <summary>
/// Ruler geometry is driven entirely by ViewportHelper, so zoom changes made here affect everything
/// else that reads the same horizontal zoom.
/// </summary>
internal sealed class RulerControl : RulerBaseControl {

	private IContainer components = null;

	public RulerControl() {
		InitializeComponent();
		// User painting with double buffering and a redraw on resize keeps the ruler from
		// flickering and from keeping stale ticks after a width change.
		SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
		SetStyle(ControlStyles.DoubleBuffer, value: true);
		SetStyle(ControlStyles.UserPaint, value: true);
		SetStyle(ControlStyles.ResizeRedraw, value: true);
	}

	/// <summary>
	/// Returns a zero size if no Graphics can be created. The height is at least 20, the label's
	/// top offset in OnPaint, plus the height of the label for the largest index. For example, a
	/// 13-pixel label gives at least 33.
	/// </summary>
	public override Size GetPreferredSize(Size proposedSize) {
		Size result = base.GetPreferredSize(proposedSize);
		Graphics graphics;
		try {
			graphics = CreateGraphics();
		} catch (Exception) {
			result.Height = 0;
			result.Width = 0;
			return result;
		}
		using (graphics) {
			string text;
			if (IsInDesignMode()) {
				text = "Tick = 0.1ms";
			} else {
				PointF pointF = ViewportHelper.IdentityPoint(new PointF(ViewportHelper.MaxIndex(), 0f));
				text = ViewportHelper.ToPlainString(pointF.X);
			}
			SizeF sizeF = graphics.MeasureString(text, Font);
			result.Height = Math.Max(result.Height, 20 + (int)sizeF.Height);
		}
		return result;
	}

	/// <summary>
	/// The scale is the shared horizontal zoom, not a field of this control.
	/// </summary>
	protected override float GetScale() {
		return ViewportHelper.GetZoomX();
	}

	protected override void SetScale(float scale) {
		ViewportHelper.SetZoomX(scale);
	}

	/// <summary>
	/// In design mode a tick is drawn every 20 pixels, with a long tick and a label every 100.
	/// Position 300 gets a 15-pixel tick labelled "30", clamped inside the client width.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e) {
		Graphics graphics = e.Graphics;
		if (IsInDesignMode()) {
			Pen pen = new Pen(Color.Black);
			try {
				Brush brush = new SolidBrush(Color.Black);
				try {
					int position = 0;
					while (position < ClientSize.Width) {
						if (position % 100 == 0) {
							graphics.DrawLine(pen, position, 0f, position, 15f);
						} else {
							graphics.DrawLine(pen, position, 0f, position, 10f);
						}
						if (position % 100 == 0) {
							int labelValue = position / 10;
							string text = labelValue.ToString();
							SizeF sizeF = graphics.MeasureString(text, Font);
							PointF point = new PointF(position - sizeF.Width / 2f, 20f);
							if (point.X < 0f) {
								point.X = 0f;
							}
							if (point.X > ClientSize.Width - sizeF.Width) {
								point.X = ClientSize.Width - sizeF.Width;
							}
							graphics.DrawString(text, Font, brush, point);
						}
						position += 20;
					}
				} finally {
					brush.Dispose();
				}
			} finally {
				pen.Dispose();
			}
		} else if (GetDataSource() != null && GetDataSource().HasSeries() && GetContentWidth() > 0f) {
			GetRulerMetrics(out var tickCount, out var tickSpacing, out var labelSpacing);
			PointF pointF = ViewportHelper.GetOrigin();
			// The cast binds before the division, so the origin is truncated and then rounded
			// toward zero to a multiple of tickSpacing. An origin of 137 with spacing 25 gives
			// 125, and -37 gives -25.
			int firstTick = (int)pointF.X / tickSpacing * tickSpacing;
			Pen tickPen = new Pen(Color.Black);
			try {
				Brush labelBrush = new SolidBrush(Color.Black);
				try {
					for (int i = firstTick; i < firstTick + tickCount * tickSpacing; i += tickSpacing) {
						PointF point = ViewportHelper.DataToCanvasPoint(new PointF(i, 0f), ClientSize);
						// Ticks on a multiple of labelSpacing are drawn longer and labelled. All
						// others are drawn short and unlabelled.
						if (i % labelSpacing != 0) {
							DrawTick(graphics, tickPen, point, 10);
						} else {
							DrawTick(graphics, tickPen, point, 15);
							string label = ViewportHelper.ToPlainString(i);
							DrawTickLabel(graphics, labelBrush, label, point);
						}
					}
					PointF origin = ViewportHelper.GetOrigin();
					// The dotted marker is drawn only when MarkerPosition falls in the half-open range from
					// the viewport's left edge to that edge plus the content width.
					if (origin.X <= MarkerPosition && MarkerPosition < ViewportHelper.GetOrigin().X + ViewportHelper.GetViewSize().Width) {
						PointF markerPoint = ViewportHelper.DataToCanvasPoint(new PointF(MarkerPosition, 0f), ClientSize);
						// The dot style is set only after all ticks are drawn, and the pen is
						// disposed right after, so the style does not carry over into later
						// drawing.
						tickPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						graphics.DrawLine(tickPen, markerPoint.X, 0f, markerPoint.X, ClientSize.Height);
					}
				} finally {
					labelBrush.Dispose();
				}
			} finally {
				tickPen.Dispose();
			}
		}
		base.OnPaint(e);
	}

	private void DrawTick(Graphics graphics, Pen pen, PointF point, int length) {
		graphics.DrawLine(pen, point.X, 0f, point.X, length);
	}

	/// <summary>
	/// Centres the label on its tick at y = 20 and clamps it inside the client area. It is skipped
	/// only if the unclamped box lies wholly outside. A 40-wide label at tick x = -30 spans -50 to
	/// -10 and is hidden, while at x = -10 it is drawn at 0.
	/// </summary>
	private void DrawTickLabel(Graphics graphics, Brush brush, string text, PointF tickPoint) {
		SizeF sizeF = graphics.MeasureString(text, Font);
		PointF point = new PointF(tickPoint.X - sizeF.Width / 2f, 20f);
		bool visible;
		if (point.X < 0f) {
			visible = point.X + sizeF.Width > 0f;
			point.X = 0f;
		} else if (point.X + sizeF.Width > ClientSize.Width) {
			visible = point.X < ClientSize.Width;
			point.X = ClientSize.Width - sizeF.Width;
		} else {
			visible = true;
		}
		if (visible) {
			graphics.DrawString(text, Font, brush, point);
		}
	}

	protected override int GetViewWidth() {
		return ClientSize.Width;
	}

	protected override float GetContentWidth() {
		return ViewportHelper.GetViewSize().Width;
	}

	/// <summary>
	/// Returns the ratio of the point's X to ReferencePoint.X, so 150 against 100 gives 1.5. A
	/// non-positive X returns 1, meaning no zoom change.
	/// </summary>
	protected override float CalculateZoomFactor(PointF point) {
		if (point.X > 0f) {
			return point.X / ReferencePoint.X;
		}
		return 1f;
	}

	/// <summary>
	/// A zoom of 1 maps data units one-to-one onto the view.
	/// </summary>
	protected override void ResetScale() {
		ViewportHelper.SetZoomX(1f);
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
	}
}
