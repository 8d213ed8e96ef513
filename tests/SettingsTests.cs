/*
 * Tests the settings dialog through a tool window. Each test presses Settings on the UI thread and
 * waits for the dialog. It edits fields found by name, presses OK, Cancel or Reset, and checks
 * what reached the session's Cfg.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class SettingsTests
{
    /// <summary>Presses the tool window's Settings button and hands back the dialog that it opens.</summary>
    private static async Task<Form> OpenSettings(FrmOhmyhomeComX tool)
    {
        // Posted with BeginInvoke because ShowDialog blocks. The click runs once this method
        // yields, and the loop polls OpenForms until the dialog shows.
        tool.BeginInvoke(new Action(() => tool.BtnSettings.PerformClick()));
        while (!Application.OpenForms.OfType<FrmOhmyhomeComXSetting>().Any()) await Task.Delay(50);
        // Leaves time for the dialog's Load handler to fill the fields before they are read.
        await Task.Delay(100);
        return Application.OpenForms.OfType<FrmOhmyhomeComXSetting>().Single();
    }

    /// <summary>
    /// Searches nested controls, since the fields sit in tab pages; Single fails on a missing or
    /// repeated name.
    /// </summary>
    private static Control Field(Form dialog, string name) => dialog.Controls.Find(name, true).Single();

    private static void Press(Form dialog, string button) => ((Button)Field(dialog, button)).PerformClick();

    [Fact]
    public void OkWritesTheFieldsBackAndThePasswordShowsAgain() => ToolWindowTests.OnUi(async menu =>
    {
        var tool = ToolWindowTests.NewTool(menu);
        var cfg = tool.Session.Cfg;
        cfg.IntervalNextPageMax = 9;
        var dialog = await OpenSettings(tool);
        Assert.Equal("9", Field(dialog, "IntervalNextPageMax").Text);

        Field(dialog, "Username").Text = "agent";
        Field(dialog, "Password").Text = "secret";
        Field(dialog, "IntervalDetailMin").Text = "2";
        Field(dialog, "IntervalDetailMax").Text = "3";
        Press(dialog, "btnOK");
        Assert.False(dialog.Visible);
        Assert.Equal(("agent", 2, 3, 9), (cfg.Username, cfg.IntervalDetailMin, cfg.IntervalDetailMax, cfg.IntervalNextPageMax));
        // The stored password differs from the typed text, yet reopening the dialog shows it as
        // typed.
        Assert.NotEqual("secret", cfg.Password);

        dialog = await OpenSettings(tool);
        Assert.Equal("secret", Field(dialog, "Password").Text);
        Press(dialog, "btnCancel");
    });

    [Fact]
    public void ResetRestoresDefaultsAndAnIntervalThatIsNoWholeNumberKeepsTheDialogOpen() => ToolWindowTests.OnUi(async menu =>
    {
        var tool = ToolWindowTests.NewTool(menu);
        tool.Session.Cfg.IntervalListMax = 8;
        var dialog = await OpenSettings(tool);

        Press(dialog, "BtnReset");
        // Reset puts the default back, 5 where the session had 8.
        Assert.Equal("5", Field(dialog, "IntervalListMax").Text);

        Field(dialog, "Username").Text = "agent";
        Field(dialog, "IntervalDetailMin").Text = "1.5";
        Press(dialog, "btnOK");
        // 1.5 is no whole number, so OK keeps the dialog open and writes nothing back. Username
        // stays empty and IntervalListMax keeps 8, since Reset changed only the fields.
        Assert.True(dialog.Visible);
        Assert.Equal(("", 8), (tool.Session.Cfg.Username, tool.Session.Cfg.IntervalListMax));
        Press(dialog, "btnCancel");
    });
}
