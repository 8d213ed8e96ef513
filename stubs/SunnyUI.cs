// Stand-in for the SunnyUI control library, whose package is not served: plain Windows Forms
// controls under SunnyUI's names, with only the members that this project calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI;

public class BaseConfig<T> where T : BaseConfig<T>, new()
{
    public static T Current { get; } = new T();
}

public class UIForm : Form
{
    /// <summary>Shows the message in a small window that does not block the caller.</summary>
    public void ShowSuccessDialog(string message, bool showMask)
    {
        var dialog = new Form { Text = Text, Size = new Size(360, 140), StartPosition = FormStartPosition.CenterParent };
        dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        dialog.Show(this);
    }
}

/// <summary>A dialog with OK and Cancel; OK closes it only when CheckData accepts what was entered.</summary>
public class UIEditForm : UIForm
{
    protected readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.None };
    protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

    public UIEditForm()
    {
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
        Controls.Add(buttons);
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        btnOK.Click += (s, e) =>
        {
            if (!CheckData()) return;
            DialogResult = DialogResult.OK;
            Close();
        };
    }

    protected virtual bool CheckData() => true;
}

public class UITabControl : TabControl { }
public class UITextBox : TextBox { }
public class UILabel : Label { }
public class UISymbolButton : Button { }
public class UICheckBox : CheckBox { }
public class UIComboBox : ComboBox { }
