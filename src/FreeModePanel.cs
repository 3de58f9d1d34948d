using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using AlliedVisionTech.UniFoundationNet;

internal sealed partial class FreeModePanel : StatusFormBase
{
	#region Private Fields

	private enum ViewMode
	{
		RealOnly,
		VirtualOnly
	}

	private ViewMode m_ConstrainColorFilter;

	private FreeMode[] m_FreeModes;

	private List<enUniColorCode> m_FreeModeColorCodes = new List<enUniColorCode>();

	private List<uint> m_RealFreeModes = new List<uint>();

	private List<uint> m_VirtualHorDec = new List<uint>();
	private List<uint> m_VirtualVertDec = new List<uint>();

	private bool m_SuppressChangedEvents;

	private ConfiguredToolTip m_ToolTip = ToolTipDefaults.CreateToolTip();

	private IContainer components;
	private System.Windows.Forms.ComboBox m_FormatComboBox;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.ComboBox m_ModeComboBox;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.ErrorProvider m_ErrorProvider;
	#endregion

	#region Constructors

	/// <summary>
	/// Requires a non-empty free mode list. Its first entry decides whether the whole panel works
	/// with real or virtual modes.
	/// </summary>
	internal FreeModePanel( CameraBase Device ) : base( Device )
	{
		// Required by the Designer.
		InitializeComponent();

		m_Canvas.BindSpinners( m_OffsetXField, m_OffsetYField, m_WidthField, m_HeightField );

		// Retrieve the list of free modes from the device.
		m_FreeModes = camera.GetCamera().FreeModes;

		// Check the filter type that is used for the free modes; IsVirtual delivers the answer;
		// remember it and adapt the UI in accordance with the result.
		if ( m_FreeModes[ 0 ].IsVirtual )
		{
			m_ConstrainColorFilter = ViewMode.VirtualOnly;
		}
		else
		{
			m_ConstrainColorFilter = ViewMode.RealOnly;
		}

		m_FreeModeColorCodes.Clear();

		m_RealFreeModes.Clear();
		m_VirtualHorDec.Clear();
		m_VirtualVertDec.Clear();

		m_FormatComboBox.Items.Clear();

		foreach ( FreeMode FreeFormat in m_FreeModes )
		{
			// Check for any problems, that these two lines should never be able to make happen.
			if ( FreeFormat.IsVirtual && m_ConstrainColorFilter == ViewMode.RealOnly ||
				 !FreeFormat.IsVirtual && m_ConstrainColorFilter == ViewMode.VirtualOnly )
			{
				throw new Exception( "All free modes in the list have to match with the status of recognition" );
			}

			// Find unique formats from individual entries.
			if ( !m_FreeModeColorCodes.Contains( FreeFormat.ColorCode ) )
			{
				m_FreeModeColorCodes.Add( FreeFormat.ColorCode );
				m_FormatComboBox.Items.Add( FreeFormat.ColorCode.ToString() );
			}
		}

		// If the camera is not already in this DCam format, it is prepared with the first free
		// mode, so that CurFreeMode below refers to a free mode.
		if ( camera.GetCamera().CurDcamFormat != ( enUniDCamFormat ) 7 )
		{
			camera.GetCamera().PrepareFreeGrab( m_FreeModes[ 0 ] );
		}

		// We know the current free format through the current free unit in the device...
		FreeMode CurFreeMode = camera.GetCamera().CurFreeMode;

		m_FormatComboBox.SelectedIndex = m_FreeModeColorCodes.IndexOf( CurFreeMode.ColorCode );

		// with the DCam format we have to distinguish the real modes from the virtual ones
		if ( CurFreeMode.IsVirtual )
		{
			m_HorDecComboBox.SelectedIndex = m_VirtualHorDec.IndexOf( CurFreeMode.HorizontalDecimation );
			m_VertDecComboBox.SelectedIndex = m_VirtualVertDec.IndexOf( CurFreeMode.VerticalDecimation );
		}
		else
		{
			// and select the combobox item accordingly
			m_ModeComboBox.SelectedIndex = m_RealFreeModes.IndexOf( CurFreeMode.Mode );
		}

		// The labels are greyed out when their list is empty, which leaves only the real-mode or
		// only the decimation controls usable.
		label8.Enabled = ( m_RealFreeModes.Count > 0 );
		label5.Enabled = ( m_VirtualHorDec.Count > 0 );
		label6.Enabled = ( m_VirtualVertDec.Count > 0 );

		// Applying the selection in the list in the UI
		FormatChanged( CurFreeMode );

		// don't forget to hook up the event handler so we will know when the device has
		// one way or the other actively changed the format
		camera.AddFreeModeHandler( new CameraBase.FreeModeHandler( Camera_FreeModeChanged ) );
	}

