/// <summary>
/// Declares an empty internal sealed class with no members or behavior.
/// </summary>
internal sealed class Placeholder {
}
