/*
 * Records raw camera frames to a temporary file, then converts them into an image sequence on a
 * background thread. Start opens the temp file and enters Recording. WriteFrame then appends
 * equal-sized frames under a lock on the instance until the size limit or a write failure moves
 * the state to Full or Error. Stop logs timing and starts SaveFrames, which reads the file back
 * one frame at a time, turns each frame into a 24-bit bitmap and adds it to the sequence writer.
 * The handler methods, WriteFrame and SaveFrames all lock on the same instance, and SetState
 * closes the writer whenever the state leaves Recording.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using MiviRio;

namespace JalvaNex
{
    internal sealed class FrameRecorder
    {
        private EventHandler recordingChanged;
        private EventHandler stateChanged;
        private string baseName;
        private bool recording;
        private RecorderState state;
        private string tempFile;
        private DateTime startTime;
        /// <summary>
        /// Number of frames actually written to the temp file; frames that are dropped are not
        /// counted.
        /// </summary>
        private uint frameCount;
        /// <summary>
        /// Set by LogStatistics and passed to the sequence writer as the playback rate.
        /// </summary>
        private double frameRate;
        /// <summary>
        /// Byte length fixed by the first frame of a run; every later frame must match it.
        /// </summary>
        private uint frameSize;
        /// <summary>
        /// Percentage from 0 to 100, updated by the save thread.
        /// </summary>
        private double progress;
        /// <summary>
        /// Set by Reset and polled by the save loop between frames.
        /// </summary>
        private bool cancel;
        private System.Threading.Thread saveThread;
        private string tempDirectory = Path.GetTempPath();
        /// <summary>
        /// Default limit of 500 × 1024 × 1024 bytes for the temp file.
        /// </summary>
        private ulong maxFileSize = 524288000L;
        private Exception error;
        /// <summary>
        /// Open only while the state is Recording; SetState closes it on any other state.
        /// </summary>
        private BinaryWriter writer;
        private enUniColorCode colorCode;
        private Size imageSize;
        private BufferMode bufferMode;
        private enUniBayerPattern bayerPattern;
        private bool transformOption;
        /// <summary>
        /// Captured from the first frame and applied when every frame is transformed during the
        /// save.
        /// </summary>
        private UniTransportFormatInfo formatInfo;

        public FrameRecorder()
        {
        }

        /// <summary>
        /// Synchronized locks on this instance, the same lock that WriteFrame and SaveFrames hold,
        /// so subscribing waits while a frame is written or while a whole save runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal void AddRecordingChangedHandler(EventHandler handler)
        {
            this.recordingChanged += handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal void RemoveRecordingChanged(EventHandler handler)
        {
            this.recordingChanged -= handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal void AddStateChangedHandler(EventHandler handler)
        {
            this.stateChanged += handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal void RemoveStateChanged(EventHandler handler)
        {
            this.stateChanged -= handler;
        }

        public bool IsRecording()
        {
            return this.recording;
        }

        /// <summary>
        /// The flag and its event are separate from state: Start and Stop do not change it, and the
        /// event fires only when the value actually changes.
        /// </summary>
        public void SetRecording(bool value)
        {
            if (value != this.recording)
            {
                this.recording = value;
                if (this.recordingChanged != null)
                    this.recordingChanged(this, EventArgs.Empty);
            }
        }

        public RecorderState GetState()
        {
            return this.state;
        }

        /// <summary>
        /// Leaving Recording closes and drops the writer. That lets SaveFrames open the temp file
        /// for reading and lets HandleWriteError or Reset delete it. Handlers run on the calling
        /// thread, which is the save thread for Saving, for Idle after a save and for save errors.
        /// </summary>
        private void SetState(RecorderState value)
        {
            if (value != this.state)
            {
                this.state = value;
                if (this.writer != null && this.state != RecorderState.Recording)
                {
                    this.writer.Close();
                    this.writer = null;
                }
                if (this.stateChanged != null)
                    this.stateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Busy means any state other than Idle and Error, so Recording, Full and Saving block the
        /// setters below and make Start do nothing.
        /// </summary>
        public bool IsBusy()
        {
            if (this.state != RecorderState.Idle)
                return this.state != RecorderState.Error;
            else
                return false;
        }

        public string GetFilePath()
        {
            return this.baseName;
        }

        public void SetFilePath(string value)
        {
            // Path, folder and size are locked while busy because Start, WriteFrame and SaveFrames
            // read them during a run.
            if (this.IsBusy())
                throw new InvalidOperationException(ResourceStrings.DecodeString(-1422683665));
            else
                this.baseName = value;
        }

        public string GetFolderPath()
        {
            return this.tempDirectory;
        }

        public void SetFolderPath(string value)
        {
            if (this.IsBusy())
                throw new InvalidOperationException(ResourceStrings.DecodeString(-1422684136));
            else
                this.tempDirectory = value;
        }

        public ulong GetMaxSize()
        {
            return this.maxFileSize;
        }

        public void SetMaxSize(ulong value)
        {
            if (this.IsBusy())
                throw new InvalidOperationException(ResourceStrings.DecodeString(-1422684066));
            else
                this.maxFileSize = value;
        }

        public double GetProgress()
        {
            return this.progress;
        }

        public Exception GetLastError()
        {
            return this.error;
        }

        /// <summary>
        /// There is no busy check here: SaveFrames reads these values when it runs, so whatever is
        /// set at Stop time applies to every saved frame.
        /// </summary>
        public void Configure(enUniColorCode colorCode, Size imageSize, BufferMode bufferMode, enUniBayerPattern bayerPattern, bool transformOption)
        {
            this.colorCode = colorCode;
            this.imageSize = imageSize;
            this.bufferMode = bufferMode;
            this.bayerPattern = bayerPattern;
            this.transformOption = transformOption;
        }

        public void Start()
        {
            if (this.IsBusy())
                return;
            // Starting is allowed from Idle or Error. The counters reset, and each run writes to a
            // new file named from a fresh GUID inside the temp folder.
            this.startTime = DateTime.Now;
            this.frameCount = 0U;
            this.frameSize = 0U;
            this.frameRate = 0.0;
            this.tempFile = Path.Combine(this.tempDirectory, Guid.NewGuid().ToString() + ResourceStrings.DecodeString(-1422684005));
            Trace.WriteLine(ResourceStrings.DecodeString(-1422683988) + this.tempFile + ResourceStrings.DecodeString(-1422683966));
            // FileMode.Create truncates any existing file. The writer must exist before the state
            // becomes Recording, because WriteFrame writes as soon as it sees that state.
            this.writer = new BinaryWriter(new FileStream(this.tempFile, FileMode.Create));
            this.SetState(RecorderState.Recording);
        }

        public void Stop()
        {
            // Statistics are logged here only from Recording, since the switch to Full already
            // logged them. From Recording or Full the save runs on a new thread and Stop returns
            // at once; in other states Stop does nothing.
            if (this.state == RecorderState.Recording)
                this.LogStatistics();
            if (this.state != RecorderState.Recording && this.state != RecorderState.Full)
                return;
            this.saveThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.SaveFrames));
            this.saveThread.Start();
        }

        public void Reset()
        {
            Trace.WriteLine(ResourceStrings.DecodeString(-1422683947));
            // Resetting during a save sets cancel and waits for the save thread, which then
            // finishes its own cleanup. Idle is set before the delete so that any open writer is
            // closed first; an IOException from the delete is ignored.
            if (this.state == RecorderState.Saving)
            {
                this.cancel = true;
                this.saveThread.Join();
            }
            SetState(RecorderState.Idle);
            try
            {
                File.Delete(this.tempFile);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Frames arriving outside Recording are dropped; the state is checked again under the
        /// lock, since a change to Full, Error or Saving also happens under it.
        /// </summary>
        public void WriteFrame(byte[] data, UniTransportFormatInfo info)
        {
            // This check without the lock lets dropped frames skip locking; the check is repeated
            // inside the lock.
            if (this.state != RecorderState.Recording)
                return;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.state != RecorderState.Recording)
                    return;
                // The first frame fixes frameSize and formatInfo for the whole run.
                if (this.frameCount == 0U)
                {
                    this.frameSize = (uint)data.Length;
                    this.formatInfo = info;
                }
                // Example: after a first frame of 1,228,800 bytes, a 614,400-byte frame is logged
                // and dropped without being counted.
                if (this.frameSize != data.Length)
                {
                    Trace.WriteLine(ResourceStrings.DecodeString(-1422682355) + (this.frameCount + 1U) + ResourceStrings.DecodeString(-1422682351) + this.tempFile + ResourceStrings.DecodeString(-1422682334) + data.Length + ResourceStrings.DecodeString(-1422682273) + this.frameSize + ResourceStrings.DecodeString(-1422668788));
                    return;
                }
                // Tests whether the next frame would push the file past the limit, multiplying in
                // ulong. Example: with 1,000,000-byte frames and the default limit of 524,288,000,
                // the product at frameCount 524 is 525,000,000, so the state becomes Full with 524
                // frames kept.
                if ((ulong)this.frameSize * (this.frameCount + 1U) > this.maxFileSize)
                {
                    this.LogStatistics();
                    this.SetState(RecorderState.Full);
                    return;
                }
                try
                {
                    this.writer.Write(data);
                    this.frameCount = this.frameCount + 1U;
                    return;
                }
                catch (IOException ex)
                {
                    // Reads a non-public instance field of the exception by reflection to get its
                    // error code.
                    System.Reflection.FieldInfo hresultField = ex.GetType().GetField(ResourceStrings.DecodeString(-1422683908), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    int hresult = Convert.ToInt32(hresultField.GetValue(ex));
                    // When the low 16 bits of that code equal 112, recording ends as Full and the
                    // frames already written are kept. Any other IOException goes to
                    // HandleWriteError, like other exceptions do.
                    if (Convert.ToUInt16(hresult & ushort.MaxValue) == 112)
                    {
                        this.LogStatistics();
                        this.SetState(RecorderState.Full);
                        return;
                    }
                    this.HandleWriteError(ex);
                    return;
                }
                catch (Exception ex)
                {
                    this.HandleWriteError(ex);
                    return;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Logs the failing frame number and the indented exception, then stores the exception for
        /// GetLastError. It switches to Error before deleting, so the writer is already closed when
        /// the file is removed. A failing delete is ignored.
        /// </summary>
        private void HandleWriteError(Exception exception)
        {
            Trace.WriteLine(ResourceStrings.DecodeString(-1422682241) + (this.frameCount + 1U) + ResourceStrings.DecodeString(-1422682351) + this.tempFile + ResourceStrings.DecodeString(-1422683966));
            Trace.IndentLevel = Trace.IndentLevel + 1;
            Trace.WriteLine(exception.ToString());
            Trace.IndentLevel = Trace.IndentLevel - 1;
            this.error = exception;
            this.SetState(RecorderState.Error);
            try
            {
                File.Delete(this.tempFile);
            }
            catch (IOException)
            {
            }
        }

        private void LogStatistics()
        {
            DateTime now = DateTime.Now;
            TimeSpan timeSpan = now - this.startTime;
            // The rate is frames over the seconds elapsed since Start; for example, 300 frames in
            // 10 s gives 30. With zero elapsed time the double division yields infinity or NaN
            // rather than throwing.
            double seconds = timeSpan.TotalMilliseconds / 1000.0;
            this.frameRate = this.frameCount / seconds;
            Trace.WriteLine(ResourceStrings.DecodeString(-1422682212) + this.frameCount + ResourceStrings.DecodeString(-1422682204) + seconds.ToString(ResourceStrings.DecodeString(-1422682186)) + ResourceStrings.DecodeString(-1422682167) + this.frameRate.ToString(ResourceStrings.DecodeString(-1422682186)) + ResourceStrings.DecodeString(-1422682152));
        }

        private void SaveFrames()
        {
            this.progress = 0.0;
            // Runs on the thread that Stop starts. Switching to Saving under the lock makes a
            // WriteFrame waiting on the lock see a state other than Recording. SetState also
            // closes the writer, so the file can be opened for reading.
            lock (this)
                this.SetState(RecorderState.Saving);
            this.cancel = false;
            try
            {
                // The lock is held for the whole conversion, so WriteFrame and handler
                // registration wait until the save ends.
                System.Threading.Monitor.Enter(this);
                try
                {
                    using (ImageSequenceWriter sequenceWriter = new ImageSequenceWriter())
                    {
                        sequenceWriter.Open(this.baseName, this.imageSize, System.Drawing.Imaging.PixelFormat.Format24bppRgb, this.frameCount, this.frameRate);
                        using (Bitmap bitmap = ImageHelper.CreateBitmap(this.colorCode, this.imageSize.Width, this.imageSize.Height, this.bufferMode))
                        {
                            byte[] buffer = new byte[this.frameSize];
                            using (BinaryReader reader = new BinaryReader(new FileStream(this.tempFile, FileMode.Open, FileAccess.Read)))
                            {
                                uint savedCount = 0U;
                                // Each pass reads one block of frameSize bytes. A zero-byte read
                                // at end of file, or a cancel from Reset, ends the loop; the
                                // sequence is still closed and the temp file deleted.
                                while (!this.cancel)
                                {
                                    if (reader.Read(buffer, 0, buffer.Length) != 0)
                                    {
                                        ImageHelper.TransformImage(bitmap, buffer, this.formatInfo, this.bufferMode, this.bayerPattern, this.transformOption);
                                        // An 8bpp indexed result is drawn onto a new 24bpp copy,
                                        // so every frame handed to the writer matches the
                                        // Format24bppRgb format it was opened with.
                                        if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                                        {
                                            using (Bitmap rgbBitmap = new Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                                            {
                                                using (Graphics graphics = Graphics.FromImage(rgbBitmap))
                                                {
                                                    graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
                                                    sequenceWriter.AddFrame(rgbBitmap);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            sequenceWriter.AddFrame(bitmap);
                                        }
                                        savedCount = savedCount + 1U;
                                        // Progress is a percentage of the recorded frames; for
                                        // example, 50 saved out of 200 gives 25.0.
                                        this.progress = savedCount * 100.0 / this.frameCount;
                                        continue;
                                    }
                                    break;
                                }
                            }
                        }
                        sequenceWriter.Close();
                    }
                    File.Delete(this.tempFile);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }

                // Idle is set only after the lock is released. Any exception from opening,
                // transforming or writing ends the save in Error, with the exception available
                // from GetLastError.
                this.SetState(RecorderState.Idle);
            }
            catch (Exception ex)
            {
                this.error = ex;
                this.SetState(RecorderState.Error);
            }
        }
    }
}
