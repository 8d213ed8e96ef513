/*
 * A settings dialog that fills its controls from the session's configuration, writes the phone
 * format, the phone-initial filter and the save-only-with-phone option into that configuration as
 * each changes, and copies the login, the intervals and the blocked URLs back only when OK passes
 * CheckData. Load calls SetCfg before setting IsInitialized, so the phone-filter preview is built
 * once the controls hold their values and rebuilt on later edits. The constructor registers the
 * form for translation and applies the current language's texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmOhmyhomeComXSetting : Sunny.UI.UIEditForm
    {

        /// <summary>
        /// The caller's session; its Cfg object is edited in place rather than replaced.
        /// </summary>
        private AppSession Session;

        /// <summary>
        /// Stays false while Load runs SetCfg, so filling the format and filter controls does not
        /// rebuild the preview before every control is set.
        /// </summary>
        private bool IsInitialized = false;

        private IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public FrmOhmyhomeComXSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            // The tab pages take the form's back colour so they blend with the dialog.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            App.TranslateForms.Add(this);

            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before the IsInitialized check, so even while SetCfg fills the combo, including
            // on Reset, the session's phone format follows the selection at once.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (IsInitialized)
            {
                SetFilterPhoneInitial();
            }
        }

        private void FrmOhmyhomeComXSetting_Load(object sender, EventArgs e)
        {
            // Fills the controls first; the preview below then reads the loaded format and filter.
            SetCfg(Session.Cfg);
            IsInitialized = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are refilled from a fresh AppSettings; settings written by the
            // change handlers follow at once, while the rest reach the session only on OK.
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialized)
            {
                SetFilterPhoneInitial();
            }
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first, so an empty stored password does not leave an earlier value in the
            // box.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when no item matches, which leaves the combo with no
            // selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
            {
                // The key argument must stay identical to the one CheckData encrypts with, or a
                // saved password cannot be read back.
                Password.Text = cfg.Password.DecryptRSA(Module1.SERT("䶔䶔䶔䶔", 746493439));
            }

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            CT t = CT.Current;
            Text = t.Options;

            TabOptions.Text = t.Options;
            TabFilters.Text = t.Filters;

            LblLogin.Text = t.Login;
            LblUsername.Text = t.Username;
            LblPassword.Text = t.Password;
            LblOptions.Text = t.Options;
            IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;

            LblInterval.Text = t.Interval;
            LblIntervalList.Text = t.GetList;
            LblIntervalNextPage.Text = t.NextPage;
            LblIntervalDetail.Text = t.GetDetail;
            LblSecond1.Text = t.Seconds;
            LblSecond2.Text = t.Seconds;
            LblSecond3.Text = t.Seconds;
            LblFilterUrls.Text = t.FilterBlockedUrls;

            BtnReset.Text = t.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            // Starting text, kept when the format or filter is empty or when building the list
            // fails.
            string info = Module1.SERT("䵓襔", 1872607033);
            try
            {
                // The cleaned text is written back to the box and stored in the session, so the
                // saved filter never contains the stripped character.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("㓦", 44643521), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the selected format text between two markers.
                    var prefix = PhoneFormat.Text.GetBetween(Module1.SERT("莆", 1219068846), Module1.SERT("斠", 948397449));
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Each filter entry becomes prefix + entry + a fixed suffix, and the
                        // results are joined; for example, with prefix P and entries a and b the
                        // preview is "P a suffix", separator, "P b suffix".
                        var arrFilterPhoneInitial = FilterPhoneInitial.Text.Split(Module1.SERT("뙬", 1666233943), StringSplitOptions.None);
                        var listFilterPhoneInitial = new List<string>();
                        foreach (var item in arrFilterPhoneInitial)
                        {
                            listFilterPhoneInitial.Add(prefix + item + Module1.SERT("堛堛", 64903267));
                        }

                        info = string.Join(Module1.SERT("됖됚", 233747514), listFilterPhoneInitial);
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure is only logged; the preview falls back to the starting text.
                App.Debug(Module1.SERT("击趏", 443062865) + ex.Message, Module1.SERT("击趏", 1964849583));
            }

            // The translated phone-initial caption is appended in every case, including after an
            // error.
            info = info + Module1.SERT("趼趲", 1567264146) + CT.Current.PhoneInitial;

            FilterPhoneInitialInfo.Text = info;
        }

        /// <summary>
        /// On OK: writes the login, the intervals and the blocked URLs back to the session's settings,
        /// the password encrypted; an interval that is not a whole number keeps the dialog open.
        /// </summary>
        protected override bool CheckData()
        {
            // The box order fixes the indices used below: 0 and 1 are list, 2 and 3 next page, 4
            // and 5 detail.
            var boxes = new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax };
            var values = new int[boxes.Length];
            for (var i = 0; i < boxes.Length; i++)
            {
                // NumberStyles.None rejects signs, spaces and separators, so "-5", " 5" and
                // "1,000" fail, as does any value beyond int.MaxValue; the first bad box gets
                // focus and the dialog stays open with nothing written.
                if (!int.TryParse(boxes[i].Text, System.Globalization.NumberStyles.None, null, out values[i]))
                {
                    boxes[i].Focus();
                    return false;
                }
            }

            var cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // An empty box stores an empty string instead of encrypting it, which SetCfg reads as
            // no password.
            cfg.Password = string.IsNullOrEmpty(Password.Text) ? "" : Password.Text.EncryptRSA(Module1.SERT("䶔䶔䶔䶔", 746493439));
            cfg.IntervalListMin = values[0];
            cfg.IntervalListMax = values[1];
            cfg.IntervalNextPageMin = values[2];
            cfg.IntervalNextPageMax = values[3];
            cfg.IntervalDetailMin = values[4];
            cfg.IntervalDetailMax = values[5];
            // The phone settings are not copied here because their change handlers already wrote
            // them.
            cfg.FilterUrls = FilterUrls.Text;
            return true;
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
