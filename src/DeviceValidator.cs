using System.IO;
using JalvaNex.RemoteControlInterface;

/// <summary>
/// Checks that a message class carries a type of its kind (see PacketType), and builds the request
/// that a frame from a client holds.
/// </summary>
public static class DeviceValidator
{
	// A request from a client
	public static bool IsRequest(PacketType type)
	{
		return ((uint)type >> 24) == 0;
	}

	// A reply to a request
	public static bool IsReply(PacketType type)
	{
		return ((uint)type >> 24) == 1;
	}

	// A message the server sends unasked
	public static bool IsUnsolicited(PacketType type)
	{
		return ((uint)type >> 24) == 2;
	}

	/// <summary>
	/// Reads the type at the start of the frame and deserializes the frame into a message of that
	/// type; a type that is no request gives null.
	/// </summary>
	public static IMessage Deserialize(byte[] abytData)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(abytData)))
		{
			IMessage message = Create((PacketType)reader.ReadUInt32());
			if (message != null)
			{
				reader.BaseStream.Position = 0;
				message.Deserialize(reader);
			}
			return message;
		}
	}

	private static IMessage Create(PacketType type)
	{
		switch (type)
		{
			case (PacketType)1u: return new ControlCommand();
			case PacketType.Nack: return new NackPacket();
			case PacketType.Acquisition: return new AcquisitionCommand();
			case PacketType.CompactRecord: return new CompactRecord();
			case PacketType.ExecuteTransfer: return new UIntMessage();
			case PacketType.Range: return new RangePacket();
			case PacketType.RegisterRead: return new RegisterReadRequest();
			case PacketType.Invoke: return new PayloadMessage();
			case PacketType.Ack: return new AckPacket();
			case PacketType.CustomSetting: return new CustomSettingItem();
			case PacketType.Ping: return new PingPacket();
			case PacketType.Status: return new StatusMessage();
			default: return null;
		}
	}
}
