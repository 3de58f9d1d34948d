using AlliedVisionTech.UniControlNet;

/// <summary>
/// The colour correction matrix of the colour settings page. The matrix is applied to the page's
/// preview, so the control is usable whenever a camera is attached.
/// </summary>
public sealed class ColorCorrectionPanel : ColorMixerControl
{
    public void SetCamera(UniCamera camera)
    {
        Enabled = camera != null;
    }
}
