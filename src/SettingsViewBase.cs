using System;

public abstract class SettingsViewBase : RemoteMessageBase {

  #region constructors
  
  protected SettingsViewBase(PacketType messageType) : base(messageType) {
    // Rejects a type the validator does not count as sent unasked by the server, so derived
    // messages can rely on such a type from construction on.
    if (!DeviceValidator.IsUnsolicited(messageType)) {
      throw new System.ArgumentException(
        "This panel is subject to live image form only.",
        "messageType");
    }
  }

  #endregion constructors
}
