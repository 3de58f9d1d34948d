using System;
using System.ComponentModel;
using AlliedVisionTech.UniControlNet;
using UniFoundationNet = AlliedVisionTech.UniFoundationNet;

/// <summary>Controls the Color Transformation "Hue" function</summary>
public sealed class HueFeatureControl : FeatureControlBase {
	#region Private Fields

	// Attached camera
	private UniCamera camera;

	// True if the camera supports the needed features: Hue Value and Hue Material
	private Boolean isSupported;

	// Minimum hue material value as reported by the camera
	private UInt32 materialMin;

	// Maximum hue material value as reported by the camera
	private UInt32 materialMax;

	// Required for principled design-time support
	private IContainer components;

	#endregion Private Fields

	#region Public Constructors

	/// <summary>
	/// The control draws only through the base class; this class adds the camera binding.
	/// </summary>
	public HueFeatureControl() {
		InitializeComponent();
	}

	#endregion Public Constructors

	#region Public Methods

	/// <summary>Attaches or detaches the control to cameras</summary>
	public void SetCamera(UniCamera newCamera) {
		// Passing null detaches the control; it is then disabled and shows default values.
		camera = newCamera;

		// Check if the camera has required features
		if (camera == null) {
			isSupported = false;
		} else {
			// Both hue features must be present; either one alone leaves the control unsupported.
			isSupported = camera.HasFeature(UniFoundationNet.enUniFeature.FID_HueIsSupported) && camera.HasFeature(UniFoundationNet.enUniFeature.FID_HueMat);
		}

		// Min and max are set before UpdateFromCamera runs, so the value read from the camera
		// falls inside the display range.
		if (isSupported) {
			// Init display
			SetValueMinimum(camera.HueMin);
			SetValueMaximum(camera.HueMax);

			// Compute Hue Material limits
			materialMin = camera.GetFeatureMin(UniFoundationNet.enUniFeature.FID_HueMat);
			// These limits must be read before any MaterialToSlider or SliderToMaterial call,
			// because both scale against them.
			materialMax = camera.GetFeatureMax(UniFoundationNet.enUniFeature.FID_HueMat);

			Enabled = true;

			// Check if the custom setting check box should be enabled
			SetEnableCheckBoxEnabled(camera.HasFeatureStatus(UniFoundationNet.enUniFeature.FID_HueIsSupported, UniFoundationNet.enUniFeatureState.FS_Readable) && camera.HasFeatureStatus(UniFoundationNet.enUniFeature.FID_HueIsSupported, UniFoundationNet.enUniFeatureState.FS_Writable) && camera.HasFeatureStatus(UniFoundationNet.enUniFeature.FID_HueMat, UniFoundationNet.enUniFeatureState.FS_Readable) && camera.HasFeatureStatus(UniFoundationNet.enUniFeature.FID_HueMat, UniFoundationNet.enUniFeatureState.FS_Writable));
		} else {
			Enabled = false;
			SetEnableCheckBoxEnabled(false);
			SetEnableCheckBoxChecked(false);
		}
		UpdateFromCamera();
	}

	/// <summary> Display camera setting </summary>
	public void UpdateFromCamera() {
		if (isSupported) {
			// Read custom mode
			if (GetEnableCheckBoxEnabled()) {
				// The check box is set only when both features report the same readable state, so
				// the two are treated as one setting.
				SetEnableCheckBoxChecked(camera.GetFeatureStatus(UniFoundationNet.enUniFeature.FID_HueIsSupported) == UniFoundationNet.enUniFeatureState.FS_Readable && camera.GetFeatureStatus(UniFoundationNet.enUniFeature.FID_HueMat) == UniFoundationNet.enUniFeatureState.FS_Readable);
			} else {
				// When the status cannot be changed, the custom setting is shown as always on.
				SetEnableCheckBoxChecked(true);
			}

			// Read hue value
			SetHue(camera.HueValue);

			// Read hue material
			UInt32 material = camera.GetFeatureValue(UniFoundationNet.enUniFeature.FID_HueMat);
			// The camera's material value is scaled into the slider's 0 to 200 range before
			// display.
			SetSaturation(MaterialToSlider(material));
		} else {
			// Set default values
			SetHue(0);
			// 100 is the middle of the 0 to 200 slider range.
			SetSaturation(100);
			SetEnableCheckBoxChecked(false);
		}
	}

	/// <summary>Applies the UI change of "Use custom setting"</summary>
	protected override void ApplyFeatureStatus() {
		// The same state goes to both features, so hue value and material always switch together.
		UniFoundationNet.enUniFeatureState state = GetEnableCheckBoxChecked() ? UniFoundationNet.enUniFeatureState.FS_Readable : UniFoundationNet.enUniFeatureState.FS_Writable;

		if (isSupported) {
			camera.SetFeatureStatus(UniFoundationNet.enUniFeature.FID_HueIsSupported, state);
			camera.SetFeatureStatus(UniFoundationNet.enUniFeature.FID_HueMat, state);
		}

		base.ApplyFeatureStatus();
	}

	/// <summary>Applies the Hue value</summary>
	protected override void ApplyHue() {
		if (isSupported) {
			camera.HueValue = GetHue();
			// The value is read back after writing, so the display shows what the camera accepted
			// rather than what was typed.
			SetHue(camera.HueValue);
		}

		base.ApplyHue();
	}

	/// <summary>Applies the Hue material value</summary>
	protected override void ApplyFeatureValue() {
		if (isSupported) {
			//	Converts the [0,200] displayed range into the camera's range
			camera.SetFeatureValue(UniFoundationNet.enUniFeature.FID_HueMat, SliderToMaterial(GetSaturation()));
		}

		base.ApplyFeatureValue();
	}

	#endregion Public Methods

	#region Private Methods

	// Converts the camera's "Hue Material" value to the slider range [0,200]
	private int MaterialToSlider(UInt32 material) {
		// Scales linearly and rounds half up; for example min 0, max 400, material 200 gives
		// 200*200/400 + 0.5 = 100.5, truncated to 100.
		int slider = (int) ((float) (material - materialMin)*200f/(float) (materialMax - materialMin) + 0.5f);
		return slider;
	}

	// Converts slider value [0,200] to "Hue Material" in the camera's range
	private UInt32 SliderToMaterial(float slider) {
		// This is the inverse of MaterialToSlider; for example min 0, max 400, slider 100 gives
		// 100*400/200 + 0.5 = 200.5, so 200, then plus min.
		UInt32 material = ((UInt32) (slider*(float) (materialMax - materialMin)/200 + 0.5f)) + materialMin;
		return material;

	}

	// Clean up any resources being used
	protected override void Dispose(Boolean disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		components = new Container();
	}

	#endregion Private Methods
}
