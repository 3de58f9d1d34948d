using System;
using Microsoft.Win32;
using JalvaNex;

/// <summary>
/// This class is for encapsulating the calls for retrieving configuration from the
/// registry.
/// </summary>
public sealed class RegistryPaths
{
	/// <summary>
	/// The private constructor prevents instances; every member is static.
	/// </summary>
	private RegistryPaths() {}

    /// <summary>
    /// Return a base key that depends on the user.
    /// </summary>
    /// <returns>Base key.</returns>
    public static RegistryKey GetUserRoot()
    {
        return Microsoft.Win32.Registry.CurrentUser;
    }

    /// <summary>
	/// Build a registry address from the version text.
	/// </summary>
	/// <returns>String containing the full registry address.</returns>
	public static string GetBaseKeyPath()
	{
		// The key contains the running version text, so each version reads and writes its own
		// separate settings tree.
		return "SOFTWARE\\GARVIDEX UniCam.NET+ " + CameraSession.GetTraceSink().GetVersionText();
	}

    /// <summary>
    /// Build the registry address of the settings.
    /// </summary>
    /// <returns>String containing the full registry address of the settings.</returns>
    public static string GetSettingsKeyPath()
    {
        return GetBaseKeyPath() + "\\Settings";
    }

    /// <summary>
	/// Build a registry address for a camera.
	/// </summary>
	/// <returns>String containing the full registry address for a camera.</returns>
	internal static string GetCameraKeyPath(CameraBase c)
	{
		// Cameras are told apart by display name, so two cameras with the same display name share
		// one settings key.
		return GetSettingsKeyPath() + "\\" + c.GetDisplayName();
	}

    /// <summary>
	/// Build a registry address for a camera and a type of form from the supplied objects.
	/// </summary>
	/// <returns>String containing the full registry address for a camera-form-combination.</returns>
	internal static string GetFormKeyPath(CameraBase c, CommandSource f)
	{
		// The form key is named after the enum name, for example "ImageForm" or "SettingsForm",
		// under the camera key.
		return GetCameraKeyPath(c) + "\\" + f.ToString();
	}

	/// <summary>
	/// Convenience function for the case where the calling code only wants to
	/// retrieve information from the registry.
	/// </summary>
	/// <returns>Reference to the registry key.</returns>
	public static RegistryKey OpenBaseKey()
	{
        // OpenSubKey returns null when the key does not exist, and the key it opens is read-only.
        return GetUserRoot().OpenSubKey(GetBaseKeyPath());
	}

    /// <summary>
    /// Convenience function for the case where the calling code wants to
    /// retrieve or write information into the registry.
    /// </summary>
    /// <returns>Reference to the registry key.</returns>
    public static RegistryKey CreateBaseKey()
    {
        // CreateSubKey creates any missing keys along the path and opens the result for writing.
        return GetUserRoot().CreateSubKey(GetBaseKeyPath());
    }

    /// <summary>
    /// Convenience function for the case where the calling code only wants to
    /// retrieve information from the registry.
    /// </summary>
    /// <param name="c">Camera to build the registry base path.</param>
    /// <returns>Reference to the registry key.</returns>
    internal static RegistryKey OpenCameraKey(CameraBase c)
    {
        return GetUserRoot().OpenSubKey(GetCameraKeyPath(c));
    }

    /// <summary>
    /// Convenience function for the case where the calling code wants to
    /// retrieve or write information into the registry.
    /// </summary>
	/// <param name="c">Camera to build the registry base path.</param>
    /// <returns>Reference to the registry key.</returns>
    internal static RegistryKey CreateCameraKey(CameraBase c)
    {
        return GetUserRoot().CreateSubKey(GetCameraKeyPath(c));
    }

    /// <summary>
    /// Convenience function for the case where the calling code only wants to
    /// retrieve information from the registry.
    /// </summary>
    /// <param name="c">Camera to build the registry base path.</param>
	/// <param name="f">Form type to build the registry base path.</param>
    /// <returns>Reference to the registry key.</returns>
    internal static RegistryKey OpenFormKey(CameraBase c, CommandSource f)
    {
        return GetUserRoot().OpenSubKey(GetFormKeyPath(c, f));
    }

    /// <summary>
    /// Convenience function for the case where the calling code wants to
    /// retrieve or write information into the registry.
    /// </summary>
	/// <param name="c">Camera to build the registry base path.</param>
	/// <param name="f">Form type to build the registry base path.</param>
    /// <returns>Reference to the registry key.</returns>
    internal static RegistryKey CreateFormKey(CameraBase c, CommandSource f)
    {
        return GetUserRoot().CreateSubKey(GetFormKeyPath(c, f));
    }
}
