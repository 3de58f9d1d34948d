/// <summary>
/// Reply that carries one uint after the base fields: the camera it is about.
/// </summary>
public abstract class UIntRecord : CommandBase
{
	private uint m_value;

	protected UIntRecord(PacketType foundation, uint id, Coordinates pid, uint value) : base(foundation, id, pid)
	{
		m_value = value;
	}
	protected UIntRecord(PacketType foundation) : base(foundation)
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
