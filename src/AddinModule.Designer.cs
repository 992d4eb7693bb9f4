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
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnAcctConf = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCardSync = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.chkAcctSyncContact = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.chkAcctSyncCal = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.chkAcctSyncTask = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.adxRibbonDropDown1 = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.adxRibbonItem1 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem2 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem3 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem4 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem5 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem6 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonItem7 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnCardExpl = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCardBrow = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCardDown = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup3 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnCalExpl = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCalBrow = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnCalDown = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup4 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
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
            this.adxCommandBarButton9 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton1 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.adxCommandBarButton2 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarDropDownList2 = new AddinExpress.MSO.ADXCommandBarDropDownList(this.components);
            this.adxCommandBarButton3 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton4 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton5 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton6 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton7 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton8 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarDropDownList1 = new AddinExpress.MSO.ADXCommandBarDropDownList(this.components);
            this.infobut = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.licenseButton7 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            // 
            // adxRibbon
            // 
            this.adxRibbon.Caption = "EVO";
            this.adxRibbon.Controls.Add(this.adxRibbonGroup1);
            this.adxRibbon.Controls.Add(this.adxRibbonGroup2);
            this.adxRibbon.Controls.Add(this.adxRibbonGroup3);
            this.adxRibbon.Controls.Add(this.adxRibbonGroup4);
            this.adxRibbon.Id = "adxRibbonTab_0adea4ab2a5143eaa50a1cfada2aaf21";
            this.adxRibbon.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup1
            // 
            this.adxRibbonGroup1.Caption = "My EVO account";
            this.adxRibbonGroup1.Controls.Add(this.btnAcctConf);
            this.adxRibbonGroup1.Controls.Add(this.btnCardSync);
            this.adxRibbonGroup1.Controls.Add(this.chkAcctSyncContact);
            this.adxRibbonGroup1.Controls.Add(this.chkAcctSyncCal);
            this.adxRibbonGroup1.Controls.Add(this.chkAcctSyncTask);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonDropDown1);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_09961f7bdbbd42df95b8e36a7cb03a17";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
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
            // adxRibbonDropDown1
            // 
            this.adxRibbonDropDown1.Caption = "Interval";
            this.adxRibbonDropDown1.Id = "adxRibbonDropDown_026afcf73e04494ba01beb5ce03c220c";
            this.adxRibbonDropDown1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem1);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem2);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem3);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem4);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem5);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem6);
            this.adxRibbonDropDown1.Items.Add(this.adxRibbonItem7);
            this.adxRibbonDropDown1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonDropDown1.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.UIselect_sync_interval);
            // 
            // adxRibbonItem1
            // 
            this.adxRibbonItem1.Caption = "5 m";
            this.adxRibbonItem1.Id = "5m";
            this.adxRibbonItem1.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem2
            // 
            this.adxRibbonItem2.Caption = "15 m";
            this.adxRibbonItem2.Id = "15m";
            this.adxRibbonItem2.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem3
            // 
            this.adxRibbonItem3.Caption = "30 m";
            this.adxRibbonItem3.Id = "30m";
            this.adxRibbonItem3.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem4
            // 
            this.adxRibbonItem4.Caption = "1 h";
            this.adxRibbonItem4.Id = "1h";
            this.adxRibbonItem4.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem5
            // 
            this.adxRibbonItem5.Caption = "4 h";
            this.adxRibbonItem5.Id = "4h";
            this.adxRibbonItem5.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem6
            // 
            this.adxRibbonItem6.Caption = "8 h";
            this.adxRibbonItem6.Id = "8h";
            this.adxRibbonItem6.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonItem7
            // 
            this.adxRibbonItem7.Caption = "24 h";
            this.adxRibbonItem7.Id = "24h";
            this.adxRibbonItem7.ImageTransparentColor = System.Drawing.Color.Transparent;
            // 
            // adxRibbonGroup2
            // 
            this.adxRibbonGroup2.Caption = "CardDAV actions for address book";
            this.adxRibbonGroup2.Controls.Add(this.btnCardExpl);
            this.adxRibbonGroup2.Controls.Add(this.btnCardBrow);
            this.adxRibbonGroup2.Controls.Add(this.btnCardDown);
            this.adxRibbonGroup2.Id = "adxRibbonGroup_92a6b0b608fb4eba8182281e7b2139bb";
            this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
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
            // adxRibbonGroup3
            // 
            this.adxRibbonGroup3.Caption = "CalDAV actions for calendars && tasks";
            this.adxRibbonGroup3.Controls.Add(this.btnCalExpl);
            this.adxRibbonGroup3.Controls.Add(this.btnCalBrow);
            this.adxRibbonGroup3.Controls.Add(this.btnCalDown);
            this.adxRibbonGroup3.Id = "adxRibbonGroup_adfff5a57e2d401f8e74ef83ea6ef6b0";
            this.adxRibbonGroup3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup3.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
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
            // adxRibbonGroup4
            // 
            this.adxRibbonGroup4.Caption = "About FenvoNo for Outlook";
            this.adxRibbonGroup4.Controls.Add(this.btnAboutUrl);
            this.adxRibbonGroup4.Controls.Add(this.btnYouTube);
            this.adxRibbonGroup4.Controls.Add(this.adxRibbonSeparator1);
            this.adxRibbonGroup4.Controls.Add(this.UiLangSelector);
            this.adxRibbonGroup4.Controls.Add(this.infobar);
            this.adxRibbonGroup4.Controls.Add(this.licenseButton);
            this.adxRibbonGroup4.Controls.Add(this.debugbox);
            this.adxRibbonGroup4.Id = "adxRibbonGroup_bf7c5802924f416889b179a7d6dc1a40";
            this.adxRibbonGroup4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup4.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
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
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton9);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton1);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton2);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarDropDownList2);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton3);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton4);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton5);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton6);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton7);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton8);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarDropDownList1);
            this.adxOlExplorerCommandBar1.Controls.Add(this.infobut);
            this.adxOlExplorerCommandBar1.Controls.Add(this.licenseButton7);
            this.adxOlExplorerCommandBar1.Enabled = false;
            this.adxOlExplorerCommandBar1.ItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem) 
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem) 
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem));
            this.adxOlExplorerCommandBar1.Temporary = true;
            this.adxOlExplorerCommandBar1.UpdateCounter = 6;
            // 
            // adxCommandBarButton9
            // 
            this.adxCommandBarButton9.ControlTag = "66a4afbd-6885-4d79-b837-d1cbc9385a56";
            this.adxCommandBarButton9.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton9.Temporary = true;
            this.adxCommandBarButton9.UpdateCounter = 22;
            this.adxCommandBarButton9.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton9_Click);
            // 
            // adxCommandBarButton1
            // 
            this.adxCommandBarButton1.Caption = "Configure";
            this.adxCommandBarButton1.ControlTag = "288ee6a2-fa6e-497f-be45-f39a372bf5b0";
            this.adxCommandBarButton1.Image = 4;
            this.adxCommandBarButton1.ImageList = this.imageList4;
            this.adxCommandBarButton1.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton1.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCommandBarButton1.Temporary = true;
            this.adxCommandBarButton1.UpdateCounter = 21;
            this.adxCommandBarButton1.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton1_Click);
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
            // adxCommandBarButton2
            // 
            this.adxCommandBarButton2.Caption = "Sync";
            this.adxCommandBarButton2.ControlTag = "d0344cd6-064a-4aae-84d8-a6aa05d3a00d";
            this.adxCommandBarButton2.Image = 3;
            this.adxCommandBarButton2.ImageList = this.imageList4;
            this.adxCommandBarButton2.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton2.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCommandBarButton2.Temporary = true;
            this.adxCommandBarButton2.UpdateCounter = 23;
            this.adxCommandBarButton2.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton2_Click);
            // 
            // adxCommandBarDropDownList2
            // 
            this.adxCommandBarDropDownList2.Caption = "Interval";
            this.adxCommandBarDropDownList2.ControlTag = "fb945268-918e-4dd2-b5e2-41b81da2abd3";
            this.adxCommandBarDropDownList2.DropDownWidth = 50;
            this.adxCommandBarDropDownList2.Items.AddRange(new string[] {
        "5 m",
        "15 m",
        "30 m",
        "1 h",
        "4 h",
        "8 h",
        "24 h"});
            this.adxCommandBarDropDownList2.Temporary = true;
            this.adxCommandBarDropDownList2.UpdateCounter = 8;
            this.adxCommandBarDropDownList2.Change += new AddinExpress.MSO.ADXChange_EventHandler(this.changeInterval);
            // 
            // adxCommandBarButton3
            // 
            this.adxCommandBarButton3.ControlTag = "677827d8-9d82-42e7-8a14-1f58d57711a1";
            this.adxCommandBarButton3.Image = 1;
            this.adxCommandBarButton3.ImageList = this.imageList4;
            this.adxCommandBarButton3.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton3.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton3.Temporary = true;
            this.adxCommandBarButton3.UpdateCounter = 10;
            this.adxCommandBarButton3.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton3_Click);
            // 
            // adxCommandBarButton4
            // 
            this.adxCommandBarButton4.ControlTag = "b3cecdb3-e9f2-474b-b046-f885da445376";
            this.adxCommandBarButton4.Image = 6;
            this.adxCommandBarButton4.ImageList = this.imageList4;
            this.adxCommandBarButton4.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton4.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton4.Temporary = true;
            this.adxCommandBarButton4.UpdateCounter = 11;
            this.adxCommandBarButton4.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton4_Click);
            // 
            // adxCommandBarButton5
            // 
            this.adxCommandBarButton5.ControlTag = "4e06214c-1e4c-418b-bb38-0e094725cb9a";
            this.adxCommandBarButton5.Image = 5;
            this.adxCommandBarButton5.ImageList = this.imageList4;
            this.adxCommandBarButton5.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton5.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton5.Temporary = true;
            this.adxCommandBarButton5.UpdateCounter = 11;
            this.adxCommandBarButton5.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton5_Click);
            // 
            // adxCommandBarButton6
            // 
            this.adxCommandBarButton6.ControlTag = "731cca2b-a76b-4975-868e-b3efbcd34e1a";
            this.adxCommandBarButton6.Image = 0;
            this.adxCommandBarButton6.ImageList = this.imageList4;
            this.adxCommandBarButton6.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton6.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton6.Temporary = true;
            this.adxCommandBarButton6.UpdateCounter = 10;
            this.adxCommandBarButton6.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton6_Click);
            // 
            // adxCommandBarButton7
            // 
            this.adxCommandBarButton7.ControlTag = "0be384d8-6e7c-4c36-ba3a-af86291345d9";
            this.adxCommandBarButton7.Image = 6;
            this.adxCommandBarButton7.ImageList = this.imageList4;
            this.adxCommandBarButton7.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton7.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton7.Temporary = true;
            this.adxCommandBarButton7.UpdateCounter = 10;
            this.adxCommandBarButton7.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton7_Click);
            // 
            // adxCommandBarButton8
            // 
            this.adxCommandBarButton8.ControlTag = "85506632-11f1-4903-9d70-61d9c58e6f5c";
            this.adxCommandBarButton8.Image = 5;
            this.adxCommandBarButton8.ImageList = this.imageList4;
            this.adxCommandBarButton8.ImageTransparentColor = System.Drawing.Color.Black;
            this.adxCommandBarButton8.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIcon;
            this.adxCommandBarButton8.Temporary = true;
            this.adxCommandBarButton8.UpdateCounter = 10;
            this.adxCommandBarButton8.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton8_Click);
            // 
            // adxCommandBarDropDownList1
            // 
            this.adxCommandBarDropDownList1.Caption = "UI language";
            this.adxCommandBarDropDownList1.ControlTag = "87ab69fc-b297-4425-af72-b0f15e71ee66";
            this.adxCommandBarDropDownList1.DescriptionText = "UI language";
            this.adxCommandBarDropDownList1.Items.AddRange(new string[] {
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
            this.adxCommandBarDropDownList1.Temporary = true;
            this.adxCommandBarDropDownList1.UpdateCounter = 63;
            this.adxCommandBarDropDownList1.Width = 112;
            this.adxCommandBarDropDownList1.Change += new AddinExpress.MSO.ADXChange_EventHandler(this.adxCommandBarDropDownList1_Change);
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
            // licenseButton7
            // 
            this.licenseButton7.Caption = "License status: free trial, click to activate";
            this.licenseButton7.ControlTag = "a19e4a49-6655-4965-b91b-1702af1ef1be";
            this.licenseButton7.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.licenseButton7.Temporary = true;
            this.licenseButton7.UpdateCounter = 4;
            this.licenseButton7.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.licenseButton7_Click);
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
