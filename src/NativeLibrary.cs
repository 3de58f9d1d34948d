using System;
using System.Runtime.InteropServices;

/// <summary>
/// Class to dynamically load a C++ DLL
/// </summary>
public sealed class NativeLibrary
{
	// Imports
	[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
	static extern IntPtr LoadLibrary(string dllToLoad);
	[DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
	static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
	[DllImport("kernel32.dll", SetLastError=true)]
	static extern bool FreeLibrary(IntPtr hModule);

	// Local variables
	private IntPtr m_hDll = IntPtr.Zero;
		
	/// <summary>
	/// Throws right away if the library cannot be loaded, so an instance always holds a non-zero
	/// handle until finalized.
	/// </summary>
	public NativeLibrary(string strDllName)
	{
		// Attempt to load the library
		m_hDll = LoadLibrary(strDllName);
		
		if (IntPtr.Zero == m_hDll)
		{
			throw new Exception("Unable to load library");
		}
	}

	/// <summary>
	/// The library is freed only by the finalizer, so the DLL stays loaded until garbage collection
	/// runs.
	/// </summary>
	~NativeLibrary()
	{
		// Unload the dll
		if (IntPtr.Zero != m_hDll)
		{
			FreeLibrary(m_hDll);
			m_hDll = IntPtr.Zero;
		}
	}


	/// <summary>
	/// Retrieve the address of a function in a given module
	/// </summary>
	public IntPtr GetProcedureAddress(string strProcName)
	{
		if (IntPtr.Zero == m_hDll)
		{
			throw new Exception("LoadLibrary has not been called");
		}

		// The name is passed as ANSI with exact spelling, so it must match the exported symbol
		// exactly.
		IntPtr address = GetProcAddress(m_hDll, strProcName);

		if (IntPtr.Zero == address)
		{
			throw new Exception("Unable to locate procedure");
		}

		return address;
	}


}
