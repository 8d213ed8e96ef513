namespace Obsalin;

/// <summary>A listing found on a list page, whose detail page is still to be read.</summary>
public class LeadTarget
{
    public LeadTarget(string id, string name, string url, string toolCode, string keyword)
    {
        Id = id;
        Name = name;
        Url = url;
        ToolCode = toolCode;
        Keyword = keyword;
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public string Url { get; set; }
    public string ToolCode { get; set; }
    public string Keyword { get; set; }
}
