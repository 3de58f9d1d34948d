public sealed partial class CropBox
{
	/// <summary>
	/// What a press of the left button grabbed: an edge, a corner, the whole rectangle, or nothing.
	/// </summary>
	private enum DragMode
	{
		None,
		Move,
		Top,
		Bottom,
		Left,
		Right,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
