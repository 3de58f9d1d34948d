/// <summary>
/// An IdentifiedRecord bound to packet type 1, built with or without an id.
/// </summary>
public sealed class ControlCommand : IdentifiedRecord
{
	public ControlCommand(uint id) : base((PacketType)1u, id)
	{
	}
	public ControlCommand() : base((PacketType)1u)
	{
	}
}
