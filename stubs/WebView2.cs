// Stand-in for the WebView2 control (Microsoft.Web.WebView2), which needs Edge's WebView2 runtime:
// it renders nothing and runs no scripts. Navigate loads the page at a file: or http: URL as text
// and then signals that navigation completed; WebView2.DevTools.Dom's stand-in reads that text.
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public string Source { get; private set; } = "about:blank";

        internal string Html { get; private set; } = "";

        public event EventHandler NavigationCompleted;

        public async void Navigate(string uri)
        {
            string html;
            try
            {
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                    html = await Task.Run(() => client.DownloadString(new Uri(uri)));
            }
            catch (Exception)
            {
                html = "";
            }
            Source = uri;
            Html = html;
            NavigationCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public Core.CoreWebView2 CoreWebView2 { get; } = new Core.CoreWebView2();
    }
}
