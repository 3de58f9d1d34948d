/// <summary>
/// Edits four HDR feature values, whose status is taken from the fourth selector. A timer polls the
/// camera.
/// </summary>
public sealed class CameraFeatureControl2 : gt
{
	protected AlliedVisionTech.UniControlNet.UniCamera m_camera;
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
	/// The status feature is the same id as c_hdr_selector_3.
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
	public void SetCamera(AlliedVisionTech.UniControlNet.UniCamera camera)
	{
		m_camera = camera;
		// Ranges are read before the state flags and handlers are set up, so the widgets hold
		// valid limits first.
		ReadFeatureRanges();

		if (FeatureAvailable())
		{
			ckm(true);
			cko(m_camera.HasFeatureStatus(ifeature, c_state_static));
			ckq(m_camera.HasFeatureStatus(ifeature, c_state_read_only));
			// The explicit-update flag needs both the read-write and explicit-update statuses.
			ckk(m_camera.HasFeatureStatus(ifeature, c_state_read_write) &&
				m_camera.HasFeatureStatus(ifeature, c_state_explicit_update));
			// Catch user input at the UI widget and forward it to the camera
			cir(new gt.gu(OnFirstValueChanged));
			cit(new gt.gu(OnSecondValueChanged));
			civ(new gt.gu(OnThirdValueChanged));
			cix(new gt.gu(OnFourthValueChanged));
		}
		else
		{
			// Without all four features the widgets are reset to a 0..100 range with value 0.
			ckm(false);
			cid.Checked = false;
			cjc(0);
			cjk(100);
			cjs(0);
			cje(0);
			cjm(100);
			cju(0);
			cjg(0);
			cjo(100);
			cjw(0);
			cji(0);
			cjq(100);
			cjy(0);
		}

		AdjustWidgetsVisibility();
	}
	public void ReadFeatureRanges()
	{
		if (FeatureAvailable())
		{
			cjc((int)m_camera.GetFeatureMin(c_hdr_selector_0));
			cjk((int)m_camera.GetFeatureMax(c_hdr_selector_0));
			cjs((int)m_camera.GetFeatureValue(c_hdr_selector_0));
			
			cje((int)m_camera.GetFeatureMin(c_hdr_selector_1));
			cjm((int)m_camera.GetFeatureMax(c_hdr_selector_1));
			cju((int)m_camera.GetFeatureValue(c_hdr_selector_1));

			cjg((int)m_camera.GetFeatureMin(c_hdr_selector_2));
			cjo((int)m_camera.GetFeatureMax(c_hdr_selector_2));
			cjw((int)m_camera.GetFeatureValue(c_hdr_selector_2));

			cji((int)m_camera.GetFeatureMin(c_hdr_selector_3));
			cjq((int)m_camera.GetFeatureMax(c_hdr_selector_3));
			cjy((int)m_camera.GetFeatureValue(c_hdr_selector_3));

			cja(m_camera.GetFeatureStatus(ifeature));
		}
	}

	/// <summary>
	/// Writes to the camera only when a camera is set, the feature is enabled, the control is
	/// active and the state is read-write.
	/// </summary>
	void OnFirstValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!ckl())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != ciz())
		{
			return;
		}

		// Negative slider values would wrap when cast to uint.
		m_camera.SetFeatureValue(c_hdr_selector_0, (uint)i32value);
	}
	void OnSecondValueChanged(object sender, int i32value)
	{
		if (null == m_camera)
		{
			return;
		}

		if (!ckl())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != ciz())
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

		if (!ckl())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != ciz())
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

		if (!ckl())
		{
			return;
		}

		if (!IsActive())
		{
			return;
		}

		if (c_state_read_write != ciz())
		{
			return;
		}

		m_camera.SetFeatureValue(c_hdr_selector_3, (uint)i32value);
	}

	protected override void __n863d60fafca8aa25c7785bd3(AlliedVisionTech.UniFoundationNet.enUniFeatureState state)
	{
		if (ckl())
		{
			m_camera.SetFeatureStatus(ifeature, state);
			// A read-only or static status is kept on display, so it is not overwritten by the
			// requested state.
			if (ciz() != c_state_read_only &&
				ciz() != c_state_static)
			{
				cja(state);
			}
		}
	}

	protected override void ApplyStatusCore(AlliedVisionTech.UniFoundationNet.enUniFeatureState istate)
	{
		// The status is written only when it differs, to avoid a redundant camera call.
		if (m_camera.GetFeatureStatus(ifeature) != ciz())
		{
			m_camera.SetFeatureStatus(ifeature, ciz());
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
	void AdjustWidgetsVisibility()
	{
		// When read-only, a widget shows only if its matching flag holds.
		cid.Visible = (!isReadOnly || (ckl() && ckj()));
		cih.Visible = (!isReadOnly || ckl());
		cig.Visible = (!isReadOnly || ckl());
		cii.Visible = (!isReadOnly || ckl());
		cij.Visible = (!isReadOnly || ckl());
		cic.Visible = (!isReadOnly || (ckl() && ckp()));
		cie.Visible = (!isReadOnly || (ckl() && ckn()));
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
		components = new System.ComponentModel.Container();
		m_timer = new System.Windows.Forms.Timer(this.components);
		SuspendLayout();
		// 
		// m_timer
		// 
		m_timer.Enabled = true;
		m_timer.Tick += (System.Object object_sender, System.EventArgs event_args) =>
		{
			if ((null != m_camera) && ckl())
			{
				try
				{
					if (ciz() == c_state_static ||
						ciz() == c_state_read_only)
					{
						cja(m_camera.GetFeatureStatus(ifeature));
					}

					if (false == cih.lu() && false == cig.lu() && false == cii.lu() && false == cij.lu())
					{
						if (cih.Visible || cig.Visible || cii.Visible || cij.Visible)
						{
							cjs((int)m_camera.GetFeatureValue(c_hdr_selector_0));
							cju((int)m_camera.GetFeatureValue(c_hdr_selector_1));
							cjw((int)m_camera.GetFeatureValue(c_hdr_selector_2));
							cjy((int)m_camera.GetFeatureValue(c_hdr_selector_3));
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
