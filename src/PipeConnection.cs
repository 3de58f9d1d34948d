/*
 * Serves one client at a time over a Windows named pipe, exchanging length-prefixed messages and
 * heartbeats. Start runs a listener thread that keeps creating pipe instances and waiting for
 * clients. Each accepted client gets a Session with a reader thread, which raises messages and
 * records pings, and a ping thread that writes an empty frame every second. A newcomer replaces
 * the current client only if that client's last ping is over 2000 ms old. Stop closes the session
 * first, then unblocks and joins the listener.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32.SafeHandles;

internal sealed class PipeConnection : IDisposable
{
 #region Declaration

 // Delegate for passing received message back to caller
 public delegate void PipeDataHandler(PipeConnection sender, byte[] bytes);
 public delegate void PipeEventHandler(PipeConnection sender);

 /// <summary>
 /// Raised on the reader thread once per non-empty message; the array holds the body without its
 /// length prefix.
 /// </summary>
 private PipeDataHandler OnReceived;
 private PipeEventHandler ddOnStart;
 /// <summary>
 /// Raised on the reader thread once its session's stream and handle are closed, whether the client
 /// left or Close ended it.
 /// </summary>
 private PipeEventHandler ddOnStop;
 private bool isDisposed;
 private string pipeName;
 private SafeFileHandle handle;
 private Thread listenerThread;
 private bool running;
 /// <summary>
 /// Set by Stop under the same lock the listener takes to create an instance, so no new instance
 /// appears after Stop has closed the current one.
 /// </summary>
 private bool stopping;
 /// <summary>
 /// The single accepted client. When its reader has ended, Handle is null, which lets the listener
 /// accept the next client without a heartbeat check.
 /// </summary>
 private Session idExtra;
 #endregion

 [DllImport("coredll.dll", SetLastError = true)]
 static extern int GetLastError();

 #region Construction

 [DllImport("kernel32.dll", SetLastError = true)]
 static extern SafeFileHandle CreateNamedPipe(string lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, IntPtr lpSecurityAttributes);

 // Takes the raw handle: a SafeFileHandle argument would hold off Stop's Close until a client came.
 [DllImport("kernel32.dll", SetLastError = true)]
 static extern int ConnectNamedPipe(IntPtr hNamedPipe, IntPtr lpOverlapped);

 public PipeConnection(string sPipeName) : this(sPipeName, "")
 {
 }

 public PipeConnection(string sPipeName, string sAppType)
 {
  // For example, name Data with type App gives \\.\pipe\App_Data; the one-argument constructor
  // gives \\.\pipe\_Data.
  pipeName = @"\\.\pipe\" + sAppType + @"_" + sPipeName;
 }

 #endregion

 #region Handler Interface

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void AddDataHandler(PipeDataHandler handler)
 {
  OnReceived += handler;
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void RemoveDataHandler(PipeDataHandler handler)
 {
  OnReceived -= handler;
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void AddConnectedHandler(PipeEventHandler handler)
 {
  ddOnStart += handler;
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void RemoveConnectedHandler(PipeEventHandler handler)
 {
  ddOnStart -= handler;
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void AddDisconnectedHandler(PipeEventHandler handler)
 {
  ddOnStop += handler;
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 public void RemoveDisconnectedHandler(PipeEventHandler handler)
 {
  ddOnStop -= handler;
 }

 #endregion

 #region Method

 public void Dispose()
 {
  Dispose(true);
  GC.SuppressFinalize(this);
 }

 /// <summary>
 /// Set by Start and cleared only by Stop, so it stays true if the listener thread ends after an
 /// error.
 /// </summary>
 public bool IsRunning()
 {
  return running;
 }

 public void Start()
 {
  // Ends any earlier listener and session, so calling Start twice leaves one listener.
  Stop();

  listenerThread = new Thread(delegate()
  {
   try
   {
    Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Enter");
    while (true)
    {
     // Create the pipe, unless Stop has begun: it closes only the instance that exists.
     lock (this)
     {
      if (stopping)
       break;
      // Win32 flags: overlapped plus duplex access, a byte-mode blocking pipe, unlimited instances
      // and 4 KB buffers. The overlapped flag matches the asynchronous FileStream opened on the
      // handle.
      handle = CreateNamedPipe(pipeName, 0x40000000 | 0x00000003, 0, 255, 1024 * 4, 1024 * 4, 0, IntPtr.Zero);
     }

     if (handle.IsInvalid)
      throw new Exception("Failed to create outbound pipe instance--" + Marshal.GetLastWin32Error() + "--.");

     // This call blocks until a client process connects to the pipe; a client that came between
     // the create and this call is already connected (ERROR_PIPE_CONNECTED).
     int result = ConnectNamedPipe(handle.DangerousGetHandle(), IntPtr.Zero);
     // Any other failure, including the one Stop causes by closing the handle, throws and so ends
     // the loop through the catch and finally below.
     if (result == 0 && Marshal.GetLastWin32Error() != 535)
      throw new Exception("Failed to create outbound pipe instance--" + GetLastError() + "--.");

     bool force = true;
     if (idExtra != null && idExtra.Handle != null && !idExtra.Handle.IsClosed)
     {
      // Pings arrive every 1000 ms, so 2000 ms of silence means about two were missed.
      if ((DateTime.Now - idExtra.LastHeartbeat).TotalMilliseconds > 2000)
      {
       Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + "Already have connection and " + 2000 + "ms elapsed since last ping received. Closing...");
       Close();
      }
      else
      {
       Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + "Already have connection; rejecting.");

       handle.Close();
       force = false;
      }
     }

     if (force)
     {
      idExtra = new Session();
      idExtra.Handle = handle;
      idExtra.Stream = new FileStream(idExtra.Handle, FileAccess.ReadWrite, 1024 * 4, true);

      idExtra.ReaderThread = new Thread(new ParameterizedThreadStart(ListenerRead));
      idExtra.ReaderThread.IsBackground = true;
      idExtra.ReaderThread.Name = "cNamedPipeClient.ListenerRead";
      idExtra.ReaderThread.Start(idExtra);

      idExtra.LastHeartbeat = DateTime.Now;

      idExtra.WriterThread = new Thread(new ParameterizedThreadStart(ListenerPing));
      idExtra.WriterThread.IsBackground = true;
      idExtra.WriterThread.Name = "cNamedPipeClient.ListenerPing";
      idExtra.WriterThread.Start(idExtra);

      if (ddOnStart != null)
       ddOnStart(this);
     }
    }
   }
   catch (Exception ex)
   {
    Trace.WriteLine(ex);
   }
   finally
   {
    if (handle != null && !handle.IsClosed)
     handle.Close();
    handle = null;

    Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Leave");
   }
  }
  );
  listenerThread.IsBackground = true;
  listenerThread.Name = "cNamedPipeClient.Listener";
  listenerThread.Start();
  running = true;
 }

 public void Stop()
 {
  // Session teardown comes first: Close joins the reader and ping threads while the listener may
  // still be blocked waiting for a client.
  Close();

  lock (this)
  {
   stopping = true;
   // Closing the pending instance makes the blocked ConnectNamedPipe fail, so the listener leaves
   // its loop and the Join below can return.
   if (handle != null && !handle.IsClosed)
    handle.Close();
  }

  if (listenerThread != null)
  {
   try
   {
    listenerThread.Join();
   }
   catch (Exception ex)
   {
    Trace.WriteLine(ex);
   }
   listenerThread = null;
  }
  stopping = false;
  running = false;
 }

 /// <summary>
 /// Each message is written as a 32-bit length followed by the bytes. For example, 10 bytes go out
 /// as 14. Nothing is written when there is no session or its client has gone.
 /// </summary>
 public void Send(byte[] bytes)
 {
  // Copied to a local because Close on another thread can set idExtra to null meanwhile.
  Session session = idExtra;
  if (session != null)
  {
   MemoryStream mStream = new MemoryStream(1024 * 4);
   try
   {
    BinaryWriter bwStream = new BinaryWriter(mStream);
    try
    {
     bwStream.Write((Int32)bytes.Length);
     bwStream.Write(bytes);
     bwStream.Flush();

     byte[] incomingBytes = mStream.ToArray();
     // The ping thread writes to the same stream, and the reader drops it when the client leaves.
     lock (session)
     {
      if (session.Stream != null)
      {
       session.Stream.Write(incomingBytes, 0, incomingBytes.Length); // Write to pipe
       session.Stream.Flush(); // Flush the pipe
      }
     }
    }
    finally
    {
     bwStream.Dispose();
    }
   }
   finally
   {
    mStream.Dispose();
   }
  }
  else
  {
   Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ResourceStrings.DecodeString(-1422659405));
  }
 }

 #endregion

 #region Helper

 // Wait for a response
 private void ListenerRead(object o)
 {
  Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Enter");
  Session cIdentifyExtra = o as Session;

  byte[] lengthBytes = new byte[4];
  try
  {
   while (true)
   {
    // A read returning fewer than 4 bytes, including 0 when the stream closes, ends the session.
    int bytesRead = cIdentifyExtra.Stream.Read(lengthBytes, 0, lengthBytes.Length);

    if (bytesRead != lengthBytes.Length)
     break;

    UInt32 inboundLength = BitConverter.ToUInt32(lengthBytes, 0);

    // A zero length is a ping, as ListenerPing sends; its time feeds the 2000 ms check in Start.
    if (inboundLength == 0)
    {
     cIdentifyExtra.LastHeartbeat = DateTime.Now;
     Trace.WriteLine("PING RECEIVED");
     continue;
    }

    byte[] incomingBytes = ReadMessage(cIdentifyExtra.Stream, inboundLength);
    // Null means an oversized length or a stream that ended mid-message; either ends the session.
    if (incomingBytes == null)
     break;

    // Handlers run on this reader thread; an exception from one is caught below and ends the
    // session.
    if (OnReceived != null)
     OnReceived(this, incomingBytes);
   }
  }
  catch (Exception ex)
  {
   Trace.WriteLine(ex);
  }

  lock (cIdentifyExtra)
  {
   cIdentifyExtra.Stream.Close();
   cIdentifyExtra.Stream = null;
   if (cIdentifyExtra.Handle != null)
    cIdentifyExtra.Handle.Close();
   cIdentifyExtra.Handle = null;
  }
  if (ddOnStop != null)
   ddOnStop(this);

  Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Leave");
 }

 // Reads a message body of the given length, growing the buffer only as data arrives
 private static byte[] ReadMessage(Stream stream, uint length)
 {
  // Lengths above int.MaxValue cannot fit in one array, so they end the session.
  if (length > int.MaxValue)
   return null;

  // For example, with full reads a 10000-byte body takes chunks of 4096, 4096 and 1808, while a
  // 10-byte body uses a 10-byte chunk.
  byte[] chunk = new byte[(int)Math.Min(length, 1024u * 4)];
  using (MemoryStream message = new MemoryStream())
  {
   long remaining = length;
   while (remaining > 0)
   {
    int read = stream.Read(chunk, 0, (int)Math.Min(remaining, (long)chunk.Length));
    if (read <= 0)
     return null;
    message.Write(chunk, 0, read);
    remaining -= read;
   }
   return message.ToArray();
  }
 }

 private void ListenerPing(object o)
 {
  Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Enter");
  Session cIdentifyExtra = o as Session;

  byte[] lengthBytes = new byte[] { 0, 0, 0, 0 };

  while (true)
  {
   try
   {
    // The loop ends only here or on abort or interrupt; other exceptions are logged and the loop
    // goes on.
    if (cIdentifyExtra.Handle == null || cIdentifyExtra.Handle.IsClosed)
     break;

    Trace.WriteLine("SENDING PING");
    // Send writes its messages to the same stream under the same lock.
    lock (cIdentifyExtra)
    {
     cIdentifyExtra.Stream.Write(lengthBytes, 0, lengthBytes.Length);
     cIdentifyExtra.Stream.Flush();
    }

    Thread.Sleep(1000);
   }
   catch (ThreadAbortException ex)
   {
    Trace.WriteLine(ex);
    break;
   }
   catch (ThreadInterruptedException ex)
   {
    Trace.WriteLine(ex);
    break;
   }
   catch (Exception ex)
   {
    Trace.WriteLine(ex);
   }
  }

  Trace.WriteLine(GetType().Name + "(" + GetHashCode() + ")." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + Thread.CurrentThread.Name + "(" + AppDomain.GetCurrentThreadId() + "): Leave");
 }

 private void Dispose(bool disposing)
 {
  // Stop runs on the first call only; later calls do nothing.
  if (!isDisposed)
   Stop();

  isDisposed = true;
 }

 /// <summary>
 /// Closing the stream and handle fails the reader's blocked Read, so the joins below return.
 /// </summary>
 private void Close()
 {
  if (idExtra != null)
  {
   try
   {
    idExtra.Stream.Close();
   }
   catch
   { }

   try
   {
    idExtra.Handle.Close();
   }
   catch
   { }

   try
   {
    idExtra.ReaderThread.Join();
   }
   catch (Exception ex)
   {
    Trace.WriteLine(ex);
   }

   try
   {
    idExtra.WriterThread.Join();
   }
   catch (Exception)
   {
   }

   idExtra.ReaderThread = null;
   idExtra.WriterThread = null;
   idExtra = null;
  }
 }

 #endregion

 #region Declaration

 /// <summary>
 /// Per-client state shared by the listener, reader and ping threads and Send. Locking the instance
 /// guards writes to Stream and the reader's teardown.
 /// </summary>
 private sealed class Session
 {
  public SafeFileHandle Handle;
  public FileStream Stream;
  public Thread ReaderThread;
  public Thread WriterThread;
  public DateTime LastHeartbeat;
 }

 #endregion
}
