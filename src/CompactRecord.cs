/// <summary>
/// A UniqueIdBase of the CompactRecord packet type, adding no fields.
/// </summary>
public sealed class CompactRecord : UniqueIdBase
{
 public CompactRecord() : base(PacketType.CompactRecord)
 {
 }
};
