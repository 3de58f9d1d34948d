#pragma warning disable 169

using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Keep-alive message. It carries only the packet type and an optional record id.
/// </summary>
public sealed class PingPacket : MessageBase
{
    public PingPacket(uint id) : base(PacketType.Ping, id)
    {
    }
    public PingPacket() : base(PacketType.Ping)
    {
    }
}
