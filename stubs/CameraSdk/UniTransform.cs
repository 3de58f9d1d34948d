// Stand-in for the camera SDK's image conversions (outside code).
namespace AlliedVisionTech.UniTransformNet
{
    public static class UniTransform
    {
    }
}
