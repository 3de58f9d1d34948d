// Stand-in for the program's string table: the code hides its own strings behind these calls.
// It decodes nothing and returns the number it is given, as text.
internal static class ResourceStrings
{
    public static string DecodeString(int id)
    {
        return id.ToString();
    }

    public static string Lookup(int id)
    {
        return id.ToString();
    }
}
