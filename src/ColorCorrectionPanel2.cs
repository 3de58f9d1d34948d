/*
 * Configures a camera's color processing from a borderless form: a white balance feature control,
 * a hue/saturation control, a 3x3 correction matrix and Bayer filter and pattern pickers. A
 * preview shows an embedded sample image before and after the chosen adjustments. The constructor
 * builds the table layout and inserts one of two feature control variants, chosen by
 * camera.HasTriggerFeature. It then loads the combo selections from the grab settings, which the
 * combo handlers later write back directly. Hue, matrix and filter changes, camera state changes,
 * status refreshes and the free mode callback all end in UpdateControls, which sets enabled states
 * and redraws the preview.
 */
using AlliedVisionTech.UniFoundationNet;

internal sealed class ColorCorrectionPanel2 : StatusFormBase
{
	private System.Windows.Forms.UserControl featureControl;

	private System.Drawing.Bitmap previewImage;

	private System.Drawing.Bitmap grayPreviewImage;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Label labelWhiteBalance;

	private System.Windows.Forms.Label labelIcc;

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;

	private System.Windows.Forms.Label labelBayerFilter;

	private System.Windows.Forms.Label labelBayerFilterMode;

	private System.Windows.Forms.ComboBox comboBoxBayerFilter;

	private System.Windows.Forms.Label labelBayerPattern;

	private System.Windows.Forms.ComboBox comboBoxBayerPattern;

	private HueFeatureControl hueControl;

	private System.Windows.Forms.Label labelChromaticityGain;

	private System.Windows.Forms.Label labelCorrectionMatrix;

	private System.Windows.Forms.PictureBox pictureBoxOriginal;

	private System.Windows.Forms.PictureBox pictureBoxCorrected;

	private System.Windows.Forms.Panel panelPreview;

	private ColorCorrectionPanel colorCorrectionPanel;