	#endregion

	#region Private Methods

	// Whenever the drag event on the format comes in, try applying
	// the change to the format immediately.
	private void OnCropRectChanged( Rectangle Rect )
	{
		// Drags are ignored while the panel is disabled. With no format selected, nothing is sent
		// to the camera.
		if ( Enabled )
		{
			int FormatIndex = m_FormatComboBox.SelectedIndex;

			if ( FormatIndex >= 0 )
			{
				enUniColorCode ColorCode = GetSelectedColorCode();
				uint Mode = GetSelectedMode();

				FreeMode CurrentFormat = FindFreeMode( ColorCode, Mode );

				// When acquisition is off, the grab is restarted with the new AOI. While running,
				// only the AOI is changed, and while recording only its position.
				if ( camera.GetAcquisitionState() == CaptureMode.Off )
				{
					if ( !m_SuppressChangedEvents )
					{
						// The flag is set before the device is touched, so any format-change
						// callback raised by StartFreeGrab is ignored by Camera_FreeModeChanged.
						m_SuppressChangedEvents = true;

						// Waits up to 1000 ms for the grab settings to become free before the free
						// grab is restarted with the new rectangle.
						camera.GetGrabSettings().WaitFree( 1000u );

						// Activate free grab.
						camera.StartFreeGrab( CurrentFormat, Rect );

						m_SuppressChangedEvents = false;
					}
				}
				else if ( camera.GetRecorder().IsRecording() )
				{
					// while recording only the position of the AOI may change
					camera.SetAoiPosition( Rect.Location );
				}
				else
				{
					// potentially changing AOI dimensions
					camera.SetAoi( Rect );
				}
			}
		}
	}

	// While the camera is running, the AOI follows the rect as it is dragged.
	private void OnCropRectChanging( Rectangle Rect )
	{
		if ( camera.GetAcquisitionState() != CaptureMode.Off )
		{
			// While recording, only the AOI position may follow the drag; the size is kept so the
			// recorded frame size stays the same.
			if ( camera.GetRecorder().IsRecording() )
			{
				camera.SetAoiPosition( Rect.Location );
			}
			else
			{
				camera.SetAoi( Rect );
			}
		}
	}

	// The capture state of the camera has changed, so the controls have to be updated.
	protected override void OnCameraStateChanged( CaptureMode State )
	{
		base.OnCameraStateChanged( State );

		UpdateControls();
	}

	// Called by the camera whenever the free mode has been changed.
	private void Camera_FreeModeChanged( enUniColorCode ColorCode, uint Mode, uint FormatInq, uint Colour, uint PresetNo, uint Bnr, uint FrameRate, uint Speed )
	{
		// The guard stops changes made by this panel itself from reloading the UI in a loop.
		if ( !m_SuppressChangedEvents )
		{
			m_SuppressChangedEvents = true;

			OnStatusChanged( StatusChangeReason.FreeModeChanged );

			m_SuppressChangedEvents = false;
		}
	}

	// User changed the color format, so we're refilling the mode boxes
	// accordingly, and then we apply the changes to the device.
	private void ActiveFormatChanged( object sender, EventArgs e )
	{
		if ( !m_SuppressChangedEvents )
		{
			m_SuppressChangedEvents = true;

			enUniColorCode ColorCode = GetSelectedColorCode();
			uint Mode = GetSelectedMode();

			FormatChanged( ColorCode );
			FormatChanged( ColorCode, Mode );

			m_SuppressChangedEvents = false;
		}

		// This runs even while events are suppressed; ActiveModeChanged checks the flag itself and
		// does nothing in that case.
		ActiveModeChanged( sender, e );
	}

