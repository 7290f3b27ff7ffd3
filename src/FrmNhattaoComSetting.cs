/*
 * Settings dialog that edits the shared Session.Cfg. On Load, SetCfg copies the stored settings
 * into the controls, and only then is SdhInit set, so the change handlers stop rebuilding the
 * phone-prefix preview while the controls are being filled. The phone format and "save only with
 * phone" controls write to Session.Cfg as soon as they change. The OK handler fills empty
 * intervals with defaults, checks that every interval is numeric and then writes the remaining
 * fields. Reset refills the controls from a fresh AppSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin;

public partial class FrmNhattaoComSetting : UIEditForm
{
    private AppSession Session;
    /// <summary>
    /// Stays false until Load has run SetCfg. The control assignments in SetCfg raise the change
    /// handlers, and this flag keeps them from calling SetFilterPhoneInitial during that fill.
    /// </summary>
    private bool SdhInit = false;
    private System.ComponentModel.IContainer components = null;
    private UITabControl Tab1;
    private TabPage TabOptions;
    private TabPage TabFilters;
    private UITextBox FilterUrls;
    private UILabel LblFilterUrls;
    private UILabel LblSecond1;
    private UITextBox IntervalListMin;
    private UILabel LblIntervalList;
    private UILabel uiLabel11;
    private UITextBox IntervalListMax;
    private UILabel uiLabel7;
    private UITextBox IntervalNextPageMax;
    private UILabel LblSecond2;
    private UITextBox IntervalNextPageMin;
    private UILabel LblIntervalNextPage;
    private UILabel uiLabel1;
    private UITextBox IntervalDetailMax;
    private UILabel LblSecond3;
    private UITextBox IntervalDetailMin;
    private UILabel LblIntervalDetail;
    private UISymbolButton BtnReset;
    private UITextBox Password;
    private UILabel LblPassword;
    private UITextBox Username;
    private UILabel LblUsername;
    private UILabel LblLogin;
    private UILabel LblInterval;
    private UILabel LblOptions;
    private UICheckBox IsSaveOnlyHasPhone;
    private UILabel FilterPhoneInitialInfo;
    private UITextBox FilterPhoneInitial;
    private UILabel LblPhoneFormat;
    private UILabel LblFilterPhoneInitial;
    private UIComboBox PhoneFormat;

    public FrmNhattaoComSetting(AppSession session)
    {
        InitializeComponent();
        Session = session;
        TabOptions.BackColor = BackColor;
        TabFilters.BackColor = BackColor;
        // The form is added to App.TranslateForms before its labels are set once from the current
        // language strings.
        App.TranslateForms.Add(this);
        TranslateForm();
    }

    private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The value is stored right away rather than on OK. SetCfg assigning SelectedIndex also
        // lands here.
        Session.Cfg.PhoneFormat = PhoneFormat.Text;
        if (SdhInit) SetFilterPhoneInitial();
    }

    private void FrmNhattaoComSetting_Load(object sender, EventArgs e)
    {
        // SetCfg must run before SdhInit is set. The preview is then built once, explicitly, from
        // the loaded values.
        SetCfg(Session.Cfg);
        SdhInit = true;
        SetFilterPhoneInitial();
    }

    private void BtnReset_Click(object sender, EventArgs e)
    {
        // Only the controls are refilled here. The interval, URL, username and password fields
        // reach Session.Cfg on OK. The phone format and checkbox handlers still write immediately
        // when SetCfg changes those controls.
        SetCfg(new AppSettings());
    }

    private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
    {
        Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // Counts completed stages for the debug message. A non-numeric interval fails in the
        // conversion loop and logs "Error 3".
        var step = 0;
        try
        {
            step++; // 1
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            // These two fields are written in stage 1, so they stay stored even if a later stage
            // throws.
            Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
            step++; // 2

            // Blank boxes get defaults that are also written back into the controls: list 5–15,
            // next page 5–15, detail 3–8.
            if (IntervalListMin.Text == "") IntervalListMin.Text = "5";
            if (IntervalListMax.Text == "") IntervalListMax.Text = "15";
            if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "5";
            if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "15";
            if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "3";
            if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "8";

            // Removes a single trailing comma, so "a,b," becomes "a,b" and "a,b,," becomes "a,b,".
            if (StringHelper.Right(FilterUrls.Text, 1) == ",")
                FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
            step++; // 3
            foreach (var box in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax })
                Convert.ToInt32(box.Text); // a non-numeric interval fails here, before any setting is stored
            Session.Cfg.Username = Username.Text;
            // Stored through EncryptRSA. SetCfg reverses it with DecryptRSA when the form is
            // filled.
            Session.Cfg.Password = Password.Text.EncryptRSA("");
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
            Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
            Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
            Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
            Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
            Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
            Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
            Session.Cfg.FilterUrls = FilterUrls.Text;
            // Reached only when every earlier assignment succeeded.
            Session.LastUpdate = DateTime.UtcNow;
        }
        catch (Exception ex)
        {
            App.Debug($"Error {step}: {ex.Message}", "Nhattaocom");
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    
    private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
    {
       if (SdhInit) SetFilterPhoneInitial();
    }

    public void SetCfg(AppSettings cfg)
    {
        Username.Text = cfg.Username;
        // Cleared first so that an empty stored password leaves the box blank instead of showing
        // the previous text.
        Password.Text = "";
        FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
        // FindStringExact returns -1 for an unknown format, which leaves no item selected.
        PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
        if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");
        IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
        // Appending "" turns each integer into its text.
        IntervalListMin.Text = cfg.IntervalListMin + "";
        IntervalListMax.Text = cfg.IntervalListMax + "";
        IntervalNextPageMin.Text = cfg.IntervalNextPageMin + "";
        IntervalNextPageMax.Text = cfg.IntervalNextPageMax + "";
        IntervalDetailMin.Text = cfg.IntervalDetailMin + "";
        IntervalDetailMax.Text = cfg.IntervalDetailMax + "";
        FilterUrls.Text = cfg.FilterUrls;
    }

    public void TranslateForm()
    {
        // One translation object supplies every label. Options serves as the window title, the tab
        // caption and the section label.
        var t = BaseConfig<CT>.Current;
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
        // Stays empty when the format or prefix text is empty or a step throws. In that case the
        // info label shows only ", " followed by the PhoneInitial text.
        var n = "";
        try
        {
            FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("", "");
            // The prefix filter is stored immediately, as with PhoneFormat.
            Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
            if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
            {
                // s comes from the format text through StringHelper.GetBetween and is put in front
                // of every prefix entry.
                var s = StringHelper.GetBetween(PhoneFormat.Text, ";quot;", Module1.SERT("퍘", 1984811889));

                if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var prefixes = FilterPhoneInitial.Text.Split(new[] { "" }, StringSplitOptions.None);
                    var items = new List<string>();
                    // Each entry becomes s, then the entry, then a fixed trailing character, and
                    // the pieces are joined with nothing between them.
                    foreach (var b in prefixes) items.Add(s + b + "õ");
                    n = string.Join("", items);
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are only logged, so the info label below is still updated.
            App.Debug($"Error: {ex.Message}", "Nhattaocom");
        }

        FilterPhoneInitialInfo.Text = $"{n}, {BaseConfig<CT>.Current.PhoneInitial}";
    }

    private void Username_TextChanged(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // Releases the designer-created components before the base form disposes.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
}
