/*
 * Binds a camera's auto-exposure mode and exposure value to the inherited slider and toggle
 * controls. SetCamera uses the camera's supported states to decide which controls are usable and
 * hooks slider changes so they write exposure. RefreshFromCamera copies the range, value and mode
 * from the camera. A timer then polls the camera while the control is visible, and the status
 * overrides push mode changes back to the camera. In read-only mode, controls the camera does not
 * support are hidden instead of shown disabled.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 1591
#pragma warning disable 618

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

/// <summary>
/// Camera widget for the auto-exposure feature of a camera.
/// </summary>
public sealed class CameraFeatureControl4 : FeatureControl
{
	protected AlliedVisionTech.UniControlNet.UniCamera camera;
	protected bool featureAvailable;
	protected bool readOnlyMode;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Timer refreshTimer;

	public CameraFeatureControl4()
	{
		InitializeComponent();
	}

	public bool GetFeatureAvailable()
	{
		return featureAvailable;
	}

	public void SetFeatureAvailable(bool value)
	{
		featureAvailable = value;
	}

	public bool GetReadOnlyMode()
	{
		return readOnlyMode;
	}

	/// <summary>
	/// Visibility depends on this flag, so it is recomputed and the control repainted on every
	/// change.
	/// </summary>
	public void SetReadOnlyMode(bool value)
	{
		readOnlyMode = value;
		UpdateVisibility();
		Invalidate();
	}

	public void SetCamera(AlliedVisionTech.UniControlNet.UniCamera cam)
	{
		this.camera = cam;
		RefreshFromCamera();

		// Both auto-exposure and the exposure value must be supported. Otherwise the controls are
		// disabled and reset to a 0 to 100 range at value 0.
		if ((camera != null) && camera.HasFeature(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure) && camera.HasFeature(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure))
		{
			SetControlEnabled(true);
			SetSecondToggleEnabled(camera.HasFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniAuto));
			SetFirstToggleEnabled(camera.HasFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOnePush));
			// The mode toggle is enabled only when the camera supports both the manual and the off
			// state.
			SetModeEnabled(camera.HasFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniManual) && camera.HasFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOff));

			// Slider moves are written to the camera only in manual mode. In auto or one-push mode
			// the camera sets exposure itself.
			AddValueChanged(delegate(object sender, int value) {
				if (camera != null && GetControlEnabled() && GetFeatureAvailable() && GetFeatureState() == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniManual)
				{
					camera.SetFeatureValue(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure, (uint)value);
				}
			});
		}
		else
		{
			SetControlEnabled(false);
			modeToggle.Checked = false;
			SetRangeStart(0);
			SetRangeEnd(100);
			SetValue(0);
		}

		UpdateVisibility();
	}

	/// <summary>
	/// Copies the camera's exposure limits, exposure value and auto-exposure state into the
	/// control. Values are read as unsigned and cast to int for the slider.
	/// </summary>
	public void RefreshFromCamera()
	{
		if ((camera != null) && camera.HasFeature(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure) && camera.HasFeature(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure))
		{
			SetRangeStart((int)camera.GetFeatureMin(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure));
			SetRangeEnd((int)camera.GetFeatureMax(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure));
			SetValue((int)camera.GetFeatureValue(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure));
			SetFeatureState(camera.GetFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure));
		}
	}

	/// <summary>
	/// Auto and one-push states can change on the camera side, so only those are re-read. The value
	/// is skipped while the user is dragging the bar. Camera errors during polling are ignored so
	/// the next tick tries again. When the control is hidden, the timer stops itself.
	/// </summary>
	private void OnRefreshTimerTick(object sender, EventArgs e)
	{
		if (Visible)
		{
			if ((camera != null) && GetControlEnabled())
			{
				try
				{
					if (GetFeatureState() == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOnePush || GetFeatureState() == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniAuto)
					{
						SetFeatureState(camera.GetFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure));
					}

					if (!valueBar.IsCurrentlyHandlingMouse() && valueBar.Visible)
					{
						SetValue((int)camera.GetFeatureValue(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure));
					}
				}
				catch (AlliedVisionTech.UniControlNet.UniControlException)
				{
				}
			}
		}
		else
		{
			refreshTimer.Enabled = false;
		}
	}

	private void OnVisibleChanged(object sender, EventArgs e)
	{
		refreshTimer.Enabled = Visible;
	}

	protected override void OnStatusRequested(AlliedVisionTech.UniFoundationNet.enUniFeatureState value)
	{
		if (GetControlEnabled())
		{
			// In auto or one-push mode the local state is left alone, and the timer picks up the
			// camera's state instead.
			camera.SetFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, value);

			if (GetFeatureState() != AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniAuto && GetFeatureState() != AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOnePush)
			{
				SetFeatureState(value);
			}
		}
	}

	/// <summary>
	/// Pushes the current local state to the camera when the two differ. Then, if auto or one-push
	/// is requested while the local state is manual or off, it writes the slider value as the
	/// exposure before the base handler runs.
	/// </summary>
	protected override void OnStatusChanged(AlliedVisionTech.UniFoundationNet.enUniFeatureState value)
	{
		if (camera.GetFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure) != GetFeatureState())
		{
			camera.SetFeatureStatus(AlliedVisionTech.UniFoundationNet.enUniFeature.uniAutoExposure, GetFeatureState());
		}

		if (value == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniAuto || value == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOnePush)
		{
			if (GetFeatureState() == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniManual || GetFeatureState() == AlliedVisionTech.UniFoundationNet.enUniFeatureState.uniOff)
			{
				camera.SetFeatureValue(AlliedVisionTech.UniFoundationNet.enUniFeature.uniExposure, (uint)GetValue());
			}
		}

		base.OnStatusChanged(value);
	}

	/// <summary>
	/// Outside read-only mode every control is shown. In read-only mode each control is shown only
	/// when the camera supports it.
	/// </summary>
	private void UpdateVisibility()
	{
		modeToggle.Visible = !readOnlyMode || (GetControlEnabled() && IsModeEnabled());
		valueBar.Visible = !readOnlyMode || GetControlEnabled();
		firstToggle.Visible = !readOnlyMode || (GetControlEnabled() && IsFirstToggleEnabled());
		secondToggle.Visible = !readOnlyMode || (GetControlEnabled() && IsSecondToggleEnabled());
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The timer runs from construction, and the range end starts at int.MaxValue until a camera
	/// supplies its limits.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.refreshTimer = new System.Windows.Forms.Timer(components);
		this.SuspendLayout();
		// 
		// refreshTimer
		// 
		refreshTimer.Enabled = true;
		refreshTimer.Tick += new System.EventHandler(OnRefreshTimerTick);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

		SetRangeEnd(int.MaxValue);
		this.Name = ResourceStrings.DecodeString(-1422689676);
		Size = new System.Drawing.Size(522, 78);
		this.VisibleChanged += new System.EventHandler(OnVisibleChanged);
		this.ResumeLayout(false);
	}
}
