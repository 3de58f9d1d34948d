using System.Threading;

/// <summary>
/// Named lock over one resource: Acquire waits until no other thread holds it and returns the
/// token that Release takes back. A thread that holds it may acquire it again.
/// </summary>
internal sealed class ResourceLock
{
    private readonly object sync = new object();
    private readonly string name;

    public ResourceLock(string name)
    {
        this.name = name;
    }

    public object Acquire()
    {
        Monitor.Enter(sync);
        return sync;
    }

    public void Release(object token)
    {
        Monitor.Exit(token);
    }
}
