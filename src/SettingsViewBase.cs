using System;

public abstract class SettingsViewBase : RemoteMessageBase {

  #region constructors
  
  protected SettingsViewBase(PacketType uniCamX) : base(uniCamX) {
    // Rejects a session the validator does not accept, so derived panels can rely on a valid
    // session from construction on.
    if (!DeviceValidator.IsUnsolicited(uniCamX)) {
      throw new System.ArgumentException(
        "This panel is subject to live image form only.",
        "uniCamX");
    }
  }

  #endregion constructors
}
