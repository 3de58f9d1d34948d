using System;

/// <summary>
/// The operating system the program runs on, as the main window writes it into the trace.
/// </summary>
internal sealed class OsVersionInfo
{
    private readonly OperatingSystem _system;
    private readonly bool _is64Bit;

    private OsVersionInfo(OperatingSystem system, bool is64Bit)
    {
        _system = system;
        _is64Bit = is64Bit;
    }

    public static OsVersionInfo GetCurrent()
    {
        return new OsVersionInfo(Environment.OSVersion, Environment.Is64BitOperatingSystem);
    }

    public override string ToString()
    {
        return _system.VersionString + (_is64Bit ? " (64 bit)" : " (32 bit)");
    }
}
