/// <summary>
/// An ExtendedItem with a fixed packet type that carries two extra unsigned values. They are
/// written after the base fields and read back in the same order.
/// </summary>
public sealed class TwoValueCommand : ExtendedItem
{
	private uint m_bitsMasked;
	private uint m_clear;

	public TwoValueCommand(uint id, Coordinates coordinates, uint port, uint bits0to7, uint bits_masked, uint clear) : base((PacketType)16777250u, id, coordinates, port, bits0to7)
	{
		m_bitsMasked = bits_masked;
		m_clear = clear;
	}
	/// <summary>
	/// In this short form, bits0to7 and both extra values start at 0.
	/// </summary>
	public TwoValueCommand(uint id, Coordinates coordinates, uint port) : base((PacketType)16777250u, id, coordinates, port, 0u)
	{
		m_bitsMasked = 0;
		m_clear = 0;
	}
	/// <summary>
	/// Used for deserialization: the fields keep their defaults until Deserialize fills them.
	/// </summary>
	public TwoValueCommand() : base((PacketType)16777250u)
	{
	}

	public uint GetFirstValue()
	{
		return m_bitsMasked;
	}
	public void SetFirstValue(uint value)
	{
		m_bitsMasked = value;
	}
	public uint GetSecondValue()
	{
		return m_clear;
	}
	public void SetSecondValue(uint value)
	{
		m_clear = value;
	}

	public override void Serialize(System.IO.BinaryWriter stream)
	{
		base.Serialize(stream);

		stream.Write(m_bitsMasked);
		stream.Write(m_clear);
	}
	public override void Deserialize(System.IO.BinaryReader stream)
	{
		base.Deserialize(stream);

		m_bitsMasked = stream.ReadUInt32();
		m_clear = stream.ReadUInt32();
	}
}