	// The mode (horizontal/vertical decimation for virtual formats, real mode for real formats) has been changed,
	// update the controls accordingly.
	private void ActiveModeChanged( object sender, EventArgs e )
	{
		if ( !m_SuppressChangedEvents )
		{
			m_SuppressChangedEvents = true;

			// We fetch the format color code and the decimation from the UI...
			while ( true )
			{
				enUniColorCode ColorCode = GetSelectedColorCode();
				uint Mode = GetSelectedMode();

				// ...and search the FreeModes list for a matching item.
				FreeMode CurrentFormat = FindFreeMode( ColorCode, Mode );

				// If we have a match, apply the changes immediately.
				if ( CurrentFormat != null )
				{
					FormatChanged( CurrentFormat );

					break;
				}

				// This stays true when no box could be stepped back, which sends the loop to the
				// fallback below.
				bool EitherFormatOrModeHaveChanged = true;

				// We were unable to match by the color format in combination with the current selection
				// in the mode box - how we need to help the user decide what he *really* wants
				// can be very different for real and virtual modes.
				switch ( m_ConstrainColorFilter )
				{
					case ViewMode.RealOnly:

						// When someone changes the video format...
						if ( sender == m_FormatComboBox )
						{
							// ...we try to be nice and select the previous mode.
							if ( m_ModeComboBox.SelectedIndex > 0 )
							{
								// Changing SelectedIndex raises SelectedIndexChanged again, but
								// the suppress flag turns that nested call into a no-op.
								--m_ModeComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
						}
						else if ( sender == m_ModeComboBox )
						{
							// When the mode was changed, we try the previous format instead.
							if ( m_FormatComboBox.SelectedIndex > 0 )
							{
								--m_FormatComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
						}

						break;

					// The decimations are held in two separate lists.
					case ViewMode.VirtualOnly:

						if ( sender == m_FormatComboBox )
						{
							if ( m_HorDecComboBox.SelectedIndex > 0 )
							{
								--m_HorDecComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
							else if ( m_VertDecComboBox.SelectedIndex > 0 )
							{
								--m_VertDecComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
						}
						else if ( sender == m_HorDecComboBox )
						{
							if ( m_VertDecComboBox.SelectedIndex > 0 )
							{
								--m_VertDecComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
							else if ( m_FormatComboBox.SelectedIndex > 0 )
							{
								--m_FormatComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
						}
						else if ( sender == m_VertDecComboBox )
						{
							if ( m_HorDecComboBox.SelectedIndex > 0 )
							{
								--m_HorDecComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
							else if ( m_FormatComboBox.SelectedIndex > 0 )
							{
								--m_FormatComboBox.SelectedIndex;

								EitherFormatOrModeHaveChanged = false;
							}
						}

						break;

					default:

						throw new Exception( "I was supposed to be omnipotent - why can't I decide whether I'm real or virtual?  Color filter mode currently is " + m_ConstrainColorFilter.ToString() );
				}

				// If we weren't able to remedy the situation we're going to select the first format in
				// the FreeMode list which, by definition, has to always match something.
				if ( EitherFormatOrModeHaveChanged )
				{
					// Now set the combo boxes to the correct settings.
					m_FormatComboBox.SelectedIndex = m_FreeModeColorCodes.IndexOf( m_FreeModes[ 0 ].ColorCode );

					switch ( m_ConstrainColorFilter )
					{
						case ViewMode.RealOnly:

							m_ModeComboBox.SelectedIndex = m_RealFreeModes.IndexOf( m_FreeModes[ 0 ].Mode );

							break;

						case ViewMode.VirtualOnly:

							m_HorDecComboBox.SelectedIndex = m_VirtualHorDec.IndexOf( m_FreeModes[ 0 ].HorizontalDecimation );
							m_VertDecComboBox.SelectedIndex = m_VirtualVertDec.IndexOf( m_FreeModes[ 0 ].VerticalDecimation );

							break;

						default:

							throw new Exception( "I was supposed to be omnipotent - why can't I decide whether I'm real or virtual?  Color filter mode currently is " + m_ConstrainColorFilter.ToString() );
					}
				}
			} // while ( true )

			m_SuppressChangedEvents = false;

			UpdateControls();
		}
	}

	// The color format selected in the format box.
	private enUniColorCode GetSelectedColorCode()
	{
		if ( m_FormatComboBox.SelectedIndex >= 0 )
		{
			return m_FreeModeColorCodes[ m_FormatComboBox.SelectedIndex ];
		}

		// Returned when no format is selected, so FindFreeMode matches only if a free mode carries
		// exactly this colour code.
		return ( enUniColorCode ) 255;
	}

	// The mode selected in the UI; for virtual modes it is built from both decimations.
	private uint GetSelectedMode()
	{
		if ( m_ConstrainColorFilter == ViewMode.RealOnly )
		{
			if ( m_ModeComboBox.SelectedIndex >= 0 )
			{
				return m_RealFreeModes[ m_ModeComboBox.SelectedIndex ];
			}

			// Returned when no real mode is selected, so FindFreeMode matches only if a free mode
			// carries exactly this value.
			return 0x00FFFFFFu;
		}

		if ( m_HorDecComboBox.SelectedIndex >= 0 && m_VertDecComboBox.SelectedIndex >= 0 )
		{
			uint HorDec = m_VirtualHorDec[ m_HorDecComboBox.SelectedIndex ];
			uint VertDec = m_VirtualVertDec[ m_VertDecComboBox.SelectedIndex ];

			// Virtual modes are packed as bit 24 set, horizontal decimation from bit 12 and
			// vertical decimation in the low bits, because << binds tighter than |. For example,
			// HorDec 2 and VertDec 4 give 0x01000000 | 0x2000 | 4 = 0x01002004, which must equal
			// FreeMode.Mode for FindFreeMode to match.
			return 0x01000000u | HorDec << 12 | VertDec;
		}

		// Returned when either decimation box has no selection; bit 24 is set, as for every
		// virtual mode built above.
		return 0x01FFFFFFu;
	}

	// Searches the free modes for the given color format and mode.
	private FreeMode FindFreeMode( enUniColorCode ColorCode, uint Mode )
	{
		FreeMode Result = null;

		foreach ( FreeMode FreeFormat in m_FreeModes )
		{
			if ( FreeFormat.ColorCode == ColorCode && FreeFormat.Mode == Mode )
			{
				Result = FreeFormat;
				break;
			}
		}

		return Result;
	}

	// The user has selected a new free format, so we're applying it to the device and
	// updating the preview accordingly.
	private void FormatChanged( FreeMode NewFormat )
	{
		// This is compared before the device is touched, so both steps below act only when the
		// format really differs from the current one.
		bool NeedToSetFreeFormat = !camera.GetCamera().CurFreeMode.Equals( NewFormat );

		if ( Enabled && camera.GetAcquisitionState() == CaptureMode.Off )
		{
			// ...we will only need to actively set the format if there's really a change.
			if ( NeedToSetFreeFormat )
			{
				// The format is prepared first, so the grid step and AOI read below come from the
				// new format before the canvas is updated.
				camera.GetCamera().PrepareFreeGrab( NewFormat );
			}
		}

		m_Canvas.SetContentSize( new Size( ( int ) NewFormat.Width, ( int ) NewFormat.Height ) );

		m_Canvas.SetGridStep( new Rectangle( ( int ) ( camera.GetCamera().FreeUnitPosH ), ( int ) ( camera.GetCamera().FreeUnitPosV ), ( int ) ( camera.GetCamera().FreeUnitSizeH ), ( int ) ( camera.GetCamera().FreeUnitSizeV ) ) );

		// Show the current AOI of the device.
		AOI AOI = camera.GetCamera().Aoi;

		// The canvas shows the device's AOI, which may have been adjusted when the format was
		// prepared.
		m_Canvas.SetCropRect( new Rectangle( ( int ) AOI.Left, ( int ) AOI.Top, ( int ) AOI.Width, ( int ) AOI.Height ) );

		if ( Enabled && camera.GetAcquisitionState() == CaptureMode.Off )
		{
			// ...we will only need to actively set the format if there's really a change.
			if ( NeedToSetFreeFormat )
			{
				camera.GetGrabSettings().WaitFree( 1000u );

				// Activate free grab.
				camera.StartFreeGrab( NewFormat, m_Canvas.GetCropRect() );
			}
		}
		m_ErrorProvider.Clear();

		m_ErrorLabel.Text = NewFormat.Width.ToString() + " x " + NewFormat.Height.ToString();

		// The warning applies only when a decimation other than the first entry is selected. It is
		// cleared on every call, so it disappears once the combination is allowed again.
		if ( m_VertDecComboBox.SelectedIndex > 0 || m_HorDecComboBox.SelectedIndex > 0 )
		{
			enUniColorCode ColorCode = GetSelectedColorCode();
			if ( ColorCode == ( enUniColorCode ) 133 || ColorCode == ( enUniColorCode ) 6 || ColorCode == ( enUniColorCode ) 4 ||
				 ColorCode == ( enUniColorCode ) 141 || ColorCode == ( enUniColorCode ) 1 || ColorCode == ( enUniColorCode ) 2 ||
				 ColorCode == ( enUniColorCode ) 3 )
			{
				m_ErrorProvider.SetError( m_ErrorLabel, "Impossible to set a filter for this format." );
			}
		}
	}

	// The range of possible free modes is different for real and virtual formats,
	// reset the values in keeping with the format supported - the only parameter
	// needed is the color format currently in use.
	private void FormatChanged( enUniColorCode ColorCode )
	{
		// The boxes and their backing lists are rebuilt together, so item index i in a box always
		// maps to entry i of its list.
		m_ModeComboBox.Items.Clear();
		m_HorDecComboBox.Items.Clear();
		m_VertDecComboBox.Items.Clear();

		// Retrieve the list of modes supported by this format...
		m_RealFreeModes.Clear();
		m_VirtualHorDec.Clear();
		m_VirtualVertDec.Clear();

		for ( int i = 0; i < m_FreeModes.Length; i++ )
		{
			FreeMode FreeFormat = m_FreeModes[ i ];

			if ( FreeFormat.ColorCode == ColorCode )
			{
				// Real modes fill only the mode box and virtual modes fill only the decimation
				// boxes. Duplicates are skipped, so each decimation appears once even when it
				// pairs with several others.
				if ( !FreeFormat.IsVirtual )
				{
					if ( !m_RealFreeModes.Contains( FreeFormat.Mode ) )
					{
						m_RealFreeModes.Add( FreeFormat.Mode );
						m_ModeComboBox.Items.Add( FreeFormat.Mode.ToString() );
					}
				}

				if ( FreeFormat.IsVirtual )
				{
					if ( !m_VirtualHorDec.Contains( FreeFormat.HorizontalDecimation ) )
					{
						m_VirtualHorDec.Add( FreeFormat.HorizontalDecimation );
						m_HorDecComboBox.Items.Add( FreeFormat.HorizontalDecimation.ToString() );
					}
				}

				if ( FreeFormat.IsVirtual )
				{
					if ( !m_VirtualVertDec.Contains( FreeFormat.VerticalDecimation ) )
					{
						m_VirtualVertDec.Add( FreeFormat.VerticalDecimation );
						m_VertDecComboBox.Items.Add( FreeFormat.VerticalDecimation.ToString() );
					}
				}
			}
		}
	}

	// The range of possible free modes is different for real and virtual formats,
	// reset the values in keeping with the format supported - the parameters
	// needed are the color format currently in use and the mode to select if it is supported.
	private void FormatChanged( enUniColorCode ColorCode, uint Mode )
	{
		switch ( m_ConstrainColorFilter )
		{
			case ViewMode.RealOnly:

				// The previous mode is kept when the new format supports it; otherwise the first
				// mode is used, and -1 is set when the format has no real modes.
				if ( m_RealFreeModes.Contains( Mode ) )
				{
					m_ModeComboBox.SelectedIndex = m_RealFreeModes.IndexOf( Mode );
					return;
				}

				// The default is to use the first free mode in the box.
				if ( m_ModeComboBox.Items.Count > 0 )
				{
					m_ModeComboBox.SelectedIndex = 0;
					return;
				}

				// If for some reason there isn't anything do select, we'll have to indicate that.
				m_ModeComboBox.SelectedIndex = -1;

				break;

			case ViewMode.VirtualOnly:

				FreeMode CurrentFormat = FindFreeMode( ColorCode, Mode );

				if ( CurrentFormat != null )
				{
					// Both decimations must be offered for the new format; otherwise both boxes
					// fall back to index 0.
					if ( m_VirtualHorDec.Contains( CurrentFormat.HorizontalDecimation ) &&
						 m_VirtualVertDec.Contains( CurrentFormat.VerticalDecimation ) )
					{
						m_HorDecComboBox.SelectedIndex = m_VirtualHorDec.IndexOf( CurrentFormat.HorizontalDecimation );
						m_VertDecComboBox.SelectedIndex = m_VirtualVertDec.IndexOf( CurrentFormat.VerticalDecimation );
						return;
					}
				}

				// The default is to use the first free mode in the box.
				if ( ( m_HorDecComboBox.Items.Count > 0 ) && ( m_VertDecComboBox.Items.Count > 0 ) )
				{
					m_HorDecComboBox.SelectedIndex = 0;
					m_VertDecComboBox.SelectedIndex = 0;
					return;
				}

				// If for some reason there isn't anything do select, we'll have to indicate that.
				m_HorDecComboBox.SelectedIndex = -1;
				m_VertDecComboBox.SelectedIndex = -1;

				break;

			default:

				throw new Exception( "I was supposed to be omnipotent - why can't I decide whether I'm real or virtual?  Color filter mode currently is " + m_ConstrainColorFilter.ToString() );
		}
	}

	private void UpdateControls()
	{
		// Status
		m_FormatComboBox.Enabled = ( camera.GetAcquisitionState() == CaptureMode.Off );

		// A box with one or no entries stays disabled, since there is nothing to choose. All
		// selection boxes are locked while acquisition runs.
		m_ModeComboBox.Enabled = ( camera.GetAcquisitionState() == CaptureMode.Off &&
									m_RealFreeModes.Count > 1 );
		m_HorDecComboBox.Enabled = ( camera.GetAcquisitionState() == CaptureMode.Off &&
									m_VirtualHorDec.Count > 1 );
		m_VertDecComboBox.Enabled = ( camera.GetAcquisitionState() == CaptureMode.Off &&
									m_VirtualVertDec.Count > 1 );

		m_Canvas.SetSizeEditable( !camera.GetRecorder().IsRecording() );

		if ( camera.GetAcquisitionState() == CaptureMode.Off )
		{
			m_Canvas.SetResizeMode( AutoSizeBehavior.GrowAndShrink );
		}
		else if ( camera is FreeRunCamera )
		{
			// The size cannot be changed while the free-running camera is active.
			m_Canvas.SetSizeEditable( false );
		}
		else
		{
			// For other cameras the AOI may only shrink while acquisition runs.
			m_Canvas.SetResizeMode( AutoSizeBehavior.ShrinkOnly );
		}

		if ( camera.GetRecorder().IsRecording() )
		{
			m_ToolTip.SetHint( m_Canvas, string.Empty );
		}
		else
		{
			m_ToolTip.SetHint( m_Canvas, "Preview" );
		}

		enUniColorCode sc = GetSelectedColorCode();

		switch ( sc )
		{
			case ( enUniColorCode ) 9:
			case ( enUniColorCode ) 136:
			case ( enUniColorCode ) 10:
				m_ToolTip.SetHint( m_FormatComboBox, "Format" );
				break;

			default:
				m_ToolTip.SetHint( m_FormatComboBox, string.Empty );
				break;
		}
	}

	// Reloads the selection and the preview from the device's current free mode.
	protected override void OnStatusChanged( StatusChangeReason Reason )
	{
		base.OnStatusChanged( Reason );

		// Plain refreshes reload the panel only when the camera asks for it; every other reason
		// always reloads.
		if ( Reason != StatusChangeReason.Refresh || camera.ShouldRefreshFromCamera() )
		{
			// Events are suppressed so that setting the boxes from the device does not write the
			// same values back to it.
			m_SuppressChangedEvents = true;

			FreeMode CurFreeMode = camera.GetCamera().CurFreeMode;

			int FormatIndex = m_FreeModeColorCodes.IndexOf( CurFreeMode.ColorCode );
			m_FormatComboBox.SelectedIndex = FormatIndex;

			FormatChanged( CurFreeMode.ColorCode );
			FormatChanged( CurFreeMode.ColorCode, CurFreeMode.Mode );

			m_Canvas.SetContentSize( new Size( ( int ) CurFreeMode.Width, ( int ) CurFreeMode.Height ) );

			m_Canvas.SetGridStep( new Rectangle( ( int ) ( camera.GetCamera().FreeUnitPosH ), ( int ) ( camera.GetCamera().FreeUnitPosV ), ( int ) ( camera.GetCamera().FreeUnitSizeH ), ( int ) ( camera.GetCamera().FreeUnitSizeV ) ) );

			AOI AOI = camera.GetCamera().Aoi;

			m_Canvas.SetCropRect( new Rectangle( ( int ) AOI.Left, ( int ) AOI.Top, ( int ) AOI.Width, ( int ) AOI.Height ) );

			m_SuppressChangedEvents = false;

			UpdateControls();
		}
	}

	#endregion
}
