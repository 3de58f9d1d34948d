/// <summary>
/// Holds no members, and its private constructor blocks creating instances.
/// </summary>
internal sealed class Utilities
{
 private Utilities()
 {
 }
};
