// Stands in for the program's hidden-string helper: it decodes nothing and hands back the text it is given.
internal static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
