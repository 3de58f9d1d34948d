/// <summary>
/// The acquisition state of a camera, as CameraBase reports it to its handlers. A camera that has
/// stopped or closed its acquisition is Off; Stopped and Closed are that state's other names.
/// </summary>
public enum CaptureMode
{
    Off,
    Single,
    Multi,
    Continuous,
    Stopping,
    Stopped = Off,
    Closed = Off
}
