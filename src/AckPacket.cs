/*
 * Defines three network message types: two carry only a packet type and an optional record id. The
 * third, DataPacket, adds a checksum and a length-prefixed byte payload after the fields its base
 * class writes. DataPacket's Serialize and Deserialize must stay mirror images, because the reader
 * consumes fields in exactly the order the writer produced them: base fields, checksum, length,
 * then bytes.
 */
#pragma warning disable 169

using System;
using System.IO;
using AlliedVisionTech.UniFoundationNet;

/// <summary>
/// Acknowledgement message. It carries only the packet type and an optional record id.
/// </summary>
public sealed class AckPacket : MessageBase
{
    public AckPacket(uint id) : base(PacketType.Ack, id)
    {
    }
    public AckPacket() : base(PacketType.Ack)
    {
    }
}

/// <summary>
/// Wire layout after the base fields is a 32-bit checksum, a 32-bit length, then that many payload
/// bytes. A length of UInt32.MaxValue marks a null payload and is followed by no bytes.
/// </summary>
public sealed class DataPacket : ExtendedItem
{
    private uint checksum;
    private byte[] payload;

    /// <summary>
    /// The checksum is stored as given; it is not computed from the payload.
    /// </summary>
    public DataPacket(uint id, Coordinates coordinates, uint enableFlags, uint disableFlags, uint checksum, byte[] reportData) : base(PacketType.Data, id, coordinates, enableFlags, disableFlags)
    {
        this.checksum = checksum;
        this.payload = reportData;
    }
    public DataPacket() : base(PacketType.Data)
    {
    }

    public override void Serialize(BinaryWriter writer)
    {
        base.Serialize(writer);

        writer.Write(checksum);
        // Null and empty payloads stay distinct. Null writes the sentinel, while an empty array
        // writes 0 and reads back as an empty array.
        if (payload == null)
        {
            writer.Write(UInt32.MaxValue);
        }
        else
        {
            writer.Write((UInt32)payload.Length);
            writer.Write(payload);
        }
    }

    public override void Deserialize(BinaryReader reader)
    {
        base.Deserialize(reader);

        checksum = reader.ReadUInt32();
        UInt32 dataSize = reader.ReadUInt32();
        if (dataSize == UInt32.MaxValue)
        {
            payload = null;
        }
        else
        {
            // Lengths above Int32.MaxValue cannot be passed as an int count, so they are rejected
            // rather than cast to a negative number.
            if (dataSize > (UInt32)Int32.MaxValue)
            {
                throw new InvalidDataException("Payload size is out of range.");
            }
            payload = ReadPayload(reader, (int)dataSize);
        }
    }

    /// <summary>
    /// Reads in blocks of at most 81920 bytes, so no buffer of the claimed size is allocated up
    /// front. If the stream ends first, ReadBytes returns an empty block and the shorter array read
    /// so far is returned; for example, a claimed 100 with only 40 bytes left yields 40 bytes.
    /// </summary>
    private static byte[] ReadPayload(BinaryReader reader, int count)
    {
        using (MemoryStream buffer = new MemoryStream())
        {
            int remaining = count;
            while (remaining > 0)
            {
                byte[] chunk = reader.ReadBytes(Math.Min(remaining, 81920));
                if (chunk.Length == 0)
                {
                    break;
                }
                buffer.Write(chunk, 0, chunk.Length);
                remaining -= chunk.Length;
            }
            return buffer.ToArray();
        }
    }

    public uint GetChecksum()
    {
        return this.checksum;
    }

    public void SetChecksum(uint value)
    {
        this.checksum = value;
    }

    public byte[] GetPayload()
    {
        return this.payload;
    }

    public void SetPayload(byte[] value)
    {
        this.payload = value;
    }
}

/// <summary>
/// Negative acknowledgement. It carries only the packet type and an optional record id.
/// </summary>
public sealed class NackPacket : IdentifiedRecord
{
    public NackPacket(uint id) : base(PacketType.Nack, id)
    {
    }
    public NackPacket() : base(PacketType.Nack)
    {
    }
}
