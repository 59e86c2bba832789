/*
 * Drives the setting dialog through its named controls against an AppSession with seeded
 * AppSettings. Each test opens the form, edits controls or clicks buttons, then checks control
 * text or the session's settings. Together they cover loading, saving on OK with parsing and
 * clean-up, reset, the phone-prefix preview, the checkbox's immediate binding and the password
 * round trip.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// Show, unlike ShowDialog, returns at once so the test keeps control; it raises Load, and
    /// callers dispose the form through using.
    /// </summary>
    static FrmIndonetworkCoIdSetting Open(AppSession session)
    {
        var form = new FrmIndonetworkCoIdSetting(session);
        form.Show();
        return form;
    }

    /// <summary>
    /// Searches all nested controls and casts the first match; no match or a wrong type throws.
    /// </summary>
    static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Seeds a text, combo, checkbox and number field, checks each reaches its control, and checks
    /// captions come from the shared CT instance.
    /// </summary>
    [Fact]
    public void OpensWithTheSessionSettingsAndCaptions()
    {
        var cfg = new AppSettings { Username = "budi", PhoneFormat = "62 ([62)", FilterPhoneInitial = "81", IsSaveOnlyHasPhone = true, IntervalDetailMax = 30, FilterUrls = "a.com" };
        using (var form = Open(new AppSession("c", "n", cfg)))
        {
            Assert.Contains(form, App.TranslateForms);
            Assert.Equal("budi", Get<TextBox>(form, "Username").Text);
            Assert.Equal("62 ([62)", Get<ComboBox>(form, "PhoneFormat").Text);
            Assert.Equal("81", Get<TextBox>(form, "FilterPhoneInitial").Text);
            Assert.True(Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
            Assert.Equal("30", Get<TextBox>(form, "IntervalDetailMax").Text);
            Assert.Equal("a.com", Get<TextBox>(form, "FilterUrls").Text);
            var ct = BaseConfig<CT>.Current;
            Assert.Equal(ct.Filters, Get<TabPage>(form, "TabFilters").Text);
            Assert.Equal(ct.GetDetail, Get<Label>(form, "LblIntervalDetail").Text);
            Assert.Equal(ct.ResetDefault, Get<Button>(form, "BtnReset").Text);
        }
    }

    /// <summary>
    /// After the first click, a blank IntervalListMin is expected as 50 with IntervalListMax 5, the
    /// chosen format gains plus signs, and the trailing comma leaves the URL list.
    /// </summary>
    [Fact]
    public void OkSavesTheFieldsAndReportsANonNumber()
    {
        var session = new AppSession("c", "n", new AppSettings());
        var stamp = session.LastUpdate;
        using (var form = Open(session))
        {
            Get<TextBox>(form, "Username").Text = "budi";
            Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 0;
            Get<TextBox>(form, "FilterPhoneInitial").Text = "81";
            Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
            Get<TextBox>(form, "IntervalListMin").Text = "";
            Get<TextBox>(form, "IntervalDetailMax").Text = "20";
            Get<TextBox>(form, "FilterUrls").Text = "a.com,b.com,";
            Get<Button>(form, "btnOK").PerformClick();
            var cfg = session.Cfg;
            Assert.Equal(new object[] { "budi", "+62 ([+62)", "81", true, 50, 5, 20, "a.com,b.com" },
                new object[] { cfg.Username, cfg.PhoneFormat, cfg.FilterPhoneInitial, cfg.IsSaveOnlyHasPhone, cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalDetailMax, cfg.FilterUrls });
            // Saving must change LastUpdate.
            Assert.NotEqual(stamp, session.LastUpdate);

            // Console output is captured around the second click to catch what is reported for
            // "abc", and the old writer is restored before asserting.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            Get<TextBox>(form, "IntervalNextPageMin").Text = "abc";
            Get<Button>(form, "btnOK").PerformClick();
            Console.SetOut(console);
            Assert.Contains(":3-", output.ToString());
            Assert.Equal(1, cfg.IntervalNextPageMin);
        }
    }

    [Fact]
    public void ResetPutsTheDefaultsBack()
    {
        var cfg = new AppSettings { Username = "budi", IntervalListMax = 99, FilterUrls = "a.com" };
        using (var form = Open(new AppSession("c", "n", cfg)))
        {
            Get<Button>(form, "BtnReset").PerformClick();
            Assert.Equal("", Get<TextBox>(form, "Username").Text);
            Assert.Equal("5", Get<TextBox>(form, "IntervalListMax").Text);
            Assert.Equal("", Get<TextBox>(form, "FilterUrls").Text);
        }
    }

    /// <summary>
    /// With format 1 and lines "8a1" and "85", the non-digit is stripped to "81", and each line
    /// yields one comma-joined pattern, "6281]+" and "6285]+".
    /// </summary>
    [Fact]
    public void PreviewShowsOnePatternForEachPrefixLine()
    {
        using (var form = Open(new AppSession("c", "n", new AppSettings())))
        {
            Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
            Get<TextBox>(form, "FilterPhoneInitial").Text = "8a1" + Environment.NewLine + "85";
            Assert.Equal("81" + Environment.NewLine + "85", Get<TextBox>(form, "FilterPhoneInitial").Text);
            Assert.Equal("6281]+,6285]+" + Environment.NewLine + BaseConfig<CT>.Current.PhoneInitial, Get<Label>(form, "FilterPhoneInitialInfo").Text);
        }
    }

    /// <summary>
    /// No OK click here: toggling the box writes straight to session.Cfg.
    /// </summary>
    [Fact]
    public void TickingSaveOnlyHasPhoneSetsTheSettingAtOnce()
    {
        var session = new AppSession("c", "n", new AppSettings());
        using (var form = Open(session))
        {
            Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
            Assert.True(session.Cfg.IsSaveOnlyHasPhone);
        }
    }

    /// <summary>
    /// The stored Password must differ from the typed text, and a new form on the same session must
    /// show it decrypted again.
    /// </summary>
    [Fact]
    public void PasswordIsSavedEncryptedAndShownAgain()
    {
        var session = new AppSession("c", "n", new AppSettings());
        using (var form = Open(session))
        {
            Get<TextBox>(form, "Password").Text = "rahasia";
            Get<Button>(form, "btnOK").PerformClick();
        }
        Assert.NotEqual("rahasia", session.Cfg.Password);
        using (var form = Open(session))
            Assert.Equal("rahasia", Get<TextBox>(form, "Password").Text);
    }
}
