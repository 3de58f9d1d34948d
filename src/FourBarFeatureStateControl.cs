/*
 * Keeps one enUniFeatureState for four bars. OffCheckBox, Once and Cont. turn clicks into
 * RequestFeatureState, which by default calls SetFeatureState directly; that sets the enables and
 * checks for the state, then calls ApplyStatusCore. Every bar change, whether from the user or
 * from a SetBarNValue call, passes through SetBarValue and that bar's own event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Four captioned value bars sharing one feature state, with an off check box and Once and Cont.
/// buttons: the four-bar form of FeatureStateControl, with the same states and the same rules.
/// </summary>
public class FourBarFeatureStateControl : UserControl
{
	public delegate void IntValueChangedHandler(object sender, int value);

	/// <summary>
	/// Indexed 0 to 3 like bars and captions; filled by the AddBarN methods and called only from
	/// SetBarValue.
	/// </summary>
	private IntValueChangedHandler[] valueChanged = new IntValueChangedHandler[4];

	private enUniFeatureState featureState;

	/// <summary>
	/// Wanted enabled states of Cont. and Once, kept apart from the buttons' Enabled so
	/// SetFeatureState can disable a button for a state and restore this value on returning to
	/// F_FEAT_READABLE.
	/// </summary>
	private bool manualCheckBoxEnabled = true;

	private bool autoCheckBoxEnabled = true;

	private Label statusLabel;

	private Label[] captions = new Label[4];

	private TrackBarEditor[] bars;

	protected CheckBox OffCheckBox;

	protected CheckBox AutoCheckBox;

	protected CheckBox ManualCheckBox;

	protected TrackBarEditor Bar1ValueBar;

	protected TrackBarEditor Bar2ValueBar;

	protected TrackBarEditor Bar3ValueBar;

	protected TrackBarEditor Bar4ValueBar;

	public FourBarFeatureStateControl()
	{
		InitializeComponent();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBar1ValueChangedHandler(IntValueChangedHandler handler) { valueChanged[0] += handler; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBar2ValueChangedHandler(IntValueChangedHandler handler) { valueChanged[1] += handler; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBar3ValueChangedHandler(IntValueChangedHandler handler) { valueChanged[2] += handler; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBar4ValueChangedHandler(IntValueChangedHandler handler) { valueChanged[3] += handler; }

	public void SetBar1Caption(string text) { captions[0].Text = text; }

	public void SetBar2Caption(string text) { captions[1].Text = text; }

	public void SetBar3Caption(string text) { captions[2].Text = text; }

	public void SetBar4Caption(string text) { captions[3].Text = text; }

	public void SetBar1Minimum(int value) { Bar1ValueBar.SetMinimum(value); }

	public void SetBar2Minimum(int value) { Bar2ValueBar.SetMinimum(value); }

	public void SetBar3Minimum(int value) { Bar3ValueBar.SetMinimum(value); }

	public void SetBar4Minimum(int value) { Bar4ValueBar.SetMinimum(value); }

	public void SetBar1Maximum(int value) { Bar1ValueBar.SetMaximum(value); }

	public void SetBar2Maximum(int value) { Bar2ValueBar.SetMaximum(value); }

	public void SetBar3Maximum(int value) { Bar3ValueBar.SetMaximum(value); }

	public void SetBar4Maximum(int value) { Bar4ValueBar.SetMaximum(value); }

	public void SetBar1Value(int value) { SetBarValue(0, value); }

	public void SetBar2Value(int value) { SetBarValue(1, value); }

	public void SetBar3Value(int value) { SetBarValue(2, value); }

	public void SetBar4Value(int value) { SetBarValue(3, value); }

	public enUniFeatureState GetFeatureState()
	{
		return featureState;
	}

	/// <summary>
	/// As in FeatureStateControl: the same state again does nothing; otherwise the bars and buttons
	/// are set for the state and then the change is applied.
	/// </summary>
	public void SetFeatureState(enUniFeatureState state)
	{
		// featureState starts at the enum's default value, so a first call with that value leaves
		// the widgets untouched and ApplyStatusCore unrun.
		if (state == featureState)
		{
			return;
		}
		enUniFeatureState previousState = featureState;
		featureState = state;
		// Bars take input only in F_FEAT_READABLE; in the other states they show values but are
		// locked.
		bool barsEnabled = state == enUniFeatureState.F_FEAT_READABLE;
		foreach (TrackBarEditor bar in bars)
		{
			bar.SetControlEnabled(barsEnabled);
		}
		switch (featureState)
		{
		case enUniFeatureState.F_FEAT_UNSUPPORTED:
			AutoCheckBox.Enabled = false;
			ManualCheckBox.Enabled = false;
			break;
		case enUniFeatureState.F_FEAT_READABLE:
			AutoCheckBox.Enabled = autoCheckBoxEnabled;
			ManualCheckBox.Enabled = manualCheckBoxEnabled;
			break;
		// Once keeps its Enabled here; a state not listed leaves both buttons unchanged.
		case enUniFeatureState.F_FEAT_ONCE:
			ManualCheckBox.Enabled = false;
			break;
		case enUniFeatureState.F_FEAT_SET_TO_CONTINUOUS:
			AutoCheckBox.Enabled = false;
			ManualCheckBox.Enabled = false;
			break;
		}
		// The buttons request states on Click, not on CheckedChanged, so these writes send no new
		// request; going from F_FEAT_ONCE to F_FEAT_READABLE, for example, just unchecks Once.
		AutoCheckBox.Checked = state == enUniFeatureState.F_FEAT_ONCE;
		ManualCheckBox.Checked = state == enUniFeatureState.F_FEAT_SET_TO_CONTINUOUS;
		// Passes the old state so an override can tell which change took place.
		ApplyStatusCore(previousState);
	}

	public void SetStatusLabel(Label label)
	{
		statusLabel = label;
		if (statusLabel != null)
		{
			statusLabel.Enabled = GetControlEnabled();
		}
	}

	public bool GetControlEnabled()
	{
		return base.Enabled;
	}

	public void SetControlEnabled(bool enabled)
	{
		if (statusLabel != null)
		{
			statusLabel.Enabled = enabled;
		}
		base.Enabled = enabled;
	}

	public bool GetOffCheckBoxEnabled()
	{
		return OffCheckBox.Enabled;
	}

	public void SetOffCheckBoxEnabled(bool enabled)
	{
		OffCheckBox.Enabled = enabled;
	}

	public bool GetAutoCheckBoxEnabled()
	{
		return AutoCheckBox.Enabled;
	}

	public void SetAutoCheckBoxEnabled(bool enabled)
	{
		autoCheckBoxEnabled = enabled;
		AutoCheckBox.Enabled = enabled;
	}

	public bool GetManualCheckBoxEnabled()
	{
		return ManualCheckBox.Enabled;
	}

	public void SetManualCheckBoxEnabled(bool enabled)
	{
		manualCheckBoxEnabled = enabled;
		ManualCheckBox.Enabled = enabled;
	}

	/// <summary>Subclasses forward the request to the camera first.</summary>
	protected virtual void RequestFeatureState(enUniFeatureState state)
	{
		SetFeatureState(state);
	}

	/// <summary>Runs after every state change, once the widgets show the new state.</summary>
	protected virtual void ApplyStatusCore(enUniFeatureState previousState)
	{
	}

	// The value event fires whenever a value is set, as with FeatureStateControl's bars.
	private void SetBarValue(int index, int value)
	{
		if (bars[index].GetValue() != value)
		{
			bars[index].SetValue(value);
		}
		if (valueChanged[index] != null)
		{
			valueChanged[index](this, value);
		}
	}

	/// <summary>
	/// A button-style CheckBox has already toggled Checked when Click arrives. Checked now means
	/// Once was pressed; unchecked means Once was down and is released, so it is checked back and
	/// the state falls to F_FEAT_READABLE or F_FEAT_UNSUPPORTED by OffCheckBox, after which
	/// SetFeatureState sets Once from the result.
	/// </summary>
	private void OnAutoCheckBoxClick(object sender, EventArgs e)
	{
		if (AutoCheckBox.Checked)
		{
			RequestFeatureState(enUniFeatureState.F_FEAT_ONCE);
			return;
		}
		AutoCheckBox.Checked = true;
		RequestFeatureState(OffCheckBox.Checked ? enUniFeatureState.F_FEAT_READABLE : enUniFeatureState.F_FEAT_UNSUPPORTED);
	}

	/// <summary>
	/// Five columns: off box, captions, bars taking the spare width, Once, Cont., with the three
	/// check boxes spanning all four rows. OffCheckBox is checked before its handler is attached,
	/// so construction requests nothing. Each bar starts at 0 in 0 to int.MaxValue, and copying i
	/// into index gives each handler its own bar.
	/// </summary>
	private void InitializeComponent()
	{
		TableLayoutPanel table = new TableLayoutPanel();
		OffCheckBox = new CheckBox();
		AutoCheckBox = new CheckBox();
		ManualCheckBox = new CheckBox();
		Bar1ValueBar = new TrackBarEditor();
		Bar2ValueBar = new TrackBarEditor();
		Bar3ValueBar = new TrackBarEditor();
		Bar4ValueBar = new TrackBarEditor();
		bars = new TrackBarEditor[] { Bar1ValueBar, Bar2ValueBar, Bar3ValueBar, Bar4ValueBar };
		table.SuspendLayout();
		SuspendLayout();
		table.ColumnCount = 5;
		table.ColumnStyles.Add(new ColumnStyle());
		table.ColumnStyles.Add(new ColumnStyle());
		table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		table.ColumnStyles.Add(new ColumnStyle());
		table.ColumnStyles.Add(new ColumnStyle());
		table.RowCount = 4;
		table.Dock = DockStyle.Fill;
		OffCheckBox.Anchor = AnchorStyles.None;
		OffCheckBox.Checked = true;
		OffCheckBox.Size = new Size(15, 14);
		OffCheckBox.CheckedChanged += delegate
		{
			RequestFeatureState(OffCheckBox.Checked ? enUniFeatureState.F_FEAT_READABLE : enUniFeatureState.F_FEAT_UNSUPPORTED);
		};
		table.Controls.Add(OffCheckBox, 0, 0);
		table.SetRowSpan(OffCheckBox, 4);
		AutoCheckBox.Anchor = AnchorStyles.None;
		AutoCheckBox.Appearance = Appearance.Button;
		AutoCheckBox.Size = new Size(50, 23);
		AutoCheckBox.Text = "Once";
		AutoCheckBox.TextAlign = ContentAlignment.MiddleCenter;
		AutoCheckBox.Click += OnAutoCheckBoxClick;
		table.Controls.Add(AutoCheckBox, 3, 0);
		table.SetRowSpan(AutoCheckBox, 4);
		ManualCheckBox.Anchor = AnchorStyles.None;
		ManualCheckBox.Appearance = Appearance.Button;
		ManualCheckBox.Size = new Size(50, 23);
		ManualCheckBox.Text = "Cont.";
		ManualCheckBox.TextAlign = ContentAlignment.MiddleCenter;
		ManualCheckBox.Click += delegate
		{
			if (ManualCheckBox.Checked)
			{
				RequestFeatureState(enUniFeatureState.F_FEAT_SET_TO_CONTINUOUS);
			}
		};
		table.Controls.Add(ManualCheckBox, 4, 0);
		table.SetRowSpan(ManualCheckBox, 4);
		for (int i = 0; i < 4; i++)
		{
			int index = i;
			table.RowStyles.Add(new RowStyle());
			captions[i] = new Label();
			captions[i].Anchor = AnchorStyles.Left;
			captions[i].AutoSize = true;
			table.Controls.Add(captions[i], 1, i);
			bars[i].Dock = DockStyle.Fill;
			bars[i].SetMaximum(int.MaxValue);
			bars[i].SetMinimum(0);
			bars[i].SetValue(0);
			bars[i].AddValueChangedHandler(delegate { SetBarValue(index, bars[index].GetValue()); });
			table.Controls.Add(bars[i], 2, i);
		}
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(table);
		MinimumSize = new Size(382, 191);
		Size = new Size(382, 191);
		table.ResumeLayout(false);
		table.PerformLayout();
		ResumeLayout(false);
	}
}
