/*
 * Wraps a WMI event object. The constructor copies its Name and Value properties as strings, reads
 * Timestamp as a Windows file time converted to local time, and the getters return those copies.
 */
using System;

using System.Windows.Forms;
using System.Management;

public sealed class ManagementEventArgs : EventArgs
{
	private string	m_sName;
	private string	m_sValue;
	private DateTime m_dtTime;

	public ManagementEventArgs( ManagementBaseObject Event )
	{
		//get basic values of the event
		m_sName		= Convert.ToString( Event["Name"] );
		m_sValue	= Convert.ToString( Event["Value"] );
		// A missing Timestamp converts to 0, which FromFileTime maps to the file-time epoch.
		m_dtTime	= DateTime.FromFileTime( Convert.ToInt64( Event["Timestamp"] ));
	}

	public string GetCaption()
	{
		return m_sName;
	}

	public string GetDescription()
	{
		return m_sValue;
	}

	public DateTime GetTimestamp()
	{
		return m_dtTime;
	}

};
