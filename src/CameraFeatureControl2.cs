/// <summary>
/// Binds four value bars to the camera features c_hdr_selector_0 to c_hdr_selector_3, and binds the
/// auto, manual and off checkboxes to the status of ifeature. SetCamera must run first: it reads
/// ranges and values, enables the checkboxes from the camera's status flags and hooks the bar
/// handlers. Bar changes reach the camera only while the control is enabled, active and in
/// c_state_read_write. A timer polls the camera and pulls its values back into the bars.
/// SetReadOnly hides the widgets the user cannot use.
/// </summary>
public sealed class CameraFeatureControl2 : FourBarFeatureStateControl
{
	protected AlliedVisionTech.UniControlNet.UniCamera m_camera;
	/// <summary>
	/// This flag gates writes only; while it is false the timer still refreshes the bars.
	/// </summary>
	protected bool isActive;
	protected bool isReadOnly;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Timer m_timer;
	public CameraFeatureControl2()
	{
		InitializeComponent();
	}

	private const AlliedVisionTech.UniFoundationNet.enUniFeature c_hdr_selector_0 = (AlliedVisionTech.UniFoundationNet.enUniFeature)545;
	private const AlliedVisionTech.UniFoundationNet.enUniFeature c_hdr_selector_1 = (AlliedVisionTech.UniFoundationNet.enUniFeature)546;
	private const AlliedVisionTech.UniFoundationNet.enUniFeature c_hdr_selector_2 = (AlliedVisionTech.UniFoundationNet.enUniFeature)547;
	private const AlliedVisionTech.UniFoundationNet.enUniFeature c_hdr_selector_3 = (AlliedVisionTech.UniFoundationNet.enUniFeature)548;

	private const AlliedVisionTech.UniFoundationNet.enUniFeatureState c_state_explicit_update = (AlliedVisionTech.UniFoundationNet.enUniFeatureState)0;
	private const AlliedVisionTech.UniFoundationNet.enUniFeatureState c_state_read_write = (AlliedVisionTech.UniFoundationNet.enUniFeatureState)1;
	private const AlliedVisionTech.UniFoundationNet.enUniFeatureState c_state_static = (AlliedVisionTech.UniFoundationNet.enUniFeatureState)2;
	private const AlliedVisionTech.UniFoundationNet.enUniFeatureState c_state_read_only = (AlliedVisionTech.UniFoundationNet.enUniFeatureState)3;

	/// <summary>
	/// Holds the same enum value as c_hdr_selector_3, so status reads and writes go to that
	/// feature.
	/// </summary>
	private static AlliedVisionTech.UniFoundationNet.enUniFeature ifeature = (AlliedVisionTech.UniFoundationNet.enUniFeature)548;

