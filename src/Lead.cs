namespace Obsalin;

/// <summary>A listing read from its detail page.</summary>
public class Lead
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Url { get; set; }
    public string ToolCode { get; set; }
    public string Keyword { get; set; }
    public string ExtId { get; set; }
    public string Category { get; set; }
    public string Photo { get; set; }
    public string Address { get; set; }
    public string Country { get; set; }
    public string Phone { get; set; }
    public string Phone2 { get; set; }

    /// <summary>2 once the lead is shown in the result list.</summary>
    public int Progres { get; set; }
}
