/// <summary>
/// Holds a camera index, an interface type and a name, with no checks. A new instance holds 0, the
/// enum's zero value and null.
/// </summary>
public sealed class InterfaceSettings
{
	public InterfaceSettings()
	{
	}
	private uint m_camera_id;
	public uint GetIndex()
	{
		return m_camera_id;
	}
	public void SetIndex(uint value)
	{
		m_camera_id = value;
	}
	private AlliedVisionTech.UniFoundationNet.enUniInterfaceType m_camera_interface;
	public AlliedVisionTech.UniFoundationNet.enUniInterfaceType GetInterfaceType()
	{
		return m_camera_interface;
	}
	public void SetInterfaceType(AlliedVisionTech.UniFoundationNet.enUniInterfaceType value)
	{
		m_camera_interface = value;
	}
	private string m_camera_name;
	public string GetName()
	{
		return m_camera_name;
	}
	public void SetName(string value)
	{
		m_camera_name = value;
	}
}
