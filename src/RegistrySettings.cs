/// <summary>
/// Loads and saves three unsigned settings as DWORD values under the base registry key from
/// RegistryPaths.
/// </summary>
public sealed class RegistrySettings
{
	/// <summary>
	/// Only code in the same assembly can create instances, and the fields stay 0 until Load runs.
	/// </summary>
	internal RegistrySettings()
	{
	}
	#region Members
	private uint m_device_discovery_timeout;
	private uint m_device_discovery_timeframe;
	private uint m_device_io_timeout;
	public uint GetTimeoutMs()
	{
		return m_device_discovery_timeout;
	}
	public uint GetRetryCount()
	{
		return m_device_discovery_timeframe;
	}
	public uint GetIntervalMs()
	{
		return m_device_io_timeout;
	}
	#endregion Members

	/// <summary>
	/// Without the base key, all three settings take the defaults 500, 40 and 500. A single missing
	/// value also gets its default through the fallback passed to GetValue.
	/// </summary>
	public void Load()
	{
		Microsoft.Win32.RegistryKey registry_key = RegistryPaths.OpenBaseKey();
		if (registry_key == null)
		{
			m_device_discovery_timeout = 500;
			m_device_discovery_timeframe = 40;
			m_device_io_timeout = 500;
			return;
		}
		m_device_discovery_timeout = System.Convert.ToUInt32(registry_key.GetValue("DeviceDiscoveryTimeout", 500));
		m_device_discovery_timeframe = System.Convert.ToUInt32(registry_key.GetValue("DeviceDiscoveryTimeframe", 40));
		m_device_io_timeout = System.Convert.ToUInt32(registry_key.GetValue("DeviceIoTimeout", 500));
	}

	/// <summary>
	/// Writes the current fields, so calling Save without a prior Load stores zeros.
	/// </summary>
	public void Save()
	{
		Microsoft.Win32.RegistryKey registry_key = RegistryPaths.CreateBaseKey();
		registry_key.SetValue("DeviceDiscoveryTimeout", m_device_discovery_timeout, Microsoft.Win32.RegistryValueKind.DWord);
		registry_key.SetValue("DeviceDiscoveryTimeframe", m_device_discovery_timeframe, Microsoft.Win32.RegistryValueKind.DWord);
		registry_key.SetValue("DeviceIoTimeout", m_device_io_timeout, Microsoft.Win32.RegistryValueKind.DWord);
	}
}
