/*
 * Shows the frames a camera object delivers and drives its acquisition, recording, image saving
 * and settings commands from menus and a tool strip. Camera and recorder callbacks may arrive on
 * other threads. Each handler either moves itself onto the UI thread with BeginInvoke or, for
 * frames and status refreshes, keeps at most one queued call through a counter. Frames go to the
 * picture box or, while it exists, to a detached full-screen preview window, and they also feed
 * histograms to an optional drawing window. UpdateControls works out which commands are enabled
 * and checked from the acquisition state, and it runs after most state changes. Window placement,
 * and whether the drawing window was open, are stored per camera under the user registry root and
 * restored when the form is shown.
 */
#define TRACE

using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniTransformNet;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JalvaNex
{
	/// <summary>
	/// Shows the images delivered from the camera object.
	/// </summary>
	internal sealed class ImageViewerForm : Form, IFormControl
	{
		/// <summary>
		/// Feature id that is both probed (UpdateControls enables the recover menu item only if the
		/// camera has it and supports the execute state) and executed by the recover menu handler.
		/// </summary>
		private const enUniFeature FEATURE_CONFIGURATION_READ = (enUniFeature)522;
		/// <summary>
		/// Feature id whose value UpdateControls compares with the network MTU to decide on the
		/// warning icon.
		/// </summary>
		private const enUniFeature FEATURE_PACKET_SIZE = (enUniFeature)555;
		private const enUniFeatureState FEATURE_STATE_EXECUTE = (enUniFeatureState)2;

		public event FormRequestHandler SettingsRequested;

		/// <summary>
		/// The camera is the source of all images, states and settings, and every handler
		/// registered here is removed again in ImageFormFormClosed.
		/// </summary>
		private CameraBase mCamera;
		/// <summary>
		/// Non-null only while a detached preview window is open; while it is set, CameraChanged
		/// sends frames there instead of to the picture box.
		/// </summary>
		private ImagePreviewForm mPreviewForm;
		private DrawingForm mDrawingForm;
		/// <summary>
		/// Reused for each frame: UpdateDrawingForm has the camera fill it with histograms and then
		/// hands its contents to the drawing canvas.
		/// </summary>
		private HistogramHelper.RecordingOptions mImageInfo = new HistogramHelper.RecordingOptions();

		/// <summary>
		/// Stays false until the first frame reaches the UI thread. While false, the view-mode
		/// entries and the save-image command stay disabled and the background stays white.
		/// </summary>
		private bool mFormLoaded = false;
		/// <summary>
		/// Starts true and only becomes false in the Shown handler, so a constructed but never
		/// shown form reports itself as closed.
		/// </summary>
		private bool mIsClosed = true;

		/// <summary>
		/// Counts queued frame-update calls. Cross-thread frame notifications that arrive while one
		/// call is still pending are dropped, so fast frame rates cannot flood the message queue.
		/// </summary>
		private uint mbSynchReceiving;
		/// <summary>
		/// Same one-pending-call throttle as mbSynchReceiving, but for status refreshes.
		/// </summary>
		private uint mSynchRefreshing;

		private WindowPlacementStore mPreferences;
		private WindowPlacementStore mDrawingPreferences;

		private ConfiguredToolTip mToolTip = ToolTipDefaults.CreateToolTip();

		/// <summary>
		/// Starts as the camera display name with no folder. It holds the last Save As file name
		/// and is reused by the plain save command.
		/// </summary>
		private string mSavePath;
		/// <summary>
		/// Null until Save As has been confirmed once. SaveImageCommandExecute uses null to decide
		/// that it must ask for a file first.
		/// </summary>
		private ImageFormat mImageFormat;

		/// <summary>
		/// Exists only while the recorder is in the writing state; ProgressTimer_Tick stops the
		/// timer once it is null.
		/// </summary>
		private ProgressDialog mProgressDialog;
		/// <summary>
		/// Created once and shown again each time, so the dialog keeps its own state between
		/// openings; its values are filled from the recorder before every showing.
		/// </summary>
		private StorageSettingsForm mStorageSettingsForm = new StorageSettingsForm();

		/// <summary>
		/// The form must be built by InitializeComponent before the tool tips, the picture box or
		/// the placement tracker can touch its controls. The status and refresh handlers are
		/// registered before that, so a callback that arrives during construction would run against
		/// controls that do not exist yet.
		/// </summary>
		internal ImageViewerForm(CameraBase camera)
		{
			mCamera = camera;
			mCamera.AddStatusUpdateHandler(new CameraBase.StatusUpdateHandler(CameraChanged));
			mCamera.AddRefreshHandler(new CameraBase.RefreshHandler(CameraRefresh));

			InitializeComponent();
			statusRecordingLabel.Visible = false;

			mSavePath = mCamera.GetDisplayName();
			mToolTip.SetToolTip(statusFrameRateLabel, ResourceStrings.DecodeString(-1422669770));
			mToolTip.SetToolTip(statusFrameStatusLabel, ResourceStrings.DecodeString(-1422669692));
			mToolTip.SetToolTip(statusRecordingLabel, ResourceStrings.DecodeString(-1422668003));

			// The OK and Cancel buttons appear only when the form is opened through ShowModal.
			ShowDialogButtons(false);

			// Shows a placeholder preview image stretched to the window until real frames arrive;
			// the first frame switches to CenterImage.
			pictureBox.Image = mCamera.GetPreviewImage();
			SetPictureBoxSizeMode(PictureBoxSizeMode.Zoom); //fit view to window

			//registry key for storing the window position per camera
			mPreferences = new WindowPlacementStore(RegistryPaths.GetUserRoot(), RegistryPaths.GetFormKeyPath(mCamera, ViewKind));
			mPreferences.TrackPlacement(this);

			mCamera.AddAcquisitionStateHandler(new CameraBase.AcquisitionStateHandler(CameraAcquisitionStateChanged));
			mCamera.AddDataBitRateHandler(new CameraBase.DataBitRateHandler(CameraDataBitRateChanged));
			mCamera.AddTriggerChangedHandler(new CameraBase.TriggerChangedHandler(CameraTriggerChanged));
			mCamera.AddFrameCountHandler(new CameraBase.FrameCountHandler(CameraFrameCountChanged));
			mCamera.GetRecorder().AddRecordingChangedHandler(new EventHandler(RecorderRecordingChanged));
			mCamera.GetRecorder().AddStateChangedHandler(new EventHandler(RecorderStateChanged));
			// Sets up the initial enabled and checked state of every command from the camera's
			// current acquisition state.
			UpdateControls();
		}

		#region IFormControl interface

		public CameraBase Camera { get { return mCamera; } }
		public Form Window { get { return this; } }
		public CommandSource ViewKind { get { return CommandSource.ImageForm; } }
		/// <summary>
		/// True when no detached preview window is open. The interface reports this through
		/// GetIsAvailable.
		/// </summary>
		public bool IsDetachedClosed { get { return mPreviewForm == null; } }
		public bool IsClosed { get { return mIsClosed; } }

		/// <summary>
		/// Enabling inserts a separator and the settings entry directly after the recover item in
		/// the device menu, and after the save-image button in the tool strip. Disabling removes
		/// those items for the None or SettingsForm partner. Enabling accepts only SettingsForm,
		/// and disabling any other partner throws.
		/// </summary>
		public void SetGroupRegistrationType(CommandSource formType, bool bEnable)
		{
			if(bEnable)
			{
				if(formType != CommandSource.SettingsForm)
					throw new Exception(ResourceStrings.DecodeString(-1422667990));
				
				int index = deviceMenu.DropDownItems.IndexOf(recoverCameraSettingsToolStripMenuItem);
				deviceMenu.DropDownItems.Insert(index + 1, toolStripSeparator1);
				deviceMenu.DropDownItems.Insert(index + 2, settingsToolStripMenuItem);
				
				index = acquisitionToolStrip.Items.IndexOf(saveImageToolStripButton);
				acquisitionToolStrip.Items.Insert(index + 1, toolStripSeparator2);
				acquisitionToolStrip.Items.Insert(index + 2, SettingsToolStripButton);
			}
			else
			{
				switch(formType)
				{
				case CommandSource.None:
				case CommandSource.SettingsForm:
					deviceMenu.DropDownItems.Remove(settingsToolStripMenuItem);
					deviceMenu.DropDownItems.Remove(toolStripSeparator1);
					acquisitionToolStrip.Items.Remove(SettingsToolStripButton);
					acquisitionToolStrip.Items.Remove(toolStripSeparator2);
					break;
				default:
					throw new Exception(ResourceStrings.DecodeString(-1422667910));
				}
			}
		}
		
		/// <summary>
		/// Shows the OK and Cancel buttons, then blocks until the form is closed; the buttons'
		/// DialogResult values become the result.
		/// </summary>
		public DialogResult ShowModal()
		{
			ShowDialogButtons(true);
			return this.ShowDialog();
		}
		
		/// <summary>
		/// BeginInvoke is asynchronous, so a caller on a camera thread returns at once and the real
		/// Close happens later on the UI thread.
		/// </summary>
		public void CloseInvoked() 
		{
			if (this.InvokeRequired) 
			{
				// It's on a different thread, so use Invoke.
				this.BeginInvoke(new CloseHandler(CloseInvoked));
			} 
			else 
			{
				Close();
			}
		}
		
		public delegate void CloseHandler();

		void IFormControl.StartUp()
		{
			base.Show();
		}

		void IFormControl.HideForm()
		{
			this.Hide();
		}

		void IFormControl.CloseForm()
		{
			CloseInvoked();
		}

		DialogResult IFormControl.ShowAsDialog() { return ShowModal(); }
		Form IFormControl.GetForm() { return Window; }
		CommandSource IFormControl.GetViewKind() { return ViewKind; }
		void IFormControl.SetToolStripVisible(CommandSource partner, bool visible) { SetGroupRegistrationType(partner, visible); }
		bool IFormControl.GetIsClosed() { return IsClosed; }
		bool IFormControl.GetIsAvailable() { return IsDetachedClosed; }
		void IFormControl.AddImageHandler(FormRequestHandler handler) { SettingsRequested += handler; }
		void IFormControl.RemoveImageHandler(FormRequestHandler handler) { SettingsRequested -= handler; }

		/// <summary>
		/// The camera left the bus: the form stays open with its controls disabled.
		/// </summary>
		void IFormControl.CameraDetached()
		{
			// Marshals to the UI thread first, because only the UI thread may change the controls'
			// Enabled state. Only the form's direct child controls are disabled; their children
			// follow because WinForms shows a disabled parent's children as disabled.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(((IFormControl)this).CameraDetached));
				return;
			}
			foreach (Control control in this.Controls)
				control.Enabled = false;
		}
		#endregion
		
		#region Form Events

		/// <summary>
		/// Shows the camera name in the title bar.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>	
		void ImageFormLoad(object sender, EventArgs e)
		{
			this.Text = mCamera.GetDisplayName();
			pictureBox.BackColor = Color.White;
		}
		
		/// <summary>
		/// Shows the latest image delivered by the camera.
		/// </summary>
		void CameraChanged()
		{ 	
			// Called for every new frame. From a worker thread it queues itself once and drops
			// further calls until that queued call has run and lowered the counter.
			if (this.InvokeRequired) 
			{
				if(mbSynchReceiving == 0)
				{
					mbSynchReceiving++;
					// It's on a different thread, so use Invoke.
					this.BeginInvoke(new CameraBase.StatusUpdateHandler(CameraChanged));
				}
			} 
			else 
			{
				// First frame only: switch to gray background and 1:1 centered display, and enable
				// the menu entries that depend on mFormLoaded.
				if(!mFormLoaded)
				{
					pictureBox.BackColor = Color.LightGray;
					if(mPreviewForm != null)
						mPreviewForm.BackColor = Color.LightGray;
					
					SetPictureBoxSizeMode(PictureBoxSizeMode.CenterImage);//dont stretch the image
					mFormLoaded = true;
					UpdateControls();
				}
				
				// The buffer is cleared before the bitmap is fetched on every frame; the picture
				// box or the preview form then receives the new bitmap.
				mCamera.ClearImageBuffer();
				if(mPreviewForm != null)
				{
					mPreviewForm.SetImage(mCamera.GetBitmap());
				}
				else
				{
					pictureBox.Image = mCamera.GetBitmap();
				}

				UpdateDrawingForm();

				// The check guards against underflow when the method runs directly on the UI
				// thread, which never raised the counter.
				if(mbSynchReceiving > 0)
					mbSynchReceiving--;
			}
		}

		/// <summary>
		/// Make sure we're in the good thread context or do the invoke when called from another thread
		/// for the status refresh
		/// </summary>
		void CameraRefresh()
		{
			// Uses the same one-pending-call throttle as CameraChanged, applied to frame rate and
			// frame status text.
			if (this.InvokeRequired) 
			{
				if(mSynchRefreshing == 0)
				{
					mSynchRefreshing++;
					// It's on a different thread, so use Invoke.
					this.BeginInvoke(new CameraBase.RefreshHandler(CameraRefresh));
				}
			} 
			else 
			{
				UpdateImageFormStatus();
				if(mSynchRefreshing > 0)
					mSynchRefreshing--;
			}
		}

		void ImageFormShow(object sender, EventArgs e)
		{
			// Reads the per-camera flag that ImageFormFormClosed wrote and reopens the drawing
			// window if it was open last time. Convert.ToBoolean turns the stored integer 1 into
			// true; a missing value defaults to false.
			mIsClosed = false;
			string key = GetRegistryKey();
			RegistryKey preferences = RegistryPaths.GetUserRoot().OpenSubKey(key);
			if(preferences != null)
			{
				bool drawingFormOpen = Convert.ToBoolean(preferences.GetValue(ResourceStrings.DecodeString(-1422667811), false));
				if(drawingFormOpen)
					OpenDrawingForm();
			}
		}
		
		void ImageFormFormClosed(object sender, FormClosedEventArgs e)
		{
			//keep menu configuration
			string key = GetRegistryKey();
			// Stores 1 or 0 depending on whether the drawing window is open at the moment of
			// closing, for ImageFormShow to read on the next start.
			RegistryKey savePreferences = RegistryPaths.GetUserRoot().CreateSubKey(key);
			savePreferences.SetValue(
				ResourceStrings.DecodeString(-1422667811),
				Convert.ToInt32(mDrawingForm != null));
			
			// Child windows are closed first. Their own close handlers dispose them and reset the
			// fields to null, which is why the fields are read before the handlers run.
			if(mPreviewForm != null)
				mPreviewForm.Close();

			if(mDrawingForm != null)
				mDrawingForm.Close();

			// New delegate instances unsubscribe correctly because delegate equality compares the
			// target and the method. The recorder handlers added in the constructor are removed
			// here as well.
			mCamera.GetRecorder().RemoveRecordingChanged(new EventHandler(RecorderRecordingChanged));
			mCamera.GetRecorder().RemoveStateChanged(new EventHandler(RecorderStateChanged));
			mCamera.RemoveStatusUpdateHandler(new CameraBase.StatusUpdateHandler(CameraChanged));
			mCamera.RemoveRefreshHandler(new CameraBase.RefreshHandler(CameraRefresh));
			mCamera.RemoveAcquisitionStateHandler(new CameraBase.AcquisitionStateHandler(CameraAcquisitionStateChanged));
			mCamera.RemoveDataBitRateHandler(new CameraBase.DataBitRateHandler(CameraDataBitRateChanged));
			mCamera.RemoveTriggerChangedHandler(new CameraBase.TriggerChangedHandler(CameraTriggerChanged));
			mCamera.RemoveFrameCountHandler(new CameraBase.FrameCountHandler(CameraFrameCountChanged));
			
			// After this, IsClosed reports true and no camera or recorder callback reaches this
			// form.
			mIsClosed = true;
		}

		void ImageFormResize(object sender, System.EventArgs e)
		{
			displayPanel.PerformLayout();
		}

		void ImageFormVisibleChanged(object sender, EventArgs e)
		{
			// Hiding or showing this form hides or shows the detached preview and drawing windows
			// with it.
			if(mPreviewForm != null)
				mPreviewForm.Visible = this.Visible;
			if(mDrawingForm != null)
				mDrawingForm.Visible = this.Visible;
		}
		#endregion
		
		#region Dialog events
		/// <summary>
		/// Creates a new window which shows the same image as this form
		/// in its own window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void displayNewPageToolStripMenuItemClick(object sender, System.EventArgs e)
		{
			// Only one detached window may exist, and the new-window command is disabled while it
			// does. The window is sized to cover the whole screen that overlaps this form most,
			// and falls back to the primary screen.
			if(mPreviewForm == null)
			{
				Screen otherScreen = ScreenHelper.GetMostOverlappingScreen( this );
				
				//if no screen matches, display it on the primary screen
				if (otherScreen == null)
				{
					otherScreen = Screen.PrimaryScreen;
				}
				
				//create the new window
				mPreviewForm = new ImagePreviewForm();
				
				//set the new windows styles to be the same as this window
				if(!mFormLoaded)
					mPreviewForm.BackColor = Color.White;
				else
					mPreviewForm.BackColor = Color.LightGray;
				mPreviewForm.Text = this.Text;
				// The current frame and the draw mode move to the new window. The main picture box
				// then shows the placeholder image until the detached window closes.
				mPreviewForm.SetImage(pictureBox.Image as Bitmap);
				mPreviewForm.SetDrawMode(pictureBox.GetDrawMode());

				// add close handler
				mPreviewForm.FormClosing += delegate(object s, FormClosingEventArgs fc)
				{
					// On closing, the last image and background color are handed back to the main
					// picture box, so the view continues where the detached window left off.
					pictureBox.BackColor = mPreviewForm.BackColor;
					pictureBox.Image = mPreviewForm.GetImage();
				};
				
				mPreviewForm.FormClosed += new FormClosedEventHandler(NewPageClose);
				
				mPreviewForm.Show();
				mPreviewForm.Bounds = otherScreen.Bounds;
				
				pictureBox.BackColor = Color.White;
				pictureBox.Image = mCamera.GetPreviewImage();
				
				UpdateControls();
			}
		}
		
		void drawingFormMenuItemClick(object sender, System.EventArgs e)
		{
			OpenDrawingForm();
		}
		
		/// <summary>
		/// Open a file dialog to save the last image that was acquired by the camera object.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void onSaveAsMenuItemClick(object sender, System.EventArgs e)
		{
			// The filter list and the preselected entry depend on the transport bit depth, and the
			// last chosen format is preselected. The chosen extension then determines mImageFormat
			// for later quick saves.
			SaveFileDialog saveDialog = new SaveFileDialog();

			// Set the title of the dialog.
			saveDialog.Title = ResourceStrings.DecodeString(-1422667818);

			// Set the initial directory.
			saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			
			saveDialog.Filter = ImageFormats.BuildFormatList(mCamera.GetTransportFormat().BitDepth);
			saveDialog.FilterIndex = ImageFormats.GetFormatIndex(mCamera.GetTransportFormat().BitDepth, mImageFormat);
			
			// Set where to save the file.
			saveDialog.FileName = mSavePath;

			// Defaults the Add file extention checkbox to true.
			saveDialog.AddExtension = true;

			// If the user leaves the dialog by clicking "Save", then hold onto the 
			// file name and save the current image to thier specified file.
			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				mSavePath = saveDialog.FileName;
				mImageFormat = ImageFormats.GetFormatFromExtension(mCamera.GetTransportFormat().BitDepth, mSavePath);

				SaveImage();
			}
		}

		/// <summary>
		/// Three cases: no format chosen yet, so Save As runs; more than 8 bits with a non-TIFF
		/// format, so the path is rebuilt from its directory and base name without extension and
		/// the dialog is shown again; otherwise the file is written directly to mSavePath.
		/// </summary>
		void SaveImageCommandExecute(object sender, EventArgs e)
		{
			if(mImageFormat == null)
			{
				onSaveAsMenuItemClick(sender, e);
			}
			else if(mCamera.GetTransportFormat().BitDepth > 8 && !mImageFormat.Equals(ImageFormat.Tiff))
			{
				mSavePath = Path.GetDirectoryName(mSavePath) + ResourceStrings.DecodeString(-1422658153) + Path.GetFileNameWithoutExtension(mSavePath);
				onSaveAsMenuItemClick(sender, e);
			}
			else
			{
				SaveImage();
			}
		}
		
		void onCloseOptionsMenuItemClick(object sender, System.EventArgs e)
		{
			// Close window.
			Close();
		}

		/// <summary>
		/// With acquisition off, the command decides the frame count: single gives 1, multi gives
		/// the grab settings' line count, and continuous gives -1. With acquisition running, only
		/// the command that matches the running mode stops it; any other command does nothing.
		/// </summary>
		void AcquisitionCommandExecute(object sender, EventArgs e)
		{
			CommandComponent item = commandBinder.GetCommand(sender as Component);
			
			if (mCamera.GetAcquisitionState() == CaptureMode.Off)
			{
				int frameCount;

				//convert the command to the number of frames to grab
				if (item == singleCommand)
				{
					frameCount = 1;
				}
				else if(item == multiCommand)
				{
					frameCount = (int)mCamera.GetGrabSettings().GetLineCount();
				}
				else if(item == continuousCommand)
				{
					frameCount = -1;
				}
				else throw new Exception(ResourceStrings.DecodeString(-1422667782) + MethodBase.GetCurrentMethod().Name);

				mCamera.StartGrab(frameCount);
			}
			else //normal start/stop button behavior
			{
				if (item == singleCommand && 
			    mCamera.GetAcquisitionState() == CaptureMode.Single ||
			    item == multiCommand &&
			    mCamera.GetAcquisitionState() == CaptureMode.Multi ||
			    item == continuousCommand && 
			    mCamera.GetAcquisitionState() == CaptureMode.Continuous)
				{
					mCamera.StopGrab();
				}
			}
		}

		void StopCommandExecute(object sender, EventArgs e)
		{
			mCamera.StopGrab();
		}

		void RecordCommandExecute(object sender, EventArgs e)
		{
			// Acts as a toggle. A running recording is stopped and nothing else happens.
			if(mCamera.GetRecorder().IsRecording())
			{
				mCamera.GetRecorder().SetRecording(false);
				return;
			}

			// If the user never chose a target, a default file on the desktop is built from the
			// camera display name, so the recorder always has a path before recording starts.
			if(string.IsNullOrEmpty(mCamera.GetRecorder().GetFilePath()))
			{
				mCamera.GetRecorder().SetFilePath(
					Environment.GetFolderPath(Environment.SpecialFolder.Desktop) +
					ResourceStrings.DecodeString(-1422658153) +
					mCamera.GetDisplayName() +
					ResourceStrings.DecodeString(-1422668260));
			}

			mCamera.GetRecorder().SetRecording(true);
		}

		void RecordSettingsMenuItemClick(object sender, EventArgs e)
		{
			if(string.IsNullOrEmpty(mCamera.GetRecorder().GetFilePath()))
			{
				mCamera.GetRecorder().SetFilePath(
					Environment.GetFolderPath(Environment.SpecialFolder.Desktop) +
					ResourceStrings.DecodeString(-1422658153) +
					mCamera.GetDisplayName() +
					ResourceStrings.DecodeString(-1422668260));
			}

			mStorageSettingsForm.SetFilePath(mCamera.GetRecorder().GetFilePath());
			mStorageSettingsForm.SetFolderPath(mCamera.GetRecorder().GetFolderPath());
			mStorageSettingsForm.SetSizeInBytes(mCamera.GetRecorder().GetMaxSize());

			if(mStorageSettingsForm.ShowDialog(this) == DialogResult.OK)
			{
				// GetFullPath turns a relative entry into an absolute path against the process's
				// current directory before it reaches the recorder.
				mCamera.GetRecorder().SetFilePath(Path.GetFullPath(mStorageSettingsForm.GetFilePath()));
				mCamera.GetRecorder().SetFolderPath(mStorageSettingsForm.GetFolderPath());
				mCamera.GetRecorder().SetMaxSize(mStorageSettingsForm.GetSizeInBytes());
			}
		}
		
		void handleCameraConfigurationMenuItemClick(object sender, EventArgs e)
		{
			// Executes the configuration-read feature on the camera, then writes an entry to the
			// session log that names the camera.
			mCamera.GetCamera().SetFeatureStatus(
				FEATURE_CONFIGURATION_READ,
				FEATURE_STATE_EXECUTE);
			
			CameraSession.RaiseLog(
				DateTime.Now,
				ResourceStrings.DecodeString(-1422668271) + mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668231));
		}

		void SettingsCommandExecute(object sender, EventArgs e)
		{
			// Raises SettingsRequested only when someone subscribed. The event arguments carry the
			// original sender and event args, so the receiver can tell which item asked.
			if(SettingsRequested != null)
			{
				CommandEventArgs args = new CommandEventArgs(CommandSource.SettingsForm);
				args.SetData(sender);
				args.SetEventArgs(e);
				SettingsRequested(this, args);
			}
		}

		void LoadSettingsCommandExecute(object sender, EventArgs e)
		{
			DeviceSelectionDialog dlg = DeviceSelectionDialog.CreateOpenDialog(
				mCamera.GetSettingsFilePath(),
				mCamera.GetSaveSettingsMode());

			if( dlg.Execute(this) == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// The cursor is reset in finally, so it also returns to normal after the error
					// box. Any exception from loading is shown as a message.
					mCamera.LoadSettingsFile(dlg.GetFileName(), dlg.GetSaveMode());
				}
				catch(Exception)
				{
					string msg = string.Format(
						ResourceStrings.DecodeString(-1422668214),
						dlg.GetFileName());
					MessageBox.Show(this, msg, ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}
		
		void SaveSettingsCommandExecute(object sender, EventArgs e)
		{
			DeviceSelectionDialog dlg = DeviceSelectionDialog.CreateSaveDialog(
				mCamera.GetSettingsFilePath(),
				mCamera.GetSaveSettingsMode());

			if( dlg.Execute(this) == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// Only UniControlException is shown as a message here; other exceptions leave
					// this handler after the cursor is reset.
					mCamera.SaveSettingsFile(dlg.GetFileName(), dlg.GetSaveMode());
				} 
				catch(UniControlException ex)
				{
					string msg = string.Format(
						ResourceStrings.DecodeString(-1422668138),
						dlg.GetFileName(),
						ex.Message);
					MessageBox.Show(this, msg, ResourceStrings.DecodeString(-1422661570), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		#endregion
		#region NewPage events
		/// <summary>
		/// Runs after the FormClosing handler has copied the image back. Disposing the window and
		/// setting the field to null re-enables the new-window command through UpdateControls.
		/// </summary>
		void NewPageClose(object sender, FormClosedEventArgs e)
		{
			mPreviewForm.Dispose();
			mPreviewForm = null;
			UpdateControls();
		}
		#endregion
		
		#region Settings events
		/// <summary>
		/// Truncate and Scale are the two draw modes offered. UpdateControls then sets both check
		/// marks from the picture box, so exactly one stays checked.
		/// </summary>
		void ToolStripMenuItemPixelFormatClick(object sender, EventArgs e)
		{
			if (sender == this.pixelFormatMonoToolStripMenuItem)
			{
				pictureBox.DrawMode = DrawMode.Truncate;
			}
			else if(sender == pixelFormatScaleToolStripMenuItem)
			{
				pictureBox.DrawMode = DrawMode.Scale;
			}
			
			UpdateControls();
		}
		
		void deviceSettingsPictureBoxSizeMode_Click(object sender, EventArgs e)
		{
			if (sender == fileMenuViewModeCenterMenuEntry)
			{
				SetPictureBoxSizeMode(PictureBoxSizeMode.CenterImage);
			}
			else if (sender == fileMenuViewModeStretchMenuEntry)
			{
				SetPictureBoxSizeMode(PictureBoxSizeMode.StretchImage);
			}
			else if (sender == fileMenuViewModeFitMenuEntry)
			{
				SetPictureBoxSizeMode(PictureBoxSizeMode.Zoom);
			}
		}
		
		/// <summary>
		/// Centers the picture box in the panel in CenterImage mode. For a 659-pixel panel and a
		/// 400-pixel image, X = (659-400)/2 = 129. For an 800-pixel image the result is negative
		/// and is clamped to 0, so the image starts at the left edge and the panel's scroll bars
		/// reach all of it.
		/// </summary>
		void PictureBoxSizeChanged(object sender, EventArgs e)
		{
			if(pictureBox.SizeMode == PictureBoxSizeMode.CenterImage)
			{
				Point location = new Point();
				location.X = (displayPanel.ClientSize.Width - pictureBox.Size.Width) / 2;
				location.Y = (displayPanel.ClientSize.Height - pictureBox.Size.Height) / 2;
				if(location.X < 0)
					location.X = 0;
				if(location.Y < 0)
					location.Y = 0;
				
				pictureBox.Location = location;
			}
		}

		/// <summary>
		/// CenterImage sizes the picture box to the camera's image size and undocks it so the panel
		/// can scroll. The other modes dock it to fill the panel with scrolling off.
		/// </summary>
		void SetPictureBoxSizeMode(PictureBoxSizeMode sizeMode)
		{
			pictureBox.SizeMode = sizeMode;
			if(pictureBox.SizeMode == PictureBoxSizeMode.CenterImage)
			{
				pictureBox.Size = new Size(mCamera.GetImageWidth(), mCamera.GetImageHeight());
				pictureBox.Dock = DockStyle.None;
				displayPanel.AutoScroll = true;
			}
			else
			{
				pictureBox.Dock = DockStyle.Fill;
				displayPanel.AutoScroll = false;
			}

			UpdateControls();
		}
		
		void ShowDialogButtons(bool bShow)
		{
			dialogOkButton.Enabled = bShow;
			dialogCancelButton.Enabled = bShow;

			dialogOkButton.Visible = bShow;
			dialogCancelButton.Visible = bShow;
		}
		#endregion

		#region Camera and recorder events

		/// <summary>
		/// The drawing canvas is told whether acquisition is continuous. Any starting mode resets
		/// both throttle counters, so an update still counted as pending from the last run cannot
		/// block new frames. The size mode is applied again so a centered picture box takes on the
		/// current image dimensions.
		/// </summary>
		void CameraAcquisitionStateChanged(CaptureMode mode)
		{
			if (this.InvokeRequired)
			{
				// It's on a different thread, so use Invoke.
				this.BeginInvoke(new CameraBase.AcquisitionStateHandler(CameraAcquisitionStateChanged), mode);
				return;
			}

			if(mDrawingForm != null)
				mDrawingForm.GetDrawingCanvas().SetContinuous(mode == CaptureMode.Continuous);

			switch(mode)
			{
			case CaptureMode.Off:
			case CaptureMode.Stopping:
				break;
			default:
				mbSynchReceiving = 0;
				mSynchRefreshing = 0;
				SetPictureBoxSizeMode(pictureBox.SizeMode);
				break;
			}

			UpdateControls();
		}

		void CameraDataBitRateChanged(enUniDataBitRate dataBitRate)
		{
			UpdateControls();
		}

		void CameraTriggerChanged(TriggerCtrlInfo triggerInfo)
		{
			UpdateControls();
		}

		void CameraFrameCountChanged(uint frameCount)
		{
			UpdateControls();
		}

		void RecorderRecordingChanged(object sender, EventArgs e)
		{
			// Sets the record command's check mark on whatever thread raised the event.
			recordCommand.SetChecked(mCamera.GetRecorder().IsRecording());
		}

		void RecorderStateChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				// It's on a different thread, so use Invoke.
				this.BeginInvoke(new EventHandler(RecorderStateChanged));
				return;
			}

			// While the recorder is busy, the record menu entry is disabled and the recording icon
			// is shown.
			deviceRecordMenuItem.Enabled = !mCamera.GetRecorder().IsBusy();
			statusRecordingLabel.Visible = mCamera.GetRecorder().IsBusy();
			statusRecordingLabel.Enabled = mCamera.GetRecorder().IsBusy();

			RecorderState state = mCamera.GetRecorder().GetState();
			switch(state)
			{
			case RecorderState.Started:
				CameraSession.RaiseLog(DateTime.Now, mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668069));
				break;
			case RecorderState.Stopped:
				CameraSession.RaiseLog(DateTime.Now, mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668038));
				statusRecordingLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
				ErrorBlinkTimer.Enabled = false;
				break;
			// Writing opens a modal progress dialog, so this call blocks here until the dialog
			// closes; the Idle state closes it from a later call. An Abort result resets the
			// recorder. Any dialog left from earlier is closed and disposed before the new one is
			// created.
			case RecorderState.Writing:
				statusRecordingLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
				ErrorBlinkTimer.Enabled = false;
				if(mProgressDialog != null)
				{
					mProgressDialog.Close();
					mProgressDialog.Dispose();
					mProgressDialog = null;
				}
				mProgressDialog = new ProgressDialog();
				mProgressDialog.Text = ResourceStrings.DecodeString(-1422668479);
				mProgressDialog.GetStatusLabel().Text = ResourceStrings.DecodeString(-1422668433);
				mProgressDialog.GetProgressBar().Minimum = 0;
				mProgressDialog.GetProgressBar().Maximum = 1000;
				ProgressTimer.Enabled = true;
				if(mProgressDialog.ShowDialog() == DialogResult.Abort)
				{
					mCamera.GetRecorder().Reset();
				}
				break;
			case RecorderState.Idle:
				if(mProgressDialog != null)
				{
					ProgressTimer.Enabled = false;
					mProgressDialog.Close();
					mProgressDialog.Dispose();
					mProgressDialog = null;
				}
				CameraSession.RaiseLog(DateTime.Now, mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668395));
				break;
			// Failure is traced with the full error and logged with its message, and then the
			// recorder is reset.
			case RecorderState.Failed:
				Trace.WriteLine(mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668358));
				Trace.IndentLevel++;
				Trace.WriteLine(mCamera.GetRecorder().GetLastError().ToString());
				Trace.IndentLevel--;
				CameraSession.RaiseLog(
					DateTime.Now,
					mCamera.GetDisplayName() + ResourceStrings.DecodeString(-1422668330) +
					mCamera.GetRecorder().GetLastError().Message + ResourceStrings.DecodeString(-1422668788));
				mCamera.GetRecorder().Reset();
				break;
			}
		}

		void ProgressTimer_Tick(object sender, EventArgs e)
		{
			if(mProgressDialog != null)
			{
				// Maps the recorder progress onto the 0 to 1000 bar: a progress of 42.5 gives 425,
				// and 100 fills the bar.
				int progress = (int)(mCamera.GetRecorder().GetProgress() * 10d);
				mProgressDialog.GetProgressBar().Value = progress;
			}
			else
			{
				ProgressTimer.Enabled = false;
			}
		}

		void ErrorTextBlinkTick(object sender, EventArgs e)
		{
			// Runs every 500 ms. It toggles the recording icon on and off, which makes it blink,
			// but only while the label is enabled, which is the case only while the recorder is
			// busy.
			if(statusRecordingLabel.Enabled)
			{
				if(statusRecordingLabel.DisplayStyle == ToolStripItemDisplayStyle.Image)
					statusRecordingLabel.DisplayStyle = ToolStripItemDisplayStyle.None;
				else
					statusRecordingLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			}
		}
		#endregion
	
		#region Frame rate, error and status display methods
	
		/// <summary>
		/// Display the frame rate and the frame status.
		/// </summary>
		void UpdateImageFormStatus()
		{
			// A null text leaves the previous value in the label, and the status strip is
			// repainted at once.
			String text = mCamera.GetFrameRateText(); 
			if(text != null)
			{
				statusFrameRateLabel.Text = text;
			}

			text = mCamera.GetFrameRateStatus();
			if(text != null)
			{
				statusFrameStatusLabel.Text = text;
			}

			StatusStrip.Refresh();
		}

		/// <summary>
		/// Enables and checks the commands according to the acquisition state and shows warnings.
		/// </summary>
		void UpdateControls()
		{
			try
			{
				// During acquisition only the command of the running mode stays enabled, so it can
				// act as a stop toggle. Record, record settings, load and save settings, image
				// saving and the recover item need acquisition to be off, and saving an image also
				// needs at least one received frame.
				CaptureMode mode = mCamera.GetAcquisitionState();

				newWindowCommand.SetEnabled(mPreviewForm == null);
				drawingFormMenuItem.Enabled = mDrawingForm == null;

				continuousCommand.SetEnabled(mode == CaptureMode.Continuous || mode == CaptureMode.Off);
				continuousCommand.SetChecked(mode == CaptureMode.Continuous);
				multiCommand.SetEnabled(mode == CaptureMode.Multi || mode == CaptureMode.Off);
				multiCommand.SetChecked(mode == CaptureMode.Multi);
				singleCommand.SetEnabled(mode == CaptureMode.Single || mode == CaptureMode.Off);
				singleCommand.SetChecked(mode == CaptureMode.Single);
				stopCommand.SetEnabled(mode != CaptureMode.Off);

				recordCommand.SetEnabled(mode == CaptureMode.Off);
				deviceRecordSettingsMenuItem.Enabled = mode == CaptureMode.Off;
				loadSettingsCommand.SetEnabled(mode == CaptureMode.Off);
				saveSettingsCommand.SetEnabled(mode == CaptureMode.Off);

				pixelFormatMonoToolStripMenuItem.Checked = pictureBox.GetDrawMode() == DrawMode.Truncate;
				pixelFormatScaleToolStripMenuItem.Checked = pictureBox.GetDrawMode() == DrawMode.Scale;

				fileMenuViewModeCenterMenuEntry.Enabled = mFormLoaded;
				fileMenuViewModeStretchMenuEntry.Enabled = mFormLoaded;
				fileMenuViewModeFitMenuEntry.Enabled = mFormLoaded;
				fileMenuViewModeCenterMenuEntry.Checked = mFormLoaded && pictureBox.SizeMode == PictureBoxSizeMode.CenterImage;
				fileMenuViewModeStretchMenuEntry.Checked = mFormLoaded && pictureBox.SizeMode == PictureBoxSizeMode.StretchImage;
				fileMenuViewModeFitMenuEntry.Checked = mFormLoaded && pictureBox.SizeMode == PictureBoxSizeMode.Zoom;

				saveImageCommand.SetEnabled(mFormLoaded && mode == CaptureMode.Off);
				saveImageAsMenuItem.Enabled = saveImageCommand.GetEnabled();

				recoverCameraSettingsToolStripMenuItem.Enabled =
					mode == CaptureMode.Off &&
					mCamera.GetCamera().HasFeature(FEATURE_CONFIGURATION_READ) &&
					mCamera.GetCamera().HasFeatureStatus(FEATURE_CONFIGURATION_READ, FEATURE_STATE_EXECUTE);

				string warning = null;
				// Adds a warning when the camera's packet size is larger than the interface MTU,
				// for example 9000 against 1500. If the MTU cannot be read it is uint.MaxValue, so
				// no packet size can exceed it and no warning appears.
				if(mCamera.GetCamera().HasFeature(FEATURE_PACKET_SIZE))
				{
					uint packetSize = mCamera.GetCamera().GetFeatureValue(FEATURE_PACKET_SIZE);
					uint mtu = ReadEthernetMtu();
					if(packetSize > mtu)
					{
						if(!string.IsNullOrEmpty(warning))
							warning += ResourceStrings.DecodeString(-1422660834);
						warning = warning + ResourceStrings.DecodeString(-1422668609) + packetSize +
							ResourceStrings.DecodeString(-1422668559) + mtu + ResourceStrings.DecodeString(-1422671083);
					}
				}

				TriggerCtrlInfo triggerInfo = mCamera.GetTriggerInfo();
				// An active trigger adds a second warning to the same tool tip, joined by a
				// separator when a packet warning is already there.
				if(triggerInfo != null && triggerInfo.Active)
				{
					if(!string.IsNullOrEmpty(warning))
						warning += ResourceStrings.DecodeString(-1422660834);
					warning += ResourceStrings.DecodeString(-1422671049);
				}

				if(!string.IsNullOrEmpty(warning))
				{
					mToolTip.SetToolTip(statusMtuWarningLabel, warning);
					statusMtuWarningLabel.Visible = true;
				}
				else
				{
					statusMtuWarningLabel.Visible = false;
				}

				statusDataRateLabel.Text = CameraBase.GetDataBitRateText(mCamera.GetDataBitRate());
			}
			catch(UniControlException ex)
			{
				Trace.WriteLine(ex);
			}
		}
		#endregion
		
		
		#region Private functions

		void pictureBox_SizeChanged(object sender, EventArgs e)
		{
			PictureBoxSizeChanged(null, null);
		}
		
		/// <summary>
		/// Space clicks the live button, which toggles continuous acquisition, and then normal
		/// dialog-character handling goes on.
		/// </summary>
		protected override bool ProcessDialogChar(char charCode)
		{
			if (charCode == ' ')
			{
				liveImageToolStripButton.PerformClick();
			}
			return base.ProcessDialogChar(charCode);
		}
		
		/// <summary>
		/// With 8 bits per pixel the bitmap goes through Bitmap.Save with the chosen format; deeper
		/// images go to a TIFF file. The image is taken once before the retry loop, so each retry
		/// writes the same frame. After a failure any partial file is deleted before the user is
		/// asked whether to retry or cancel.
		/// </summary>
		private void SaveImage()
		{
			if (mCamera.GetTransportFormat().BitDepth == 8)
			{
				// Mono8. We can use the System.Drawing.Bitmap.Save() method. 
				Bitmap img = mCamera.GetBitmap();

				while (true)
				{
					try
					{
						img.Save(mSavePath, mImageFormat);
					}
					catch (Exception except)
					{
						if(File.Exists(mSavePath))
							File.Delete(mSavePath);

						if (MessageBox.Show( this, 
							ResourceStrings.DecodeString(-1422668793) + except.Message, 
							ResourceStrings.DecodeString(-1422661570), 
							MessageBoxButtons.RetryCancel, 
							MessageBoxIcon.Error)==DialogResult.Cancel)
							return;
						
						continue;
					}
					break;
				}
			}
			else
			{
				// More than 8 bpp, save as TIFF file.

				byte[] imageData = mCamera.GetImageBytes();
				UniTransportFormatInfo uniTransportFormatInfo = mCamera.GetTransportFormat();
				Size	formatSize = mCamera.GetImageSize();		

				while(true)
				{
					try
					{
						SaveTiffFile(mSavePath, formatSize, imageData, uniTransportFormatInfo);
					}
					catch (Exception except)
					{
						if(File.Exists(mSavePath))
							File.Delete(mSavePath);

						if (MessageBox.Show( this, 
							ResourceStrings.DecodeString(-1422668793) + except.Message, 
							ResourceStrings.DecodeString(-1422661570), 
							MessageBoxButtons.RetryCancel, 
							MessageBoxIcon.Error)==DialogResult.Cancel)
							break;
						
						continue;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Writes an image with more than 8 bits per pixel to a TIFF file.
		///</summary>	
		private void SaveTiffFile(string fileName, Size extends, byte[] image, UniTransportFormatInfo formatInfo)
		{
			// FileMode.Create truncates an existing file. The finally block closes the writer even
			// when writing throws, so SaveImage can then delete the partial file.
			BinaryWriter xw = new BinaryWriter( new FileStream( fileName, FileMode.Create, FileAccess.Write ) );
			try
			{
				// The camera display name is passed to the TIFF writer together with the size, the
				// format information and the raw bytes.
				TiffImageWriter img = new TiffImageWriter(extends, formatInfo, image, mCamera.GetDisplayName());
				img.WriteTiff(xw);
			}
			finally
			{
				xw.Close();	
			}
		}
		
		/// <summary>
		/// Get the MTU of the network interface that the camera streams over
		/// </summary>
		/// <returns>the MTU in bytes</returns>
		private uint ReadEthernetMtu()
		{
			// Reads the IPv4 MTU of the camera's network interface. Any failure is traced,
			// including a null interface or no IPv4 properties, each of which ends in a caught
			// NullReferenceException, and the result is uint.MaxValue, which turns the packet-size
			// warning off.
			uint mtu;

			try
			{
				// find the ethernet interface
				NetworkInterface nic = mCamera.GetNetworkInterface();
				
				IPInterfaceProperties prop = nic.GetIPProperties();
				IPv4InterfaceProperties propV4 = prop.GetIPv4Properties();
				mtu = (uint)propV4.Mtu;

				Trace.WriteLine(this.GetType().Name + ResourceStrings.DecodeString(-1422659424) + this.GetHashCode() + 
					ResourceStrings.DecodeString(-1422659400) + MethodInfo.GetCurrentMethod().Name + 
					ResourceStrings.DecodeString(-1422668745) + mtu);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(this.GetType().Name + ResourceStrings.DecodeString(-1422659424) + this.GetHashCode() + 
					ResourceStrings.DecodeString(-1422659400) + MethodInfo.GetCurrentMethod().Name + 
					ResourceStrings.DecodeString(-1422668734) + ex.ToString());

				mtu = uint.MaxValue;
			}

			return mtu;
		}

		/// <summary>
		/// Assembles the registry key for the drawing form settings.
		/// </summary>
		/// <returns>Registry key</returns>
		private string GetRegistryKey()
		{
			// The drawing window's placement and the open flag from ImageFormFormClosed are both
			// stored under this per-camera key.
			return RegistryPaths.GetCameraKeyPath(mCamera) + ResourceStrings.DecodeString(-1422668665);
		}
		
		private void OpenDrawingForm()
		{
			// Only one drawing window exists at a time. Its placement is tracked under its own
			// key, and it is filled at once only if a frame has already arrived.
			if (mDrawingForm == null)
			{
				string key = GetRegistryKey();
				mDrawingForm = new DrawingForm(key);
				mDrawingForm.Text = ResourceStrings.DecodeString(-1422668654) + mCamera.GetDisplayName();
				mDrawingPreferences = new WindowPlacementStore(RegistryPaths.GetUserRoot(), key);
				mDrawingPreferences.TrackPlacement(mDrawingForm);

				if(mFormLoaded)
				{
					UpdateDrawingForm();
					if(mCamera.GetAcquisitionState() == CaptureMode.Continuous)
						mDrawingForm.GetDrawingCanvas().SetContinuous(true);
				}
				
				// On close the window is disposed and the field is set to null, which re-enables
				// the menu entry and stops UpdateDrawingForm from feeding it.
				mDrawingForm.FormClosed += delegate(object s, FormClosedEventArgs fc)
				{
					mDrawingForm.Dispose();
					mDrawingForm = null;
					UpdateControls();
				};
				mDrawingForm.Show();
				
				UpdateControls();
			}
		}

		private void UpdateDrawingForm()
		{
			if(mDrawingForm != null)
			{
				// The camera runs BuildHistograms on the current image, filling mImageInfo. Its
				// histograms, peak count and demosaicing method then go to the canvas together
				// with the transport format.
				mCamera.ProcessImage(new CameraBase.ImageProcessHandler(HistogramHelper.BuildHistograms), mImageInfo);
				mDrawingForm.GetDrawingCanvas().SetFormat(mCamera.GetTransportFormat());
				mDrawingForm.GetDrawingCanvas().SetBufferMode(mImageInfo.DemosaicingMethod);
				mDrawingForm.GetDrawingCanvas().SetBuffer(mImageInfo.Histograms, mImageInfo.PeakCount);
			}
		}

		#endregion

		#region Static form code that should be refactored

		/// <summary>
		/// Disposing releases the designer components, including both timers and the command
		/// binder.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Designer generated code
		/// <summary>
		/// Builds all menus, tool strip buttons, status labels and timers. Each menu entry and its
		/// tool strip button share one command, which carries the execute handler and the enabled
		/// and checked state that UpdateControls sets. The progress timer fires every 250 ms, and
		/// the blink timer every 500 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewerForm));
			this.pixelFormatMonoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pixelFormatScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.statusRecordingLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusSpringLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusMtuWarningLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusDataRateCaption = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusDataRateLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusFrameRateCaption = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusFrameRateLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusFrameStatusCaption = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusFrameStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuViewModeItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuViewModeCenterMenuEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuViewModeStretchMenuEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuViewModeFitMenuEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.dfNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.drawingFormMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveImageAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceCloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceLiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceMultiMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceSingleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceStopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_DeviceMenu_A = new System.Windows.Forms.ToolStripSeparator();
			this.deviceRecordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceRecordSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_DeviceMenu_B = new System.Windows.Forms.ToolStripSeparator();
			this.recoverCameraSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dialogCancelButton = new System.Windows.Forms.Button();
			this.dialogOkButton = new System.Windows.Forms.Button();
			this.displayPanelContainer = new System.Windows.Forms.ToolStripContainer();
			this.mainFormTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.displayPanel = new System.Windows.Forms.Panel();
			this.pictureBox = new DrawModePictureBox();
			this.acquisitionToolStrip = new NoActivateToolStrip();
			this.displayNewPageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.recordToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveImageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.loadSettingsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveSettingsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.liveImageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.multiImageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.singleImageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mainFormMenuStrip = new System.Windows.Forms.MenuStrip();
			this.saveImageFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.ErrorBlinkTimer = new System.Windows.Forms.Timer(this.components);
			this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
			this.commandBinder = new CommandBinder(this.components);
			this.newWindowCommand = new CommandComponent();
			this.recordCommand = new CommandComponent();
			this.saveImageCommand = new CommandComponent();
			this.settingsCommand = new CommandComponent();
			this.loadSettingsCommand = new CommandComponent();
			this.saveSettingsCommand = new CommandComponent();
			this.continuousCommand = new CommandComponent();
			this.multiCommand = new CommandComponent();
			this.singleCommand = new CommandComponent();
			this.stopCommand = new CommandComponent();
			System.Windows.Forms.ToolStripSeparator fileMenuSeparatorB = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripMenuItem pixelFormatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripSeparator fileMenuSeparatorC = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator fileMenuSeparatorA = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.StatusStrip.SuspendLayout();
			this.displayPanelContainer.ContentPanel.SuspendLayout();
			this.displayPanelContainer.TopToolStripPanel.SuspendLayout();
			this.displayPanelContainer.SuspendLayout();
			this.mainFormTableLayoutPanel.SuspendLayout();
			this.displayPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.acquisitionToolStrip.SuspendLayout();
			this.mainFormMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandBinder)).BeginInit();
			this.SuspendLayout();
			// 
			// fileMenuSeparatorB
			// 
			this.commandBinder.SetCommand(fileMenuSeparatorB, null);
			fileMenuSeparatorB.Name = ResourceStrings.DecodeString(-1422671017);
			fileMenuSeparatorB.Size = new System.Drawing.Size(188, 6);
			// 
			// pixelFormatMenuItem
			// 
			this.commandBinder.SetCommand(pixelFormatMenuItem, null);
			pixelFormatMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pixelFormatMonoToolStripMenuItem,
            this.pixelFormatScaleToolStripMenuItem});
			pixelFormatMenuItem.Name = ResourceStrings.DecodeString(-1422670984);
			pixelFormatMenuItem.Size = new System.Drawing.Size(191, 22);
			pixelFormatMenuItem.Text = ResourceStrings.DecodeString(-1422670955);
			pixelFormatMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422670943);
			// 
			// pixelFormatMonoToolStripMenuItem
			// 
			this.commandBinder.SetCommand(this.pixelFormatMonoToolStripMenuItem, null);
			this.pixelFormatMonoToolStripMenuItem.Checked = true;
			this.pixelFormatMonoToolStripMenuItem.CheckOnClick = true;
			this.pixelFormatMonoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.pixelFormatMonoToolStripMenuItem.Name = ResourceStrings.DecodeString(-1422670889);
			this.pixelFormatMonoToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.pixelFormatMonoToolStripMenuItem.Text = ResourceStrings.DecodeString(-1422670861);
			this.pixelFormatMonoToolStripMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422671359);
			this.pixelFormatMonoToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemPixelFormatClick);
			// 
			// pixelFormatScaleToolStripMenuItem
			// 
			this.commandBinder.SetCommand(this.pixelFormatScaleToolStripMenuItem, null);
			this.pixelFormatScaleToolStripMenuItem.CheckOnClick = true;
			this.pixelFormatScaleToolStripMenuItem.Name = ResourceStrings.DecodeString(-1422671272);
			this.pixelFormatScaleToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.pixelFormatScaleToolStripMenuItem.Text = ResourceStrings.DecodeString(-1422671244);
			this.pixelFormatScaleToolStripMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422671222);
			this.pixelFormatScaleToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemPixelFormatClick);
			// 
			// fileMenuSeparatorC
			// 
			this.commandBinder.SetCommand(fileMenuSeparatorC, null);
			fileMenuSeparatorC.Name = ResourceStrings.DecodeString(-1422662635);
			fileMenuSeparatorC.Size = new System.Drawing.Size(188, 6);
			// 
			// fileMenuSeparatorA
			// 
			this.commandBinder.SetCommand(fileMenuSeparatorA, null);
			fileMenuSeparatorA.Name = ResourceStrings.DecodeString(-1422662434);
			fileMenuSeparatorA.Size = new System.Drawing.Size(188, 6);
			// 
			// toolStripSeparator3
			// 
			this.commandBinder.SetCommand(toolStripSeparator3, null);
			toolStripSeparator3.Name = ResourceStrings.DecodeString(-1422656810);
			toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// StatusStrip
			// 
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusRecordingLabel,
            this.statusSpringLabel,
            this.statusMtuWarningLabel,
            this.statusDataRateCaption,
            this.statusDataRateLabel,
            this.statusFrameRateCaption,
            this.statusFrameRateLabel,
            this.statusFrameStatusCaption,
            this.statusFrameStatusLabel});
			this.StatusStrip.Location = new System.Drawing.Point(0, 432);
			this.StatusStrip.Name = ResourceStrings.DecodeString(-1422671145);
			this.StatusStrip.Size = new System.Drawing.Size(659, 22);
			this.StatusStrip.TabIndex = 1;
			this.StatusStrip.Text = ResourceStrings.DecodeString(-1422671133);
			// 
			// statusRecordingLabel
			// 
			this.commandBinder.SetCommand(this.statusRecordingLabel, null);
			this.statusRecordingLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.statusRecordingLabel.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422671604))));
			this.statusRecordingLabel.Name = ResourceStrings.DecodeString(-1422671580);
			this.statusRecordingLabel.Size = new System.Drawing.Size(16, 17);
			this.statusRecordingLabel.ToolTipText = ResourceStrings.DecodeString(-1422671546);
			// 
			// statusSpringLabel
			// 
			this.commandBinder.SetCommand(this.statusSpringLabel, null);
			this.statusSpringLabel.Name = ResourceStrings.DecodeString(-1422671508);
			this.statusSpringLabel.Size = new System.Drawing.Size(117, 17);
			this.statusSpringLabel.Spring = true;
			// 
			// statusMtuWarningLabel
			// 
			this.commandBinder.SetCommand(this.statusMtuWarningLabel, null);
			this.statusMtuWarningLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.statusMtuWarningLabel.Image = ImageResources3.GetImageResource27();
			this.statusMtuWarningLabel.Name = ResourceStrings.DecodeString(-1422671504);
			this.statusMtuWarningLabel.Size = new System.Drawing.Size(16, 17);
			this.statusMtuWarningLabel.Text = ResourceStrings.DecodeString(-1422671441);
			// 
			// statusDataRateCaption
			// 
			this.commandBinder.SetCommand(this.statusDataRateCaption, null);
			this.statusDataRateCaption.Name = ResourceStrings.DecodeString(-1422671437);
			this.statusDataRateCaption.Size = new System.Drawing.Size(75, 17);
			this.statusDataRateCaption.Text = ResourceStrings.DecodeString(-1422671384);
			// 
			// statusDataRateLabel
			// 
			this.commandBinder.SetCommand(this.statusDataRateLabel, null);
			this.statusDataRateLabel.AutoSize = false;
			this.statusDataRateLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusDataRateLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.statusDataRateLabel.Name = ResourceStrings.DecodeString(-1422671371);
			this.statusDataRateLabel.Size = new System.Drawing.Size(83, 17);
			this.statusDataRateLabel.Text = ResourceStrings.DecodeString(-1422668924);
			// 
			// statusFrameRateCaption
			// 
			this.commandBinder.SetCommand(this.statusFrameRateCaption, null);
			this.statusFrameRateCaption.Name = ResourceStrings.DecodeString(-1422671854);
			this.statusFrameRateCaption.Size = new System.Drawing.Size(77, 17);
			this.statusFrameRateCaption.Text = ResourceStrings.DecodeString(-1422671797);
			// 
			// statusFrameRateLabel
			// 
			this.commandBinder.SetCommand(this.statusFrameRateLabel, null);
			this.statusFrameRateLabel.AutoSize = false;
			this.statusFrameRateLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusFrameRateLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.statusFrameRateLabel.Name = ResourceStrings.DecodeString(-1422671788);
			this.statusFrameRateLabel.Size = new System.Drawing.Size(83, 17);
			this.statusFrameRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusFrameStatusCaption
			// 
			this.commandBinder.SetCommand(this.statusFrameStatusCaption, null);
			this.statusFrameStatusCaption.AutoSize = false;
			this.statusFrameStatusCaption.Name = ResourceStrings.DecodeString(-1422671731);
			this.statusFrameStatusCaption.Size = new System.Drawing.Size(64, 17);
			this.statusFrameStatusCaption.Text = ResourceStrings.DecodeString(-1422671701);
			// 
			// statusFrameStatusLabel
			// 
			this.commandBinder.SetCommand(this.statusFrameStatusLabel, null);
			this.statusFrameStatusLabel.AutoSize = false;
			this.statusFrameStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusFrameStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.statusFrameStatusLabel.Name = ResourceStrings.DecodeString(-1422671691);
			this.statusFrameStatusLabel.Size = new System.Drawing.Size(82, 17);
			this.statusFrameStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolStripSeparator1
			// 
			this.commandBinder.SetCommand(this.toolStripSeparator1, null);
			this.toolStripSeparator1.Name = ResourceStrings.DecodeString(-1422671661);
			this.toolStripSeparator1.Size = new System.Drawing.Size(168, 6);
			// 
			// fileMenu
			// 
			this.commandBinder.SetCommand(this.fileMenu, null);
			this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            pixelFormatMenuItem,
            this.fileMenuViewModeItem,
            this.dfNewWindow,
            fileMenuSeparatorA,
            this.drawingFormMenuItem,
            fileMenuSeparatorB,
            this.saveImageMenuItem,
            this.saveImageAsMenuItem,
            fileMenuSeparatorC,
            this.deviceCloseMenuItem});
			this.fileMenu.Name = ResourceStrings.DecodeString(-1422671625);
			this.fileMenu.Size = new System.Drawing.Size(44, 20);
			this.fileMenu.Text = ResourceStrings.DecodeString(-1422662533);
			// 
			// fileMenuViewModeItem
			// 
			this.commandBinder.SetCommand(this.fileMenuViewModeItem, null);
			this.fileMenuViewModeItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuViewModeCenterMenuEntry,
            this.fileMenuViewModeStretchMenuEntry,
            this.fileMenuViewModeFitMenuEntry});
			this.fileMenuViewModeItem.Name = ResourceStrings.DecodeString(-1422670059);
			this.fileMenuViewModeItem.Size = new System.Drawing.Size(191, 22);
			this.fileMenuViewModeItem.Text = ResourceStrings.DecodeString(-1422670027);
			this.fileMenuViewModeItem.ToolTipText = ResourceStrings.DecodeString(-1422670012);
			// 
			// fileMenuViewModeCenterMenuEntry
			// 
			this.commandBinder.SetCommand(this.fileMenuViewModeCenterMenuEntry, null);
			this.fileMenuViewModeCenterMenuEntry.Checked = true;
			this.fileMenuViewModeCenterMenuEntry.CheckOnClick = true;
			this.fileMenuViewModeCenterMenuEntry.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fileMenuViewModeCenterMenuEntry.Name = ResourceStrings.DecodeString(-1422669958);
			this.fileMenuViewModeCenterMenuEntry.Size = new System.Drawing.Size(111, 22);
			this.fileMenuViewModeCenterMenuEntry.Text = ResourceStrings.DecodeString(-1422669935);
			this.fileMenuViewModeCenterMenuEntry.ToolTipText = ResourceStrings.DecodeString(-1422669913);
			this.fileMenuViewModeCenterMenuEntry.Click += new System.EventHandler(this.deviceSettingsPictureBoxSizeMode_Click);
			// 
			// fileMenuViewModeStretchMenuEntry
			// 
			this.commandBinder.SetCommand(this.fileMenuViewModeStretchMenuEntry, null);
			this.fileMenuViewModeStretchMenuEntry.CheckOnClick = true;
			this.fileMenuViewModeStretchMenuEntry.Name = ResourceStrings.DecodeString(-1422670323);
			this.fileMenuViewModeStretchMenuEntry.Size = new System.Drawing.Size(111, 22);
			this.fileMenuViewModeStretchMenuEntry.Text = ResourceStrings.DecodeString(-1422670293);
			this.fileMenuViewModeStretchMenuEntry.ToolTipText = ResourceStrings.DecodeString(-1422670280);
			this.fileMenuViewModeStretchMenuEntry.Click += new System.EventHandler(this.deviceSettingsPictureBoxSizeMode_Click);
			// 
			// fileMenuViewModeFitMenuEntry
			// 
			this.commandBinder.SetCommand(this.fileMenuViewModeFitMenuEntry, null);
			this.fileMenuViewModeFitMenuEntry.CheckOnClick = true;
			this.fileMenuViewModeFitMenuEntry.Name = ResourceStrings.DecodeString(-1422670164);
			this.fileMenuViewModeFitMenuEntry.Size = new System.Drawing.Size(111, 22);
			this.fileMenuViewModeFitMenuEntry.Text = ResourceStrings.DecodeString(-1422670135);
			this.fileMenuViewModeFitMenuEntry.ToolTipText = ResourceStrings.DecodeString(-1422670115);
			this.fileMenuViewModeFitMenuEntry.Click += new System.EventHandler(this.deviceSettingsPictureBoxSizeMode_Click);
			// 
			// dfNewWindow
			// 
			this.commandBinder.SetCommand(this.dfNewWindow, this.newWindowCommand);
			this.dfNewWindow.Image = ImageResources3.GetImageResource09();
			this.dfNewWindow.ImageTransparentColor = System.Drawing.Color.White;
			this.dfNewWindow.Name = ResourceStrings.DecodeString(-1422670524);
			this.dfNewWindow.ShortcutKeys = System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt;
			this.dfNewWindow.Size = new System.Drawing.Size(191, 22);
			this.dfNewWindow.Text = ResourceStrings.DecodeString(-1422670496);
			this.dfNewWindow.ToolTipText = ResourceStrings.DecodeString(-1422670451);
			// 
			// drawingFormMenuItem
			// 
			this.commandBinder.SetCommand(this.drawingFormMenuItem, null);
			this.drawingFormMenuItem.Image = ImageResources3.GetImageResource10();
			this.drawingFormMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.drawingFormMenuItem.Name = ResourceStrings.DecodeString(-1422670428);
			this.drawingFormMenuItem.ShortcutKeys = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
			this.drawingFormMenuItem.Size = new System.Drawing.Size(191, 22);
			this.drawingFormMenuItem.Text = ResourceStrings.DecodeString(-1422670371);
			this.drawingFormMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422670356);
			this.drawingFormMenuItem.Click += new System.EventHandler(this.drawingFormMenuItemClick);
			// 
			// saveImageMenuItem
			// 
			this.commandBinder.SetCommand(this.saveImageMenuItem, this.saveImageCommand);
			this.saveImageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422670845))));
			this.saveImageMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.saveImageMenuItem.Name = ResourceStrings.DecodeString(-1422670790);
			this.saveImageMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
			this.saveImageMenuItem.Size = new System.Drawing.Size(191, 22);
			this.saveImageMenuItem.Text = ResourceStrings.DecodeString(-1422670761);
			this.saveImageMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422670751);
			// 
			// saveImageAsMenuItem
			// 
			this.commandBinder.SetCommand(this.saveImageAsMenuItem, null);
			this.saveImageAsMenuItem.Name = ResourceStrings.DecodeString(-1422670712);
			this.saveImageAsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.saveImageAsMenuItem.Size = new System.Drawing.Size(191, 22);
			this.saveImageAsMenuItem.Text = ResourceStrings.DecodeString(-1422670681);
			this.saveImageAsMenuItem.Click += new System.EventHandler(this.onSaveAsMenuItemClick);
			// 
			// deviceCloseMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceCloseMenuItem, null);
			this.deviceCloseMenuItem.Name = ResourceStrings.DecodeString(-1422670670);
			this.deviceCloseMenuItem.Size = new System.Drawing.Size(191, 22);
			this.deviceCloseMenuItem.Text = ResourceStrings.DecodeString(-1422670637);
			this.deviceCloseMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422670618);
			this.deviceCloseMenuItem.Click += new System.EventHandler(this.onCloseOptionsMenuItemClick);
			// 
			// deviceMenu
			// 
			this.commandBinder.SetCommand(this.deviceMenu, null);
			this.deviceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceLiveMenuItem,
            this.deviceMultiMenuItem,
            this.deviceSingleMenuItem,
            this.deviceStopMenuItem,
            this.toolStripSeparator_DeviceMenu_A,
            this.deviceRecordMenuItem,
            this.deviceRecordSettingsMenuItem,
            this.toolStripSeparator_DeviceMenu_B,
            this.recoverCameraSettingsToolStripMenuItem,
            this.toolStripSeparator1,
            this.settingsToolStripMenuItem,
            this.loadSettingsMenuItem,
            this.saveSettingsMenuItem});
			this.deviceMenu.Name = ResourceStrings.DecodeString(-1422664949);
			this.deviceMenu.Size = new System.Drawing.Size(60, 20);
			this.deviceMenu.Text = ResourceStrings.DecodeString(-1422662289);
			// 
			// deviceLiveMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceLiveMenuItem, this.continuousCommand);
			this.deviceLiveMenuItem.Image = ImageResources3.GetImageResource07();
			this.deviceLiveMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.deviceLiveMenuItem.Name = ResourceStrings.DecodeString(-1422664917);
			this.deviceLiveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt;
			this.deviceLiveMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceLiveMenuItem.Text = ResourceStrings.DecodeString(-1422664893);
			this.deviceLiveMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422664877);
			// 
			// deviceMultiMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceMultiMenuItem, this.multiCommand);
			this.deviceMultiMenuItem.Image = ImageResources3.GetImageResource17();
			this.deviceMultiMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.deviceMultiMenuItem.Name = ResourceStrings.DecodeString(-1422664832);
			this.deviceMultiMenuItem.ShortcutKeys = System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt;
			this.deviceMultiMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceMultiMenuItem.Text = ResourceStrings.DecodeString(-1422664771);
			this.deviceMultiMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422664753);
			// 
			// deviceSingleMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceSingleMenuItem, this.singleCommand);
			this.deviceSingleMenuItem.Image = ImageResources3.GetImageResource22();
			this.deviceSingleMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.deviceSingleMenuItem.Name = ResourceStrings.DecodeString(-1422664707);
			this.deviceSingleMenuItem.ShortcutKeys = System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Alt;
			this.deviceSingleMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceSingleMenuItem.Text = ResourceStrings.DecodeString(-1422665191);
			this.deviceSingleMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422665175);
			// 
			// deviceStopMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceStopMenuItem, this.stopCommand);
			this.deviceStopMenuItem.Image = ImageResources3.GetImageResource24();
			this.deviceStopMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.deviceStopMenuItem.Name = ResourceStrings.DecodeString(-1422665121);
			this.deviceStopMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
			this.deviceStopMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceStopMenuItem.Text = ResourceStrings.DecodeString(-1422665091);
			this.deviceStopMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422665103);
			// 
			// toolStripSeparator_DeviceMenu_A
			// 
			this.commandBinder.SetCommand(this.toolStripSeparator_DeviceMenu_A, null);
			this.toolStripSeparator_DeviceMenu_A.Name = ResourceStrings.DecodeString(-1422662201);
			this.toolStripSeparator_DeviceMenu_A.Size = new System.Drawing.Size(168, 6);
			// 
			// deviceRecordMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceRecordMenuItem, this.recordCommand);
			this.deviceRecordMenuItem.Image = ImageResources3.GetImageResource19();
			this.deviceRecordMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.deviceRecordMenuItem.Name = ResourceStrings.DecodeString(-1422665048);
			this.deviceRecordMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceRecordMenuItem.Text = ResourceStrings.DecodeString(-1422665017);
			// 
			// deviceRecordSettingsMenuItem
			// 
			this.commandBinder.SetCommand(this.deviceRecordSettingsMenuItem, null);
			this.deviceRecordSettingsMenuItem.Name = ResourceStrings.DecodeString(-1422665005);
			this.deviceRecordSettingsMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deviceRecordSettingsMenuItem.Text = ResourceStrings.DecodeString(-1422665467);
			this.deviceRecordSettingsMenuItem.Click += new System.EventHandler(this.RecordSettingsMenuItemClick);
			// 
			// toolStripSeparator_DeviceMenu_B
			// 
			this.commandBinder.SetCommand(this.toolStripSeparator_DeviceMenu_B, null);
			this.toolStripSeparator_DeviceMenu_B.Name = ResourceStrings.DecodeString(-1422665427);
			this.toolStripSeparator_DeviceMenu_B.Size = new System.Drawing.Size(168, 6);
			// 
			// recoverCameraSettingsToolStripMenuItem
			// 
			this.commandBinder.SetCommand(this.recoverCameraSettingsToolStripMenuItem, null);
			this.recoverCameraSettingsToolStripMenuItem.Image = ImageResources3.GetImageResource20();
			this.recoverCameraSettingsToolStripMenuItem.Name = ResourceStrings.DecodeString(-1422665417);
			this.recoverCameraSettingsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.recoverCameraSettingsToolStripMenuItem.Text = ResourceStrings.DecodeString(-1422665388);
			this.recoverCameraSettingsToolStripMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422665365);
			this.recoverCameraSettingsToolStripMenuItem.Click += new System.EventHandler(this.handleCameraConfigurationMenuItemClick);
			// 
			// settingsToolStripMenuItem
			// 
			this.commandBinder.SetCommand(this.settingsToolStripMenuItem, this.settingsCommand);
			this.settingsToolStripMenuItem.Image = ImageResources3.GetImageResource04();
			this.settingsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.settingsToolStripMenuItem.Name = ResourceStrings.DecodeString(-1422665357);
			this.settingsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt;
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.settingsToolStripMenuItem.Text = ResourceStrings.DecodeString(-1422665299);
			this.settingsToolStripMenuItem.ToolTipText = ResourceStrings.DecodeString(-1422665283);
			// 
			// loadSettingsMenuItem
			// 
			this.commandBinder.SetCommand(this.loadSettingsMenuItem, this.loadSettingsCommand);
			this.loadSettingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422665243))));
			this.loadSettingsMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.loadSettingsMenuItem.Name = ResourceStrings.DecodeString(-1422665703);
			this.loadSettingsMenuItem.Size = new System.Drawing.Size(171, 22);
			this.loadSettingsMenuItem.Text = ResourceStrings.DecodeString(-1422665673);
			// 
			// saveSettingsMenuItem
			// 
			this.commandBinder.SetCommand(this.saveSettingsMenuItem, this.saveSettingsCommand);
			this.saveSettingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422665662))));
			this.saveSettingsMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.saveSettingsMenuItem.Name = ResourceStrings.DecodeString(-1422665615);
			this.saveSettingsMenuItem.Size = new System.Drawing.Size(171, 22);
			this.saveSettingsMenuItem.Text = ResourceStrings.DecodeString(-1422665554);
			// 
			// dialogCancelButton
			// 
			this.commandBinder.SetCommand(this.dialogCancelButton, null);
			this.dialogCancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.dialogCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.dialogCancelButton.Location = new System.Drawing.Point(456, 350);
			this.dialogCancelButton.Margin = new System.Windows.Forms.Padding(10);
			this.dialogCancelButton.Name = ResourceStrings.DecodeString(-1422659598);
			this.dialogCancelButton.Size = new System.Drawing.Size(75, 23);
			this.dialogCancelButton.TabIndex = 9;
			this.dialogCancelButton.Text = ResourceStrings.DecodeString(-1422660068);
			this.dialogCancelButton.UseVisualStyleBackColor = true;
			// 
			// dialogOkButton
			// 
			this.commandBinder.SetCommand(this.dialogOkButton, null);
			this.dialogOkButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.dialogOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.dialogOkButton.Location = new System.Drawing.Point(127, 350);
			this.dialogOkButton.Margin = new System.Windows.Forms.Padding(10);
			this.dialogOkButton.Name = ResourceStrings.DecodeString(-1422661095);
			this.dialogOkButton.Size = new System.Drawing.Size(75, 23);
			this.dialogOkButton.TabIndex = 8;
			this.dialogOkButton.Text = ResourceStrings.DecodeString(-1422661073);
			this.dialogOkButton.UseVisualStyleBackColor = true;
			// 
			// displayPanelContainer
			// 
			// 
			// displayPanelContainer.ContentPanel
			// 
			this.displayPanelContainer.ContentPanel.Controls.Add(this.mainFormTableLayoutPanel);
			this.displayPanelContainer.ContentPanel.Size = new System.Drawing.Size(659, 383);
			this.displayPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayPanelContainer.Location = new System.Drawing.Point(0, 24);
			this.displayPanelContainer.Name = ResourceStrings.DecodeString(-1422665548);
			this.displayPanelContainer.Size = new System.Drawing.Size(659, 408);
			this.displayPanelContainer.TabIndex = 2;
			this.displayPanelContainer.Text = ResourceStrings.DecodeString(-1422665548);
			// 
			// displayPanelContainer.TopToolStripPanel
			// 
			this.displayPanelContainer.TopToolStripPanel.Controls.Add(this.acquisitionToolStrip);
			// 
			// mainFormTableLayoutPanel
			// 
			this.mainFormTableLayoutPanel.ColumnCount = 2;
			this.mainFormTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.mainFormTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.mainFormTableLayoutPanel.Controls.Add(this.dialogCancelButton, 1, 1);
			this.mainFormTableLayoutPanel.Controls.Add(this.displayPanel, 0, 0);
			this.mainFormTableLayoutPanel.Controls.Add(this.dialogOkButton, 0, 1);
			this.mainFormTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainFormTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mainFormTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.mainFormTableLayoutPanel.Name = ResourceStrings.DecodeString(-1422665511);
			this.mainFormTableLayoutPanel.RowCount = 2;
			this.mainFormTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainFormTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainFormTableLayoutPanel.Size = new System.Drawing.Size(659, 383);
			this.mainFormTableLayoutPanel.TabIndex = 1;
			// 
			// displayPanel
			// 
			this.displayPanel.AutoScroll = true;
			this.displayPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mainFormTableLayoutPanel.SetColumnSpan(this.displayPanel, 2);
			this.displayPanel.Controls.Add(this.pictureBox);
			this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayPanel.Location = new System.Drawing.Point(0, 0);
			this.displayPanel.Margin = new System.Windows.Forms.Padding(0);
			this.displayPanel.Name = ResourceStrings.DecodeString(-1422665493);
			this.displayPanel.Size = new System.Drawing.Size(659, 340);
			this.displayPanel.TabIndex = 1;
			this.displayPanel.SizeChanged += new System.EventHandler(this.PictureBoxSizeChanged);
			// 
			// pictureBox
			// 
			this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox.BackColor = System.Drawing.Color.White;
			this.pictureBox.DrawMode = DrawMode.Truncate;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = ResourceStrings.DecodeString(-1422663923);
			this.pictureBox.Size = new System.Drawing.Size(655, 336);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.Text = ResourceStrings.DecodeString(-1422663909);
			this.pictureBox.DoubleClick += new System.EventHandler(this.displayNewPageToolStripMenuItemClick);
			this.pictureBox.SizeChanged += new System.EventHandler(this.pictureBox_SizeChanged);
			// 
			// acquisitionToolStrip
			// 
			this.acquisitionToolStrip.SetNoActivate(true);
			this.acquisitionToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.acquisitionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayNewPageToolStripButton,
            this.recordToolStripButton,
            this.saveImageToolStripButton,
            this.toolStripSeparator2,
            this.SettingsToolStripButton,
            this.loadSettingsToolStripButton,
            this.saveSettingsToolStripButton,
            toolStripSeparator3,
            this.liveImageToolStripButton,
            this.multiImageToolStripButton,
            this.singleImageToolStripButton,
            this.stopToolStripButton});
			this.acquisitionToolStrip.Location = new System.Drawing.Point(0, 0);
			this.acquisitionToolStrip.Name = ResourceStrings.DecodeString(-1422661915);
			this.acquisitionToolStrip.Size = new System.Drawing.Size(659, 25);
			this.acquisitionToolStrip.Stretch = true;
			this.acquisitionToolStrip.TabIndex = 1;
			// 
			// displayNewPageToolStripButton
			// 
			this.commandBinder.SetCommand(this.displayNewPageToolStripButton, this.newWindowCommand);
			this.displayNewPageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.displayNewPageToolStripButton.Image = ImageResources3.GetImageResource09();
			this.displayNewPageToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.displayNewPageToolStripButton.Name = ResourceStrings.DecodeString(-1422663897);
			this.displayNewPageToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.displayNewPageToolStripButton.Text = ResourceStrings.DecodeString(-1422670496);
			// 
			// recordToolStripButton
			// 
			this.commandBinder.SetCommand(this.recordToolStripButton, this.recordCommand);
			this.recordToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.recordToolStripButton.Image = ImageResources3.GetImageResource19();
			this.recordToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.recordToolStripButton.Name = ResourceStrings.DecodeString(-1422663859);
			this.recordToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.recordToolStripButton.Text = ResourceStrings.DecodeString(-1422665017);
			this.recordToolStripButton.ToolTipText = ResourceStrings.DecodeString(-1422663846);
			// 
			// saveImageToolStripButton
			// 
			this.commandBinder.SetCommand(this.saveImageToolStripButton, this.saveImageCommand);
			this.saveImageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveImageToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422663833))));
			this.saveImageToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.saveImageToolStripButton.Name = ResourceStrings.DecodeString(-1422663800);
			this.saveImageToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveImageToolStripButton.Text = ResourceStrings.DecodeString(-1422670761);
			// 
			// toolStripSeparator2
			// 
			this.commandBinder.SetCommand(this.toolStripSeparator2, null);
			this.toolStripSeparator2.Name = ResourceStrings.DecodeString(-1422663785);
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// SettingsToolStripButton
			// 
			this.commandBinder.SetCommand(this.SettingsToolStripButton, this.settingsCommand);
			this.SettingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SettingsToolStripButton.Image = ImageResources3.GetImageResource04();
			this.SettingsToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.SettingsToolStripButton.Name = ResourceStrings.DecodeString(-1422663751);
			this.SettingsToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.SettingsToolStripButton.Text = ResourceStrings.DecodeString(-1422665299);
			// 
			// loadSettingsToolStripButton
			// 
			this.commandBinder.SetCommand(this.loadSettingsToolStripButton, this.loadSettingsCommand);
			this.loadSettingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.loadSettingsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422663739))));
			this.loadSettingsToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.loadSettingsToolStripButton.Name = ResourceStrings.DecodeString(-1422663701);
			this.loadSettingsToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.loadSettingsToolStripButton.Text = ResourceStrings.DecodeString(-1422665673);
			// 
			// saveSettingsToolStripButton
			// 
			this.commandBinder.SetCommand(this.saveSettingsToolStripButton, this.saveSettingsCommand);
			this.saveSettingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveSettingsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422663693))));
			this.saveSettingsToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.saveSettingsToolStripButton.Name = ResourceStrings.DecodeString(-1422664175);
			this.saveSettingsToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveSettingsToolStripButton.Text = ResourceStrings.DecodeString(-1422665554);
			// 
			// liveImageToolStripButton
			// 
			this.commandBinder.SetCommand(this.liveImageToolStripButton, this.continuousCommand);
			this.liveImageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.liveImageToolStripButton.Image = ImageResources3.GetImageResource07();
			this.liveImageToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.liveImageToolStripButton.Name = ResourceStrings.DecodeString(-1422664135);
			this.liveImageToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.liveImageToolStripButton.Text = ResourceStrings.DecodeString(-1422664893);
			// 
			// multiImageToolStripButton
			// 
			this.commandBinder.SetCommand(this.multiImageToolStripButton, this.multiCommand);
			this.multiImageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.multiImageToolStripButton.Image = ImageResources3.GetImageResource17();
			this.multiImageToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.multiImageToolStripButton.Name = ResourceStrings.DecodeString(-1422664125);
			this.multiImageToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.multiImageToolStripButton.Text = ResourceStrings.DecodeString(-1422664771);
			// 
			// singleImageToolStripButton
			// 
			this.commandBinder.SetCommand(this.singleImageToolStripButton, this.singleCommand);
			this.singleImageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.singleImageToolStripButton.Image = ImageResources3.GetImageResource22();
			this.singleImageToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.singleImageToolStripButton.Name = ResourceStrings.DecodeString(-1422664082);
			this.singleImageToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.singleImageToolStripButton.Text = ResourceStrings.DecodeString(-1422665191);
			// 
			// stopToolStripButton
			// 
			this.commandBinder.SetCommand(this.stopToolStripButton, this.stopCommand);
			this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopToolStripButton.Image = ImageResources3.GetImageResource24();
			this.stopToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.stopToolStripButton.Name = ResourceStrings.DecodeString(-1422664076);
			this.stopToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.stopToolStripButton.Text = ResourceStrings.DecodeString(-1422665091);
			// 
			// mainFormMenuStrip
			// 
			this.mainFormMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.deviceMenu});
			this.mainFormMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.mainFormMenuStrip.Name = ResourceStrings.DecodeString(-1422662354);
			this.mainFormMenuStrip.Size = new System.Drawing.Size(659, 24);
			this.mainFormMenuStrip.TabIndex = 3;
			this.mainFormMenuStrip.Text = ResourceStrings.DecodeString(-1422662354);
			// 
			// saveImageFileDialog
			// 
			this.saveImageFileDialog.DefaultExt = ResourceStrings.DecodeString(-1422664060);
			this.saveImageFileDialog.Filter = resources.GetString(ResourceStrings.DecodeString(-1422664034));
			this.saveImageFileDialog.RestoreDirectory = true;
			this.saveImageFileDialog.Title = ResourceStrings.DecodeString(-1422667818);
			// 
			// ErrorBlinkTimer
			// 
			this.ErrorBlinkTimer.Enabled = true;
			this.ErrorBlinkTimer.Interval = 500;
			this.ErrorBlinkTimer.Tick += new System.EventHandler(this.ErrorTextBlinkTick);
			// 
			// ProgressTimer
			// 
			this.ProgressTimer.Interval = 250;
			this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
			// 
			// commandBinder
			// 
			this.commandBinder.GetCommands().AddEntry(this.newWindowCommand);
			this.commandBinder.GetCommands().AddEntry(this.settingsCommand);
			this.commandBinder.GetCommands().AddEntry(this.continuousCommand);
			this.commandBinder.GetCommands().AddEntry(this.multiCommand);
			this.commandBinder.GetCommands().AddEntry(this.singleCommand);
			this.commandBinder.GetCommands().AddEntry(this.stopCommand);
			this.commandBinder.GetCommands().AddEntry(this.loadSettingsCommand);
			this.commandBinder.GetCommands().AddEntry(this.saveSettingsCommand);
			this.commandBinder.GetCommands().AddEntry(this.saveImageCommand);
			this.commandBinder.GetCommands().AddEntry(this.recordCommand);
			// 
			// newWindowCommand
			// 
			this.newWindowCommand.SetIcon(ImageResources3.GetImageResource09());
			this.newWindowCommand.SetIconColor(System.Drawing.Color.White);
			this.newWindowCommand.SetCaption(ResourceStrings.DecodeString(-1422670496));
			this.newWindowCommand.AddExecuteHandler(new System.EventHandler(this.displayNewPageToolStripMenuItemClick));
			// 
			// recordCommand
			// 
			this.recordCommand.SetIcon(ImageResources3.GetImageResource19());
			this.recordCommand.SetIconColor(System.Drawing.Color.White);
			this.recordCommand.SetCaption(ResourceStrings.DecodeString(-1422665017));
			this.recordCommand.AddExecuteHandler(new System.EventHandler(this.RecordCommandExecute));
			// 
			// saveImageCommand
			// 
			this.saveImageCommand.SetIcon((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422664004))));
			this.saveImageCommand.SetIconColor(System.Drawing.Color.White);
			this.saveImageCommand.SetCaption(ResourceStrings.DecodeString(-1422670761));
			this.saveImageCommand.AddExecuteHandler(new System.EventHandler(this.SaveImageCommandExecute));
			// 
			// settingsCommand
			// 
			this.settingsCommand.SetIcon(ImageResources3.GetImageResource04());
			this.settingsCommand.SetIconColor(System.Drawing.Color.White);
			this.settingsCommand.SetCaption(ResourceStrings.DecodeString(-1422665299));
			this.settingsCommand.AddExecuteHandler(new System.EventHandler(this.SettingsCommandExecute));
			// 
			// loadSettingsCommand
			// 
			this.loadSettingsCommand.SetIcon((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422663999))));
			this.loadSettingsCommand.SetIconColor(System.Drawing.Color.White);
			this.loadSettingsCommand.SetCaption(ResourceStrings.DecodeString(-1422665673));
			this.loadSettingsCommand.AddExecuteHandler(new System.EventHandler(this.LoadSettingsCommandExecute));
			// 
			// saveSettingsCommand
			// 
			this.saveSettingsCommand.SetIcon((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecodeString(-1422663961))));
			this.saveSettingsCommand.SetIconColor(System.Drawing.Color.White);
			this.saveSettingsCommand.SetCaption(ResourceStrings.DecodeString(-1422665554));
			this.saveSettingsCommand.AddExecuteHandler(new System.EventHandler(this.SaveSettingsCommandExecute));
			// 
			// continuousCommand
			// 
			this.continuousCommand.SetIcon(ImageResources3.GetImageResource07());
			this.continuousCommand.SetIconColor(System.Drawing.Color.White);
			this.continuousCommand.SetCaption(ResourceStrings.DecodeString(-1422664893));
			this.continuousCommand.AddExecuteHandler(new System.EventHandler(this.AcquisitionCommandExecute));
			// 
			// multiCommand
			// 
			this.multiCommand.SetIcon(ImageResources3.GetImageResource17());
			this.multiCommand.SetIconColor(System.Drawing.Color.White);
			this.multiCommand.SetCaption(ResourceStrings.DecodeString(-1422664771));
			this.multiCommand.AddExecuteHandler(new System.EventHandler(this.AcquisitionCommandExecute));
			// 
			// singleCommand
			// 
			this.singleCommand.SetIcon(ImageResources3.GetImageResource22());
			this.singleCommand.SetIconColor(System.Drawing.Color.White);
			this.singleCommand.SetCaption(ResourceStrings.DecodeString(-1422665191));
			this.singleCommand.AddExecuteHandler(new System.EventHandler(this.AcquisitionCommandExecute));
			// 
			// stopCommand
			// 
			this.stopCommand.SetIcon(ImageResources3.GetImageResource24());
			this.stopCommand.SetIconColor(System.Drawing.Color.White);
			this.stopCommand.SetCaption(ResourceStrings.DecodeString(-1422665091));
			this.stopCommand.AddExecuteHandler(new System.EventHandler(this.StopCommandExecute));
			// 
			// ImageViewerForm
			// 
			this.AcceptButton = this.dialogOkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.dialogCancelButton;
			this.ClientSize = new System.Drawing.Size(659, 454);
			this.Controls.Add(this.displayPanelContainer);
			this.Controls.Add(this.StatusStrip);
			this.Controls.Add(this.mainFormMenuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.DecodeString(-1422657222))));
			this.MinimumSize = new System.Drawing.Size(491, 175);
			this.Name = ResourceStrings.DecodeString(-1422664443);
			this.Text = ResourceStrings.DecodeString(-1422664443);
			this.Load += new System.EventHandler(this.ImageFormLoad);
			this.SizeChanged += new System.EventHandler(this.ImageFormResize);
			this.Shown += new System.EventHandler(this.ImageFormShow);
			this.VisibleChanged += new System.EventHandler(this.ImageFormVisibleChanged);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImageFormFormClosed);
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.displayPanelContainer.ContentPanel.ResumeLayout(false);
			this.displayPanelContainer.TopToolStripPanel.ResumeLayout(false);
			this.displayPanelContainer.TopToolStripPanel.PerformLayout();
			this.displayPanelContainer.ResumeLayout(false);
			this.displayPanelContainer.PerformLayout();
			this.mainFormTableLayoutPanel.ResumeLayout(false);
			this.displayPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.acquisitionToolStrip.ResumeLayout(false);
			this.acquisitionToolStrip.PerformLayout();
			this.mainFormMenuStrip.ResumeLayout(false);
			this.mainFormMenuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandBinder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem fileMenu;
		private System.Windows.Forms.ToolStripContainer displayPanelContainer;
		private System.Windows.Forms.ToolStripMenuItem dfNewWindow;
		private System.Windows.Forms.ToolStripMenuItem deviceCloseMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceMenu;
		private System.Windows.Forms.ToolStripMenuItem deviceLiveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceMultiMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceSingleMenuItem;
		private System.Windows.Forms.MenuStrip mainFormMenuStrip;
		private NoActivateToolStrip acquisitionToolStrip;
		private System.Windows.Forms.ToolStripButton displayNewPageToolStripButton;
		private System.Windows.Forms.ToolStripButton liveImageToolStripButton;
		private System.Windows.Forms.ToolStripButton multiImageToolStripButton;
		private System.Windows.Forms.ToolStripButton singleImageToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton SettingsToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_DeviceMenu_B;
		private System.Windows.Forms.ToolStripMenuItem recoverCameraSettingsToolStripMenuItem;
		/// <summary>
		/// Carries the draw mode, Truncate or Scale, that is applied when images are rendered and
		/// passed on to a detached preview window.
		/// </summary>
		private DrawModePictureBox pictureBox;
		private System.Windows.Forms.ToolStripMenuItem pixelFormatMonoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pixelFormatScaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileMenuViewModeItem;
		private System.Windows.Forms.ToolStripMenuItem fileMenuViewModeCenterMenuEntry;
		private System.Windows.Forms.ToolStripMenuItem fileMenuViewModeStretchMenuEntry;
		private System.Windows.Forms.ToolStripMenuItem fileMenuViewModeFitMenuEntry;
		private System.Windows.Forms.ToolStripStatusLabel statusFrameRateLabel;
		private System.Windows.Forms.ToolStripStatusLabel statusFrameStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel statusFrameStatusCaption;
		private System.Windows.Forms.ToolStripStatusLabel statusFrameRateCaption;
		private System.Windows.Forms.ToolStripStatusLabel statusSpringLabel;
		private System.Windows.Forms.ToolStripButton stopToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem deviceStopMenuItem;
		private System.Windows.Forms.Panel displayPanel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.TableLayoutPanel mainFormTableLayoutPanel;
		private System.Windows.Forms.Button dialogOkButton;
		private System.Windows.Forms.Button dialogCancelButton;
		private System.Windows.Forms.ToolStripStatusLabel statusDataRateCaption;
		private System.Windows.Forms.ToolStripStatusLabel statusDataRateLabel;
		private CommandComponent newWindowCommand;
		private CommandComponent settingsCommand;
		private CommandComponent continuousCommand;
		private CommandComponent multiCommand;
		private CommandComponent singleCommand;
		private CommandComponent stopCommand;
		/// <summary>
		/// Maps each tool strip item to its command. AcquisitionCommandExecute uses it to find out
		/// which command the clicked item belongs to.
		/// </summary>
		private CommandBinder commandBinder;
		private CommandComponent loadSettingsCommand;
		private CommandComponent saveSettingsCommand;
		private CommandComponent recordCommand;
		private System.Windows.Forms.ToolStripMenuItem loadSettingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveSettingsMenuItem;
		private System.Windows.Forms.ToolStripButton loadSettingsToolStripButton;
		private System.Windows.Forms.ToolStripButton saveSettingsToolStripButton;
		private System.Windows.Forms.StatusStrip StatusStrip;
		private System.Windows.Forms.ToolStripMenuItem saveImageMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveImageAsMenuItem;
		private System.Windows.Forms.ToolStripButton saveImageToolStripButton;
		private CommandComponent saveImageCommand;
		private System.Windows.Forms.SaveFileDialog saveImageFileDialog;
		private System.Windows.Forms.ToolStripStatusLabel statusMtuWarningLabel;
		private System.Windows.Forms.ToolStripMenuItem deviceRecordMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_DeviceMenu_A;
		private System.Windows.Forms.ToolStripStatusLabel statusRecordingLabel;
		/// <summary>
		/// Enabled from the start, but it only changes the display while the recording label is
		/// enabled; the Stopped and Writing states switch it off.
		/// </summary>
		private System.Windows.Forms.Timer ErrorBlinkTimer;
		/// <summary>
		/// Enabled only while a progress dialog is open; its tick handler switches it off when the
		/// dialog is gone.
		/// </summary>
		private System.Windows.Forms.Timer ProgressTimer;
		private System.Windows.Forms.ToolStripMenuItem deviceRecordSettingsMenuItem;
		private System.Windows.Forms.ToolStripButton recordToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem drawingFormMenuItem;
		#endregion

		#endregion //static code that should be refactored
	}
}
