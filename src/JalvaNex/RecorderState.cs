namespace JalvaNex
{
    /// <summary>
    /// The state of a FrameRecorder: Idle -&gt; Recording -&gt; (Full) -&gt; Saving -&gt; Idle, or
    /// Error. The image viewer names the same states Started, Stopped, Writing and Failed.
    /// </summary>
    public enum RecorderState
    {
        Idle,
        Recording,
        Full,
        Saving,
        Error,
        Started = Recording,
        Stopped = Full,
        Writing = Saving,
        Failed = Error
    }
}
