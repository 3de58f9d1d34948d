/*
 * Adds a 32-bit record id to UniqueIdBase, written and read right after the base fields. It stays
 * 0 unless a constructor or SetRecordId sets it.
 */
using System.IO;

public class IdentifiedRecord : UniqueIdBase
{
 private uint recordId = 0;

 protected IdentifiedRecord(PacketType messageType, uint recordId) : base(messageType)
 {
  this.recordId = recordId;
 }
 protected IdentifiedRecord(PacketType messageType) : base(messageType)
 {
 }
 public override void Serialize(BinaryWriter outStream)
 {
  base.Serialize(outStream);
  outStream.Write(recordId);
 }
 public override void Deserialize(BinaryReader inStream)
 {
  base.Deserialize(inStream);
  // Must mirror the order used in Serialize.
  recordId = inStream.ReadUInt32();
 }
 public uint GetRecordId()
 {
  return recordId;
 }
 protected void SetRecordId(uint recordId)
 {
  this.recordId = recordId;
 }
};
