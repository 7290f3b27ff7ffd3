/*
 * Drives FrmNhattaoComSetting the way a user would. Each test builds a fresh AppSession and opens
 * the form with Show, so its Load handler fills the controls from session.Cfg. The test then finds
 * controls by name, edits them or clicks buttons, and checks either the controls or session.Cfg.
 * Together the tests pin down loading, saving on OK, refusing bad input, resetting, and the two
 * settings that change without OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    public class FrmNhattaoComSettingTests
    {
        /// <summary>
        /// Names the six interval boxes in screen order, min then max for each row. IntervalTexts
        /// joins their texts with commas in this order, so the expected strings below read list,
        /// next page, detail.
        /// </summary>
        private static readonly string[] Intervals =
        {
            "IntervalListMin", "IntervalListMax", "IntervalNextPageMin",
            "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax"
        };

        // As Program joins them: a session of its own settings, the form shown so that Load runs.
        private static AppSession NewSession()
        {
            return new AppSession("Nhattaocom", "Nhattao.com", new AppSettings());
        }

        private static FrmNhattaoComSetting Open(AppSession session)
        {
            var form = new FrmNhattaoComSetting(session);
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, because the boxes sit inside tab pages. Single throws
            // when a name matches no control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string IntervalTexts(Form form)
        {
            return string.Join(",", Intervals.Select(name => Get<TextBox>(form, name).Text));
        }

        [Fact]
        public void OpensShowingTheSessionsSettings()
        {
            var session = NewSession();
            var cfg = session.Cfg;
            cfg.Username = "alice";
            // The stored password is RSA-encrypted text, and the form must show it decrypted.
            cfg.Password = "s3cret".EncryptRSA("");
            cfg.PhoneFormat = "+84912345678";
            cfg.FilterPhoneInitial = "09";
            cfg.IsSaveOnlyHasPhone = true;
            cfg.IntervalListMin = 2;
            cfg.IntervalDetailMax = 9;
            cfg.FilterUrls = "a.com";
            using (var form = Open(session))
            {
                Assert.Equal("alice", Get<TextBox>(form, "Username").Text);
                Assert.Equal("s3cret", Get<TextBox>(form, "Password").Text);
                Assert.Equal("+84912345678", Get<ComboBox>(form, "PhoneFormat").Text);
                Assert.Equal("09", Get<TextBox>(form, "FilterPhoneInitial").Text);
                Assert.True(Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                // Only IntervalListMin and IntervalDetailMax were set here. The other four boxes
                // show their initial values: list max 5, and next page 1 to 5.
                Assert.Equal("2,5,1,5,1,9", IntervalTexts(form));
                Assert.Equal("a.com", Get<TextBox>(form, "FilterUrls").Text);
                Assert.Equal(BaseConfig<CT>.Current.Options, form.Text);
                Assert.Equal(BaseConfig<CT>.Current.GetList, Get<Label>(form, "LblIntervalList").Text);
                // Opening the form registers it in App.TranslateForms.
                Assert.Contains(form, App.TranslateForms);
            }
        }

        [Fact]
        public void OkStoresTheEditedValues()
        {
            var session = NewSession();
            using (var form = Open(session))
            {
                Get<TextBox>(form, "Username").Text = "bob";
                Get<TextBox>(form, "Password").Text = "pw";
                // Blank interval boxes are not rejected on OK. They are saved as the fixed values
                // asserted below, which differ from the reset values 1,5,1,5,1,5.
                foreach (var name in Intervals) Get<TextBox>(form, name).Text = "";
                Get<TextBox>(form, "FilterUrls").Text = "a.com,b.com,";
                Get<Button>(form, "btnOK").PerformClick();
            }
            var cfg = session.Cfg;
            Assert.Equal("bob", cfg.Username);
            // The password is stored encrypted, not as the typed text, yet it decrypts back to
            // that text.
            Assert.NotEqual("pw", cfg.Password);
            Assert.Equal("pw", cfg.Password.DecryptRSA(""));
            Assert.Equal(new[] { 5, 15, 5, 15, 3, 8 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax,
                cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
            // The trailing comma is dropped from the URL list when it is saved.
            Assert.Equal("a.com,b.com", cfg.FilterUrls);
        }

        [Fact]
        public void OkSavesNothingAndShowsTheErrorAtANonNumericInterval()
        {
            var session = NewSession();
            // Console output is captured because App.Debug writes errors there. The finally block
            // restores the original writer even if the form throws.
            var log = new StringWriter();
            var console = Console.Out;
            var shown = false;
            Console.SetOut(log);
            try
            {
                using (var form = Open(session))
                using (var timer = new Timer { Interval = 100 })
                {
                    // Closes the error box that OK shows.
                    timer.Tick += (sender, e) =>
                    {
                        // The error box is the open form, other than the settings form, that has
                        // the same title. The WinForms timer keeps ticking while the modal box
                        // runs its message loop.
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Text == form.Text);
                        if (box == null) return;
                        shown = true;
                        box.Close();
                    };
                    timer.Start();
                    Get<TextBox>(form, "Username").Text = "bob";
                    Get<TextBox>(form, "IntervalListMin").Text = "2";
                    Get<TextBox>(form, "IntervalDetailMax").Text = "x";
                    Get<Button>(form, "btnOK").PerformClick();
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            // Valid edits made alongside the bad box, the user name and list minimum 2, are not
            // stored either: one non-numeric interval cancels the whole save.
            Assert.Equal("", session.Cfg.Username);
            Assert.Equal(1, session.Cfg.IntervalListMin);
            // App.Debug prints the session's first constructor argument in brackets before the
            // message.
            Assert.Contains("[Nhattaocom] Error 3:", log.ToString());
            Assert.True(shown);
        }

        [Fact]
        public void ResetShowsTheDefaultsAndLeavesTheSessionAlone()
        {
            var session = NewSession();
            session.Cfg.IntervalListMin = 7;
            using (var form = Open(session))
            {
                // Reset puts the default values into the boxes only. session.Cfg keeps 7 because
                // nothing is saved without OK.
                Get<Button>(form, "BtnReset").PerformClick();
                Assert.Equal("1,5,1,5,1,5", IntervalTexts(form));
            }
            Assert.Equal(7, session.Cfg.IntervalListMin);
        }

        [Fact]
        public void CheckboxAndPhoneFormatChangeTheSessionAtOnce()
        {
            var session = NewSession();
            using (var form = Open(session))
            {
                Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                // These two controls write to session.Cfg from their change handlers, before any
                // OK. Index 1 is the second item, +84912345678.
                Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
                Assert.True(session.Cfg.IsSaveOnlyHasPhone);
                Assert.Equal("+84912345678", session.Cfg.PhoneFormat);
            }
        }
    }
}
