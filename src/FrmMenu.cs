/*
 * The main window. Each click on its button opens a new tool window that is passed this menu. The
 * bottom label shows the account and count that a tool reports through UpdateCounter.
 */
using System.Windows.Forms;

namespace Obsalin;

/// <summary>The main window: opens the tool window and shows its count of results.</summary>
public class FrmMenu : Form
{
    internal readonly Label LblCounter = new Label { Name = "LblCounter", Dock = DockStyle.Bottom };

    public FrmMenu()
    {
        Text = "Menu";
        var open = new Button { Text = "OhmyhomeComX", Dock = DockStyle.Top };
        open.Click += (s, e) => OpenTool();
        Controls.AddRange(new Control[] { LblCounter, open });
    }

    internal FrmOhmyhomeComX OpenTool()
    {
        // The tool keeps this menu as its FrmMenu, which is the path its counter takes back to
        // LblCounter.
        var tool = new FrmOhmyhomeComX(this);
        tool.Show();
        return tool;
    }

    public void UpdateCounter(string account, string count) => LblCounter.Text = account + ": " + count;
}
