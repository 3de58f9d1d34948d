/// <summary>
/// Carries a single uint mode through UIntRecord.
/// </summary>
public sealed class SimpleCommand : UIntRecord
{
	public SimpleCommand(uint id, Coordinates pid, uint mode) : base((PacketType)16777218u, id, pid, mode)
	{
	}
	public SimpleCommand() : base((PacketType)16777218u)
	{
	}
}
