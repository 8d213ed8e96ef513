using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin;

public static class App
{
    private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();

    public static List<Form> TranslateForms { get; } = new List<Form>();

    /// <summary>Stores a selector under a tool's code and a name.</summary>
    public static void IsiListKode(int kode, int type, string name, string value) => Codes[kode + "/" + name] = value;

    /// <summary>The selector stored under the tool's code and the name, or an empty string.</summary>
    public static string ProsesCode(int kode, string name) => Codes.TryGetValue(kode + "/" + name, out var value) ? value : "";

    public static void Debug(string message, string type) => System.Diagnostics.Debug.WriteLine(type + ": " + message);
}
