/*
 * A settings dialog that loads an AppSession's AppSettings into login, interval, phone-prefix and
 * URL-filter controls and writes them back. On Load, SetCfg fills the controls from Session.Cfg,
 * then SdhInit is set, so later edits to the phone format or prefix box rerun
 * SetFilterPhoneInitial. That method strips the prefix text and previews the patterns built from
 * it. Some change handlers write single values into Session.Cfg at once, while btnOK_Click copies
 * every field, filling in interval defaults and parsing the intervals as integers. BtnReset only
 * refills the controls from a fresh AppSettings.
 */
namespace Obsalin
{
    using System;
    using System.Windows.Forms;
    using Sunny.UI;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public partial class FrmIndonetworkCoIdSetting : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is read and changed directly by the handlers below.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// Stays false while the first SetCfg fills the controls, so the prefix cleanup and preview
        /// don't run on half-loaded values; Load then runs them once itself.
        /// </summary>
        bool SdhInit = false;

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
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

        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            InitializeComponent();

            // Session must be assigned before any handler fires, since each handler writes to
            // Session.Cfg.
            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            // Registering the form lets TranslateForm be rerun when the language changes; the call
            // below applies the current strings now.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This writes at once, even during the first load, because SetCfg sets SelectedIndex
            // and so raises this event.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }


        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls change here. Session.Cfg takes the new values through the change
            // handlers or on OK.
            SetCfg(new AppSettings());
        }




        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records which block was running, so a logged error shows the failing step: 0 phone
            // settings, 2 defaults, 3 copying.
            int no = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                no = 2;
                // Empty interval boxes get defaults written back into the controls before parsing,
                // so the user sees the values that were saved.
                if (IntervalListMin.Text == "") IntervalListMin.Text = "50"; 
                if (IntervalListMax.Text == "") IntervalListMax.Text = "100";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "10";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "15";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "5";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "15";

                // Only one trailing comma is dropped, so "a,b,," becomes "a,b,".
                if (StringHelper.Right(FilterUrls.Text, 1) == ",")
                {
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                }

                no = 3;
                Session.Cfg.Username = Username.Text;
                // The stored password is the EncryptRSA result, and SetCfg reverses it with
                // DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Non-numeric text makes Convert.ToInt32 throw, so the later fields and LastUpdate
                // are skipped, but the assignments before it stay.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;

                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                // The message combines the step number and the exception text.
                App.Debug(string.Format("模塊:{0}-{1}", no, ex.Message), "售後應變查詢系統");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }



        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            // An empty or null stored password leaves the box blank and skips decryption.
            if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");

            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 for an unknown format, which clears the selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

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
            // Labels read from the current CT strings. LblPhoneFormat and LblFilterPhoneInitial
            // keep the text set in InitializeComponent.
            var CT = Sunny.UI.BaseConfig<CT>.Current;
            this.Text = CT.Options;
            this.TabOptions.Text = CT.Options;
            this.TabFilters.Text = CT.Filters;
            this.LblLogin.Text = CT.Login;
            this.LblUsername.Text = CT.Username;
            this.LblPassword.Text = CT.Password;
            this.LblOptions.Text = CT.Options;
            this.IsSaveOnlyHasPhone.Text = CT.IsSaveOnlyHasPhone;
            this.LblInterval.Text = CT.Interval;
            this.LblIntervalList.Text = CT.GetList;
            this.LblIntervalNextPage.Text = CT.NextPage;
            this.LblIntervalDetail.Text = CT.GetDetail;
            this.LblSecond1.Text = CT.Seconds;
            this.LblSecond2.Text = CT.Seconds;
            this.LblSecond3.Text = CT.Seconds;
            this.LblFilterUrls.Text = CT.FilterBlockedUrls;
            this.BtnReset.Text = CT.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            string value = "";
            try
            {
                // The caret is kept as an offset from the end. With "08a12" and the caret after
                // "a" (3 - 5 = -2), the cleaned "0812" puts it at 4 - 2 = 2, still before "12".
                int caretFromEnd = FilterPhoneInitial.SelectionStart - FilterPhoneInitial.Text.Length;
                // Only digits, '*' and line breaks survive, so each line stays one prefix.
                FilterPhoneInitial.Text = Regex.Replace(FilterPhoneInitial.Text, "[^0-9*\r\n]", "");
                FilterPhoneInitial.SelectionStart = Math.Max(0, FilterPhoneInitial.Text.Length + caretFromEnd);
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    string clean = StringHelper.GetBetween(PhoneFormat.Text, "([", ")");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        string[] lines = FilterPhoneInitial.Text.Split(Environment.NewLine, StringSplitOptions.None);
                        List<string> patterns = new List<string>();
                        foreach (string line in lines)
                        {
                            patterns.Add(clean + line + "]+");
                        }
                        value = string.Join(",", patterns);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug(ex.Message, "ᖚᖭᖭᖰᖭ");
            }
            // After an exception, or when either field is empty, value stays "" and only the
            // localized hint shows.
            FilterPhoneInitialInfo.Text = value + Environment.NewLine + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Property values are set before the event handlers are attached, so filling
        /// PhoneFormat.Items raises no handlers. btnOK comes from the UIEditForm base.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tab1 = new Sunny.UI.UITabControl();
            this.TabOptions = new System.Windows.Forms.TabPage();
            this.TabFilters = new System.Windows.Forms.TabPage();
            this.LblLogin = new Sunny.UI.UILabel();
            this.LblUsername = new Sunny.UI.UILabel();
            this.Username = new Sunny.UI.UITextBox();
            this.LblPassword = new Sunny.UI.UILabel();
            this.Password = new Sunny.UI.UITextBox();
            this.LblOptions = new Sunny.UI.UILabel();
            this.IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox();
            this.LblInterval = new Sunny.UI.UILabel();
            this.LblIntervalList = new Sunny.UI.UILabel();
            this.IntervalListMin = new Sunny.UI.UITextBox();
            this.uiLabel11 = new Sunny.UI.UILabel();
            this.IntervalListMax = new Sunny.UI.UITextBox();
            this.LblSecond1 = new Sunny.UI.UILabel();
            this.LblIntervalNextPage = new Sunny.UI.UILabel();
            this.IntervalNextPageMin = new Sunny.UI.UITextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.IntervalNextPageMax = new Sunny.UI.UITextBox();
            this.LblSecond2 = new Sunny.UI.UILabel();
            this.LblIntervalDetail = new Sunny.UI.UILabel();
            this.IntervalDetailMin = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.IntervalDetailMax = new Sunny.UI.UITextBox();
            this.LblSecond3 = new Sunny.UI.UILabel();
            this.BtnReset = new Sunny.UI.UISymbolButton();
            this.LblPhoneFormat = new Sunny.UI.UILabel();
            this.PhoneFormat = new Sunny.UI.UIComboBox();
            this.LblFilterPhoneInitial = new Sunny.UI.UILabel();
            this.FilterPhoneInitial = new Sunny.UI.UITextBox();
            this.FilterPhoneInitialInfo = new Sunny.UI.UILabel();
            this.LblFilterUrls = new Sunny.UI.UILabel();
            this.FilterUrls = new Sunny.UI.UITextBox();
            this.Tab1.SuspendLayout();
            this.TabOptions.SuspendLayout();
            this.TabFilters.SuspendLayout();
            this.SuspendLayout();
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Location = new System.Drawing.Point(3, 3);
            this.Tab1.Name = "Tab1";
            this.Tab1.Size = new System.Drawing.Size(554, 380);
            this.Tab1.TabIndex = 0;
            this.TabOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.LblLogin, this.LblUsername, this.Username, this.LblPassword,
                this.Password, this.LblOptions, this.IsSaveOnlyHasPhone, this.LblInterval,
                this.LblIntervalList, this.IntervalListMin, this.uiLabel11, this.IntervalListMax,
                this.LblSecond1, this.LblIntervalNextPage, this.IntervalNextPageMin, this.uiLabel7,
                this.IntervalNextPageMax, this.LblSecond2, this.LblIntervalDetail, this.IntervalDetailMin,
                this.uiLabel1, this.IntervalDetailMax, this.LblSecond3, this.BtnReset
            });
            this.TabOptions.Name = "TabOptions";
            this.LblLogin.Location = new System.Drawing.Point(20, 15);
            this.LblLogin.Name = "LblLogin";
            this.LblLogin.Size = new System.Drawing.Size(120, 23);
            this.LblUsername.Location = new System.Drawing.Point(40, 45);
            this.LblUsername.Name = "LblUsername";
            this.LblUsername.Size = new System.Drawing.Size(110, 23);
            this.Username.Location = new System.Drawing.Point(160, 42);
            this.Username.Name = "Username";
            this.Username.Size = new System.Drawing.Size(250, 23);
            this.Username.TabIndex = 0;
            this.LblPassword.Location = new System.Drawing.Point(40, 75);
            this.LblPassword.Name = "LblPassword";
            this.LblPassword.Size = new System.Drawing.Size(110, 23);
            this.Password.PasswordChar = '*';
            this.Password.Location = new System.Drawing.Point(160, 72);
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(250, 23);
            this.Password.TabIndex = 1;
            this.LblOptions.Location = new System.Drawing.Point(20, 110);
            this.LblOptions.Name = "LblOptions";
            this.LblOptions.Size = new System.Drawing.Size(120, 23);
            this.IsSaveOnlyHasPhone.Location = new System.Drawing.Point(40, 135);
            this.IsSaveOnlyHasPhone.Name = "IsSaveOnlyHasPhone";
            this.IsSaveOnlyHasPhone.Size = new System.Drawing.Size(370, 24);
            this.IsSaveOnlyHasPhone.TabIndex = 2;
            this.LblInterval.Location = new System.Drawing.Point(20, 170);
            this.LblInterval.Name = "LblInterval";
            this.LblInterval.Size = new System.Drawing.Size(120, 23);
            this.LblIntervalList.Location = new System.Drawing.Point(40, 200);
            this.LblIntervalList.Name = "LblIntervalList";
            this.LblIntervalList.Size = new System.Drawing.Size(110, 23);
            this.IntervalListMin.Location = new System.Drawing.Point(160, 197);
            this.IntervalListMin.Name = "IntervalListMin";
            this.IntervalListMin.Size = new System.Drawing.Size(60, 23);
            this.IntervalListMin.TabIndex = 3;
            this.uiLabel11.Location = new System.Drawing.Point(225, 200);
            this.uiLabel11.Name = "uiLabel11";
            this.uiLabel11.Size = new System.Drawing.Size(15, 23);
            this.uiLabel11.Text = "-";
            this.IntervalListMax.Location = new System.Drawing.Point(245, 197);
            this.IntervalListMax.Name = "IntervalListMax";
            this.IntervalListMax.Size = new System.Drawing.Size(60, 23);
            this.IntervalListMax.TabIndex = 4;
            this.LblSecond1.Location = new System.Drawing.Point(315, 200);
            this.LblSecond1.Name = "LblSecond1";
            this.LblSecond1.Size = new System.Drawing.Size(90, 23);
            this.LblIntervalNextPage.Location = new System.Drawing.Point(40, 230);
            this.LblIntervalNextPage.Name = "LblIntervalNextPage";
            this.LblIntervalNextPage.Size = new System.Drawing.Size(110, 23);
            this.IntervalNextPageMin.Location = new System.Drawing.Point(160, 227);
            this.IntervalNextPageMin.Name = "IntervalNextPageMin";
            this.IntervalNextPageMin.Size = new System.Drawing.Size(60, 23);
            this.IntervalNextPageMin.TabIndex = 5;
            this.uiLabel7.Location = new System.Drawing.Point(225, 230);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(15, 23);
            this.uiLabel7.Text = "-";
            this.IntervalNextPageMax.Location = new System.Drawing.Point(245, 227);
            this.IntervalNextPageMax.Name = "IntervalNextPageMax";
            this.IntervalNextPageMax.Size = new System.Drawing.Size(60, 23);
            this.IntervalNextPageMax.TabIndex = 6;
            this.LblSecond2.Location = new System.Drawing.Point(315, 230);
            this.LblSecond2.Name = "LblSecond2";
            this.LblSecond2.Size = new System.Drawing.Size(90, 23);
            this.LblIntervalDetail.Location = new System.Drawing.Point(40, 260);
            this.LblIntervalDetail.Name = "LblIntervalDetail";
            this.LblIntervalDetail.Size = new System.Drawing.Size(110, 23);
            this.IntervalDetailMin.Location = new System.Drawing.Point(160, 257);
            this.IntervalDetailMin.Name = "IntervalDetailMin";
            this.IntervalDetailMin.Size = new System.Drawing.Size(60, 23);
            this.IntervalDetailMin.TabIndex = 7;
            this.uiLabel1.Location = new System.Drawing.Point(225, 260);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(15, 23);
            this.uiLabel1.Text = "-";
            this.IntervalDetailMax.Location = new System.Drawing.Point(245, 257);
            this.IntervalDetailMax.Name = "IntervalDetailMax";
            this.IntervalDetailMax.Size = new System.Drawing.Size(60, 23);
            this.IntervalDetailMax.TabIndex = 8;
            this.LblSecond3.Location = new System.Drawing.Point(315, 260);
            this.LblSecond3.Name = "LblSecond3";
            this.LblSecond3.Size = new System.Drawing.Size(90, 23);
            this.BtnReset.Location = new System.Drawing.Point(40, 300);
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.Size = new System.Drawing.Size(160, 30);
            this.BtnReset.TabIndex = 9;
            this.TabFilters.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.LblPhoneFormat, this.PhoneFormat, this.LblFilterPhoneInitial, this.FilterPhoneInitial,
                this.FilterPhoneInitialInfo, this.LblFilterUrls, this.FilterUrls
            });
            this.TabFilters.Name = "TabFilters";
            this.LblPhoneFormat.Location = new System.Drawing.Point(20, 15);
            this.LblPhoneFormat.Name = "LblPhoneFormat";
            this.LblPhoneFormat.Size = new System.Drawing.Size(130, 23);
            this.LblPhoneFormat.Text = "Phone format";
            this.PhoneFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhoneFormat.Items.AddRange(new object[] { "+62 ([+62)", "62 ([62)", "0 ([0)" });
            this.PhoneFormat.Location = new System.Drawing.Point(160, 12);
            this.PhoneFormat.Name = "PhoneFormat";
            this.PhoneFormat.Size = new System.Drawing.Size(200, 23);
            this.PhoneFormat.TabIndex = 0;
            this.LblFilterPhoneInitial.Location = new System.Drawing.Point(20, 45);
            this.LblFilterPhoneInitial.Name = "LblFilterPhoneInitial";
            this.LblFilterPhoneInitial.Size = new System.Drawing.Size(130, 23);
            this.LblFilterPhoneInitial.Text = "Phone prefixes";
            this.FilterPhoneInitial.Multiline = true;
            this.FilterPhoneInitial.Location = new System.Drawing.Point(160, 42);
            this.FilterPhoneInitial.Name = "FilterPhoneInitial";
            this.FilterPhoneInitial.Size = new System.Drawing.Size(200, 80);
            this.FilterPhoneInitial.TabIndex = 1;
            this.FilterPhoneInitialInfo.Location = new System.Drawing.Point(160, 127);
            this.FilterPhoneInitialInfo.Name = "FilterPhoneInitialInfo";
            this.FilterPhoneInitialInfo.Size = new System.Drawing.Size(370, 45);
            this.LblFilterUrls.Location = new System.Drawing.Point(20, 180);
            this.LblFilterUrls.Name = "LblFilterUrls";
            this.LblFilterUrls.Size = new System.Drawing.Size(130, 23);
            this.FilterUrls.Multiline = true;
            this.FilterUrls.Location = new System.Drawing.Point(160, 177);
            this.FilterUrls.Name = "FilterUrls";
            this.FilterUrls.Size = new System.Drawing.Size(370, 120);
            this.FilterUrls.TabIndex = 2;
            this.ClientSize = new System.Drawing.Size(560, 425);
            this.Controls.Add(this.Tab1);
            this.Name = "FrmIndonetworkCoIdSetting";
            this.Load += new System.EventHandler(this.FrmIndonetworkCoIdSetting_Load);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            this.Tab1.ResumeLayout(false);
            this.TabOptions.ResumeLayout(false);
            this.TabFilters.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
