/// <summary>
/// An ExtendedItem with a fixed packet type that adds two unsigned values, exposed as the first and
/// second value. Serialize writes them after the base fields and Deserialize reads them back in
/// that order, so both must change together. The parameterless constructor leaves both at 0 for
/// Deserialize to fill.
/// </summary>
public sealed class PairCommand : ExtendedItem
{
	public PairCommand(uint id, Coordinates coordinates, uint port, uint bits0to7, uint valid_bits_mask, uint invert_line) : base((PacketType)16777235u, id, coordinates, port, bits0to7)
	{
		m_validBitsMask = valid_bits_mask;
		m_invertLine = invert_line;
	}
	public PairCommand() : base((PacketType)16777235u)
	{
	}

	public override void Serialize(System.IO.BinaryWriter stream)
	{
		base.Serialize(stream);
		stream.Write(m_validBitsMask);
		stream.Write(m_invertLine);
	}
	public override void Deserialize(System.IO.BinaryReader stream)
	{
		base.Deserialize(stream);
		m_validBitsMask = stream.ReadUInt32();
		m_invertLine = stream.ReadUInt32();
	}
	private uint m_validBitsMask;
	public uint GetFirstValue()
	{
		return m_validBitsMask;
	}
	public void SetFirstValue(uint value)
	{
		m_validBitsMask = value;
	}
	private uint m_invertLine;
	public uint GetSecondValue()
	{
		return m_invertLine;
	}
	public void SetSecondValue(uint value)
	{
		m_invertLine = value;
	}
}
