using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin;

public partial class FrmOhmyhomeComXSetting
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        Tab1 = new UITabControl { Name = nameof(Tab1), Dock = DockStyle.Fill };
        TabOptions = new TabPage { Name = nameof(TabOptions) };
        TabFilters = new TabPage { Name = nameof(TabFilters) };
        Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

        LblLogin = Add(TabOptions, new UILabel(), nameof(LblLogin), 10, 10, 300);
        LblUsername = Add(TabOptions, new UILabel(), nameof(LblUsername), 20, 40, 110);
        Username = Add(TabOptions, new UITextBox(), nameof(Username), 140, 40, 200);
        LblPassword = Add(TabOptions, new UILabel(), nameof(LblPassword), 20, 70, 110);
        Password = Add(TabOptions, new UITextBox { UseSystemPasswordChar = true }, nameof(Password), 140, 70, 200);
        LblOptions = Add(TabOptions, new UILabel(), nameof(LblOptions), 10, 110, 300);
        IsSaveOnlyHasPhone = Add(TabOptions, new UICheckBox(), nameof(IsSaveOnlyHasPhone), 20, 140, 350);
        LblInterval = Add(TabOptions, new UILabel(), nameof(LblInterval), 10, 180, 300);
        LblIntervalList = Add(TabOptions, new UILabel(), nameof(LblIntervalList), 20, 210, 110);
        IntervalListMin = Add(TabOptions, new UITextBox(), nameof(IntervalListMin), 140, 210, 50);
        uiLabel11 = Add(TabOptions, new UILabel { Text = "-" }, nameof(uiLabel11), 195, 210, 15);
        IntervalListMax = Add(TabOptions, new UITextBox(), nameof(IntervalListMax), 215, 210, 50);
        LblSecond1 = Add(TabOptions, new UILabel(), nameof(LblSecond1), 270, 210, 100);
        LblIntervalNextPage = Add(TabOptions, new UILabel(), nameof(LblIntervalNextPage), 20, 240, 110);
        IntervalNextPageMin = Add(TabOptions, new UITextBox(), nameof(IntervalNextPageMin), 140, 240, 50);
        uiLabel7 = Add(TabOptions, new UILabel { Text = "-" }, nameof(uiLabel7), 195, 240, 15);
        IntervalNextPageMax = Add(TabOptions, new UITextBox(), nameof(IntervalNextPageMax), 215, 240, 50);
        LblSecond2 = Add(TabOptions, new UILabel(), nameof(LblSecond2), 270, 240, 100);
        LblIntervalDetail = Add(TabOptions, new UILabel(), nameof(LblIntervalDetail), 20, 270, 110);
        IntervalDetailMin = Add(TabOptions, new UITextBox(), nameof(IntervalDetailMin), 140, 270, 50);
        uiLabel1 = Add(TabOptions, new UILabel { Text = "-" }, nameof(uiLabel1), 195, 270, 15);
        IntervalDetailMax = Add(TabOptions, new UITextBox(), nameof(IntervalDetailMax), 215, 270, 50);
        LblSecond3 = Add(TabOptions, new UILabel(), nameof(LblSecond3), 270, 270, 100);
        BtnReset = Add(TabOptions, new UISymbolButton(), nameof(BtnReset), 20, 310, 160);

        LblFilterPhoneInitial = Add(TabFilters, new UILabel { Text = "Filter phone initials" }, nameof(LblFilterPhoneInitial), 10, 10, 140);
        FilterPhoneInitial = Add(TabFilters, new UITextBox(), nameof(FilterPhoneInitial), 160, 10, 200);
        FilterPhoneInitialInfo = Add(TabFilters, new UILabel(), nameof(FilterPhoneInitialInfo), 160, 40, 300);
        LblPhoneFormat = Add(TabFilters, new UILabel { Text = "Phone format" }, nameof(LblPhoneFormat), 10, 70, 140);
        PhoneFormat = Add(TabFilters, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, nameof(PhoneFormat), 160, 70, 200);
        PhoneFormat.Items.AddRange(StringHelper.PhoneFormats);
        LblFilterUrls = Add(TabFilters, new UILabel(), nameof(LblFilterUrls), 10, 110, 300);
        FilterUrls = Add(TabFilters, new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, nameof(FilterUrls), 10, 140, 450);
        FilterUrls.Height = 150;

        Name = nameof(FrmOhmyhomeComXSetting);
        ClientSize = new System.Drawing.Size(500, 430);
        StartPosition = FormStartPosition.CenterParent;
        Controls.Add(Tab1);
        Tab1.BringToFront();
        Load += FrmOhmyhomeComXSetting_Load;
        PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
        FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
        BtnReset.Click += BtnReset_Click;
    }

    private static T Add<T>(Control parent, T control, string name, int x, int y, int width) where T : Control
    {
        control.Name = name;
        control.SetBounds(x, y, width, 24);
        parent.Controls.Add(control);
        return control;
    }
}
