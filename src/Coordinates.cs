/// <summary>
/// Result code of a remote-control reply.
/// </summary>
public enum Coordinates : uint
{
	Ok = 0,
	CameraNotFound = 1,
	CameraNotOpen = 2,
	CameraError = 3,
	UnknownCommand = 4
}
