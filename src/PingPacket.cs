#pragma warning disable 169

using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Keep-alive message. It carries only the packet type and an optional user id.
/// </summary>
public sealed class PingPacket : MessageBase
{
    public PingPacket(uint userId) : base(PacketType.Ping, userId)
    {
    }
    public PingPacket() : base(PacketType.Ping)
    {
    }
}
