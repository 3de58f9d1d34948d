using System;
using System.IO;


/// <summary>
/// Base class for all IPC message classes.
/// </summary>
public abstract class RemoteMessageBase : JalvaNex.RemoteControlInterface.IMessage
{
    /// <summary>
    /// Used to indicate which message type this is.
    /// </summary>
    private PacketType messageType;

    /// <summary>
    /// Used to correlate requests and responses (i.e. message exchange pairs).
    /// </summary>
    private uint messageID;

    /// <summary>
    /// Class constructor for internal use only. All public classes use the argument.
    /// </summary>
    /// <param name="messageType">Specifies the message type.</param>
    protected RemoteMessageBase(PacketType messageType)
    {
        this.messageType = messageType;
    }

    /// <summary>
    /// This constructor leaves the type at its default until Deserialize fills it in.
    /// </summary>
    protected RemoteMessageBase() { }

    /// <summary>
    /// Read accessor.
    /// </summary>
    public PacketType MessageType
    {
        get { return messageType; }
    }

    /// <summary>
    /// Read message ID that uniquely identifies the message and assists in linking messages
    /// together that belong to the same pair.
    /// </summary>
    /// <returns>Unique message ID.</returns>
    public uint GetRequestId()
    {
        return messageID;
    }

    /// <summary>
    /// Write accessor to set message ID that uniquely identifies the message and assists in linking messages
    /// together that belong to the same pair.
    /// </summary>
    /// <param name="id">Unique message ID.</param>
    public void SetRequestId(uint id)
    {
        messageID = id;
    }

    #region serialization

    /// <summary>
    /// Serialize the message type and the message ID into a binary stream.
    /// </summary>
    /// <param name="writer">Binary stream.</param>
    public virtual void Serialize(BinaryWriter writer)
    {
        // Wire layout: type as UInt32, then ID as UInt32; derived classes must call this base
        // method first, so Deserialize reads the fields in the same order.
        writer.Write((UInt32)messageType);
        writer.Write(messageID);
    }

    /// <summary>
    /// Deserialize the message type and the message ID from a binary stream.
    /// </summary>
    /// <param name="reader">Binary stream.</param>
    public virtual void Deserialize(BinaryReader reader)
    {
        messageType = (PacketType)reader.ReadUInt32();
        messageID = reader.ReadUInt32();
    }
    #endregion
}
