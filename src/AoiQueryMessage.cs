using System.IO;

/// <summary>
/// Reply to the image layout query: the layout record follows the base item's fields. Without a
/// layout an empty record is written, so the reply keeps its size.
/// </summary>
public sealed class AoiQueryMessage : ExtendedItem
{
	private ColorRecord m_layout;

	public AoiQueryMessage(uint id, Coordinates coordinates, uint cameraId) : base(PacketType.AoiQuery, id, coordinates, cameraId, 0u)
	{
	}

	public ColorRecord GetLayout()
	{
		return m_layout;
	}

	public void SetLayout(ColorRecord value)
	{
		m_layout = value;
	}

	public override void Serialize(BinaryWriter writer)
	{
		base.Serialize(writer);
		(m_layout ?? new ColorRecord()).WriteTo(writer);
	}
}
