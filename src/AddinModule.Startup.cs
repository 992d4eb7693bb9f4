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
			if (SecurityManager == null)
			{
				exception = true;
			}
			else
			{
				SecurityManager.DisableOOMWarnings = true;
			}
			LoadTimezoneDictionary();
			// clear values
			btnCardDown.Visible = false;
			btnCalDown.Visible = false;
			adxCommandBarButton5.Visible = false;
			adxCommandBarButton8.Visible = false;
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

			System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(UTL_network_status_change);

			// set language
			if (LANGID!="EN_US")
				SUPP_change_language(LANGID,false);
			else
				SUPP_change_language("EN_US",false);

			// to set ddl caption+select item			
			if (LANGID == "EN_US")
				adxCommandBarDropDownList1.ListIndex = 1;
			else if (LANGID == "CZ")
				adxCommandBarDropDownList1.ListIndex = 2;
			else if (LANGID == "ZH_CN")
				adxCommandBarDropDownList1.ListIndex = 3;
			else if (LANGID == "ZH_TW")
				adxCommandBarDropDownList1.ListIndex = 4;
			else if (LANGID == "DE")
				adxCommandBarDropDownList1.ListIndex = 5;
			else if (LANGID == "DK")
				adxCommandBarDropDownList1.ListIndex = 6;
			else if (LANGID == "ES")
				adxCommandBarDropDownList1.ListIndex = 7;
			else if (LANGID == "FR")
				adxCommandBarDropDownList1.ListIndex = 8;
			else if (LANGID == "ID")
				adxCommandBarDropDownList1.ListIndex = 9;
			else if (LANGID == "IT")
				adxCommandBarDropDownList1.ListIndex = 10;
			else if (LANGID == "IN")
				adxCommandBarDropDownList1.ListIndex = 11;
			else if (LANGID == "JP")
				adxCommandBarDropDownList1.ListIndex = 12;
			else if (LANGID == "KR")
				adxCommandBarDropDownList1.ListIndex = 13;
			else if (LANGID == "HU")
				adxCommandBarDropDownList1.ListIndex = 14;
			else if (LANGID == "MY")
				adxCommandBarDropDownList1.ListIndex = 15;
			else if (LANGID == "NL")
				adxCommandBarDropDownList1.ListIndex = 16;
			else if (LANGID == "PL")
				adxCommandBarDropDownList1.ListIndex = 17;
			else if (LANGID == "PT")
				adxCommandBarDropDownList1.ListIndex = 18;
			else if (LANGID == "RU")
				adxCommandBarDropDownList1.ListIndex = 19;
			else if (LANGID == "SK")
				adxCommandBarDropDownList1.ListIndex = 20;
			else if (LANGID == "FI")
				adxCommandBarDropDownList1.ListIndex = 21;
			else if (LANGID == "TH")
				adxCommandBarDropDownList1.ListIndex = 22;
			else if (LANGID == "VN")
				adxCommandBarDropDownList1.ListIndex = 23;
			else if (LANGID == "TR")
				adxCommandBarDropDownList1.ListIndex = 24;
			else if (LANGID == "AR")
				adxCommandBarDropDownList1.ListIndex = 25;

			if (syncInterval_default == 300000)
				adxCommandBarDropDownList2.ListIndex = 1;
			else if (syncInterval_default == 900000)
				adxCommandBarDropDownList2.ListIndex = 2;
			else if (syncInterval_default == 1800000)
				adxCommandBarDropDownList2.ListIndex = 3;
			else if (syncInterval_default == 3600000)
				adxCommandBarDropDownList2.ListIndex = 4;
			else if (syncInterval_default == 14400000)
				adxCommandBarDropDownList2.ListIndex = 5;
			else if (syncInterval_default == 28800000)
				adxCommandBarDropDownList2.ListIndex = 6;
			else if (syncInterval_default == 86400000)
				adxCommandBarDropDownList2.ListIndex = 7;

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
				UTL_sync_sooner(8000);
				syncthread = new System.Threading.Thread(UTL_sync_procedure);
				syncthread.Start();
			}

			System.String sbosname = System.Environment.OSVersion.ToString().ToLower(); //sample: Microsoft Windows NT 6.2.9200.0
			
			if (sbosname.Contains("microsoft windows nt 10."))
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
			var epoch = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0));
			return (Int64)epoch.TotalSeconds;
		}
	}
	#endregion
}
