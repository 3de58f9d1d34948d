using System;
using JalvaNex.RemoteControlInterface;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public sealed class RemoteControlServer : IRemoteControlInterface, IDisposable
{
	#region Membervariables
	// Delegate to pass messages to subsribers When a message is received
	private RemoteMessageHandler m_odPacketHandler;

	// Dispose?
	private bool m_bDisposed;

	// Pipe Communication
	private PipeConnection m_odInSock;

	// Local copies of packages
	private InterfaceSettings[] m_odCameras;
	#endregion

	#region Construction
	/// <summary>
	/// Construct the interface.
	/// </summary>
	public RemoteControlServer()
	{
	}

	// The destructor
	~RemoteControlServer()
	{
	}

	#endregion

	#region IRemoteControlInterface Members

	public event RemoteMessageHandler RemoteControlMessageReceived
	{
		// Add and remove lock this instance, so concurrent subscriptions do not lose handlers.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_odPacketHandler += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_odPacketHandler -= value;
		}
	}

	/// <summary>
	/// Make this instance start working.
	/// </summary>
	public void Start()
	{
		// Stop old instance 
		this.Stop();
		
		this.m_odInSock=new PipeConnection(ResourceStrings.DecodeString(-1422658879));
		this.m_odInSock.Start();
		// Runs on every client connect and sends the last stored camera list, which is null until
		// CameraListChanged has been called.
		this.m_odInSock.AddConnectedHandler(new PipeConnection.PipeEventHandler(odConnection =>
		{
			this.SendMessage(new CameraListMessage(this.m_odCameras));
		}));
		this.m_odInSock.AddDataHandler(new PipeConnection.PipeDataHandler(this.Recive));
	}

	/// <summary>
	/// Stop the instance
	/// </summary>
	public void Stop()
	{
		// Stop old instance 
		if(this.m_odInSock!=null)
		{
			this.m_odInSock.Stop();
			this.m_odInSock.Dispose();
			// Nulling marks the server as stopped, so a second Stop does nothing and SendMessage
			// stops sending.
			this.m_odInSock=null;
		}
	}

	// Change the camera list
	public void CameraListChanged(InterfaceSettings[] odCameras)
	{
		// Kept so that clients connecting later also receive the newest list.
		this.m_odCameras=odCameras;

		this.SendMessage(new CameraListMessage(this.m_odCameras));
	}

	// Send a message out
	public void SendMessage(IMessage odMessage)
	{
		// Before Start or after Stop there is no pipe, so the message is dropped and only traced.
		if(this.m_odInSock!=null)
		{
			//Create the Stream
			using (MemoryStream odStream = new MemoryStream())
			{
				//Create the Writer
				using (BinaryWriter odWriter = new BinaryWriter(odStream))
				{
					odMessage.Serialize(odWriter);

					// Get the data
					byte[] abytData;
					abytData=odStream.ToArray();
					this.m_odInSock.Send(abytData);

					// Limit the data sent. Do not print the complete JPG file queue data package
					if (abytData.Length > 128)
					{
						// Only the first 128 bytes are logged, e.g. a 5000-byte packet shows 128
						// bytes followed by "...".
						byte[] abytTempData = new byte[128];
						Array.Copy(abytData, abytTempData, 128);
						Trace.WriteLine("RCI: Send     : " + BitConverter.ToString(abytTempData) + " ...");
					}
					else
					{
						Trace.WriteLine("RCI: Send     : " + BitConverter.ToString(abytData));
					}
				}
			}
		}
		else
		{
			Trace.WriteLine("RCI: No Send");
		}
	}

	#endregion
	#region Private helpers
	// Handle the reception event
	private void Recive(PipeConnection odSocket, byte[] abytData)
	{
		// Limit the recieved data. Do not print the complete JPG file queue data package
		if (abytData.Length > 128)
		{
			byte[] abytTempData = new byte[128];
			Array.Copy(abytData, abytTempData, 128);
			Trace.WriteLine("RCI: Recieved : " + BitConverter.ToString(abytTempData) + " ...");
		}
		else
		{
			Trace.WriteLine("RCI: Recieved : " + BitConverter.ToString(abytData));
		}
		IMessage odMessage = DeviceValidator.Deserialize(abytData);

		// Pass the message to any who has subscribed
		if(this.m_odPacketHandler!=null)
		{
			this.m_odPacketHandler(odMessage);
		}
	}

	private void Dispose(bool bDisposing)
	{
		// Stop runs once; later Dispose calls only keep the flag set.
		if(!this.m_bDisposed)
		{
			this.Stop();
		}
		m_bDisposed=true;
	}
	#endregion

	#region IDisposable Members

	public void Dispose()
	{
		// Clean up.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
}
