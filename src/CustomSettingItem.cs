/*
 * Carries a ColorRecord payload in a CustomSetting message, writing or reading it after the base
 * message fields.
 */
using System.IO;

public sealed class CustomSettingItem : MessageBase
{
    private ColorRecord payload;

    public CustomSettingItem(uint id, ColorRecord payload) : base(PacketType.CustomSetting, id)
    {
        this.payload = payload;
    }

    /// <summary>
    /// The payload stays null until SetPayload or Deserialize fills it.
    /// </summary>
    public CustomSettingItem() : base(PacketType.CustomSetting)
    {
        payload = null;
    }

    public ColorRecord GetPayload()
    {
        return payload;
    }

    public void SetPayload(ColorRecord value)
    {
        payload = value;
    }

    public override void Serialize(BinaryWriter writer)
    {
        base.Serialize(writer);
        // With no payload an empty ColorRecord is written, so the message still carries a payload
        // block on the wire.
        if (payload == null)
        {
            ColorRecord emptyFormat = new ColorRecord();
            emptyFormat.WriteTo(writer);
            return;
        }
        payload.WriteTo(writer);
    }

    /// <summary>
    /// Each read replaces the payload with a new record, which matches Serialize writing exactly
    /// one record either way.
    /// </summary>
    public override void Deserialize(BinaryReader reader)
    {
        base.Deserialize(reader);
        payload = new ColorRecord();
        payload.ReadFrom(reader);
    }
}
