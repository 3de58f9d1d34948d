/*
 * Holds two unsigned 32-bit values on top of the fields that ExtendedItem handles, and tags itself
 * as PacketType.Dimension. Serialize writes the base fields first and then both values.
 * Deserialize reads them back in that same order, so a packet built with the parameterless
 * constructor and then deserialized matches the one that was written.
 */
using System.IO;

public sealed class DimensionPacket : ExtendedItem
{
   #region . Members

   uint _FirstValue;
   uint _SecondValue;

   #endregion


   #region . Construction / Destruction

   public DimensionPacket(uint id, Coordinates coordinates, uint parameter1, uint parameter2, uint firstValue, uint secondValue)
      : base(PacketType.Dimension, id, coordinates, parameter1, parameter2)
   {
      _FirstValue = firstValue;
      _SecondValue = secondValue;
   }

   /// <summary>
   /// Leaves both values at zero until Deserialize or the setters fill them.
   /// </summary>
   public DimensionPacket()
      : base(PacketType.Dimension)
   {
   }

   #endregion


   #region . Serialization

   public override void Serialize(BinaryWriter writer)
   {
      base.Serialize(writer);
      writer.Write(_FirstValue);
      writer.Write(_SecondValue);
   }

   public override void Deserialize(BinaryReader reader)
   {
      base.Deserialize(reader);
      _FirstValue = reader.ReadUInt32();
      _SecondValue = reader.ReadUInt32();
   }

   #endregion


   #region . Interface

   public uint GetFirstValue()
   {
      return _FirstValue;
   }

   public void SetFirstValue(uint value)
   {
      _FirstValue = value;
   }

   public uint GetSecondValue()
   {
      return _SecondValue;
   }

   public void SetSecondValue(uint value)
   {
      _SecondValue = value;
   }

   #endregion
}
