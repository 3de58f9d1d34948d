/// <summary>
/// A UIntRecord with a fixed packet type that carries one mode value.
/// </summary>
public sealed class SimpleCommand : UIntRecord
{
	public SimpleCommand(uint id, Coordinates coordinates, uint mode) : base((PacketType)16777218u, id, coordinates, mode)
	{
	}
	public SimpleCommand() : base((PacketType)16777218u)
	{
	}
}
