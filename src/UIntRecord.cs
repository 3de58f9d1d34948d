/// <summary>
/// Reply that carries one uint after the base fields: the camera it is about.
/// </summary>
public abstract class UIntRecord : CommandBase
{
	private uint m_value;

	protected UIntRecord(PacketType messageType, uint id, Coordinates coordinates, uint value) : base(messageType, id, coordinates)
	{
		m_value = value;
	}
	protected UIntRecord(PacketType messageType) : base(messageType)
	{
	}

	public override void Serialize(System.IO.BinaryWriter stream)
	{
		base.Serialize(stream);
		stream.Write(m_value);
	}
	public override void Deserialize(System.IO.BinaryReader stream)
	{
		base.Deserialize(stream);
		m_value = stream.ReadUInt32();
	}
}
