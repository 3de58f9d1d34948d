using System.Drawing;

/// <summary>
/// The histogram view as its plot panel sees it: the series, the visible window of the data
/// (origin and size), the zoom on each axis and the mapping from data to canvas pixels.
/// </summary>
public interface IImageProfileView
{
    bool HasSeries();

    Histogram[] GetSeries();

    PointF GetOrigin();

    void SetOrigin(PointF value);

    SizeF GetViewSize();

    float GetZoomX();

    void SetZoomX(float value);

    float GetZoomY();

    void SetZoomY(float value);

    PointF IdentityPoint(PointF mousePosition);

    PointF DataToCanvasPoint(PointF point, SizeF imageSize);
}