	public bool IsActive()
	{
		return isActive;
	}
	public void SetActive(bool value)
	{
		isActive = value;
	}
	public bool IsReadOnly()
	{
		return isReadOnly;
	}
	public void SetReadOnly(bool value)
	{
		isReadOnly = value;
		AdjustWidgetsVisibility();
		Invalidate();
	}
	/// <summary>
	/// Handlers are hooked only when all four features exist; otherwise each bar is parked at 0
	/// within the range 0 to 100.
	/// </summary>
	public void SetCamera(AlliedVisionTech.UniControlNet.UniCamera camera)
	{
		m_camera = camera;
		ReadFeatureRanges();

		if (FeatureAvailable())
		{
			SetControlEnabled(true);
			// The off checkbox needs both c_state_read_write and c_state_explicit_update in the
			// camera's status flags for ifeature.
			SetAutoCheckBoxEnabled(m_camera.HasFeatureStatus(ifeature, c_state_static));
			SetManualCheckBoxEnabled(m_camera.HasFeatureStatus(ifeature, c_state_read_only));
			SetOffCheckBoxEnabled(m_camera.HasFeatureStatus(ifeature, c_state_read_write) &&
				m_camera.HasFeatureStatus(ifeature, c_state_explicit_update));
			// Catch user input at the UI widget and forward it to the camera
			AddBar1ValueChangedHandler(new FourBarFeatureStateControl.IntValueChangedHandler(OnFirstValueChanged));
			AddBar2ValueChangedHandler(new FourBarFeatureStateControl.IntValueChangedHandler(OnSecondValueChanged));
			AddBar3ValueChangedHandler(new FourBarFeatureStateControl.IntValueChangedHandler(OnThirdValueChanged));
			AddBar4ValueChangedHandler(new FourBarFeatureStateControl.IntValueChangedHandler(OnFourthValueChanged));
		}
		else
		{
			SetControlEnabled(false);
			OffCheckBox.Checked = false;
			SetBar1Minimum(0);
			SetBar1Maximum(100);
			SetBar1Value(0);
			SetBar2Minimum(0);
			SetBar2Maximum(100);
			SetBar2Value(0);
			SetBar3Minimum(0);
			SetBar3Maximum(100);
			SetBar3Value(0);
			SetBar4Minimum(0);
			SetBar4Maximum(100);
			SetBar4Value(0);
		}

		// Runs last because visibility reads the enabled flags set above.
		AdjustWidgetsVisibility();
	}
	/// <summary>
	/// Each bar gets its minimum and maximum before its value, all cast to int, and the state is
	/// read last from ifeature.
	/// </summary>
	public void ReadFeatureRanges()
	{
		if (FeatureAvailable())
		{
			SetBar1Minimum((int)m_camera.GetFeatureMin(c_hdr_selector_0));
			SetBar1Maximum((int)m_camera.GetFeatureMax(c_hdr_selector_0));
			SetBar1Value((int)m_camera.GetFeatureValue(c_hdr_selector_0));
			
			SetBar2Minimum((int)m_camera.GetFeatureMin(c_hdr_selector_1));
			SetBar2Maximum((int)m_camera.GetFeatureMax(c_hdr_selector_1));
			SetBar2Value((int)m_camera.GetFeatureValue(c_hdr_selector_1));

			SetBar3Minimum((int)m_camera.GetFeatureMin(c_hdr_selector_2));
			SetBar3Maximum((int)m_camera.GetFeatureMax(c_hdr_selector_2));
			SetBar3Value((int)m_camera.GetFeatureValue(c_hdr_selector_2));

			SetBar4Minimum((int)m_camera.GetFeatureMin(c_hdr_selector_3));
			SetBar4Maximum((int)m_camera.GetFeatureMax(c_hdr_selector_3));
			SetBar4Value((int)m_camera.GetFeatureValue(c_hdr_selector_3));

			SetFeatureState(m_camera.GetFeatureStatus(ifeature));
		}
	}

