/// <summary>
/// How a picture box shows its image: the viewer's pixel format choice (Truncate, Scale), nearest
/// neighbour zoom, or stretched to the box keeping the aspect ratio.
/// </summary>
public enum DrawMode
{
    Truncate = 0,
    Scale = 1,
    NearestNeighbour = 2,
    StretchKeepAspectRatio = 3
}
