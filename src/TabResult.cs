namespace Obsalin;

/// <summary>The widths of the result list's columns.</summary>
public class TabResult
{
    public int Name { get; set; }
    public int Phone { get; set; }
    public int Address { get; set; }
    public int Search { get; set; }
}
