using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin;

/// <summary>The embedded browser with its address box: Enter loads the address that is typed.</summary>
public class BrowserPanel : Panel
{
    public BrowserPanel()
    {
        Controls.Add(WebView);
        Controls.Add(Address);
        Address.KeyDown += (s, e) =>
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            WebView.CoreWebView2.Navigate(Address.Text);
        };
        WebView.CoreWebView2.NavigationCompleted += (s, e) => Address.Text = WebView.CoreWebView2.Source;
    }

    public TextBox Address { get; } = new TextBox { Name = "Address", Dock = DockStyle.Top };

    public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

    /// <summary>Navigates and waits until the page is loaded or the timeout has passed.</summary>
    public async Task NavigateAndWaitAsync(string url, int timeout)
    {
        var loaded = new TaskCompletionSource<bool>();
        EventHandler done = (s, e) => loaded.TrySetResult(true);
        WebView.CoreWebView2.NavigationCompleted += done;
        WebView.CoreWebView2.Navigate(url);
        await Task.WhenAny(loaded.Task, Task.Delay(timeout));
        WebView.CoreWebView2.NavigationCompleted -= done;
    }
}
