using System;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.Outlook;
using Microsoft.Win32;
using System.Reflection;
using System.IO.Compression;
using System.Security;
using System.Net.Security;
using System.Net.NetworkInformation;
using CardDav;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Threading;

namespace ZalraZo {
	#region Class AddinModule
	/// <summary>
	///   Add-in Express Outlook Add-in Module
	/// </summary>
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
	{
		#region Add-in Express automatic code

		#region ADXEvents_Startup event handler
		/// <summary>
		/// Runs in this order: security manager, timezones, per-profile defaults and user files,
		/// language, ribbon state, then the sync thread.
		/// </summary>
		private void adxOutlookEvents_Startup(System.Object sender, System.EventArgs e)
		{
			// was the module successfully licensed?
			bool exception = false;
			try
			{
				SecurityManager = new AddinExpress.Outlook.SecurityManager();
			}
			catch (System.Exception)
			{
				exception = true;
			}
			// If construction returns null without throwing, that also counts as a failure.
			if (SecurityManager == null)
			{
				exception = true;
			}
			else
			{
				// Keeps object-model access from the add-in from raising Outlook security prompts.
				SecurityManager.DisableOOMWarnings = true;
			}
			LoadTimezoneDictionary();
			// clear values
			btnCardDown.Visible = false;
			btnCalDown.Visible = false;
			barCardDown.Visible = false;
			barCalDown.Visible = false;
			// is trial expired?
			if (!isLicensed && licExpired == true)
			{
				UTL_load_user_file(profileNoForEnable);   // hack: force load user profile (include language)
				if (LANGID!="EN_US")
					SUPP_change_language(LANGID,false);
				else
					SUPP_change_language("EN_US",false);
			}

			// reset variables to default states
			for (int index = 0; index < MaxProfiles; index++)
			{
				// Every slot gets defaults first. UTL_load_user_file(index) then overlays whatever
				// the saved file holds, so fields missing from the file keep these values.
				enforceOverwriteSync[index] = false;
				itemsEvents[index] = null;
				caldavEvents[index] = null;
				taskEvents[index] = null;
				carddavToBeChanged[index] = new Dictionary<string, CardDav.Card.vCard>();
				caldavToBeChanged[index] = new Dictionary<string, CardDav.Card.vCard>();
				carddavToBeDeleted[index] = new Dictionary<string, string>();
				cardUIDtoENTRYID[index] = new Dictionary<string, string>();
				caleUIDtoENTRYID[index] = new Dictionary<string, string>();
				taskUIDtoENTRYID[index] = new Dictionary<string, string>();
				carddavCtag[index] = new Dictionary<string, string>();
				caldavCtag[index] = new Dictionary<string, string>();
				taskCtag[index] = new Dictionary<string, string>();
				itemContactETAG[index] = new Dictionary<string, string>();
				contactDupePrevention[index] = new Dictionary<string, string>();
				taskDupePrevention[index] = new Dictionary<string, string>();
				itemCalendarETAG[index] = new Dictionary<string, string>();
				itemTaskETAG[index] = new Dictionary<string, string>();
				caldavToBeDeleted[index] = new Dictionary<string, string>();
				carddavToBeAdded[index] = new Dictionary<int, string>();
				caldavToBeAdded[index] = new Dictionary<int, string>();
				globalEmailToUid[index] = new Dictionary<string, string>();
				taskToBeDeleted[index] = new Dictionary<string, string>();
				taskToBeAdded[index] = new Dictionary<int, string>();
				taskToBeChanged[index] = new Dictionary<string, CardDav.Card.vCard>();
				// prefs
				prefAccount[index] = "";
				profileIsExchange[index] = false;
				//EWS
				pushNotifyResourceId[index] = "";
				pushNotifyExpiration[index] = "";
				pushMailNotifyExpiration[index] = "";
				pushNotifyChannelId[index] = "";
				//EWS
				prefServer[index] = "";
				prefPassword[index] = "";
				prefGMAIL[index] = "";
				prefAdrURL[index] = "";
				prefSyncTokenAdr[index] = "";
				prefSyncTokenCal[index] = "";
				prefSyncTokenTask[index] = "";
				prefCalURL[index] = "";
				prefTaskURL[index] = "";
				prefProxyUser[index] = "";
				prefProxyPass[index] = "";
				pushNotifyUrlEvo[index] = "";   // watch out for race condition
				prefEnabled[index] = "FALSE";
				prefReadonly[index] = "FALSE";
				prefNoalerts[index] = "FALSE";
				prefPushMail[index] = "FALSE";
				prefSetCategory[index] = "FALSE";
				prefSetCategoryName[index] = "";

				// Folder names are 1-based, so index 2 gets "CardDAV contacts 3".
				int pnum = index + 1;
				if (index == 0)
				{
					if (HideLogoButtons == true)
					{
						// default names
						prefCardFolder[index] = repName + " contacts";
						prefCalFolder[index] = repName + " calendars";
						prefTaskFolder[index] = repName + " tasks";
					}
					else
					{
						// default names
						prefCardFolder[index] = "EVO contacts";
						prefCalFolder[index] = "EVO calendars";
						prefTaskFolder[index] = "EVO tasks";
					}
				}
				else
				{
					prefCardFolder[index] = "CardDAV contacts " + pnum.ToString();
					prefCalFolder[index] = "CalDAV calendars " + pnum.ToString();
					prefTaskFolder[index] = "CalDAV tasks " + pnum.ToString();
				}
				// real names may be changed to "CardDAV contacts Gmail"

				prefCardFolderOriginal[index] = "";
				prefCalFolderOriginal[index] = "";
				prefTaskFolderOriginal[index] = "";
				foundFolderCardDAV[index] = false;
				foundFolderCalDAV1Event[index] = false;
				foundFolderCalDAV1Task[index] = false;

				prefDisableBirthday[index] = "FALSE";

				contactFolderID[index] = "";
				calendarFolder1ID[index] = "";
				taskFolder1ID[index] = "";
				UTL_load_user_file(index);   // overload existing settings if found
			}
			//save for first time, after load_user_file to avoid overwriting settings
			if (!UTL_load_user_file(profileNoForEnable))
				UTL_save_user_file(profileNoForEnable);

			// Subscribed once per startup; the handler is not removed in this file.
			System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(UTL_network_status_change);

			// set language
			if (LANGID!="EN_US")
				SUPP_change_language(LANGID,false);
			else
				SUPP_change_language("EN_US",false);

			// to set ddl caption+select item			
			if (LANGID == "EN_US")
				barUiLang.ListIndex = 1;
			else if (LANGID == "CZ")
				barUiLang.ListIndex = 2;
			else if (LANGID == "ZH_CN")
				barUiLang.ListIndex = 3;
			else if (LANGID == "ZH_TW")
				barUiLang.ListIndex = 4;
			else if (LANGID == "DE")
				barUiLang.ListIndex = 5;
			else if (LANGID == "DK")
				barUiLang.ListIndex = 6;
			else if (LANGID == "ES")
				barUiLang.ListIndex = 7;
			else if (LANGID == "FR")
				barUiLang.ListIndex = 8;
			else if (LANGID == "ID")
				barUiLang.ListIndex = 9;
			else if (LANGID == "IT")
				barUiLang.ListIndex = 10;
			else if (LANGID == "IN")
				barUiLang.ListIndex = 11;
			else if (LANGID == "JP")
				barUiLang.ListIndex = 12;
			else if (LANGID == "KR")
				barUiLang.ListIndex = 13;
			else if (LANGID == "HU")
				barUiLang.ListIndex = 14;
			else if (LANGID == "MY")
				barUiLang.ListIndex = 15;
			else if (LANGID == "NL")
				barUiLang.ListIndex = 16;
			else if (LANGID == "PL")
				barUiLang.ListIndex = 17;
			else if (LANGID == "PT")
				barUiLang.ListIndex = 18;
			else if (LANGID == "RU")
				barUiLang.ListIndex = 19;
			else if (LANGID == "SK")
				barUiLang.ListIndex = 20;
			else if (LANGID == "FI")
				barUiLang.ListIndex = 21;
			else if (LANGID == "TH")
				barUiLang.ListIndex = 22;
			else if (LANGID == "VN")
				barUiLang.ListIndex = 23;
			else if (LANGID == "TR")
				barUiLang.ListIndex = 24;
			else if (LANGID == "AR")
				barUiLang.ListIndex = 25;

			// Values are in milliseconds: 300000 is 5 min, 900000 is 15 min, 1800000 is 30 min,
			// 3600000 is 1 h, 14400000 is 4 h, 28800000 is 8 h and 86400000 is 24 h. Any other
			// value leaves the list selection unchanged. The language chain above works the same
			// way, with 1-based indexes that must match the item order of the dropdown.
			if (syncInterval_default == 300000)
				barInterval.ListIndex = 1;
			else if (syncInterval_default == 900000)
				barInterval.ListIndex = 2;
			else if (syncInterval_default == 1800000)
				barInterval.ListIndex = 3;
			else if (syncInterval_default == 3600000)
				barInterval.ListIndex = 4;
			else if (syncInterval_default == 14400000)
				barInterval.ListIndex = 5;
			else if (syncInterval_default == 28800000)
				barInterval.ListIndex = 6;
			else if (syncInterval_default == 86400000)
				barInterval.ListIndex = 7;

			// When the security manager fails, all profiles are disabled and no sync thread is
			// started.
			if (exception == true)
			{
				System.Windows.Forms.MessageBox.Show(res39);
				bAnyEnabled = false;
				AlterRibbonButtonStates();
			}
			else
			{
				// start sync thread after everything has loaded properly
				AlterRibbonButtonStates();
				// The first sync is scheduled 8000 ms out before the thread starts.
				UTL_sync_sooner(8000);
				syncthread = new System.Threading.Thread(UTL_sync_procedure);
				syncthread.Start();
			}

			// The string is lowercased so the check ignores case. Only NT 10.x sets the flag, and
			// nothing here clears it.
			string osVersion = System.Environment.OSVersion.ToString().ToLower(); //sample: Microsoft Windows NT 6.2.9200.0
			
			if (osVersion.Contains("microsoft windows nt 10."))
			{
				bWindows10 = true;
			}
		}
		#endregion

		// repeat this event handler for each ADXRibbon's OnAction event
		private void CheckboxSyncContact(System.Object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			if (pressed == true)
				prefSyncCard = "TRUE";
			else
				prefSyncCard = "FALSE";
			// The setting is saved right away, but only for profileNoForEnable.
			UTL_save_user_file(profileNoForEnable);

		}

		// repeat this event handler for each ADXRibbon's OnAction event
		private void CheckboxSyncCalendar(System.Object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			if (pressed == true)
				prefSyncCal = "TRUE";
			else
				prefSyncCal = "FALSE";
			UTL_save_user_file(profileNoForEnable);
		}

		// repeat this event handler for each ADXRibbon's OnAction event
		private void CheckboxSyncTask(System.Object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{

		}
		#endregion

		public System.Int64 UnixTimeNow()
		{
			// The epoch here has Unspecified kind, and subtraction ignores kind, so this is UtcNow
			// minus 1970-01-01.
			var epoch = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0));
			// The cast truncates toward zero, so 12.9 seconds becomes 12.
			return (Int64)epoch.TotalSeconds;
		}
	}
	#endregion
}
