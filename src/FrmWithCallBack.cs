/*
 * Provides the base window of a tool: toolbar, browser, result list, log and progress bar. The
 * tool's session is kept as a JSON file next to the program. LoadSession must run before
 * SaveSession or AddLog, because Session stays null until then. Stop clears IsProcessing and saves
 * with a log line. While it is enabled, the timer saves quietly once a minute. Driver is created
 * from the browser when the form loads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;

namespace Obsalin;

/// <summary>The window of a tool: its browser, result list, log, progress and session.</summary>
public class FrmWithCallBack : Sunny.UI.UIForm
{
    internal readonly Button BtnStart = new Button { Name = "BtnStart", Text = "Start" };
    internal readonly Button BtnStop = new Button { Name = "BtnStop", Text = "Stop" };
    internal readonly Button BtnSettings = new Button { Name = "BtnSettings", Text = "Settings" };
    internal readonly Label LblWaiting = new Label { Name = "LblWaiting", AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
    internal readonly ListBox LogList = new ListBox { Name = "LogList", Dock = DockStyle.Bottom, Height = 120 };
    /// <summary>
    /// Fires every 60000 ms, one minute, but only while enabled; Start enables it just for the
    /// length of a run.
    /// </summary>
    protected readonly System.Timers.Timer timerSaveSetting = new System.Timers.Timer(60000);

    public FrmWithCallBack()
    {
        Size = new System.Drawing.Size(900, 700);
        var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
        toolbar.Controls.AddRange(new Control[] { BtnStart, BtnStop, BtnSettings, LblWaiting });
        // Docking is laid out from the end of the collection. The toolbar, added last, takes the
        // top first, and the Browser, added first, fills what the docked edges leave.
        Controls.AddRange(new Control[] { Browser, Result, LogList, Progres, toolbar });
        BtnStop.Click += (s, e) =>
        {
            StopScrape();
            SaveSession(true);
        };
        // Elapsed then runs on this form's UI thread, so SaveSession can read the result list.
        timerSaveSetting.SynchronizingObject = this;
        timerSaveSetting.Elapsed += (s, e) => SaveSession(false);
        // Driver stays null until the form's Load has run.
        Load += async (s, e) => Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
    }

    public bool IsDevelopment { get; set; }
    public int ToolId { get; set; }
    public string ToolCode { get; set; }
    public string ToolName { get; set; }
    public string Account { get; set; } = Environment.UserName;
    public Form FrmMenu { get; set; }
    public AppSession Session { get; set; }
    public WebView2DevToolsContext Driver { get; set; }
    public BrowserPanel Browser { get; } = new BrowserPanel { Dock = DockStyle.Fill };
    public ProgressBar Progres { get; } = new ProgressBar { Dock = DockStyle.Bottom };
    public ResultList Result { get; } = new ResultList { Dock = DockStyle.Bottom, Height = 160 };

    /// <summary>The file that keeps the tool's session between runs of the program.</summary>
    public string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ToolCode + ".session.json");

    /// <summary>Takes the session that SaveSession last wrote, else a new one, with its results.</summary>
    protected void LoadSession()
    {
        // A missing file gives a fresh session with default settings; an existing file is read
        // back whole.
        Session = File.Exists(SessionFile)
            ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
            : new AppSession(ToolCode, ToolName, new AppSettings());
        // Result shares the session's list, so leads added to Result.Datas belong to the session
        // too.
        Result.Datas = Session.Results;
        // A null tab leaves the column widths as they are.
        foreach (var lead in Session.Results) Result.ShowData(lead, null);
    }

    public void SaveSession(bool showLog)
    {
        // Passes the result list and the logs to SetData before the whole session is serialized.
        Session.SetData(Result.Datas, Session.Logs);
        File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        if (showLog) AddLog("Session saved: " + SessionFile, "INFO", true);
    }

    public void AddLog(string message, string type, bool show)
    {
        // Stored in UTC; the list line shows local time.
        Session.Logs.Add(new Log { Time = DateTime.UtcNow, Type = type, Message = message });
        // Selecting the new row scrolls the list to the latest entry.
        if (show) LogList.SelectedIndex = LogList.Items.Add($"{DateTime.Now:HH:mm:ss} {type} {message}");
    }

    /// <summary>
    /// Only clears the flag; a run stops where it next checks IsProcessing, as Start does before
    /// the detail pass.
    /// </summary>
    public void StopScrape() => Session.IsProcessing = false;

    public void ShowWaiting(int seconds) => LblWaiting.Text = $"{seconds} {CT.Current.Seconds}";
}
