/*
 * Runs tool-window scenarios on one shared STA UI thread. OnUi opens a fresh main window for each
 * test and rethrows the test's failure on the calling thread. NewTool deletes the session file so
 * every tool starts empty. Pages are loaded from the pages folder by file URL. Parallel runs are
 * off because the tests share the UI thread, App's static selector store and the session file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolWindowTests
{
    /// <summary>Mono's Windows Forms runs one UI thread well, so every test runs on this one.</summary>
    private static readonly Lazy<Control> UiThread = new Lazy<Control>(() =>
    {
        // Hands the creating thread a control whose handle exists, so BeginInvoke can post work
        // onto this thread.
        var ready = new TaskCompletionSource<Control>();
        var thread = new Thread(() =>
        {
            var control = new Control();
            control.CreateControl();
            ready.SetResult(control);
            // With no form, Application.Run keeps the loop going for the whole test run; being a
            // background thread, it does not hold the process open.
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Blocks the first caller until the thread is ready.
        return ready.Task.Result;
    });

    /// <summary>Opens the program's main window on the UI thread and runs the test in it.</summary>
    internal static void OnUi(Func<FrmMenu, Task> test)
    {
        var done = new TaskCompletionSource<bool>();
        // The async lambda yields at each await, so done is completed only after the test has
        // finished.
        UiThread.Value.BeginInvoke(new Action(async () =>
        {
            var menu = new FrmMenu();
            menu.Show();
            try { await test(menu); done.SetResult(true); }
            catch (Exception x) { done.SetException(x); }
            // Disposes every window, dialogs included, so the next test starts with none open.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }));
        // GetResult rethrows the test's own exception, not an AggregateException.
        done.Task.GetAwaiter().GetResult();
    }

    internal static FrmOhmyhomeComX NewTool(FrmMenu menu)
    {
        // Deletes the saved session so the tool loads a fresh one.
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OhmyhomeComX.session.json"));
        return menu.OpenTool();
    }

    /// <summary>
    /// An absolute file URL to a page in the program folder.
    /// </summary>
    private static string Page(string name) => new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", name)).AbsoluteUri;

    [Fact]
    public void StartOnListingPageStopsWhenItsContainerIsNotFound() => OnUi(async menu =>
    {
        var tool = NewTool(menu);
        await tool.Browser.NavigateAndWaitAsync(Page("list.html"), 5000);
        await tool.Start();

        // The list page gives no container, so the run ends stopped, with no targets and a single
        // log entry.
        Assert.False(tool.Session.IsProcessing);
        Assert.Empty(tool.Session.Targets);
        Assert.Equal(Module1.SERT("ผะัห\u0E3Eึัฺอ\u0E7Fณึฬห\u0E7Fฑะห\u0E7Fนะสั\u0E3B", 1855655519), tool.Session.Logs.Single().Message);
    });

    [Fact]
    public void StartSkipsListingsWithoutANameAndStopsWhenThereAreNoListings() => OnUi(async menu =>
    {
        var tool = NewTool(menu);
        var limitResults = CT.Current.LimitResults;
        await tool.Browser.NavigateAndWaitAsync(Page("list.html"), 5000);
        try
        {
            // SearchListV3 reads its container, item and name selectors under this one name.
            App.IsiListKode(tool.ToolId, 201, Module1.SERT("", 1250649836), ".//ul | .//a");
            // With this one selector stored for the tool, the test expects no target kept and
            // LimitResults logged first.
            await tool.Start();
            Assert.Empty(tool.Session.Targets);
            Assert.Equal(limitResults, tool.Session.Logs.First().Message);

            tool.Session.Logs.Clear();
            // Second pass: the selector now matches only the list; the run must end stopped
            // without logging LimitResults.
            App.IsiListKode(tool.ToolId, 201, Module1.SERT("", 1250649836), "html/body/ul");
            await tool.Start();
            Assert.False(tool.Session.IsProcessing);
            Assert.DoesNotContain(tool.Session.Logs, log => log.Message == limitResults);
        }
        finally { App.IsiListKode(tool.ToolId, 201, Module1.SERT("", 1250649836), ""); }
    });

    [Fact]
    public void StartScrapeReadsDetailsSkipsDuplicatesAndSavesTheSession() => OnUi(async menu =>
    {
        var tool = NewTool(menu);
        // Both bounds at 0 keep the test from waiting between detail pages.
        tool.Session.Cfg.IntervalDetailMin = tool.Session.Cfg.IntervalDetailMax = 0;
        // The test expects one lead from these two targets, the second skipped as a duplicate.
        tool.Session.Targets.Add(new LeadTarget("1", "", Page("detail1.html"), tool.ToolCode, "flat"));
        tool.Session.Targets.Add(new LeadTarget("2", "", Page("detail2.html"), tool.ToolCode, "flat"));
        // StartScrape is called directly, so the flag that Start would set is set here.
        tool.Session.IsProcessing = true;
        await tool.StartScrape();

        var lead = Assert.Single(tool.Result.Datas);
        Assert.Equal(("Tanjong Flat", "1 Tanjong Road"), (lead.Name, lead.Address));
        Assert.Single(tool.Result.Items);
        Assert.Empty(tool.Session.Targets);
        Assert.Equal(DateTimeKind.Utc, tool.Session.LastUpdate.Kind);
        Assert.Equal(Environment.UserName + ": 1", menu.LblCounter.Text);

        // The reopened tool reads the session file that the scrape saved.
        var reopened = menu.OpenTool();
        Assert.Equal("1 Tanjong Road", Assert.Single(reopened.Result.Datas).Address);
    });

    [Fact]
    public void FormatPhoneLaysOutTheNumberAndKeepsOnlyFilteredInitials()
    {
        // Digits 6591234567 lose the format's code 65, leaving 91234567; with no initials given,
        // it goes into "+65 X".
        Assert.Equal("+65 91234567", StringHelper.FormatPhone("+65 9123-4567", "+65 X", ""));
        // 91234567 has no leading 65 and starts with 9, one of the initials, so it gives
        // 6591234567.
        Assert.Equal("6591234567", StringHelper.FormatPhone("9123 4567", "65X", "8, 9"));
        // 6561234567 loses 65, leaving 61234567, which starts with neither 8 nor 9, so it gives
        // "".
        Assert.Equal("", StringHelper.FormatPhone("+65 6123 4567", "+65X", "8,9"));
        // An empty format returns the phone exactly as given.
        Assert.Equal("+65 6123 4567", StringHelper.FormatPhone("+65 6123 4567", "", ""));
    }
}
