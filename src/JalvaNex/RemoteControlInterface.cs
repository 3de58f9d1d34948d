using System.IO;

namespace JalvaNex.RemoteControlInterface
{
	/// <summary>
	/// A message that travels through the remote-control pipe.
	/// </summary>
	public interface IMessage
	{
		void Serialize(BinaryWriter writer);
		void Deserialize(BinaryReader reader);
	}

	/// <summary>
	/// Receives each message a remote-control client sends.
	/// </summary>
	public delegate void RemoteMessageHandler(IMessage message);

	/// <summary>
	/// The remote-control end of the program: it tells clients the camera list and passes their
	/// requests on. Its VersionAttribute is the version that clients are told.
	/// </summary>
	[Version("1.0.0.0")]
	public interface IRemoteControlInterface : System.IDisposable
	{
		event RemoteMessageHandler RemoteControlMessageReceived;
		void Start();
		void CameraListChanged(InterfaceSettings[] odCameras);
		void SendMessage(IMessage odMessage);
	}
}