	/// <summary>
	/// The four handlers differ only in the feature they write. A change is dropped silently unless
	/// a camera is set, the control is enabled, SetActive(true) was called and the state is
	/// c_state_read_write.
	/// </summary>
	void OnFirstValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!GetControlEnabled())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != GetFeatureState())
		{
			return;
		}

		m_camera.SetFeatureValue(c_hdr_selector_0, (uint)i32value);
	}
	void OnSecondValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!GetControlEnabled())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != GetFeatureState())
		{
			return;
		}

		m_camera.SetFeatureValue(c_hdr_selector_1, (uint)i32value);
	}
	void OnThirdValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!GetControlEnabled())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != GetFeatureState())
		{
			return;
		}

		m_camera.SetFeatureValue(c_hdr_selector_2, (uint)i32value);
	}
	void OnFourthValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!GetControlEnabled())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != GetFeatureState())
		{
			return;
		}

		m_camera.SetFeatureValue(c_hdr_selector_3, (uint)i32value);
	}

	/// <summary>
	/// The camera gets the state first. The local state follows only when it is neither read-only
	/// nor static; in those two states the timer's next read sets it.
	/// </summary>
	protected override void RequestFeatureState(AlliedVisionTech.UniFoundationNet.enUniFeatureState state)
	{
		if (GetControlEnabled())
		{
			m_camera.SetFeatureStatus(ifeature, state);
			if (GetFeatureState() != c_state_read_only &&
				GetFeatureState() != c_state_static)
			{
				SetFeatureState(state);
			}
		}
	}

	/// <summary>
	/// Writes the local state to the camera only when the camera reports a different one.
	/// </summary>
	protected override void ApplyStatusCore(AlliedVisionTech.UniFoundationNet.enUniFeatureState istate)
	{
		if (m_camera.GetFeatureStatus(ifeature) != GetFeatureState())
		{
			m_camera.SetFeatureStatus(ifeature, GetFeatureState());
		}
		base.ApplyStatusCore(istate);
	}
	bool FeatureAvailable()
	{
		return (null != m_camera &&
				m_camera.HasFeature(c_hdr_selector_0) &&
				m_camera.HasFeature(c_hdr_selector_1) &&
				m_camera.HasFeature(c_hdr_selector_2) &&
				m_camera.HasFeature(c_hdr_selector_3));
	}
	/// <summary>
	/// When read-only, a bar shows only while the control is enabled, and a checkbox shows only
	/// while the checkbox itself is enabled as well.
	/// </summary>
	void AdjustWidgetsVisibility()
	{
		OffCheckBox.Visible = (!isReadOnly || (GetControlEnabled() && GetOffCheckBoxEnabled()));
		Bar1ValueBar.Visible = (!isReadOnly || GetControlEnabled());
		Bar2ValueBar.Visible = (!isReadOnly || GetControlEnabled());
		Bar3ValueBar.Visible = (!isReadOnly || GetControlEnabled());
		Bar4ValueBar.Visible = (!isReadOnly || GetControlEnabled());
		ManualCheckBox.Visible = (!isReadOnly || (GetControlEnabled() && GetManualCheckBoxEnabled()));
		AutoCheckBox.Visible = (!isReadOnly || (GetControlEnabled() && GetAutoCheckBoxEnabled()));
	}

	/// <summary>
	/// m_timer was created inside components, so disposing them here stops the polling.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each Tick polls only when a camera is set and the control is enabled. A static or read-only
	/// state is reloaded from the camera. The four values are reread only while no bar is handling
	/// the mouse and at least one bar is visible, so a drag in progress is not overwritten. A
	/// UniControlException ends that tick.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		m_timer = new System.Windows.Forms.Timer(this.components);
		SuspendLayout();
		// 
		// m_timer
		// 
		m_timer.Enabled = true;
		m_timer.Tick += (System.Object object_sender, System.EventArgs event_args) =>
		{
			if ((null != m_camera) && GetControlEnabled())
			{
				try
				{
					if (GetFeatureState() == c_state_static ||
						GetFeatureState() == c_state_read_only)
					{
						SetFeatureState(m_camera.GetFeatureStatus(ifeature));
					}

					if (false == Bar1ValueBar.IsCurrentlyHandlingMouse() && false == Bar2ValueBar.IsCurrentlyHandlingMouse() && false == Bar3ValueBar.IsCurrentlyHandlingMouse() && false == Bar4ValueBar.IsCurrentlyHandlingMouse())
					{
						if (Bar1ValueBar.Visible || Bar2ValueBar.Visible || Bar3ValueBar.Visible || Bar4ValueBar.Visible)
						{
							SetBar1Value((int)m_camera.GetFeatureValue(c_hdr_selector_0));
							SetBar2Value((int)m_camera.GetFeatureValue(c_hdr_selector_1));
							SetBar3Value((int)m_camera.GetFeatureValue(c_hdr_selector_2));
							SetBar4Value((int)m_camera.GetFeatureValue(c_hdr_selector_3));
						}
					}
				}
				catch (AlliedVisionTech.UniControlNet.UniControlException)
				{
				}
			}
		};
		// 
		// TabForm_FeatureHdrSelect
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		Name = "TabForm_FeatureHdrSelect";
		ResumeLayout(false);
	}
}
