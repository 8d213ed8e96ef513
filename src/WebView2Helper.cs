using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin;

public static class WebView2Helper
{
    /// <summary>The first match once it is there; null on the timeout or on an expression that can't be read.</summary>
    public static async Task<HtmlElement> WaitElementSafe(WebView2DevToolsContext context, string xpath, bool silent, int timeoutInMilliSeconds)
    {
        var clock = Stopwatch.StartNew();
        while (true)
        {
            try
            {
                var found = (await context.XPathAsync(xpath)).FirstOrDefault();
                if (found != null || clock.ElapsedMilliseconds >= timeoutInMilliSeconds) return found;
            }
            catch (Exception e)
            {
                if (!silent) App.Debug(e.Message, "ERROR");
                return null;
            }
            await Task.Delay(200);
        }
    }

    /// <summary>The first match now, or null.</summary>
    public static Task<HtmlElement> FindElementSafe(WebView2DevToolsContext context, string xpath, bool silent) =>
        WaitElementSafe(context, xpath, silent, 0);
}
