using System.IO;

/// <summary>
/// Message that carries a minimum and a maximum value.
/// </summary>
public sealed class RangePacket : MessageBase
{
    /// <summary>The minimum value.</summary>
    private uint minValue;

    /// <summary>The maximum value.</summary>
    private uint maxValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="RangePacket"/> class.
    /// </summary>
    /// <param name="id">The identifier passed to the base message.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    public RangePacket(uint id, uint minValue, uint maxValue)
        : base(PacketType.Range, id)
    {
        // No check that the minimum is at most the maximum; values are stored as given.
        this.minValue = minValue;
        this.maxValue = maxValue;
    }

    /// <summary>
    /// Initializes an empty instance of the <see cref="RangePacket"/> class.
    /// </summary>
    public RangePacket()
        : base(PacketType.Range)
    {
    }

    /// <summary>Writes the message to a stream.</summary>
    public override void Serialize(BinaryWriter writer)
    {
        // Field order is the wire format: base header, then minimum, then maximum, each a 4-byte
        // unsigned value. Deserialize must read in the same order.
        base.Serialize(writer);
        writer.Write(this.minValue);
        writer.Write(this.maxValue);
    }

    /// <summary>Reads the message from a stream.</summary>
    public override void Deserialize(BinaryReader reader)
    {
        // Must mirror Serialize exactly, or later fields are read shifted.
        base.Deserialize(reader);
        this.minValue = reader.ReadUInt32();
        this.maxValue = reader.ReadUInt32();
    }

    /// <summary>Gets the minimum value.</summary>
    public uint GetMinValue()
    {
        return this.minValue;
    }

    /// <summary>Sets the minimum value.</summary>
    public void SetMinValue(uint value)
    {
        this.minValue = value;
    }

    /// <summary>Gets the maximum value.</summary>
    public uint GetMaxValue()
    {
        return this.maxValue;
    }

    /// <summary>Sets the maximum value.</summary>
    public void SetMaxValue(uint value)
    {
        this.maxValue = value;
    }
}
