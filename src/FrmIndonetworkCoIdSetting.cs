namespace Obsalin
{
    using System;
    using System.Windows.Forms;
    using Sunny.UI;
    using System.Collections.Generic;

    public partial class FrmIndonetworkCoIdSetting : Sunny.UI.UIEditForm
    {
        AppSession Session;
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

            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            AppSettings settings = new AppSettings();
            SetCfg(settings);
        }




        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int no = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                no = 2;
                if (IntervalListMin.Text == "") IntervalListMin.Text = "50"; 
                if (IntervalListMax.Text == "") IntervalListMax.Text = "100";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "10";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "15";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "5";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "15";

                if (StringHelper.Right(FilterUrls.Text, 1) == ",")
                {
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                }

                no = 3;
                Session.Cfg.Username = Username.Text;
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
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
            if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");

            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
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
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("[^0-9*]", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    string clean = StringHelper.GetBetween(PhoneFormat.Text, "([", ")");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        string[] lines = FilterPhoneInitial.Text.Split(Environment.NewLine, StringSplitOptions.None);
                        List<string> MyList = new List<string>();
                        foreach (string line in lines)
                        {
                            MyList.Add(clean + line + "]+");
                        }
                        value = string.Join(",", MyList);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug("" + ex.Message, "ᖚᖭᖭᖰᖭ");
            }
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
    }
}
