/*
 * Declares the Outlook add-in module, an ADXAddinModule. It holds the shared state for
 * synchronizing Outlook contacts, calendar items and tasks with CardDAV and CalDAV servers for
 * each numbered profile, along with the ribbon and command bar controls. Most per-profile state
 * lives in parallel arrays of length 101, so one profile number indexes preferences, sync tokens,
 * ETag maps and pending add, change and delete queues alike. The constructor runs
 * InitializeComponent before touching any control field. It then resolves a documents folder and
 * builds the working-folder and settings-file paths from it, using repName-based names when
 * HideLogoButtons is set.
 */
using System;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Globalization;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;
using Newtonsoft.Json;
using System.Net.Security;
using CardDav.Card;

namespace ZalraZo
{
	[ProgId("ZalraZo.AddinModule")]
	[Guid("CE679D24-AC46-426F-A284-C623A91F6FB6")]
	public partial class AddinModule : ADXAddinModule
	{
		public string ecover = "2.0.88";
		/// <summary>
		/// A single comma-separated string of Inbox folder names in many display languages. Entries
		/// contain spaces and non-Latin scripts, so any split must be on the comma alone. At least
		/// one name appears twice, so loading the parts with Dictionary.Add would throw on the
		/// repeat.
		/// </summary>
		public string inboxes = "prijemno poštansko sanduče,ulazna pošta,sisse,innboks,кіріс,входящи,iesūtne,prejeto,вхідні,inkorgen,εισερχόμενα,peti masuk,kotak masuk,hộp thư đến,inbox,bandeja de entrada,收件匣,收件箱,受信トレイ,受信ﾄﾚｲ,doručená pošta,beérkezett üzenetek,boîte de réception,saapuneet,posteingang,indbakke,caixa de entrada,posta in arrivo,받은 편지함,postvak in,входящие,gelen kutusu,กล่องจดหมายเข้า,doručená pošta,a receber,skrzynka odbiorcza,תיבת דואר נכנס,علبة الوارد";
		/// <summary>
		/// Entries are separated by semicolons. Most are whole domains such as gmail.com, while the
		/// last several start with a dot, e.g. .hinet.net. A bare domain can never equal such an
		/// entry; it can only match as the trailing part of a longer domain such as mail.hinet.net.
		/// </summary>
		public string freeMailBoxes = "ybb.ne.jp;yandex.ru;yahoo.fr;yahoo.de;yahoo.com.tw;yahoo.com.hk;yahoo.com;yahoo.co.jp;xs4all.nl;web.de;videotron.ca;url.com.tw;t-online.de;skynet.be;shaw.ca;qq.com;qip.ru;outlook.com;outlook.at;orange.fr;online.nl;online.de;numericable.fr;nifty.com;naver.kr;naver.com;nate.com;myspace.com;msn.com;me.com;mail.ru;mail.com;live.com;laposte.net;icloud.com;hotmail.com;home.nl;hanmail.net;gmx.net;gmx.li;gmx.fr;gmx.de;gmx.at;gmail.com;freenet.de;free.fr;email.it;email.cz;daum.net;comcast.net;chello.nl;chello.at;btinternet.com;bluewin.ch;arcor.de;aol.com;163.com;126.com;.so-net.ne.jp;.seed.net.tw;.ocn.ne.jp;.hinet.net;.eonet.ne.jp;.email.ne.jp;.biglobe.ne.jp";
		DateTime expd = new DateTime(2024, 04, 30);	// license expiry date
		public int maxPredefinedNo = 8;
		public int gmailprofileno = 5;
		public int microsoftprofileno = 13;
		/// <summary>
		/// WM_USER is 0x0400 (1024), so this message id is 1024 + 128 = 1152. Ids from WM_USER
		/// upward are set aside by Windows for private window messages, which keeps this one clear
		/// of system messages.
		/// </summary>
		public int MSG_RUN_THREAD = WM_USER + 128;
		public bool bStayInGmailInbox;
		public bool bCheckingGmailPush;
        public bool bWindows10;
		long last_gmail_check_tick;
        public string tmpSyncToken = "";
		public bool bGmailPushNotification;
		public bool bKeepLocalDupeMeeting = true;
		public int adjustedCalBackwardSyncRange = 20;
		public int adjustedCalForwardSyncRange = 180;
		public bool bEnableRibbon = true;
		/// <summary>
		/// The value -1 lies outside the valid profile indexes 0 to 100, so it cannot collide with
		/// a real profile number.
		/// </summary>
		public int sync_specified_profile = -1;
		public bool bIgnoringGooglePushNotificationCaldav;
		public bool bPushThreadNeedToBeRestarted;
		public bool o365initsynccard;
		public bool o365initsynccal;
		public bool o365initsynctask;
		public bool bSyncInProgress;
		public bool bHasSound;
		public bool tutorial_opened;
		public bool bPushNotificationTriggeredCaldav;
		public bool bAnyEnabled;
		public int anyEnabledProfileID;
		/// <summary>
		/// This and every other per-profile array has 101 slots, indices 0 to 100, so MaxProfiles
		/// (100) is itself a valid index. Any index of 101 or more throws IndexOutOfRangeException.
		/// </summary>
		public bool[] foundFolderCalDAV1Event = new bool[101];
		public bool[] foundFolderCalDAV1Task = new bool[101];
		public bool[] foundFolderCardDAV = new bool[101];
		public bool[] enforceOverwriteSync = new bool[101];
		/// <summary>
		/// 5 * 60 * 1000 = 300000 milliseconds, five minutes. syncInterval starts with the same
		/// value but is a separate field.
		/// </summary>
		int syncInterval_default = 5 * 60 * 1000;
		int threadmsgdelay = 800;
		int destruct_once;
		int last_syncing_id;
		int gsynccounter;
		public int gsyncloopcount;
		public bool isLicensed;
		public bool isSavingPushLog;
		public bool isSyncingContacts;
		public int noNullValue = 1;
		public int noNullEmptyValue = 2;
		public string detectedProxyServer = "";
		public string myPCname = "";
		public string myLICname = "";
		public string mySerialNo = "";
		public string myKeySerial = "";
		public string myEdition = "";
		public string strSoundFileNotification = "";
		public string strGmailInboxEntryId = "";
		public Dictionary<string, string> myEmailAddresses = new Dictionary<string, string>();
		public Dictionary<string, string> AptGAIDtoUID = new Dictionary<string, string>();
		/// <summary>
		/// With these string-keyed maps, Add throws ArgumentException on an existing key, while the
		/// indexer silently overwrites it. How a repeated UID or EntryID behaves therefore depends
		/// on which of the two a caller uses.
		/// </summary>
		public Dictionary<string, string> ItemUIDAddedByProgram = new Dictionary<string, string>();
		public Dictionary<string, string> ItemEntryIdAddedByProgram = new Dictionary<string, string>();
		public Dictionary<string, string> ItemEntryIdChangedByProgram = new Dictionary<string, string>();
		public Dictionary<string, string> ItemEntryIdChangedByProgram2 = new Dictionary<string, string>();
		public Dictionary<string, string> ItemEntryIdDeletedByProgram = new Dictionary<string, string>();
		public Dictionary<string, string> ItemETAGhistory = new Dictionary<string, string>();
		/// <summary>
		/// An array of dictionaries starts with every element null. Each slot needs its own new
		/// Dictionary before use, or any lookup or add through it throws NullReferenceException.
		/// Slots are separate objects, so one profile's map never shares entries with another's.
		/// </summary>
		public Dictionary<string, string>[] globalEmailToUid = new Dictionary<string, string>[101];
		public Dictionary<int, string>[] taskToBeAdded = new Dictionary<int, string>[101];
		public Dictionary<int, string>[] caldavToBeAdded = new Dictionary<int, string>[101];
		public Dictionary<int, string>[] carddavToBeAdded = new Dictionary<int, string>[101];
		public Dictionary<string, string> folderid_to_fullfolderpath = new Dictionary<string, string>();
		public Dictionary<string, string>[] itemContactETAG = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] contactDupePrevention = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] taskDupePrevention = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] itemCalendarETAG = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] itemTaskETAG = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] carddavCtag = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] caldavCtag = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] taskCtag = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] vobj_davname_to_outlookentryid_history = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] taskToBeDeleted = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] caldavToBeDeleted = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] carddavToBeDeleted = new Dictionary<string, string>[101];
		/// <summary>
		/// These pending-change queues hold parsed vCard objects, whereas the add and delete queues
		/// above hold plain strings.
		/// </summary>
		public Dictionary<string, vCard>[] taskToBeChanged = new Dictionary<string, vCard>[101];
		public Dictionary<string, vCard>[] caldavToBeChanged = new Dictionary<string, vCard>[101];
		public Dictionary<string, vCard>[] carddavToBeChanged = new Dictionary<string, vCard>[101];
		public Dictionary<string, string>[] cardUIDtoENTRYID = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] caleUIDtoENTRYID = new Dictionary<string, string>[101];
		public Dictionary<string, string>[] taskUIDtoENTRYID = new Dictionary<string, string>[101];
		public Dictionary<string, string> t2w = new Dictionary<string, string>();
		public Dictionary<string, string> w2t = new Dictionary<string, string>();
		public Dictionary<string, DateTime> RemindersNextRemindDates = new Dictionary<string, DateTime>();
		public OutlookItemsEventsClass1[] caldavEvents = new OutlookItemsEventsClass1[101];
		public OutlookItemsEventsClass1[] itemsEvents = new OutlookItemsEventsClass1[101];
		public OutlookItemsEventsClass1[] taskEvents = new OutlookItemsEventsClass1[101];
		public bool bNetworkUp = true;
		public bool firstSync = true;
		public string proxyuser = "";
		public string proxypass = "";
		public int MaxProfiles = 100;
        public int profileNoForEnable = 100;
        public int syncInterval = 5 * 60 * 1000;
		public string GoogleCalendarVisibility = "DEFAULT";
		public string C2oVisibility = "NONE";
		public string EcoOriginalBase = "";
		public string EcoDocBase = "";
		public string EcoFolder = "";
		public string PubFolder = "";
		public string EvoSettingFile = "";
		public string EcoIcsLocalFolder = "";
		public string EcoIcsRemoteFolder = "";
		/// <summary>
		/// This is declared const because an instance field initializer such as MSG_RUN_THREAD may
		/// not read another instance field, but it may read a constant.
		/// </summary>
		public const int WM_USER = 0x0400;
		protected bool licExpired = false;
		public string defaultAccount = "";
		public string defaultEmail = "";
		public string defaultServer = "";
		public string defaultGmail = "";
		MAPIFolder OutlookContactFolder;
		MAPIFolder OutlookAppointmentFolder;
		MAPIFolder OutlookTaskFolder;
		public bool[] profileIsExchange = new bool[101];
		public string[] pushNotifyResourceId = new string[101];
		public string[] pushNotifyExpiration = new string[101];
		public string[] pushMailNotifyExpiration = new string[101];
		public string[] pushNotifyChannelId = new string[101];
		public string[] pushNotifyUrlEvo = new string[101];
		public string[] localVcardFolder = new string[101];
		public string[] localVeventFolder = new string[101];
		public string[] localVtodoFolder = new string[101];
		public string[] calendarFolder1ID = new string[101];
		public string[] contactFolderID = new string[101];
		public string[] prefAccount = new string[101];
		public string[] prefSyncTokenAdr = new string[101];
		public string[] prefSyncTokenCal = new string[101];
		public string[] prefSyncTokenTask = new string[101];
		public string[] prefCalFolder = new string[101];
		public string[] prefCardFolder = new string[101];
		public string[] prefTaskFolder = new string[101];
		public string[] prefCalFolderOriginal = new string[101];
		public string[] prefCardFolderOriginal = new string[101];
		public string[] prefTaskFolderOriginal = new string[101];
		public string[] prefReadonly = new string[101];
		public string[] prefSetCategory = new string[101];
		public string[] prefSetCategoryName = new string[101];
		public string[] prefNoalerts = new string[101];
		public string[] prefPushMail = new string[101];
		public string[] prefDisableBirthday = new string[101];
		public string[] prefEnabled = new string[101];
		public string[] prefPassword = new string[101];
		public string[] prefGMAIL = new string[101];
		public string[] prefAdrURL = new string[101];
		public string[] prefCalURL = new string[101];
		public string[] prefTaskURL = new string[101];
		public string[] prefServer = new string[101];
		public string[] taskFolder1ID = new string[101];
		public string[] prefProxyUser = new string[101];
		public string[] prefProxyPass = new string[101];

		string res1 = "Overwrite local contact items with the same UID (unique identifier)?";
		/// <summary>
		/// Placeholders {0}, {1} and {2} are filled in order by string.Format. For res7 with 3, 1
		/// and 0 the text reads Added: 3 contact(s), Overwritten: 1 contact(s), Ignored: 0
		/// contact(s). Passing fewer arguments than placeholders throws FormatException.
		/// </summary>
		string res11 = "Success\nAdded: {0} calendar/task(s)\nOverwritten: {1} calendar/task(s)\nIgnored: {2} calendar/task(s)";
		string res12 = "Overwrite local calendar items with the same UID (unique identifier)?";
		string res13 = "Failed\nAdded: {0} contact(s)\nOverwritten: {1} contact(s)\nIgnored: {2} contact(s)";
		string res14 = "Failed\nAdded: {0} calendar/task(s)\nOverwritten: {1} calendar/task(s)\nIgnored: {2} calendar/task(s)";
		string res15 = "FenvoNo for Outlook\nYour trial period has expired, please purchase a license or uninstall ECO.";
		string res16 = "Disabling folder monitor";
		string res17 = "Resuming folder monitor";
		string res18 = "Exception occured when syncing profile{0}, sync disabled";
		/// <summary>
		/// res19 to res21 take two arguments, and {1} follows "profile" with no space. For example,
		/// with "CardDAV" and 2, res19 gives "Uploading CardDAV profile2 changes".
		/// </summary>
		string res19 = "Uploading {0} profile{1} changes";
		string res20 = "Uploading {0} profile{1} additions";
		string res21 = "Uploading {0} profile{1} deletions";
		string res22 = "Connecting to {0}";
		string res23 = "Syncing is done";
		string res24 = "";
		/// <summary>
		/// The {0:yyyy-MM-dd} placeholder formats a DateTime argument as four-digit year, month and
		/// day joined by literal hyphens. The layout comes from this pattern, not from the
		/// culture's short-date pattern.
		/// </summary>
		public string res25 = "Free TRIAL, expires on {0:yyyy-MM-dd}";
		public string res26 = "Trial mode, expires on {0:yyyy-MM-dd}, click to buy";
		public string res27 = "Workstation edition";
		public string res28 = "Supervisor edition";
		public string res29 = "Team edition";
		public string res30 = "License status: ";
		public string res31 = "Please check activation code";
		public string res32 = "License.dat is corrupted or invalid license";
		public string res33 = "GSync edtion";
		public string res34 = "CloudSync edition";
		public string res35 = "Team edition";
		public string res36 = "Detecting CTAG";
		public string res37 = "Refreshing Gmail access token";
		public string res38 = "Unable to refresh Gmail access token, you must re-validate access permission to FenvoNo for Outlook in your Gmail profile. To do this, go to Gmail profile, click TEST, then SAVE again.\nClick YES to continue or NO to disable Gmail profile.";
		public string res39 = "Failed to initialize Security Manager for Outlook\nIf you did not run FenvoNo for Outlook setup program as Administrator, this could happen, to reslove this issue,\nPlease uninstall and re-install ECO as Administrator. (run setup.exe as Administrator).";
		public string res40 = "https://us.vendor.example/purchaseECO.php";
		public string res41 = "Failed contacting EVO licensing service. Please disable any firewall or antivirus software and restart Outlook in order to validate your FenvoNo for Outlook trial license.";
		public string res42 = "Please install Microsoft .NET 4.0 or 4.5 full profile, otherwise FenvoNo for Outlook will not work.";
		string res5 = "Option";
		string res7 = "Success\nAdded: {0} contact(s)\nOverwritten: {1} contact(s)\nIgnored: {2} contact(s)";
		string res9 = "https://us.vendor.example/";

		public string LANGID = "EN_US";
		public string prefSyncCard = "TRUE";
		public string prefSyncCal = "TRUE";
		public string prefAdvanced = "FALSE";
		public string res001 = "No account defined";
		public string res002 = "Profile configration not yet completed or user profile disabled";
		public string res003 = "CardDAV synchronization in progress";
		public string res004 = "Internet connection is offline";
		public string res005 = "Synchronize";
		public string res006 = "CalDAV synchronization in progress";
		public string res007 = "Contact sync skipped";
		public string res008 = "Appointment sync skipped";
		public string res009 = "Task sync skipped";
		/// <summary>
		/// These birthday fragments keep their exact leading space, apostrophe or particle, because
		/// those characters are part of each fragment's text.
		/// </summary>
		public string BDAY_key_custom1 = "的 生日";
		public string BDAY_key_custom2 = "'s Birthday";
		public string BDAY_key_custom3 = " 誕生日";
		public string BDAY_key_customX = " 生日";
		/// <summary>
		/// dtstyles is set to None on the constructor's last line. culture_en is not assigned in
		/// this constructor and remains null after it.
		/// </summary>
		public DateTimeStyles dtstyles;
		public CultureInfo culture_en;
		public string l_code_raw = "";
		/// <summary>
		/// The leading dot on the first two host suffixes stops a suffix test from matching an
		/// unrelated host such as notgoogle.com. googleapi4 is a URL path fragment, not a host.
		/// </summary>
		public string googleapi1 = ".google.com";
		public string googleapi2 = ".googleapis.com";
		public string googleapi3 = "apidata.googleusercontent.com";
		public string googleapi4 = "/tasks/v1/users/";
		public string repName = "iMobileSync";
        ContactsModule onmc;
        ADXOutlookAppEvents adxOutlookEvents;
		public AddinExpress.Outlook.SecurityManager SecurityManager ;
		Thread syncthread;
		Thread pushthread;
		public int lastCountDown;
		public int sleptTime;
		/// <summary>
		/// volatile makes each read see the latest write from any thread and stops the value being
		/// cached in a loop. A check-then-set sequence, such as testing bIsSyncing and then setting
		/// it, is still not atomic between threads.
		/// </summary>
		public volatile bool bIgnoreEvent;
		public volatile bool bIsSyncing;
		public volatile bool bImmediateResync;
		public volatile bool bPauseSync;
		public volatile bool bStopThread;

		/// <summary>
		/// Ribbon and command bar components are plain references. This constructor reads only
		/// btnAboutUrl, btnYouTube, UiLangSelector and adxRibbon.
		/// </summary>
		private ADXRibbonSeparator adxRibbonSeparator1;
		private ADXRibbonDropDown UiLangSelector;
		public ADXRibbonItem EN_US;
		private ADXRibbonItem ZH_CN;
		private ADXRibbonLabel infobar;
		private ADXOlExplorerCommandBar adxOlExplorerCommandBar1;
		private ADXCommandBarButton barAcctConf;
		private ADXCommandBarButton barCardSync;
		private ADXCommandBarButton barAboutUrl;
		private ADXCommandBarDropDownList barUiLang;
		private ADXCommandBarButton infobut;
		private ADXCommandBarButton barCardExpl;
		private ADXCommandBarButton barCardBrow;
		private ADXCommandBarButton barCardDown;
		private ADXCommandBarButton barCalExpl;
		private ADXCommandBarButton barCalBrow;
		private ADXCommandBarButton barCalDown;
		private ImageList imageList4;
		private ImageList imageList1;
		private ADXRibbonButton licenseButton;
		private ADXCommandBarButton barLicense;
		private ADXRibbonItem FR;
		private ADXRibbonItem ES;
		private ADXRibbonItem NL;
		private ADXRibbonItem RU;
		private ADXRibbonItem DE;
		private ADXRibbonItem JP;
		private ADXRibbonItem KR;
		private ADXCommandBarDropDownList barInterval;
		private ADXRibbonDropDown intervalSelector;
		private ADXRibbonItem interval5m;
		private ADXRibbonItem interval15m;
		private ADXRibbonItem interval30m;
		private ADXRibbonItem interval1h;
		private ADXRibbonItem interval4h;
		private ADXRibbonItem interval8h;
		private ADXRibbonItem IT;
		private ADXRibbonItem VN;
		private ADXRibbonItem HU;
		private ADXRibbonItem PT;
		private ADXRibbonItem CZ;
		private ADXRibbonItem interval24h;
		private ADXRibbonItem TH;
		private ADXRibbonItem TR;
		public ADXRibbonEditBox debugbox;
		private ADXRibbonItem DK;
		private ADXRibbonItem AR;
		private ADXRibbonItem FI;
		private ADXRibbonItem SK;
		private ADXRibbonItem PL;
		private ADXRibbonItem MY;
		private ADXRibbonItem ID;
		private ADXRibbonItem IN;
		private ADXRibbonButton btnYouTube;
		private ADXRibbonItem ZH_TW;
		public bool HideLogoButtons;
		private ADXRibbonTab adxRibbon;
		private ADXRibbonGroup grpAccount;
		private ADXRibbonButton btnAcctConf;
		private ADXRibbonGroup grpCardDav;
		private ADXRibbonButton btnCardExpl;
		private ADXRibbonButton btnCardDown;
		private ADXRibbonButton btnCardSync;
		private ADXRibbonCheckBox chkAcctSyncContact;
		private ADXRibbonCheckBox chkAcctSyncCal;
		private ADXRibbonCheckBox chkAcctSyncTask;
		private ADXRibbonButton btnCardBrow;
		private ADXRibbonGroup grpCalDav;
		private ADXRibbonButton btnCalExpl;
		private ADXRibbonButton btnCalBrow;
		private ADXRibbonButton btnCalDown;
		private ADXRibbonGroup grpAbout;
		private ADXRibbonButton btnAboutUrl;
		private System.ComponentModel.IContainer components;

		public AddinModule()
		{
			// Visual styles only apply to Windows Forms controls created after this call, so it
			// precedes InitializeComponent.
			System.Windows.Forms.Application.EnableVisualStyles();
			// The HideLogoButtons branch below dereferences btnAboutUrl, btnYouTube,
			// UiLangSelector and adxRibbon. These are null unless assigned first, so this call
			// must stay ahead of that branch.
			InitializeComponent();
			// Any exception while looking up the shared documents folder is swallowed, leaving
			// PubFolder as its initial empty string.
			try
			{
				PubFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
			}
			catch (System.Exception)
			{
			}

			// GetFolderPath returns an empty string when the user's Documents folder does not
			// exist. The shared documents path is then used instead, and that can itself be empty
			// if the lookup above failed.
			string stmp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			if (stmp == "") stmp = PubFolder;
			// HideLogoButtons defaults to false, so the ZalraZo branch runs unless the field has
			// been set by the time of this check. Both branches assign the same path fields in the
			// same order around LoadBaseSettingINI.
			if (HideLogoButtons)
			{
				this.btnAboutUrl.Visible = false;
				this.btnYouTube.Visible = false;
				this.UiLangSelector.Visible = false;
				// The folder names here are built from repName instead of the FenvoNo
				// names.
				EcoOriginalBase = stmp + "\\" + repName + " Outlook";
				// Worked example with stmp = D:\Docs: EcoOriginalBase becomes D:\Docs\iMobileSync
				// Outlook and EcoDocBase becomes D:\Docs.
				EcoDocBase = stmp;
				// The derived paths are built after LoadBaseSettingINI returns, so they use
				// whatever EcoDocBase holds at that point. Moving them above the call would tie
				// them to stmp even if the call changes EcoDocBase.
				LoadBaseSettingINI();
				// Continuing the example: EcoFolder is D:\Docs\iMobileSync Outlook, the two ICS
				// folders are its IcsOutlook and IcsCardDAV subfolders, and EvoSettingFile is
				// D:\Docs\iMobileSync Outlook\iMobileSyncOutlookSettings. The file name has no
				// extension and no space before OutlookSettings.
				EcoFolder = EcoDocBase + "\\" + repName + " Outlook";
				EcoIcsLocalFolder = EcoDocBase + "\\" + repName + " Outlook\\IcsOutlook";
				EcoIcsRemoteFolder = EcoDocBase + "\\" + repName + " Outlook\\IcsCardDAV";
				EvoSettingFile = EcoFolder + "\\" + repName + "OutlookSettings";
				// These messages are rebuilt with repName so that no FenvoNo naming
				// appears when HideLogoButtons is set. Messages not reassigned here keep their
				// default text.
				res15 = repName + "\nYour trial period has expired, please purchase a license or uninstall " + repName;
				res39 = "Failed to initialize Security Manager for Outlook\nIf you did not run " + repName + " setup program as Administrator, this could happen, to reslove this issue,\nPlease uninstall and re-install ECO as Administrator. (run setup.exe as Administrator).";
				res41 = "Failed contacting " + repName + " licensing service. Please disable any firewall or antivirus software and restart Outlook in order to validate your " + repName + " trial license.";
				res42 = "Please install Microsoft .NET 4.0 or 4.5 full profile, otherwise " + repName + " will not work.";
				adxRibbon.Caption = repName;
			}
			else
			{
				// With stmp = D:\Docs the paths become D:\Docs\ZalraZo,
				// D:\Docs\ZalraZo\IcsOutlook, D:\Docs\ZalraZo\IcsCardDAV and
				// D:\Docs\ZalraZo\ZalraZoSettings. Parts are joined by plain concatenation, so a
				// base ending in a backslash would yield a doubled separator.
				EcoOriginalBase = stmp + "\\ZalraZo";
				EcoDocBase = stmp;
				LoadBaseSettingINI();
				EcoFolder = EcoDocBase + "\\ZalraZo";
				EcoIcsLocalFolder = EcoDocBase + "\\ZalraZo\\IcsOutlook";
				EcoIcsRemoteFolder = EcoDocBase + "\\ZalraZo\\IcsCardDAV";
				EvoSettingFile = EcoFolder + "\\ZalraZoSettings";
			}
			// None is the enum's zero value, which the field already held; this line makes the
			// chosen parsing style explicit.
			dtstyles = DateTimeStyles.None;
		}
	}
}
