/*
 * Lays out a custom-setting check box and two track bars, and routes each change the user makes to
 * one virtual Apply method. The Set methods write through the updating flag, so values pushed from
 * code reach the widgets without calling any Apply method.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// A hue and saturation setting: a "use custom setting" check box, a hue slider and a saturation
/// slider from 0 to 200 (100 leaves colours as they are). A change made by the user is applied
/// through ApplyFeatureStatus, ApplyHue or ApplyFeatureValue, which subclasses override to write it
/// to the camera; the base versions raise the matching change event. Values set from code are only
/// shown.
/// </summary>
public class FeatureControlBase : UserControl
{
	private EventHandler checkedChanged;
	private EventHandler hueChanged;
	private EventHandler saturationChanged;

	// Set while code writes to the widgets, so their change handlers do not apply it again.
	private bool updating;

	private CheckBox enableCheckBox;
	private TrackBarEditor hueBar;
	private TrackBarEditor saturationBar;

	public FeatureControlBase()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Synchronized locks the control instance, so handlers added from two threads at once are not
	/// lost in the read-modify-write of +=.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddCheckedChangedHandler(EventHandler handler) { checkedChanged += handler; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddHueChangedHandler(EventHandler handler) { hueChanged += handler; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSaturationChangedHandler(EventHandler handler) { saturationChanged += handler; }

	public bool GetEnableCheckBoxEnabled()
	{
		return enableCheckBox.Enabled;
	}

	public void SetEnableCheckBoxEnabled(bool value)
	{
		enableCheckBox.Enabled = value;
	}

	public bool GetEnableCheckBoxChecked()
	{
		return enableCheckBox.Checked;
	}

	public void SetEnableCheckBoxChecked(bool value)
	{
		updating = true;
		enableCheckBox.Checked = value;
		updating = false;
	}

	/// <summary>
	/// The range goes to the hue bar only; the saturation bar keeps the 0 to 200 range set in
	/// InitializeComponent, and the hue bar stays at 0 to 0 until these are called.
	/// </summary>
	public void SetValueMinimum(int value)
	{
		updating = true;
		hueBar.SetMinimum(value);
		updating = false;
	}

	public void SetValueMaximum(int value)
	{
		updating = true;
		hueBar.SetMaximum(value);
		updating = false;
	}

	public int GetHue()
	{
		return hueBar.GetValue();
	}

	public void SetHue(float value)
	{
		updating = true;
		// Math.Round rounds halves to even, so 2.5 shows as 2 and 3.5 as 4.
		hueBar.SetValue((int)Math.Round(value));
		updating = false;
	}

	public int GetSaturation()
	{
		return saturationBar.GetValue();
	}

	public void SetSaturation(int value)
	{
		updating = true;
		saturationBar.SetValue(value);
		updating = false;
	}

	/// <summary>
	/// An override that does not call this base version raises no checkedChanged.
	/// </summary>
	protected virtual void ApplyFeatureStatus()
	{
		if (checkedChanged != null)
		{
			checkedChanged(this, EventArgs.Empty);
		}
	}

	protected virtual void ApplyHue()
	{
		if (hueChanged != null)
		{
			hueChanged(this, EventArgs.Empty);
		}
	}

	protected virtual void ApplyFeatureValue()
	{
		if (saturationChanged != null)
		{
			saturationChanged(this, EventArgs.Empty);
		}
	}

	private void InitializeComponent()
	{
		TableLayoutPanel table = new TableLayoutPanel();
		Label hueLabel = new Label();
		Label saturationLabel = new Label();
		enableCheckBox = new CheckBox();
		hueBar = new TrackBarEditor();
		saturationBar = new TrackBarEditor();
		table.SuspendLayout();
		SuspendLayout();
		table.ColumnCount = 2;
		table.ColumnStyles.Add(new ColumnStyle());
		table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		table.RowCount = 3;
		table.RowStyles.Add(new RowStyle());
		table.RowStyles.Add(new RowStyle());
		table.RowStyles.Add(new RowStyle());
		table.Dock = DockStyle.Fill;
		enableCheckBox.AutoSize = true;
		enableCheckBox.Text = "Use custom setting";
		enableCheckBox.CheckedChanged += delegate
		{
			if (!updating)
			{
				ApplyFeatureStatus();
			}
		};
		table.Controls.Add(enableCheckBox, 0, 0);
		table.SetColumnSpan(enableCheckBox, 2);
		hueLabel.Anchor = AnchorStyles.Left;
		hueLabel.AutoSize = true;
		hueLabel.Text = "Hue:";
		table.Controls.Add(hueLabel, 0, 1);
		hueBar.Dock = DockStyle.Fill;
		hueBar.SetMinimum(0);
		hueBar.SetMaximum(0);
		hueBar.AddValueChangedHandler(delegate
		{
			if (!updating)
			{
				ApplyHue();
			}
		});
		table.Controls.Add(hueBar, 1, 1);
		saturationLabel.Anchor = AnchorStyles.Left;
		saturationLabel.AutoSize = true;
		saturationLabel.Text = "Saturation:";
		table.Controls.Add(saturationLabel, 0, 2);
		saturationBar.Dock = DockStyle.Fill;
		saturationBar.SetMinimum(0);
		saturationBar.SetMaximum(200);
		saturationBar.SetValue(100);
		saturationBar.AddValueChangedHandler(delegate
		{
			if (!updating)
			{
				ApplyFeatureValue();
			}
		});
		table.Controls.Add(saturationBar, 1, 2);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(table);
		Size = new Size(436, 130);
		table.ResumeLayout(false);
		table.PerformLayout();
		ResumeLayout(false);
	}
}
