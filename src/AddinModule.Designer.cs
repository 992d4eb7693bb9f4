using System;
using AddinExpress.MSO;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Builds the ribbon tab and the Explorer command bar, which share the same sync, interval
        /// and language choices.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibbon = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.grpAccount = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnAcctConf = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCardSync = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.chkAcctSyncContact = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.chkAcctSyncCal = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.chkAcctSyncTask = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.intervalSelector = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.interval5m = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval15m = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval30m = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval1h = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval4h = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval8h = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.interval24h = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.grpCardDav = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnCardExpl = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCardBrow = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCardDown = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.grpCalDav = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnCalExpl = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCalBrow = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCalDown = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.grpAbout = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnAboutUrl = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnYouTube = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.UiLangSelector = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.EN_US = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.CZ = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.ZH_CN = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.ZH_TW = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.DE = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.DK = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.ES = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.FR = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.ID = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.IT = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.IN = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.JP = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.KR = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.HU = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.MY = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.NL = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.PL = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.PT = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.RU = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.SK = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.FI = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.TH = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.VN = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.TR = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.AR = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.infobar = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.licenseButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.debugbox = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.adxOlExplorerCommandBar1 = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.barAboutUrl = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barAcctConf = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.barCardSync = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barInterval = new AddinExpress.MSO.ADXCommandBarDropDownList(this.components);
            this.barCardExpl = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barCardBrow = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barCardDown = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barCalExpl = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barCalBrow = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barCalDown = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barUiLang = new AddinExpress.MSO.ADXCommandBarDropDownList(this.components);
            this.infobut = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.barLicense = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            // 
            // adxRibbon
            // 
            this.adxRibbon.Caption = "EVO";
            this.adxRibbon.Controls.Add(this.grpAccount);
            this.adxRibbon.Controls.Add(this.grpCardDav);
            this.adxRibbon.Controls.Add(this.grpCalDav);
            this.adxRibbon.Controls.Add(this.grpAbout);
            this.adxRibbon.Id = "adxRibbonTab_0adea4ab2a5143eaa50a1cfada2aaf21";
            this.adxRibbon.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // grpAccount
            // 
            this.grpAccount.Caption = "My EVO account";
            this.grpAccount.Controls.Add(this.btnAcctConf);
            this.grpAccount.Controls.Add(this.btnCardSync);
            this.grpAccount.Controls.Add(this.chkAcctSyncContact);
            this.grpAccount.Controls.Add(this.chkAcctSyncCal);
            this.grpAccount.Controls.Add(this.chkAcctSyncTask);
            this.grpAccount.Controls.Add(this.intervalSelector);
            this.grpAccount.Id = "adxRibbonGroup_09961f7bdbbd42df95b8e36a7cb03a17";
            this.grpAccount.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.grpAccount.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // btnAcctConf
            // 
            this.btnAcctConf.Caption = "Configure";
            this.btnAcctConf.Id = "adxRibbonButton_ad4b448d7f394bde8a9ad04d63aad746";
            this.btnAcctConf.Image = 6;
            this.btnAcctConf.ImageList = this.imageList1;
            this.btnAcctConf.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnAcctConf.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnAcctConf.ScreenTip = "Configure EVO\'s server hostname and user account and password and sync options";
            this.btnAcctConf.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnAcctConf.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenAccountSetting);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "005_Task_48x48_72.png");
            this.imageList1.Images.SetKeyName(1, "112_DownArrowShort_Blue_48x48_72.png");
            this.imageList1.Images.SetKeyName(2, "Book_Journal_48x48.png");
            this.imageList1.Images.SetKeyName(3, "FavoriteStar_FrontFacing_48x48_72.png");
            this.imageList1.Images.SetKeyName(4, "112_RefreshArrow_Blue_48x48_72.png");
            this.imageList1.Images.SetKeyName(5, "evo.png");
            this.imageList1.Images.SetKeyName(6, "157_GetPermission_48x48_72.png");
            this.imageList1.Images.SetKeyName(7, "327_Options_48x48_72.png");
            this.imageList1.Images.SetKeyName(8, "Folder_48x48.png");
            this.imageList1.Images.SetKeyName(9, "1460_PaintPalette_48x48.png");
            this.imageList1.Images.SetKeyName(10, "fruux-icon.png");
            this.imageList1.Images.SetKeyName(11, "openHS.png");
            this.imageList1.Images.SetKeyName(12, "YOUTUBE-SMALL.PNG");
            // 
            // btnCardSync
            // 
            this.btnCardSync.Caption = "Synchronize";
            this.btnCardSync.Id = "adxRibbonButton_58dc86d9fccc4c0ab04f43f9405cf6e2";
            this.btnCardSync.Image = 4;
            this.btnCardSync.ImageList = this.imageList1;
            this.btnCardSync.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCardSync.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCardSync.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCardSync.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonSyncContact);
            // 
            // chkAcctSyncContact
            // 
            this.chkAcctSyncContact.Caption = "Sync contacts";
            this.chkAcctSyncContact.Id = "adxRibbonCheckBox_7f6b64eba4a8474c932d9efadc999f42";
            this.chkAcctSyncContact.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.chkAcctSyncContact.ScreenTip = "By enabling this, sync of contacts will be made automatically in the background";
            this.chkAcctSyncContact.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.CheckboxSyncContact);
            // 
            // chkAcctSyncCal
            // 
            this.chkAcctSyncCal.Caption = "Sync calendars && tasks";
            this.chkAcctSyncCal.Id = "adxRibbonCheckBox_a7e987644e254299b731575b23c96cd8";
            this.chkAcctSyncCal.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.chkAcctSyncCal.ScreenTip = "By enabling this, sync of calendars will be made automatically in the background";
            this.chkAcctSyncCal.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.CheckboxSyncCalendar);
            // 
            // chkAcctSyncTask
            // 
            this.chkAcctSyncTask.Caption = "Advanced options";
            this.chkAcctSyncTask.Id = "adxRibbonCheckBox_e142549cee414b8984dbc8660a1efb50";
            this.chkAcctSyncTask.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.chkAcctSyncTask.Visible = false;
            this.chkAcctSyncTask.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.CheckboxSyncTask);
            // 
            // intervalSelector
            // 
            this.intervalSelector.Caption = "Interval";
            this.intervalSelector.Id = "adxRibbonDropDown_026afcf73e04494ba01beb5ce03c220c";
            this.intervalSelector.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.intervalSelector.Items.Add(this.interval5m);
            this.intervalSelector.Items.Add(this.interval15m);
            this.intervalSelector.Items.Add(this.interval30m);
            this.intervalSelector.Items.Add(this.interval1h);
            this.intervalSelector.Items.Add(this.interval4h);
            this.intervalSelector.Items.Add(this.interval8h);
            this.intervalSelector.Items.Add(this.interval24h);
            this.intervalSelector.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.intervalSelector.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.UIselect_sync_interval);
            // 
            // interval5m
            // 
            this.interval5m.Caption = "5 m";
            this.interval5m.Id = "5m";
            this.interval5m.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval15m
            // 
            this.interval15m.Caption = "15 m";
            this.interval15m.Id = "15m";
            this.interval15m.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval30m
            // 
            this.interval30m.Caption = "30 m";
            this.interval30m.Id = "30m";
            this.interval30m.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval1h
            // 
            this.interval1h.Caption = "1 h";
            this.interval1h.Id = "1h";
            this.interval1h.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval4h
            // 
            this.interval4h.Caption = "4 h";
            this.interval4h.Id = "4h";
            this.interval4h.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval8h
            // 
            this.interval8h.Caption = "8 h";
            this.interval8h.Id = "8h";
            this.interval8h.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // interval24h
            // 
            this.interval24h.Caption = "24 h";
            this.interval24h.Id = "24h";
            this.interval24h.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // grpCardDav
            // 
            this.grpCardDav.Caption = "CardDAV actions for address book";
            this.grpCardDav.Controls.Add(this.btnCardExpl);
            this.grpCardDav.Controls.Add(this.btnCardBrow);
            this.grpCardDav.Controls.Add(this.btnCardDown);
            this.grpCardDav.Id = "adxRibbonGroup_92a6b0b608fb4eba8182281e7b2139bb";
            this.grpCardDav.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.grpCardDav.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // btnCardExpl
            // 
            this.btnCardExpl.Caption = "Explore server";
            this.btnCardExpl.Id = "adxRibbonButton_8314f0ff097748beb67abc7b52cfe9eb";
            this.btnCardExpl.Image = 9;
            this.btnCardExpl.ImageList = this.imageList1;
            this.btnCardExpl.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCardExpl.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCardExpl.ScreenTip = "Explore vCards on the CardDAV server, you can download, delete or update the sourc" +
    "e code of it";
            this.btnCardExpl.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCardExpl.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenCarddavExplorer);
            // 
            // btnCardBrow
            // 
            this.btnCardBrow.Caption = "Browse local";
            this.btnCardBrow.Id = "adxRibbonButton_a9d787a96fc54fb9b609eb663c162243";
            this.btnCardBrow.Image = 8;
            this.btnCardBrow.ImageList = this.imageList1;
            this.btnCardBrow.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCardBrow.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCardBrow.ScreenTip = "Browse local contacts in outlook, you can upload them to CardDAV server";
            this.btnCardBrow.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCardBrow.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenOutlookContactBrowser);
            // 
            // btnCardDown
            // 
            this.btnCardDown.Caption = "Download all";
            this.btnCardDown.Id = "adxRibbonButton_ff22156f60a940c2bef650db2f2b5bb7";
            this.btnCardDown.Image = 1;
            this.btnCardDown.ImageList = this.imageList1;
            this.btnCardDown.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCardDown.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCardDown.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCardDown.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonDownloadAllCardDAV);
            // 
            // grpCalDav
            // 
            this.grpCalDav.Caption = "CalDAV actions for calendars && tasks";
            this.grpCalDav.Controls.Add(this.btnCalExpl);
            this.grpCalDav.Controls.Add(this.btnCalBrow);
            this.grpCalDav.Controls.Add(this.btnCalDown);
            this.grpCalDav.Id = "adxRibbonGroup_adfff5a57e2d401f8e74ef83ea6ef6b0";
            this.grpCalDav.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.grpCalDav.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // btnCalExpl
            // 
            this.btnCalExpl.Caption = "Explore server";
            this.btnCalExpl.Id = "adxRibbonButton_2966ec427fba43c5bdb8658adefe1c12";
            this.btnCalExpl.Image = 7;
            this.btnCalExpl.ImageList = this.imageList1;
            this.btnCalExpl.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCalExpl.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCalExpl.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCalExpl.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenCaldavExplorer);
            // 
            // btnCalBrow
            // 
            this.btnCalBrow.Caption = "Browse local";
            this.btnCalBrow.Id = "adxRibbonButton_5b1deaf8b61942878ea1459f7c7a0a91";
            this.btnCalBrow.Image = 8;
            this.btnCalBrow.ImageList = this.imageList1;
            this.btnCalBrow.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCalBrow.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCalBrow.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCalBrow.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenOutlookCalendarBrowser);
            // 
            // btnCalDown
            // 
            this.btnCalDown.Caption = "Download all";
            this.btnCalDown.Id = "adxRibbonButton_68279a36a5fa4fb49546eb80c90b731e";
            this.btnCalDown.Image = 1;
            this.btnCalDown.ImageList = this.imageList1;
            this.btnCalDown.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCalDown.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnCalDown.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnCalDown.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonDownloadAllCalDAV);
            // 
            // grpAbout
            // 
            this.grpAbout.Caption = "About FenvoNo for Outlook";
            this.grpAbout.Controls.Add(this.btnAboutUrl);
            this.grpAbout.Controls.Add(this.btnYouTube);
            this.grpAbout.Controls.Add(this.adxRibbonSeparator1);
            this.grpAbout.Controls.Add(this.UiLangSelector);
            this.grpAbout.Controls.Add(this.infobar);
            this.grpAbout.Controls.Add(this.licenseButton);
            this.grpAbout.Controls.Add(this.debugbox);
            this.grpAbout.Id = "adxRibbonGroup_bf7c5802924f416889b179a7d6dc1a40";
            this.grpAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.grpAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // btnAboutUrl
            // 
            this.btnAboutUrl.Caption = "www.addin.example";
            this.btnAboutUrl.Id = "adxRibbonButton_9ea6ffebaa0e4c9da83a0670d2aa150a";
            this.btnAboutUrl.Image = 5;
            this.btnAboutUrl.ImageList = this.imageList1;
            this.btnAboutUrl.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnAboutUrl.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnAboutUrl.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnAboutUrl.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ButtonOpenEvoWebsite);
            // 
            // btnYouTube
            // 
            this.btnYouTube.Caption = "YouTube";
            this.btnYouTube.Id = "adxRibbonButton_ff90cb68ee744a0f8054820eaf8c7034";
            this.btnYouTube.Image = 12;
            this.btnYouTube.ImageList = this.imageList1;
            this.btnYouTube.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnYouTube.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnYouTube.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnYouTube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.OpenYoutube);
            // 
            // adxRibbonSeparator1
            // 
            this.adxRibbonSeparator1.Id = "adxRibbonSeparator_f012cd4fc2a44849914c47fce5bd1895";
            this.adxRibbonSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // UiLangSelector
            // 
            this.UiLangSelector.Caption = "User interface language selection";
            this.UiLangSelector.Id = "adxRibbonDropDown_ba15b5bed3844e6fb2808e05b5416328";
            this.UiLangSelector.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.UiLangSelector.Items.Add(this.EN_US);
            this.UiLangSelector.Items.Add(this.CZ);
            this.UiLangSelector.Items.Add(this.ZH_CN);
            this.UiLangSelector.Items.Add(this.ZH_TW);
            this.UiLangSelector.Items.Add(this.DE);
            this.UiLangSelector.Items.Add(this.DK);
            this.UiLangSelector.Items.Add(this.ES);
            this.UiLangSelector.Items.Add(this.FR);
            this.UiLangSelector.Items.Add(this.ID);
            this.UiLangSelector.Items.Add(this.IT);
            this.UiLangSelector.Items.Add(this.IN);
            this.UiLangSelector.Items.Add(this.JP);
            this.UiLangSelector.Items.Add(this.KR);
            this.UiLangSelector.Items.Add(this.HU);
            this.UiLangSelector.Items.Add(this.MY);
            this.UiLangSelector.Items.Add(this.NL);
            this.UiLangSelector.Items.Add(this.PL);
            this.UiLangSelector.Items.Add(this.PT);
            this.UiLangSelector.Items.Add(this.RU);
            this.UiLangSelector.Items.Add(this.SK);
            this.UiLangSelector.Items.Add(this.FI);
            this.UiLangSelector.Items.Add(this.TH);
            this.UiLangSelector.Items.Add(this.VN);
            this.UiLangSelector.Items.Add(this.TR);
            this.UiLangSelector.Items.Add(this.AR);
            this.UiLangSelector.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.UiLangSelector.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.UiLangSelector_OnAction);
            // 
            // EN_US
            // 
            this.EN_US.Caption = "English";
            this.EN_US.Id = "EN_US";
            this.EN_US.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // CZ
            // 
            this.CZ.Caption = "Čeština";
            this.CZ.Id = "CZ";
            this.CZ.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // ZH_CN
            // 
            this.ZH_CN.Caption = "Chinese Simplified";
            this.ZH_CN.Id = "ZH_CN";
            this.ZH_CN.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // ZH_TW
            // 
            this.ZH_TW.Caption = "Chinese Traditional";
            this.ZH_TW.Id = "ZH_TW";
            this.ZH_TW.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // DE
            // 
            this.DE.Caption = "Deutsch";
            this.DE.Id = "DE";
            this.DE.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // DK
            // 
            this.DK.Caption = "Dansk";
            this.DK.Id = "DK";
            this.DK.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // ES
            // 
            this.ES.Caption = "Español";
            this.ES.Id = "ES";
            this.ES.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // FR
            // 
            this.FR.Caption = "Français";
            this.FR.Id = "FR";
            this.FR.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // ID
            // 
            this.ID.Caption = "Indonesian";
            this.ID.Id = "ID";
            this.ID.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // IT
            // 
            this.IT.Caption = "Italiano";
            this.IT.Id = "IT";
            this.IT.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // IN
            // 
            this.IN.Caption = "हिंदी";
            this.IN.Id = "IN";
            this.IN.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // JP
            // 
            this.JP.Caption = "日本語";
            this.JP.Id = "JP";
            this.JP.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // KR
            // 
            this.KR.Caption = "한국어";
            this.KR.Id = "KR";
            this.KR.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // HU
            // 
            this.HU.Caption = "Magyarország";
            this.HU.Id = "HU";
            this.HU.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // MY
            // 
            this.MY.Caption = "Melayu";
            this.MY.Id = "MY";
            this.MY.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // NL
            // 
            this.NL.Caption = "Nederlands";
            this.NL.Id = "NL";
            this.NL.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // PL
            // 
            this.PL.Caption = "Polski";
            this.PL.Id = "PL";
            this.PL.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // PT
            // 
            this.PT.Caption = "Português";
            this.PT.Id = "PT";
            this.PT.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // RU
            // 
            this.RU.Caption = "Русский";
            this.RU.Id = "RU";
            this.RU.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // SK
            // 
            this.SK.Caption = "Slovenčina";
            this.SK.Id = "SK";
            this.SK.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // FI
            // 
            this.FI.Caption = "Suomi";
            this.FI.Id = "FI";
            this.FI.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // TH
            // 
            this.TH.Caption = "ไทย";
            this.TH.Id = "TH";
            this.TH.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // VN
            // 
            this.VN.Caption = "Tiếng Việt";
            this.VN.Id = "VN";
            this.VN.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // TR
            // 
            this.TR.Caption = "Turkce";
            this.TR.Id = "TR";
            this.TR.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // AR
            // 
            this.AR.Caption = "عربي";
            this.AR.Id = "AR";
            this.AR.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // infobar
            // 
            this.infobar.Id = "adxRibbonLabel_067457dc89794931b511b0840fa1e8d5";
            this.infobar.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // licenseButton
            // 
            this.licenseButton.Caption = "License status: free trial, click to activate";
            this.licenseButton.Id = "adxRibbonButton_b7938fffc6cf4f1dbda6600a53697449";
            this.licenseButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.licenseButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.licenseButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.OnOpenLicense);
            // 
            // debugbox
            // 
            this.debugbox.Caption = "DEBUG";
            this.debugbox.Id = "adxRibbonEditBox_2a7b91f27a204748a3210770ba96ed83";
            this.debugbox.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.debugbox.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.debugbox.Visible = false;
            this.debugbox.OnChange += new AddinExpress.MSO.ADXRibbonOnActionChange_EventHandler(this.debugopen);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.HandleEvents = new AddinExpress.MSO.ADXOutlookAppEvents.HandledOutlookEvents(true, true);
            this.adxOutlookEvents.Startup += new System.EventHandler(this.adxOutlookEvents_Startup);
            this.adxOutlookEvents.Quit += new System.EventHandler(this.adxOutlookEvents_Quit);
            this.adxOutlookEvents.InspectorClose += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorClose);
            this.adxOutlookEvents.ExplorerFolderSwitch += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerFolderSwitch);
            this.adxOutlookEvents.ReminderFire += new AddinExpress.MSO.ADXOlReminder_EventHandler(this.adxOutlookEvents_ReminderFire);
            this.adxOutlookEvents.Snooze += new AddinExpress.MSO.ADXOlReminder_EventHandler(this.adxOutlookEvents_Snooze);
            this.adxOutlookEvents.SyncError += new AddinExpress.MSO.ADXOlSyncObjectError_EventHandler(this.adxOutlookEvents_SyncError);
            this.adxOutlookEvents.SyncProgress += new AddinExpress.MSO.ADXOlSyncObjectProgress_EventHandler(this.adxOutlookEvents_SyncProgress);
            this.adxOutlookEvents.SyncEnd += new AddinExpress.MSO.ADXOlSyncObjectEnd_EventHandler(this.adxOutlookEvents_SyncEnd);
            this.adxOutlookEvents.SyncStart += new AddinExpress.MSO.ADXOlSyncObjectStart_EventHandler(this.adxOutlookEvents_SyncStart);
            // 
            // adxOlExplorerCommandBar1
            // 
            this.adxOlExplorerCommandBar1.CommandBarName = "FenvoNoCommandBar1";
            this.adxOlExplorerCommandBar1.CommandBarTag = "86ebb28d-bb11-4ec2-90ef-c6ecdc198c4d";
            this.adxOlExplorerCommandBar1.Controls.Add(this.barAboutUrl);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barAcctConf);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCardSync);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barInterval);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCardExpl);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCardBrow);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCardDown);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCalExpl);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCalBrow);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barCalDown);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barUiLang);
            this.adxOlExplorerCommandBar1.Controls.Add(this.infobut);
            this.adxOlExplorerCommandBar1.Controls.Add(this.barLicense);
            this.adxOlExplorerCommandBar1.Enabled = false;
            this.adxOlExplorerCommandBar1.ItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem) 
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem) 
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem));
            this.adxOlExplorerCommandBar1.Temporary = true;
            this.adxOlExplorerCommandBar1.UpdateCounter = 6;
            // 
            // barAboutUrl
            // 
            this.barAboutUrl.ControlTag = "66a4afbd-6885-4d79-b837-d1cbc9385a56";
            this.barAboutUrl.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.barAboutUrl.Temporary = true;
            this.barAboutUrl.UpdateCounter = 22;
            this.barAboutUrl.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barAboutUrl_Click);
            // 
            // barAcctConf
            // 
            this.barAcctConf.Caption = "Configure";
            this.barAcctConf.ControlTag = "288ee6a2-fa6e-497f-be45-f39a372bf5b0";
            this.barAcctConf.Image = 4;
            this.barAcctConf.ImageList = this.imageList4;
            this.barAcctConf.ImageTransparentColor = System.Drawing.Color.Black;
            this.barAcctConf.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.barAcctConf.Temporary = true;
            this.barAcctConf.UpdateCounter = 21;
            this.barAcctConf.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barAcctConf_Click);
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList4.Images.SetKeyName(0, "Calendar_scheduleHS.bmp");
            this.imageList4.Images.SetKeyName(1, "book_addressHS.bmp");
            this.imageList4.Images.SetKeyName(2, "SearchWebHS.bmp");
            this.imageList4.Images.SetKeyName(3, "SychronizeListHS.bmp");
            this.imageList4.Images.SetKeyName(4, "HomeHS.bmp");
            this.imageList4.Images.SetKeyName(5, "DoubleRightArrowHS.bmp");
            this.imageList4.Images.SetKeyName(6, "openHS.bmp");
            // 
            // barCardSync
            // 
            this.barCardSync.Caption = "Sync";
            this.barCardSync.ControlTag = "d0344cd6-064a-4aae-84d8-a6aa05d3a00d";
            this.barCardSync.Image = 3;
            this.barCardSync.ImageList = this.imageList4;
            this.barCardSync.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCardSync.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.barCardSync.Temporary = true;
            this.barCardSync.UpdateCounter = 23;
            this.barCardSync.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCardSync_Click);
            // 
            // barInterval
            // 
            this.barInterval.Caption = "Interval";
            this.barInterval.ControlTag = "fb945268-918e-4dd2-b5e2-41b81da2abd3";
            this.barInterval.DropDownWidth = 50;
            this.barInterval.Items.AddRange(new string[] {
        "5 m",
        "15 m",
        "30 m",
        "1 h",
        "4 h",
        "8 h",
        "24 h"});
            this.barInterval.Temporary = true;
            this.barInterval.UpdateCounter = 8;
            this.barInterval.Change += new AddinExpress.MSO.ADXChange_EventHandler(this.changeInterval);
            // 
            // barCardExpl
            // 
            this.barCardExpl.ControlTag = "677827d8-9d82-42e7-8a14-1f58d57711a1";
            this.barCardExpl.Image = 1;
            this.barCardExpl.ImageList = this.imageList4;
            this.barCardExpl.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCardExpl.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCardExpl.Temporary = true;
            this.barCardExpl.UpdateCounter = 10;
            this.barCardExpl.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCardExpl_Click);
            // 
            // barCardBrow
            // 
            this.barCardBrow.ControlTag = "b3cecdb3-e9f2-474b-b046-f885da445376";
            this.barCardBrow.Image = 6;
            this.barCardBrow.ImageList = this.imageList4;
            this.barCardBrow.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCardBrow.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCardBrow.Temporary = true;
            this.barCardBrow.UpdateCounter = 11;
            this.barCardBrow.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCardBrow_Click);
            // 
            // barCardDown
            // 
            this.barCardDown.ControlTag = "4e06214c-1e4c-418b-bb38-0e094725cb9a";
            this.barCardDown.Image = 5;
            this.barCardDown.ImageList = this.imageList4;
            this.barCardDown.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCardDown.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCardDown.Temporary = true;
            this.barCardDown.UpdateCounter = 11;
            this.barCardDown.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCardDown_Click);
            // 
            // barCalExpl
            // 
            this.barCalExpl.ControlTag = "731cca2b-a76b-4975-868e-b3efbcd34e1a";
            this.barCalExpl.Image = 0;
            this.barCalExpl.ImageList = this.imageList4;
            this.barCalExpl.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCalExpl.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCalExpl.Temporary = true;
            this.barCalExpl.UpdateCounter = 10;
            this.barCalExpl.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCalExpl_Click);
            // 
            // barCalBrow
            // 
            this.barCalBrow.ControlTag = "0be384d8-6e7c-4c36-ba3a-af86291345d9";
            this.barCalBrow.Image = 6;
            this.barCalBrow.ImageList = this.imageList4;
            this.barCalBrow.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCalBrow.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCalBrow.Temporary = true;
            this.barCalBrow.UpdateCounter = 10;
            this.barCalBrow.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCalBrow_Click);
            // 
            // barCalDown
            // 
            this.barCalDown.ControlTag = "85506632-11f1-4903-9d70-61d9c58e6f5c";
            this.barCalDown.Image = 5;
            this.barCalDown.ImageList = this.imageList4;
            this.barCalDown.ImageTransparentColor = System.Drawing.Color.Black;
            this.barCalDown.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.barCalDown.Temporary = true;
            this.barCalDown.UpdateCounter = 10;
            this.barCalDown.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barCalDown_Click);
            // 
            // barUiLang
            // 
            this.barUiLang.Caption = "UI language";
            this.barUiLang.ControlTag = "87ab69fc-b297-4425-af72-b0f15e71ee66";
            this.barUiLang.DescriptionText = "UI language";
            this.barUiLang.Items.AddRange(new string[] {
        "English",
        "Čeština",
        "Chinese Simplified",
        "Chinese Traditional",
        "Deutsch",
        "Dansk",
        "Español",
        "Français",
        "Indonesian",
        "Italiano",
        "हिंदी",
        "日本語",
        "한국어",
        "Magyarország",
        "Melayu",
        "Nederlands",
        "Polski",
        "Português",
        "Русский",
        "Slovenčina",
        "Suomi",
        "ไทย",
        "Tiếng Việt",
        "Turkce",
        "عربي"});
            this.barUiLang.Temporary = true;
            this.barUiLang.UpdateCounter = 63;
            this.barUiLang.Width = 112;
            this.barUiLang.Change += new AddinExpress.MSO.ADXChange_EventHandler(this.barUiLang_Change);
            // 
            // infobut
            // 
            this.infobut.ControlTag = "6ebaf9fd-a491-4af4-acab-48f0c690d42a";
            this.infobut.Enabled = false;
            this.infobut.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.infobut.Temporary = true;
            this.infobut.UpdateCounter = 5;
            this.infobut.Width = 320;
            // 
            // barLicense
            // 
            this.barLicense.Caption = "License status: free trial, click to activate";
            this.barLicense.ControlTag = "a19e4a49-6655-4965-b91b-1702af1ef1be";
            this.barLicense.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.barLicense.Temporary = true;
            this.barLicense.UpdateCounter = 4;
            this.barLicense.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.barLicense_Click);
            // 
            // AddinModule
            // 
            this.AddinName = "ZalraZo";
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
            this.OnSendMessage += new AddinExpress.MSO.ADXSendMessage_EventHandler(this.AddinModule_OnSendMessage);

        }
    }
}
