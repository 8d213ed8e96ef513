using System.Linq;

namespace Obsalin;

public static class StringHelper
{
    /// <summary>The formats that FormatPhone understands: X stands for the number without its country code.</summary>
    public static readonly string[] PhoneFormats = { "X", "65X", "+65X", "+65 X", "(+65) X" };

    /// <summary>
    /// The phone laid out in the format; empty where filter initials (comma-separated) are set and the
    /// number, without its country code, starts with none of them. An empty format keeps the phone as it is.
    /// </summary>
    public static string FormatPhone(string phone, string format, string filterInitial)
    {
        var local = new string(phone.Where(char.IsDigit).ToArray());
        var code = new string((format ?? "").TakeWhile(c => c != 'X').Where(char.IsDigit).ToArray());
        if (code.Length > 0 && local.StartsWith(code)) local = local.Substring(code.Length);
        local = local.TrimStart('0');

        var initials = (filterInitial ?? "").Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        if (initials.Count > 0 && !initials.Any(local.StartsWith)) return "";
        return format.IsNullOrEmpty() ? phone : format.Replace("X", local);
    }
}
