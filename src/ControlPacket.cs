/*
 * Fixes the packet type to PacketType.Control and passes the id, coordinates and value, when
 * given, on to UIntRecord.
 */
#pragma warning disable 1591

public sealed class ControlPacket : UIntRecord
{
    public ControlPacket(uint id, Coordinates coordinates, uint value)
            : base(PacketType.Control, id, coordinates, value)
    {
    }


    public ControlPacket()
            : base(PacketType.Control)
    {
    }
}
