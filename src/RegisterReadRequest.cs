using System.IO;

/// <summary>
/// Request to read a block of registers: the start address and the byte count follow the record id.
/// </summary>
public sealed class RegisterReadRequest : MessageBase
{
	private uint m_address;
	private uint m_count;

	public RegisterReadRequest() : base(PacketType.RegisterRead)
	{
	}

	public override void Deserialize(BinaryReader reader)
	{
		base.Deserialize(reader);
		m_address = reader.ReadUInt32();
		m_count = reader.ReadUInt32();
	}

	public uint GetAddress()
	{
		return m_address;
	}

	public uint GetCount()
	{
		return m_count;
	}
}
