using System.IO;

/// <summary>
/// Reply to a register write: the register address follows the base item's fields.
/// </summary>
public sealed class FeatureSetResponse : ExtendedItem
{
	private uint m_address;

	public FeatureSetResponse(uint id, Coordinates coordinates, uint cameraId, uint extraValue, uint address) : base(PacketType.FeatureSet, id, coordinates, cameraId, extraValue)
	{
		m_address = address;
	}

	public override void Serialize(BinaryWriter writer)
	{
		base.Serialize(writer);
		writer.Write(m_address);
	}
}
