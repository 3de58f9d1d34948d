/// <summary>
/// Reply to setting the image layout; it carries only the base item's fields.
/// </summary>
public sealed class AoiSetResponse : ExtendedItem
{
	public AoiSetResponse(uint id, Coordinates coordinates, uint cameraId) : base(PacketType.AoiSet, id, coordinates, cameraId, 0u)
	{
	}
}
