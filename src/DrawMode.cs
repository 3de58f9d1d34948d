/// <summary>
/// How a picture box shows its image: the viewer's pixel format choice (Truncate, the nearest
/// neighbour mode that cuts each pixel to its nearest source pixel, or Scale, smoothed), or stretched
/// to the box keeping the aspect ratio.
/// </summary>
public enum DrawMode
{
    Truncate = 0,
    Scale = 1,
    NearestNeighbour = Truncate,
    StretchKeepAspectRatio = 3
}
