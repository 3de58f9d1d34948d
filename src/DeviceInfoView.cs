/// <summary>
/// Read-only view of the identification data of a device.
/// </summary>
public sealed class DeviceInfoView
{
    /// <summary>The device information that is shown.</summary>
    private DeviceInfoHelper.DeviceInfo info;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceInfoView"/> class.
    /// </summary>
    /// <param name="info">The device information that is shown.</param>
    internal DeviceInfoView(DeviceInfoHelper.DeviceInfo info)
    {
        // The information is kept by reference; the view adds no copying or validation.
        this.info = info;
    }

    /// <summary>Gets the model name of the device.</summary>
    public string GetModelName()
    {
        // The model name is looked up from the stored identifier on every call, not cached.
        return DeviceInfoHelper.GetModelName(this.info.ModelId);
    }

    /// <summary>Gets the vendor of the device.</summary>
    public string GetVendor()
    {
        return this.info.Vendor;
    }

    /// <summary>Gets the firmware version of the device.</summary>
    public string GetFirmwareVersion()
    {
        return this.info.FirmwareVersion;
    }

    /// <summary>Gets the serial number of the device.</summary>
    public string GetSerialNumber()
    {
        return this.info.SerialNumber;
    }
}
