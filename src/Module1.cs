/// <summary>The project keeps some of its strings hidden; SERT hands back the text it is given, unchanged.</summary>
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
