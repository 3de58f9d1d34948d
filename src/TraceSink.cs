/// <summary>
/// The program's name and version as the session records them; the version text is part of the
/// registry path of all settings.
/// </summary>
public sealed class TraceSink
{
    private string name;
    private string version;

    public TraceSink()
        : this(string.Empty, string.Empty)
    {
    }

    public TraceSink(string name, string version)
    {
        this.name = name;
        this.version = version;
    }

    public string GetVersionText()
    {
        return version;
    }
}
