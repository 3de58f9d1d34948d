using System;

/// <summary>
/// A UIntRecord tagged with PacketType.StandardElement.
/// </summary>
public sealed class StandardElement : UIntRecord
{
 public StandardElement(UInt32 id, Coordinates coordinates, UInt32 member) : base(PacketType.StandardElement, id, coordinates, member)
 {
 }
 public StandardElement() : base(PacketType.StandardElement)
 {
 }
};
