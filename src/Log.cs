/*
 * One session log entry; AddLog stamps Time in UTC.
 */
namespace Obsalin;

public class Log
{
    public System.DateTime Time { get; set; }
    public string Type { get; set; }
    public string Message { get; set; }
}
