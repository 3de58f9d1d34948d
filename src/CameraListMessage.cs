using System;
using System.IO;

/// <summary>
/// The camera list the server sends on connect and on every change: the count, then each camera's
/// index, interface type and name. UInt32.MaxValue as the count marks a list not yet known.
/// </summary>
public sealed class CameraListMessage : SettingsViewBase
{
	private InterfaceSettings[] m_cameras;

	public CameraListMessage(InterfaceSettings[] cameras) : base(PacketType.CameraList)
	{
		m_cameras = cameras;
	}

	public override void Serialize(BinaryWriter writer)
	{
		base.Serialize(writer);
		if (m_cameras == null)
		{
			writer.Write(UInt32.MaxValue);
			return;
		}
		writer.Write((uint)m_cameras.Length);
		foreach (InterfaceSettings camera in m_cameras)
		{
			writer.Write(camera.GetIndex());
			writer.Write((uint)camera.GetInterfaceType());
			writer.Write(camera.GetName());
		}
	}
}
