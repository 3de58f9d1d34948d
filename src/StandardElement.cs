/*
 * A UIntRecord of the StandardElement packet type, built with id, coordinates and value, or empty.
 */
using System;

public sealed class StandardElement : UIntRecord
{
 public StandardElement(UInt32 id, Coordinates coordinates, UInt32 value) : base(PacketType.StandardElement, id, coordinates, value)
 {
 }
 public StandardElement() : base(PacketType.StandardElement)
 {
 }
};
