// Stand-in for WebView2.DevTools.Dom, whose package is not served: the DOM of the page that the
// WebView2 stand-in loaded, read with HtmlAgilityPack. It runs no page scripts: a function that
// returns nothing does nothing, a function with a result may only read one property, x => x.name,
// and a click only follows a link.
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom;

public static class CoreWebView2Extensions
{
    public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core) =>
        Task.FromResult(new WebView2DevToolsContext(core));
}

public class WebView2DevToolsContext
{
    private readonly CoreWebView2 core;
    private string parsedHtml;
    private HtmlDocument document;

    internal WebView2DevToolsContext(CoreWebView2 core) => this.core = core;

    internal string Url => core.Source;

    internal void Navigate(string url) => core.Navigate(url);

    public Task<HtmlElement[]> XPathAsync(string xpath)
    {
        if (!ReferenceEquals(parsedHtml, core.Html))
        {
            document = new HtmlDocument();
            document.LoadHtml(parsedHtml = core.Html);
        }
        return Task.FromResult(HtmlElement.Select(this, document.DocumentNode, xpath));
    }
}

public class HtmlElement
{
    private static readonly Regex PropertyReader = new Regex(@"^\s*\(?\s*(\w+)\s*\)?\s*=>\s*\1\.(\w+)\s*;?\s*$");

    protected readonly WebView2DevToolsContext Context;
    protected readonly HtmlNode Node;

    internal HtmlElement(WebView2DevToolsContext context, HtmlNode node)
    {
        Context = context;
        Node = node;
    }

    internal static HtmlElement[] Select(WebView2DevToolsContext context, HtmlNode node, string xpath) =>
        (node.SelectNodes(xpath) ?? Enumerable.Empty<HtmlNode>())
        .Select(n => n.Name == "a" ? new HtmlAnchorElement(context, n) : new HtmlElement(context, n)).ToArray();

    public Task<HtmlElement[]> XPathAsync(string xpath) => Task.FromResult(Select(Context, Node, xpath));

    public Task EvaluateFunctionAsync(string script, params object[] args) => Task.CompletedTask;

    /// <summary>A click follows a link's href; on other elements, whose handlers are scripts, it does nothing.</summary>
    public async Task ClickAsync()
    {
        var href = this is HtmlAnchorElement link ? await link.GetHrefAsync() : null;
        if (href != null) Context.Navigate(href);
    }

    public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
    {
        var match = PropertyReader.Match(script);
        if (!match.Success) throw new InvalidOperationException("Evaluation failed: " + script);
        var name = match.Groups[2].Value;
        var value = name == "innerText" || name == "textContent"
            ? WebUtility.HtmlDecode(Node.InnerText).Trim()
            : Node.GetAttributeValue(name, null);
        if (value != null && (name == "href" || name == "src"))
            value = new Uri(new Uri(Context.Url), value).ToString();
        return Task.FromResult((T)Convert.ChangeType(value, typeof(T)));
    }
}

public class HtmlAnchorElement : HtmlElement
{
    internal HtmlAnchorElement(WebView2DevToolsContext context, HtmlNode node) : base(context, node) { }

    public Task<string> GetHrefAsync() => EvaluateFunctionAsync<string>("a => a.href");
}