	internal ColorCorrectionPanel2(CameraBase widgetSettings)
		: base(widgetSettings)
	{
		InitializeComponent();
		// The same resource image is also given to pictureBoxOriginal inside InitializeComponent;
		// this copy is kept as the unmodified source for every preview redraw.
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorCorrectionPanel2));
		previewImage = (System.Drawing.Bitmap)resources.GetObject("previewImage.Image");
		grayPreviewImage = CreateGrayscaleBitmap(previewImage, 1f, 0.35f);
		InitializeColorCorrectionControl();
		// Reads the camera, so it must run after InitializeColorCorrectionControl has placed the
		// feature control.
		comboBoxBayerFilter.SelectedIndex = (int)camera.GetGrabSettings().GetBufferMode();
		if (camera.HasTriggerFeature())
		{
			// With the trigger feature, the filter list is cut to its first four entries.
			comboBoxBayerFilter.Items.Clear();
			comboBoxBayerFilter.Items.Add("None");
			comboBoxBayerFilter.Items.Add("Bilinear (2x2)");
			comboBoxBayerFilter.Items.Add("Aliased VNG (5x5)");
			comboBoxBayerFilter.Items.Add("Pixel Grouping");
			comboBoxBayerPattern.SelectedIndex = GetBayerPatternIndex();
		}
		else
		{
			// Shifts the enum by one so a pattern value of -1 lands on index 0 ("None") and 0 on
			// index 1; the pattern combo handler subtracts the one again.
			comboBoxBayerPattern.SelectedIndex = (int)(camera.GetGrabSettings().GetBayerPattern() + 1);
		}
		// Repeated after the possible list rebuild above so the selection matches the current item
		// list.
		comboBoxBayerFilter.SelectedIndex = (int)camera.GetGrabSettings().GetBufferMode();
		hueControl.SetCamera(widgetSettings.GetCamera());
		labelChromaticityGain.Enabled = hueControl.Enabled;
		colorCorrectionPanel.SetCamera(widgetSettings.GetCamera());
		labelCorrectionMatrix.Enabled = colorCorrectionPanel.Enabled;
		OnStatusChanged(StatusChangeReason.InitializeAvailableControls);
		// Re-evaluates enabled states and the preview each time the free mode callback fires.
		widgetSettings.AddFreeModeHandler(delegate
		{
			UpdateControls();
		});
	}

	/// <summary>
	/// Maps the stored pattern to a combo index for the trigger-feature item list: -1 gives 0
	/// ("None"), otherwise value + 1 - 128, so a stored 129 gives index 2.
	/// </summary>
	private int GetBayerPatternIndex()
	{
		if (camera.GetGrabSettings().GetBayerPattern() == (enUniBayerPattern)(-1))
		{
			return 0;
		}
		return (int)camera.GetGrabSettings().GetBayerPattern() + 1 - 128;
	}

	/// <summary>
	/// Replaces the labelIcc placeholder in cell (1,0) with a feature control spanning six columns,
	/// then derives the form's minimum size from the laid-out table.
	/// </summary>
	private void InitializeColorCorrectionControl()
	{
		tableLayoutPanelMain.SuspendLayout();
		SuspendLayout();
		tableLayoutPanelMain.Controls.Remove(labelIcc);
		if (camera.HasTriggerFeature())
		{
			// Variant with four bars; each bar starts at range 0..int.MaxValue, value 0 and
			// FeatureNotImplemented until SetCamera supplies real values.
			featureControl = new CameraFeatureControl2();
			tableLayoutPanelMain.Controls.Add(featureControl, 1, 0);
			CameraFeatureControl2 control = featureControl as CameraFeatureControl2;
			control.SetAutoCheckBoxEnabled(true);
			control.SetActive(value: true);
			tableLayoutPanelMain.SetColumnSpan(control, 6);
			control.Dock = System.Windows.Forms.DockStyle.Fill;
			control.SetReadOnly(value: false);
			control.SetStatusLabel(labelWhiteBalance);
			control.Location = new System.Drawing.Point(106, 3);
			control.MinimumSize = new System.Drawing.Size(382, 191);
			control.Name = "controlPanelUSB3Vision";
			control.SetManualCheckBoxEnabled(true);
			control.SetOffCheckBoxEnabled(true);
			control.Size = new System.Drawing.Size(382, 191);
			control.SetFeatureState(enUniFeatureState.FeatureNotImplemented);
			control.TabIndex = 1;
			control.SetBar1Maximum(int.MaxValue);
			control.SetBar1Minimum(0);
			control.SetBar1Value(0);
			control.SetBar2Maximum(int.MaxValue);
			control.SetBar2Minimum(0);
			control.SetBar2Value(0);
			control.SetBar3Maximum(int.MaxValue);
			control.SetBar3Minimum(0);
			control.SetBar3Value(0);
			control.SetBar4Maximum(int.MaxValue);
			control.SetBar4Minimum(0);
			control.SetBar4Value(0);
			control.SetCamera(camera.GetCamera());
			// Provisional; replaced at the end of this method by the measured table size.
			MinimumSize = new System.Drawing.Size(489, 226);
		}
		else
		{
			// Variant with two bars, set up the same way as the four-bar one but with a shorter
			// minimum height.
			featureControl = new CameraFeatureControl3();
			tableLayoutPanelMain.Controls.Add(featureControl, 1, 0);
			CameraFeatureControl3 control = featureControl as CameraFeatureControl3;
			control.SetAutoCheckBoxEnabled(true);
			control.SetIsAvailable(true);
			tableLayoutPanelMain.SetColumnSpan(control, 6);
			control.Dock = System.Windows.Forms.DockStyle.Fill;
			control.SetIsCompact(false);
			control.SetStatusLabel(labelWhiteBalance);
			control.Location = new System.Drawing.Point(106, 3);
			control.MinimumSize = new System.Drawing.Size(382, 92);
			control.Name = "controlPanelUSB3Vision";
			control.SetManualCheckBoxEnabled(true);
			control.SetOffCheckBoxEnabled(true);
			control.Size = new System.Drawing.Size(382, 92);
			control.SetFeatureState(enUniFeatureState.FeatureNotImplemented);
			control.TabIndex = 1;
			control.SetUpperBarMaximum(int.MaxValue);
			control.SetUpperBarMinimum(0);
			control.SetUpperBarValue(0);
			control.SetLowerBarMaximum(int.MaxValue);
			control.SetLowerBarMinimum(0);
			control.SetLowerBarValue(0);
			control.SetCamera(camera.GetCamera());
			MinimumSize = new System.Drawing.Size(489, 133);
		}
		// Layout must be performed here so GetColumnWidths and GetRowHeights below report sizes
		// that include the new feature control.
		tableLayoutPanelMain.ResumeLayout(performLayout: true);
		ResumeLayout(performLayout: true);
		int minimumWidth = 0;
		int[] columnWidths = tableLayoutPanelMain.GetColumnWidths();
		for (int i = 0; i < columnWidths.Length; i++)
		{
			minimumWidth += columnWidths[i];
		}
		int minimumHeight = 0;
		int[] rowHeights = tableLayoutPanelMain.GetRowHeights();
		// Sums every row except the last, which is the Bayer filter row, so that row is not
		// counted in the minimum height.
		for (int j = 0; j < rowHeights.Length - 1; j++)
		{
			minimumHeight += rowHeights[j];
		}
		MinimumSize = new System.Drawing.Size(minimumWidth, minimumHeight);
	}

	/// <summary>
	/// The combo index is cast straight to BufferMode, so the item order must match that enum.
	/// </summary>
	private void comboBoxBayerFilter_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		camera.GetGrabSettings().SetBufferMode((BufferMode)comboBoxBayerFilter.SelectedIndex);
		UpdateControls();
	}

	private void OnCheckedChanged(object sender, System.EventArgs e)
	{
		UpdateControls();
	}

	private void OnValueChanged(object sender, System.EventArgs e)
	{
		UpdateControls();
	}

	private void OnCellChanged(object sender, RangeChangedEventArgs e)
	{
		UpdateControls();
	}

	protected override void OnCameraStateChanged(CaptureMode mode)
	{
		UpdateControls();
	}

	/// <summary>
	/// Bayer controls are usable only for RAW8, RAW12 or RAW16 while acquisition is off; the
	/// pattern picker additionally needs a filter other than index 0.
	/// </summary>
	private void UpdateControls()
	{
		enUniColorCode colorCode = camera.GetColorCode();
		bool isRawFormat = colorCode == enUniColorCode.RAW8 || colorCode == enUniColorCode.RAW12 || colorCode == enUniColorCode.RAW16;
		labelBayerFilter.Enabled = isRawFormat && camera.GetAcquisitionState() == CaptureMode.Off;
		labelBayerFilterMode.Enabled = labelBayerFilter.Enabled;
		comboBoxBayerFilter.Enabled = labelBayerFilter.Enabled;
		labelBayerPattern.Enabled = labelBayerFilter.Enabled && comboBoxBayerFilter.SelectedIndex > 0;
		comboBoxBayerPattern.Enabled = labelBayerFilter.Enabled && comboBoxBayerFilter.SelectedIndex > 0;
		if (camera.HasTriggerFeature())
		{
			CameraFeatureControl2 control = featureControl as CameraFeatureControl2;
			// Bar captions depend on whether the camera's current DCAM mode is Packetwise.
			if (camera.GetCamera().CurDcamMode == enUniDCamMode.Packetwise)
			{
				control.SetBar1Caption("Variable Length Packetwise");
				control.SetBar2Caption("HDR Mode Packetwise");
				control.SetBar3Caption("Destination MAC Address");
				control.SetBar4Caption("Single Stream Mode");
			}
			else
			{
				control.SetBar1Caption("Variable Legacy");
				control.SetBar2Caption("HDR Mode Legacy");
				control.SetBar3Caption("Higher Block Length");
				control.SetBar4Caption("Higher Select");
			}
			// The pattern list is rebuilt and reselected from the grab settings on every refresh,
			// so it tracks changes made elsewhere.
			comboBoxBayerPattern.Items.Clear();
			comboBoxBayerPattern.Items.Add("None");
			comboBoxBayerPattern.Items.Add("RGGB");
			comboBoxBayerPattern.Items.Add("GRBG");
			comboBoxBayerPattern.Items.Add("GBRG");
			comboBoxBayerPattern.Items.Add("BGGR");
			comboBoxBayerPattern.SelectedIndex = GetBayerPatternIndex();
		}
		UpdatePreview();
	}

	protected override void OnStatusChanged(StatusChangeReason reason)
	{
		base.OnStatusChanged(reason);
		// A value-change status skips the costly range refresh unless the camera asks for it;
		// every other reason always refreshes.
		if (reason != StatusChangeReason.ApplyValueChange || camera.ShouldRefreshFromCamera())
		{
			if (camera.HasTriggerFeature())
			{
				CameraFeatureControl2 control = featureControl as CameraFeatureControl2;
				control.ReadFeatureRanges();
			}
			else
			{
				CameraFeatureControl3 control = featureControl as CameraFeatureControl3;
				control.RefreshFromCamera();
			}
			UpdateControls();
		}
	}

	/// <summary>
	/// Draws the corrected preview from previewImage: hue/saturation first, then the color matrix,
	/// or shows the gray image on both sides when neither step is enabled and checked.
	/// </summary>
	private void UpdatePreview()
	{
		// Only the gate checks Enabled; the steps inside check just their checkboxes, so once the
		// gate opens a checked step runs even if its control is disabled.
		if (hueControl.Enabled && hueControl.GetEnableCheckBoxChecked() || (colorCorrectionPanel.Enabled && colorCorrectionPanel.GetEnableCheckBoxChecked()))
		{
			pictureBoxOriginal.Image = previewImage;
			// Works on a clone so previewImage stays unmodified for the left picture and later
			// redraws.
			System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)previewImage.Clone();
			if (hueControl.GetEnableCheckBoxChecked())
			{
				double hueOffset = hueControl.GetHue();
				// Saturation is a percentage: 100 keeps it, 50 halves it.
				double saturationFactor = hueControl.GetSaturation() / 100.0;
				for (int i = 0; i < bitmap.Height; i++)
				{
					for (int j = 0; j < bitmap.Width; j++)
					{
						System.Drawing.Color pixel = bitmap.GetPixel(j, i);
						HslColor hsl = new HslColor(pixel);
						hsl.SetHue(hsl.GetHue() + hueOffset);
						hsl.SetSaturation(hsl.GetSaturation() * saturationFactor);
						pixel = hsl.ToColor();
						bitmap.SetPixel(j, i, pixel);
					}
				}
			}
			if (colorCorrectionPanel.GetEnableCheckBoxChecked())
			{
				// Matrix cells are stored in thousandths: 1000 means a factor of 1.0, so 1000 on
				// the diagonal and 0 elsewhere leaves colors unchanged.
				float redFromRed = colorCorrectionPanel.GetRedFromRed() / 1000f;
				float greenFromRed = colorCorrectionPanel.GetGreenFromRed() / 1000f;
				float blueFromRed = colorCorrectionPanel.GetBlueFromRed() / 1000f;
				float redFromGreen = colorCorrectionPanel.GetRedFromGreen() / 1000f;
				float greenFromGreen = colorCorrectionPanel.GetGreenFromGreen() / 1000f;
				float blueFromGreen = colorCorrectionPanel.GetBlueFromGreen() / 1000f;
				float redFromBlue = colorCorrectionPanel.GetRedFromBlue() / 1000f;
				float greenFromBlue = colorCorrectionPanel.GetGreenFromBlue() / 1000f;
				float blueFromBlue = colorCorrectionPanel.GetBlueFromBlue() / 1000f;
				float[][] matrix = null;
				// For Usb3Vision the coefficients are transposed, so each row holds the three
				// values named "...FromRed", "...FromGreen" or "...FromBlue".
				matrix = ((camera.GetInterfaceType() != enUniInterfaceType.Usb3Vision) ? new float[3][]
				{
					new float[3] { redFromRed, redFromGreen, redFromBlue },
					new float[3] { greenFromRed, greenFromGreen, greenFromBlue },
					new float[3] { blueFromRed, blueFromGreen, blueFromBlue }
				} : new float[3][]
				{
					new float[3] { redFromRed, greenFromRed, blueFromRed },
					new float[3] { redFromGreen, greenFromGreen, blueFromGreen },
					new float[3] { redFromBlue, greenFromBlue, blueFromBlue }
				});
				System.Drawing.Bitmap source = bitmap;
				System.Drawing.Bitmap target = new System.Drawing.Bitmap(source.Width, source.Height);
				try
				{
					System.Drawing.Imaging.BitmapData sourceData = null;
					System.Drawing.Imaging.BitmapData targetData = null;
					try
					{
						// Requesting Format24bppRgb gives three bytes per pixel stored blue,
						// green, red, which the index arithmetic below depends on.
						sourceData = source.LockBits(new System.Drawing.Rectangle(0, 0, source.Width, source.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						targetData = target.LockBits(new System.Drawing.Rectangle(0, 0, target.Width, target.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						System.IntPtr sourceRow = sourceData.Scan0;
						System.IntPtr targetRow = targetData.Scan0;
						int rowLength = source.Width * 3;
						byte[] rowBuffer = new byte[rowLength];
						// Rows are copied one at a time because Stride may include padding beyond
						// Width * 3 bytes.
						for (int k = 0; k < source.Height; k++)
						{
							System.Runtime.InteropServices.Marshal.Copy(sourceRow, rowBuffer, 0, rowLength);
							for (int l = 0; l < rowLength; l += 3)
							{
								// Row 0 of the matrix produces red from the red, green and blue
								// inputs; for example inputs 200, 0, 0 with a red factor of 1.5
								// give 300, clamped to 255 below.
								int red = (int)(rowBuffer[l + 2] * matrix[0][0] + rowBuffer[l + 1] * matrix[0][1] + rowBuffer[l] * matrix[0][2]);
								int green = (int)(rowBuffer[l + 2] * matrix[1][0] + rowBuffer[l + 1] * matrix[1][1] + rowBuffer[l] * matrix[1][2]);
								int blue = (int)(rowBuffer[l + 2] * matrix[2][0] + rowBuffer[l + 1] * matrix[2][1] + rowBuffer[l] * matrix[2][2]);
								if (red < 0)
								{
									red = 0;
								}
								else if (red > 255)
								{
									red = 255;
								}
								if (green < 0)
								{
									green = 0;
								}
								else if (green > 255)
								{
									green = 255;
								}
								if (blue < 0)
								{
									blue = 0;
								}
								else if (blue > 255)
								{
									blue = 255;
								}
								// Written back in the same blue, green, red byte order as read.
								rowBuffer[l] = (byte)blue;
								rowBuffer[l + 1] = (byte)green;
								rowBuffer[l + 2] = (byte)red;
							}
							System.Runtime.InteropServices.Marshal.Copy(rowBuffer, 0, targetRow, rowLength);
							sourceRow = OffsetPointer(sourceRow, sourceData.Stride);
							targetRow = OffsetPointer(targetRow, targetData.Stride);
						}
					}
					finally
					{
						if (sourceData != null)
						{
							source.UnlockBits(sourceData);
						}
						if (targetData != null)
						{
							target.UnlockBits(targetData);
						}
					}
					// On any exception in this block the empty catch leaves bitmap as the clone
					// from before the matrix step, and that is what gets shown.
					bitmap.Dispose();
					bitmap = target;
				}
				catch
				{
				}
			}
			pictureBoxCorrected.Image = bitmap;
		}
		else
		{
			pictureBoxOriginal.Image = grayPreviewImage;
			pictureBoxCorrected.Image = grayPreviewImage;
		}
	}

	/// <summary>
	/// Goes through a 64-bit integer so the addition works in both 32- and 64-bit processes; a
	/// negative stride moves backwards.
	/// </summary>
	private static System.IntPtr OffsetPointer(System.IntPtr pointer, int offset)
	{
		return new System.IntPtr(pointer.ToInt64() + offset);
	}

	/// <summary>
	/// Renders source through a ColorMatrix that sets each channel to scale times the
	/// 0.299/0.587/0.114 weighted luminance plus offset (in 0..1 units); with offset 0.35 a black
	/// pixel becomes roughly 89 of 255.
	/// </summary>
	private static System.Drawing.Bitmap CreateGrayscaleBitmap(System.Drawing.Bitmap source, float scale, float offset)
	{
		System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(source.Width, source.Height);
		System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
		float redWeight = scale * 0.299f;
		float greenWeight = scale * 0.587f;
		float blueWeight = scale * 0.114f;
		float[][] matrixRows = new float[5][]
		{
			new float[5] { redWeight, redWeight, redWeight, 0f, 0f },
			new float[5] { greenWeight, greenWeight, greenWeight, 0f, 0f },
			new float[5] { blueWeight, blueWeight, blueWeight, 0f, 0f },
			new float[5] { 0f, 0f, 0f, 1f, 0f },
			new float[5] { offset, offset, offset, 0f, 1f }
		};
		System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixRows);
		System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
		imageAttributes.SetColorMatrix(colorMatrix);
		graphics.DrawImage(source, new System.Drawing.Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
		graphics.Dispose();
		return bitmap;
	}

	/// <summary>
	/// Disposes the designer container; the preview bitmaps are not released here.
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
	/// Creates a 7x4 table: labels in column 0, white balance in row 0, hue in row 1, matrix in row
	/// 2 and Bayer filter and pattern in row 3, with the preview pictures in column 6 spanning rows
	/// 1 and 2. The pattern combo handler maps item text to the enum when the camera has the
	/// trigger feature, and subtracts one from the index otherwise.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ColorCorrectionPanel2));
		tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		labelWhiteBalance = new System.Windows.Forms.Label();
		labelBayerFilterMode = new System.Windows.Forms.Label();
		comboBoxBayerFilter = new System.Windows.Forms.ComboBox();
		comboBoxBayerPattern = new System.Windows.Forms.ComboBox();
		labelIcc = new System.Windows.Forms.Label();
		hueControl = new HueFeatureControl();
		labelChromaticityGain = new System.Windows.Forms.Label();
		labelCorrectionMatrix = new System.Windows.Forms.Label();
		labelBayerPattern = new System.Windows.Forms.Label();
		labelBayerFilter = new System.Windows.Forms.Label();
		colorCorrectionPanel = new ColorCorrectionPanel();
		panelPreview = new System.Windows.Forms.Panel();
		pictureBoxOriginal = new System.Windows.Forms.PictureBox();
		pictureBoxCorrected = new System.Windows.Forms.PictureBox();
		tableLayoutPanelMain.SuspendLayout();
		panelPreview.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)pictureBoxOriginal).BeginInit();
		((System.ComponentModel.ISupportInitialize)pictureBoxCorrected).BeginInit();
		SuspendLayout();
		tableLayoutPanelMain.ColumnCount = 7;
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103f));
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 212f));
		tableLayoutPanelMain.Controls.Add(labelWhiteBalance, 0, 0);
		tableLayoutPanelMain.Controls.Add(labelBayerFilterMode, 1, 3);
		tableLayoutPanelMain.Controls.Add(comboBoxBayerFilter, 2, 3);
		tableLayoutPanelMain.Controls.Add(comboBoxBayerPattern, 4, 3);
		tableLayoutPanelMain.Controls.Add(labelIcc, 1, 0);
		tableLayoutPanelMain.Controls.Add(hueControl, 1, 1);
		tableLayoutPanelMain.Controls.Add(labelChromaticityGain, 0, 1);
		tableLayoutPanelMain.Controls.Add(labelCorrectionMatrix, 0, 2);
		tableLayoutPanelMain.Controls.Add(labelBayerPattern, 5, 3);
		tableLayoutPanelMain.Controls.Add(labelBayerFilter, 0, 3);
		tableLayoutPanelMain.Controls.Add(colorCorrectionPanel, 1, 2);
		tableLayoutPanelMain.Controls.Add(panelPreview, 6, 1);
		tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		tableLayoutPanelMain.RowCount = 4;
		tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tableLayoutPanelMain.Size = new System.Drawing.Size(757, 447);
		tableLayoutPanelMain.TabIndex = 0;
		labelWhiteBalance.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelWhiteBalance.Location = new System.Drawing.Point(3, 43);
		labelWhiteBalance.Margin = new System.Windows.Forms.Padding(3);
		labelWhiteBalance.Name = "labelWhiteBalance";
		labelWhiteBalance.Size = new System.Drawing.Size(92, 13);
		labelWhiteBalance.TabIndex = 0;
		labelWhiteBalance.Text = "White Balance:";
		labelBayerFilterMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelBayerFilterMode.AutoSize = true;
		labelBayerFilterMode.Location = new System.Drawing.Point(106, 427);
		labelBayerFilterMode.Margin = new System.Windows.Forms.Padding(3);
		labelBayerFilterMode.Name = "labelWhiteBalanceSource";
		labelBayerFilterMode.Size = new System.Drawing.Size(50, 13);
		labelBayerFilterMode.TabIndex = 0;
		labelBayerFilterMode.Text = "Source:";
		comboBoxBayerFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
		comboBoxBayerFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		comboBoxBayerFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		comboBoxBayerFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		comboBoxBayerFilter.FormattingEnabled = true;
		comboBoxBayerFilter.Items.AddRange(new object[7] { "None", "Bilinear (2x2)", "Aliased VNG (5x5)", "Pixel Grouping", "Try Matching Sensor", "Bayer RGGB", "Bayer BGGR" });
		comboBoxBayerFilter.Location = new System.Drawing.Point(162, 423);
		comboBoxBayerFilter.Name = "comboBoxBayerFilter";
		comboBoxBayerFilter.Size = new System.Drawing.Size(99, 21);
		comboBoxBayerFilter.TabIndex = 2;
		comboBoxBayerFilter.SelectedIndexChanged += new System.EventHandler(comboBoxBayerFilter_SelectedIndexChanged);
		comboBoxBayerPattern.Anchor = System.Windows.Forms.AnchorStyles.Left;
		comboBoxBayerPattern.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		comboBoxBayerPattern.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		comboBoxBayerPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		comboBoxBayerPattern.FormattingEnabled = true;
		comboBoxBayerPattern.Items.AddRange(new object[5] { "None", "RGGB", "GRBG", "GBRG", "BGGR" });
		comboBoxBayerPattern.Location = new System.Drawing.Point(303, 423);
		comboBoxBayerPattern.Name = "comboBoxBayerFilterSource";
		comboBoxBayerPattern.Size = new System.Drawing.Size(99, 21);
		comboBoxBayerPattern.TabIndex = 2;
		comboBoxBayerPattern.SelectedIndexChanged += new System.EventHandler(delegate
		{
			if (camera.HasTriggerFeature())
			{
				if (comboBoxBayerPattern.SelectedItem.ToString().ToUpper().Equals("NONE"))
				{
					camera.GetGrabSettings().SetBayerPattern((enUniBayerPattern)(-1));
				}
				else if (comboBoxBayerPattern.SelectedItem.ToString().ToUpper().Equals("RGGB"))
				{
					camera.GetGrabSettings().SetBayerPattern(enUniBayerPattern.RGGB_GreenRedRow_BlueGreenRow);
				}
				else if (comboBoxBayerPattern.SelectedItem.ToString().ToUpper().Equals("GRBG"))
				{
					camera.GetGrabSettings().SetBayerPattern(enUniBayerPattern.GRBG_RedGreenRow_GreenBlueRow);
				}
				else if (comboBoxBayerPattern.SelectedItem.ToString().ToUpper().Equals("GBRG"))
				{
					camera.GetGrabSettings().SetBayerPattern(enUniBayerPattern.GBRG_GreenBlueRow_RedGreenRow);
				}
				else if (comboBoxBayerPattern.SelectedItem.ToString().ToUpper().Equals("BGGR"))
				{
					camera.GetGrabSettings().SetBayerPattern(enUniBayerPattern.BGGR_BlueGreenRow_GreenRedRow);
				}
			}
			else
			{
				camera.GetGrabSettings().SetBayerPattern((enUniBayerPattern)(comboBoxBayerPattern.SelectedIndex - 1));
			}
		});
		tableLayoutPanelMain.SetColumnSpan(labelIcc, 4);
		labelIcc.Location = new System.Drawing.Point(106, 0);
		labelIcc.Name = "labelICC";
		labelIcc.Size = new System.Drawing.Size(296, 100);
		labelIcc.TabIndex = 3;
		labelIcc.Text = "-";
		labelIcc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		tableLayoutPanelMain.SetColumnSpan(hueControl, 5);
		hueControl.Cursor = System.Windows.Forms.Cursors.Default;
		hueControl.Dock = System.Windows.Forms.DockStyle.Fill;
		hueControl.SetHue(0f);
		hueControl.Location = new System.Drawing.Point(106, 103);
		hueControl.MinimumSize = new System.Drawing.Size(322, 130);
		hueControl.Name = "controlPanelCGAIN";
		hueControl.Size = new System.Drawing.Size(436, 201);
		hueControl.TabIndex = 4;
		hueControl.AddSaturationChangedHandler(OnValueChanged);
		hueControl.AddHueChangedHandler(OnValueChanged);
		hueControl.AddCheckedChangedHandler(OnCheckedChanged);
		labelChromaticityGain.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelChromaticityGain.Location = new System.Drawing.Point(3, 197);
		labelChromaticityGain.Margin = new System.Windows.Forms.Padding(3);
		labelChromaticityGain.Name = "labelChromaticityGain";
		labelChromaticityGain.Size = new System.Drawing.Size(92, 13);
		labelChromaticityGain.TabIndex = 0;
		labelChromaticityGain.Text = "Chromaticity Gain:";
		labelCorrectionMatrix.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelCorrectionMatrix.AutoSize = true;
		labelCorrectionMatrix.Location = new System.Drawing.Point(3, 357);
		labelCorrectionMatrix.Margin = new System.Windows.Forms.Padding(3);
		labelCorrectionMatrix.Name = "labelCorrectionMatrix";
		labelCorrectionMatrix.Size = new System.Drawing.Size(81, 13);
		labelCorrectionMatrix.TabIndex = 0;
		labelCorrectionMatrix.Text = "Correction Matrix:";
		labelCorrectionMatrix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		labelBayerPattern.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelBayerPattern.Location = new System.Drawing.Point(408, 427);
		labelBayerPattern.Margin = new System.Windows.Forms.Padding(3);
		labelBayerPattern.Name = "labelBayerFilterSource";
		labelBayerPattern.Size = new System.Drawing.Size(46, 13);
		labelBayerPattern.TabIndex = 0;
		labelBayerPattern.Text = "Source";
		labelBayerFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
		labelBayerFilter.Location = new System.Drawing.Point(3, 427);
		labelBayerFilter.Margin = new System.Windows.Forms.Padding(3);
		labelBayerFilter.Name = "labelBayerFilter";
		labelBayerFilter.Size = new System.Drawing.Size(92, 13);
		labelBayerFilter.TabIndex = 0;
		labelBayerFilter.Text = "Bayer Filter:";
		tableLayoutPanelMain.SetColumnSpan(colorCorrectionPanel, 5);
		colorCorrectionPanel.Location = new System.Drawing.Point(106, 310);
		colorCorrectionPanel.MinimumSize = new System.Drawing.Size(438, 107);
		colorCorrectionPanel.Name = "controlPanelColorMatrix";
		colorCorrectionPanel.Size = new System.Drawing.Size(438, 107);
		colorCorrectionPanel.TabIndex = 5;
		colorCorrectionPanel.AddCellChangedHandler(OnCellChanged);
		colorCorrectionPanel.AddCheckedChangedHandler(OnCheckedChanged);
		panelPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
		panelPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		panelPreview.Controls.Add(pictureBoxOriginal);
		panelPreview.Controls.Add(pictureBoxCorrected);
		panelPreview.Location = new System.Drawing.Point(551, 100);
		panelPreview.Margin = new System.Windows.Forms.Padding(0);
		panelPreview.Name = "panel1";
		tableLayoutPanelMain.SetRowSpan(panelPreview, 2);
		panelPreview.Size = new System.Drawing.Size(200, 320);
		panelPreview.TabIndex = 8;
		pictureBoxOriginal.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		pictureBoxOriginal.Image = (System.Drawing.Image)componentResourceManager.GetObject("previewImage.Image");
		pictureBoxOriginal.Location = new System.Drawing.Point(0, -5);
		pictureBoxOriginal.Margin = new System.Windows.Forms.Padding(0);
		pictureBoxOriginal.Name = "pictureBox0";
		pictureBoxOriginal.Size = new System.Drawing.Size(200, 150);
		pictureBoxOriginal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		pictureBoxOriginal.TabIndex = 6;
		pictureBoxOriginal.TabStop = false;
		pictureBoxCorrected.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		pictureBoxCorrected.Image = (System.Drawing.Image)componentResourceManager.GetObject("previewCorrected.Image");
		pictureBoxCorrected.Location = new System.Drawing.Point(0, 176);
		pictureBoxCorrected.Margin = new System.Windows.Forms.Padding(0);
		pictureBoxCorrected.Name = "previewCorrected";
		pictureBoxCorrected.Size = new System.Drawing.Size(200, 150);
		pictureBoxCorrected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		pictureBoxCorrected.TabIndex = 7;
		pictureBoxCorrected.TabStop = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(757, 447);
		base.Controls.Add(tableLayoutPanelMain);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		MinimumSize = new System.Drawing.Size(757, 447);
		base.Name = "controlPanelColorCorrection";
		Text = "Parameters for Color Correction";
		tableLayoutPanelMain.ResumeLayout(false);
		tableLayoutPanelMain.PerformLayout();
		panelPreview.ResumeLayout(false);
		panelPreview.PerformLayout();
		((System.ComponentModel.ISupportInitialize)pictureBoxOriginal).EndInit();
		((System.ComponentModel.ISupportInitialize)pictureBoxCorrected).EndInit();
		ResumeLayout(false);
	}
}
