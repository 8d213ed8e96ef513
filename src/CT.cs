/*
 * Holds the English texts that the windows show, each a settable property with its default.
 * BaseConfig creates one shared instance on first use, and the code reads it through CT.Current.
 */
namespace Obsalin;

/// <summary>The texts of the user interface.</summary>
public class CT : Sunny.UI.BaseConfig<CT>
{
    public string Options { get; set; } = "Options";
    public string Filters { get; set; } = "Filters";
    public string Login { get; set; } = "Login";
    public string Username { get; set; } = "Username";
    public string Password { get; set; } = "Password";
    public string IsSaveOnlyHasPhone { get; set; } = "Save only listings that have a phone";
    public string Interval { get; set; } = "Interval";
    public string GetList { get; set; } = "Get list";
    public string NextPage { get; set; } = "Next page";
    public string GetDetail { get; set; } = "Get detail";
    public string Seconds { get; set; } = "seconds";
    public string FilterBlockedUrls { get; set; } = "Blocked URLs";
    public string ResetDefault { get; set; } = "Reset to default";
    public string PhoneInitial { get; set; } = "phone initials to keep";
    /// <summary>
    /// The tests expect this as the first log message when a list page yields no listing to keep.
    /// </summary>
    public string LimitResults { get; set; } = "No more results";
    public string DuplicateData { get; set; } = "Duplicate data";
    public string Completed { get; set; } = "{tool} has completed";
}
