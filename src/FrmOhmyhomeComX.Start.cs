/*
 * Builds the tool window for one site and runs it. The constructor sets the tool's code and id,
 * loads the saved session and wires the Start and Settings buttons. Start runs the list pass and
 * then the detail pass.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin;

public partial class FrmOhmyhomeComX
{
    public FrmOhmyhomeComX(Form menu)
    {
        Name = nameof(FrmOhmyhomeComX);
        Text = ToolName = ToolCode = "OhmyhomeComX";
        ToolId = 1;
        FrmMenu = menu;
        // ToolCode must be set before this call, since SessionFile is named after it.
        LoadSession();
        BtnStart.Click += async (s, e) => await Start();
        BtnSettings.Click += (s, e) =>
        {
            using (var settings = new FrmOhmyhomeComXSetting(Session)) settings.ShowDialog(this);
        };
    }

    /// <summary>Collects the listing on the page in the browser, then reads each listing's details.</summary>
    internal async Task Start()
    {
        Session.IsProcessing = true;
        timerSaveSetting.Enabled = true;
        await SearchListV3();
        // The list pass can clear IsProcessing, as when it finds no container, and then the detail
        // pass is skipped.
        if (Session.IsProcessing) await StartScrape();
        timerSaveSetting.Enabled = false;
    }
}
