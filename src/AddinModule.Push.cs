/*
 * Registers, reuses and cancels push-notification webhooks for Google Calendar, Gmail and
 * Microsoft Graph events, one profile index at a time, and reacts to Gmail pushes by starting an
 * Outlook sync. Channel id, resource id and expiration live in per-profile arrays. They are
 * written from the parsed JSON response and saved with UTL_save_user_file, and the stored
 * expiration decides whether a later call registers again. A calendar registration that succeeds
 * or is still valid starts the push thread. The Gmail check is gated by flags that the Outlook
 * sync events and the folder-switch handler set, plus its own guard against running twice at once.
 */
using System;
using AddinExpress.MSO;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Timers;
using System.Diagnostics;
using CardDav;
using System.Linq;



namespace ZalraZo
{
	/// <summary>
	///   Add-in Express Outlook Add-in Module
	/// </summary>
	public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// The calendar expiration is kept as milliseconds since the Unix epoch, so UnixTimeNow()
		/// seconds are multiplied by 1000 before comparing. For example, 1,700,000,000 s becomes
		/// 1,700,000,000,000 ms, and registration is skipped only while the stored value is larger.
		/// The user argument is not read.
		/// </summary>
		public void UTL_start_google_push_notification_webhook(object user)
		{
			// Set when the calendar webhook is still valid; only the calendar registration is then
			// skipped, and the Gmail part below still runs.
			bool bAlreadyProcessed = false;
			if (prefEnabled[gmailprofileno] == "FALSE") return;

			if (prefCalURL[gmailprofileno] == "") return;

			if (UTL_is_GCPN_disabled()) return;

			if (pushNotifyExpiration[gmailprofileno] != "")
			{
				long ExpirationTick = 0;
				try {
					// A stored value that is not numeric fails TryParse and falls through to a
					// fresh registration.
					if (long.TryParse(pushNotifyExpiration[gmailprofileno], out ExpirationTick)) {
						long Now = UnixTimeNow() * 1000;

						// Once now equals or passes the expiration, the channel is registered
						// again.
						if (Now < ExpirationTick) {
							UTL_start_pushthread();
							bAlreadyProcessed = true;
							string strlog = string.Format("{0,-20} Profile {1} GCPN registration is not needed, webhook is not expired", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());

							UTL_save_log(strlog, 2);
						}
					}
				}
				catch (System.Exception ) {}
			}
			// These locals are shared by the calendar and Gmail registrations and are reassigned
			// for the second request.
			string strUrl, channelid, receiver_url, channel_token, postdata_channel_registration;
			CardDav.Client mc;
			Dictionary<string, string> query;
			JsonTextReader reader;
			string property, value, stresult;

			if (!bAlreadyProcessed) {
				//register web hook  to receive google calendar updates
				strUrl = string.Format("https://www.googleapis.com/calendar/v3/calendars/{0}/events/watch", prefGMAIL[gmailprofileno]);

				//needs to be an universally unique string
				Guid g = Guid.NewGuid();
				// A fresh uppercase GUID is only used when no channel id is stored; otherwise the
				// stored id is sent again.
				channelid = g.ToString().ToUpper();
				if (pushNotifyChannelId[gmailprofileno] != "") channelid = pushNotifyChannelId[gmailprofileno];

				receiver_url = "https://push.example/notifications/GooglePushService.php";
				channel_token = "1234567890";
				// The body carries the channel id, the type web_hook, the receiver address and the
				// fixed token.
				postdata_channel_registration = "{\n\"id\": \"" + channelid + "\",\n\"type\": \"web_hook\",\n\"address\": \"" + receiver_url + "\",\n\"token\": \"" + channel_token + "\"\n}";
				mc = new CardDav.Client(strUrl, prefAccount[gmailprofileno], prefPassword[gmailprofileno]);

				// The result is read through its "status" and "response" keys below.
				query = mc.Query(strUrl, "POST", postdata_channel_registration, "application/json", null, null);

				// Only a status of "200" counts as success; any other or missing status logs a
				// failure and leaves the stored fields unchanged.
				if (query.ContainsKey("status") && query["status"] == "200") {
					reader = new JsonTextReader(new StringReader(query["response"]));
					while (reader.Read())
					{
						// The reader walks every token at any depth; on a property name it reads
						// the next token as that property's value. A property whose value is an
						// object or array has a null Value and is skipped.
						if (reader.Value != null && (reader.TokenType).ToString() == "PropertyName") {
							property = (reader.Value).ToString();
							reader.Read();

							if (reader.Value != null) {
								value = (reader.Value).ToString();

								// kind, resourceUri and token are not kept.
								if (property == "kind") continue;

								// The resource id is needed later by
								// UTL_stop_google_push_notification_webhook to cancel the channel.
								if (property == "resourceId" && value != "") {
									pushNotifyResourceId[gmailprofileno] = value;

									stresult = string.Format("{0,-20} Profile {1} Registered to GCPN OK, resource id=\"{2}\"", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString(), value);
									UTL_save_log(stresult, 2);
									continue;
								}
								if (property == "resourceUri" || property == "token") continue;

								if (property == "expiration" && value != "") {
									pushNotifyExpiration[gmailprofileno] = value;
									continue;
								}
								if (property == "id" && value != "") {
									pushNotifyChannelId[gmailprofileno] = value;
									continue;
								}

							}
						}
					}

					// Persisting before starting the push thread means a restart sees the new
					// expiration and can skip re-registration.
					UTL_save_user_file(gmailprofileno);
					UTL_start_pushthread();
				}
				else {
					stresult = string.Format("{0,-20} Profile {1} Registered to GCPN FAIL", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());
					UTL_save_log(stresult, 2);
				}
			}

			// Everything below is the Gmail watch, which runs only when Gmail push is switched on.
			if (!bGmailPushNotification) return;

			// Same millisecond rule as the calendar check. While still valid, the method returns
			// and nothing more is done.
			if (pushMailNotifyExpiration[gmailprofileno] != "")
			{
				long ExpirationTick = 0;
				try
				{
					if (long.TryParse(pushMailNotifyExpiration[gmailprofileno], out ExpirationTick))
					{
						long Now = UnixTimeNow() * 1000;

						if (Now < ExpirationTick)
						{
							string strlog = string.Format("{0,-20} Profile {1} GMPN registration is not needed, webhook is not expired", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());

							UTL_save_log(strlog, 2);
							return;
						}
					}

				}
				catch (System.Exception) {}
			}
			bool bGmailHistoryId = false;
			bool bGmailExpirationTime = false;

			//register web hook  to receive notification from gmail
			strUrl = string.Format("https://www.googleapis.com/gmail/v1/users/me/watch");

			// The topic name is fixed, and labelIds limits the watch to INBOX.
			string channelid_no_hyphens = "projects/YOUR_PROJECT_ID/topics/main";
			postdata_channel_registration = "{\"topicName\": \"" + channelid_no_hyphens + "\",\"labelIds\": [\"INBOX\"]}";


			mc = new CardDav.Client(strUrl, prefAccount[gmailprofileno], prefPassword[gmailprofileno]);

			query = mc.Query(strUrl, "POST", postdata_channel_registration, "application/json", null, null);

			if (query.ContainsKey("status") && query["status"] == "200") {
				reader = new JsonTextReader(new StringReader(query["response"]));
				while (reader.Read())
				{
					if (reader.Value != null && (reader.TokenType).ToString() == "PropertyName") {
						property = (reader.Value).ToString();
						reader.Read();

						if (reader.Value != null) {
							value = (reader.Value).ToString();

							// Only the expiration is stored; the historyId is only noted as seen.
							if (property == "historyId") {
								bGmailHistoryId = true;
								continue;
							}

							if (property == "expiration" && value != "") {
								pushMailNotifyExpiration[gmailprofileno] = value;
								bGmailExpirationTime = true;
								continue;
							}

						}
					}
				}
				// The OK line is logged only when both historyId and expiration were seen; the
				// file is still saved on any 200 response.
				if (bGmailHistoryId) {
					if (bGmailExpirationTime) {
						string strlog = string.Format("{0,-20} Profile {1} Registered to GMPN OK, expiration: {2}", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString(), pushMailNotifyExpiration[gmailprofileno]);
						UTL_save_log(strlog, 2);
					}
				}

				UTL_save_user_file(gmailprofileno);
			}
			else {
				string strlog = string.Format("{0,-20} Profile {1} Registered to GMPN FAIL", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());
				UTL_save_log(strlog, 2);
			}
		}

		/// <summary>
		/// Unlike the Google path, the expiration here is a date string parsed with culture_en and
		/// dtstyles and compared to local DateTime.Now. The user argument is not read.
		/// </summary>
		public void UTL_start_microsoft_push_notification_webhook(object user)
		{
			bool bAlreadyProcessed = false;

			if ((prefEnabled[microsoftprofileno] == "FALSE") || (prefCalURL[microsoftprofileno] == "") || (UTL_is_GCPN_disabled())) return;
			
			if (pushNotifyExpiration[microsoftprofileno] != "")
			{
				DateTime ExpirationTime;
				try
				{
					// An unparsable date leaves bAlreadyProcessed false, so a new subscription is
					// requested.
					if (DateTime.TryParse(pushNotifyExpiration[microsoftprofileno], culture_en, dtstyles, out ExpirationTime))
					{
						var t = DateTime.Now;
						if (t < ExpirationTime) {
							UTL_start_pushthread();
							bAlreadyProcessed = true;
							string strlog = string.Format("{0,-20} Profile {1} MCPN registration is not needed, webhook is not expired", DateTime.UtcNow.ToString(), (microsoftprofileno + 1).ToString());
							UTL_save_log(strlog, 2);
						}
					}
				}
				catch (System.Exception) {}
			}
			if (!bAlreadyProcessed)
			{
				//register MSFT web hook  to receive notification from Office 365
				string strUrl = string.Format("https://graph.microsoft.com/v1.0/subscriptions");

				//needs to be an universally unique string
				Guid g = Guid.NewGuid();
				string channelid = g.ToString().ToUpper();
				if (pushNotifyChannelId[microsoftprofileno] != "")
					channelid = pushNotifyChannelId[microsoftprofileno];

				// The requested lifetime starts as 48 hours from now.
				TimeSpan time = TimeSpan.FromHours(48);
				DateTime expiry = DateTime.Now.Add(time);

				string expirationDateTime;
				// The format keeps only the UTC date and writes a literal midnight time. For
				// example, 15:30 UTC on day D gives D+2 at 15:30, sent as D+2 at 00:00, about 32.5
				// hours ahead.
				expirationDateTime = expiry.ToUniversalTime().ToString("yyyy-MM-ddT00:00:00.00Z", CultureInfo.CreateSpecificCulture("en-US"));
				string receiver_url = "https://push.example/notifications/MSGraphPushService.php";
				string resource = "me/events";
				// The machine name is sent as clientState.
				string clientState = myPCname;
				// The subscription covers created, updated and deleted events on me/events.
				string postdata_subscription_registration = "{\n\"@odata.type\": null,\n\"notificationUrl\": \"" + receiver_url + "\",\n" + "\"changeType\": \"created,updated,deleted\",\n" + "\"resource\": \"" + resource + "\",\n" + "\"expirationDateTime\": \"" + expirationDateTime + "\",\n" + "\"clientState\": \"" + clientState + "\"\n}";
				CardDav.Client mc = new CardDav.Client(strUrl, prefAccount[microsoftprofileno], prefPassword[microsoftprofileno]);

				Dictionary<string, string> query = mc.Query(strUrl, "POST", postdata_subscription_registration, "application/json", null, null);

				if (query.ContainsKey("status") && query["status"] == "200") {
					JsonTextReader reader = new JsonTextReader(new StringReader(query["response"]));
					while (reader.Read())
					{
						if (reader.Value != null && (reader.TokenType).ToString() == "PropertyName")
						{
							string property = (reader.Value).ToString();
							reader.Read();

							if (reader.Value != null)
							{
								string value = (reader.Value).ToString();

								// This stored string is what the expiry check at the top of this
								// method parses on the next call.
								if (property == "expirationDateTime" && value != "")
								{
									pushNotifyExpiration[microsoftprofileno] = value; continue;
								}
								if (property == "id" && value != "")
								{
									pushNotifyChannelId[microsoftprofileno] = value; continue;
								}

							}
						}
					}

					// The OK line prints whatever expiration is stored, even if the response
					// carried none.
					string stresult = string.Format("{0,-20} Profile {1} Registered to MCPN OK, expiration: {2}", DateTime.UtcNow.ToString(), (microsoftprofileno + 1).ToString(), pushNotifyExpiration[microsoftprofileno]);
					UTL_save_log(stresult, 2);

					UTL_save_user_file(microsoftprofileno);
					UTL_start_pushthread();
				}
				else
				{
					string stresult = string.Format("{0,-20} Profile {1} Registered to MCPN FAIL", DateTime.UtcNow.ToString(), (microsoftprofileno + 1).ToString());
					UTL_save_log(stresult, 2);
				}
			}
		}

		/// <summary>
		/// Returns true only when the channel was cancelled and its three fields cleared. It
		/// returns false when the ids are missing, GCPN is disabled, the stored expiration has
		/// already passed, or the stop call fails. The file is saved only when saveuser is true.
		/// </summary>
		public bool UTL_stop_google_push_notification_webhook(bool saveuser)
		{
			if (pushNotifyResourceId[gmailprofileno] == "" ||
				pushNotifyChannelId[gmailprofileno] == "")
				return false;

			if (UTL_is_GCPN_disabled()) return false;


			if (pushNotifyExpiration[gmailprofileno] != "")
			{
				long ExpirationTick = 0;
				try {
					if (long.TryParse(pushNotifyExpiration[gmailprofileno], out ExpirationTick)) {
						long Now = UnixTimeNow() * 1000;

						// An expiration equal to now still proceeds to the stop call; only a
						// strictly later now returns early.
						if (Now > ExpirationTick) {
							return false;
						}
					}
				}
				catch (System.Exception ) {}
			}

			string strUrl, channelid, resourceid, PostData;
			strUrl = string.Format("https://www.googleapis.com/calendar/v3/channels/stop");
			channelid = pushNotifyChannelId[gmailprofileno];
			resourceid = pushNotifyResourceId[gmailprofileno];
			PostData = "{\n\"id\": \"" + channelid + "\",\n\"resourceId\": \"" + resourceid + "\"\n}";

			CardDav.Client mc = new CardDav.Client(strUrl, prefAccount[gmailprofileno], prefPassword[gmailprofileno]);

			Dictionary<string, string> query = mc.Query(strUrl, "POST", PostData, "application/json", null, null);

			// Success is a "NoContent" status, or a response containing "404", which is also
			// treated as the channel being gone so the local fields are still cleared.
			if ((query.ContainsKey("status") && query["status"] == "NoContent") || (query.ContainsKey("response") && query["response"].Contains("404"))) {
				string unregisteredLog = string.Format("{0,-20} Profile {1} Unregistered from GCPN, resource id=\"{2}\"", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString(), pushNotifyResourceId[gmailprofileno]);
				UTL_save_log(unregisteredLog, 2);

				pushNotifyResourceId[gmailprofileno] = "";
				pushNotifyExpiration[gmailprofileno] = "";
				pushNotifyChannelId[gmailprofileno] = "";

				if (saveuser)  UTL_save_user_file(gmailprofileno);

				return true;
			}
			string failedLog = string.Format("{0,-20} Profile {1} Failed to unregistered from GCPN, resource id=\"{2}\"", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString(), pushNotifyResourceId[gmailprofileno]);
			UTL_save_log(failedLog, 2);

			return false;
		}

		/// <summary>
		/// PlaySync blocks the caller until the sound file finishes; without a sound file the
		/// system beep plays instead.
		/// </summary>
		public void UTL_play_sound()
		{
			if (bHasSound)
			{
				System.Media.SoundPlayer PlaySound = new System.Media.SoundPlayer(strSoundFileNotification);
				PlaySound.PlaySync();
				PlaySound.Dispose();
			}
			else
			{
				System.Media.SystemSounds.Beep.Play();
			}
		}

		/// <summary>
		/// Triggers an Outlook sync for the Gmail inbox named by prefGMAIL, or, failing that, a
		/// send/receive for the account whose SMTP address matches gmail. It is skipped while the
		/// user sits in a Gmail inbox, a sync runs, a check is already active, Gmail push is off,
		/// or the profile is disabled.
		/// </summary>
		private void UTL_Gmail_Push_CheckMail(string gmail)
		{
			string strmail = "";
			if (bStayInGmailInbox || bSyncInProgress || bCheckingGmailPush || !bGmailPushNotification || prefEnabled[gmailprofileno] == "FALSE")
				return;

			// Calls within 10 seconds are dropped. With a last check at 1000 s, a call at 1005
			// returns, and one at 1010 proceeds. A clock earlier than the last check also
			// proceeds.
			if (last_gmail_check_tick != 0)
			{
				long diff = UnixTimeNow();
				if (diff > last_gmail_check_tick && (diff - last_gmail_check_tick) < 10)
					return;
			}
			last_gmail_check_tick = UnixTimeNow();

			// Reset at the end of the method; the catch below does not rethrow, so an exception
			// still reaches the reset.
			bCheckingGmailPush = true;

			NameSpace ns = null;
			SyncObjects syncObjects = null;
			SyncObject syncObject = null;
			Stores stores = null;
			MAPIFolder rootFolder = null;
			Folders rfolders = null;
			MAPIFolder f = null;

			bool bFound = false;
			try
			{

				ns = OutlookApp.GetNamespace("MAPI");

				if (ns == null) throw new System.Exception("MAPI is null");

				syncObjects = ns.SyncObjects;

				if (syncObjects == null) throw new System.Exception("SyncObject is null");

				// AppFolders syncs the folders flagged with InAppFolderSyncObject, which the
				// lookup below sets before Start is called.
				syncObject = syncObjects.AppFolders;
				// The sound plays before the folder lookup, so it plays even when no folder or
				// account matches.
				UTL_play_sound();

				try
				{
					// A cached EntryID skips the store scan.
					if (strGmailInboxEntryId != "")
					{
						f = OutlookApp.ActiveExplorer().Session.GetFolderFromID(strGmailInboxEntryId);
						if (f != null)
						{
							f.InAppFolderSyncObject = true;
							bFound = true;
							strmail += f.Name + System.Environment.NewLine;

							Marshal.ReleaseComObject(f);
						}
					}
					else
					{
						//update known gmail Inboxes
						Marshal.ReleaseComObject(ns);
						// ns is replaced by Session here, and the finally below releases whichever
						// object it holds.
						ns = OutlookApp.Session;
						stores = ns.Stores;

						// Only the direct children of each store's root folder are checked. A mail
						// folder matches when its lowercased name equals an entry of the
						// comma-separated inboxes list and its path contains the Gmail address
						// between backslashes.
						foreach (Store oStore in stores)
						{
							//Each store can contain multiple folders, so this will handle the folders in the around
							if (rfolders != null) Marshal.ReleaseComObject(rfolders);
							if (rootFolder != null) Marshal.ReleaseComObject(rootFolder);
							rootFolder = oStore.GetRootFolder();
							rfolders = rootFolder.Folders;

							//Folders
							for (var i = 1; i <= rfolders.Count; i++)
							{
								f = rfolders[i];

								if (f.Name != null && f.FolderPath != null
									&& f.DefaultItemType == Microsoft.Office.Interop.Outlook.OlItemType.olMailItem)
								{
									string[] folderNames = inboxes.Split(',');
									string folderName = f.Name.ToLower();
									string folderPath = f.FolderPath.ToLower();
									string strmatchthis = @"\" + prefGMAIL[gmailprofileno].ToLower() + @"\";
									foreach (string s in folderNames)
									{
										if (folderName == s && folderPath.Contains(strmatchthis))
										{
											f.InAppFolderSyncObject = true; //mark Gmail language folders for updates
											// Caching the EntryID lets the next call take the
											// shortcut above.
											strGmailInboxEntryId = f.EntryID;
												
											strmail += f.Name + System.Environment.NewLine;
											bFound = true;
											break;
										}
									}
								}

								if (f != null)
									Marshal.ReleaseComObject(f);

								if (bFound) break;
							}

							if (oStore != null)
								Marshal.ReleaseComObject(oStore);

							if (bFound) break;

						}
					}

				}
				finally
				{
					// rootFolder and rfolders hold the last store's objects; earlier stores'
					// ones were released when the loop moved on.
					if (rfolders != null)
						Marshal.ReleaseComObject(rfolders);
					if (rootFolder != null)
						Marshal.ReleaseComObject(rootFolder);
					if (stores != null)
						Marshal.ReleaseComObject(stores);
				}


				// With no matching folder, the code falls back to any sync object whose session
				// holds an account with the given SMTP address.
				if (bFound)
				{
					string strlog = string.Format("{0,-20} Profile {1} Initiating Gmail INBOX check", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());
					UTL_save_log(strlog, 2);
					syncObject.Start();
				}
				else
				{
					// Each sync object enumerates the same session accounts, so the first sync
					// object checked is the one started when a match exists.
					foreach (SyncObject so in syncObjects)
					{
						if (so != null)
						{
							Accounts accounts = so.Session.Accounts;

							foreach (Microsoft.Office.Interop.Outlook.Account account in accounts)
							{
								if (account != null)
								{
									if (account.SmtpAddress != null && account.SmtpAddress.ToLower() == gmail.ToLower())
									{
										string strlog = string.Format("{0,-20} Profile {1} Initiating Outlook Send and Receive", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString());
										UTL_save_log(strlog, 2);
										UTL_play_sound();
										so.Start();
										bFound = true;
									}

									Marshal.ReleaseComObject(account);

									if (bFound) break;
								}
							}

							if (accounts != null)
								Marshal.ReleaseComObject(accounts);

							if (so != null)
								Marshal.ReleaseComObject(so);

						}

						if (bFound) break;
					}
				}
			}
			catch (System.Exception exx)
			{
				// Errors are shown in a message box together with any folder names collected so
				// far.
				MessageBox.Show(exx.Message + " " + strmail);
			}
			finally
			{
				if (syncObject != null) Marshal.ReleaseComObject(syncObject);
				if (syncObjects != null) Marshal.ReleaseComObject(syncObjects);
				if (ns != null) Marshal.ReleaseComObject(ns);
			}

			bCheckingGmailPush = false;
		}

		private void AddinModule_OnSendMessage(object sender, ADXSendMessageEventArgs e)
		{
			if (e.Message == MSG_RUN_THREAD)
			{
				// WParam is passed as the first argument of CreateDefaultFolders.
				CreateDefaultFolders(e.WParam.ToInt32(), true, true);
			}
		}

		private void adxOutlookEvents_SyncError(object sender, object syncObject, int code, string description)
		{
			// A sync error also clears the in-progress flag, so Gmail push checks resume.
			bSyncInProgress = false;
		}

		private void adxOutlookEvents_SyncProgress(object sender, object syncObject, ADXOlSyncState state, string description, int value, int max)
		{

		}

		private void adxOutlookEvents_SyncStart(object sender, object syncObject)
		{
			// Checked by UTL_Gmail_Push_CheckMail to skip pushes while a sync runs.
			bSyncInProgress = true;
		}

		private void adxOutlookEvents_SyncEnd(object sender, object syncObject)
		{
			bSyncInProgress = false; 
		}

		/// <summary>
		/// The flag is cleared on every switch and set again only when the new folder is an
		/// inbox-named folder under the Gmail path. This holds Gmail push checks back while that
		/// folder is open.
		/// </summary>
		private void adxOutlookEvents_ExplorerFolderSwitch(object sender, object explorer)
		{
			//disable push notification loop
			bStayInGmailInbox = false;

			if (explorer == null) return;

			Microsoft.Office.Interop.Outlook.Explorer exp = (Microsoft.Office.Interop.Outlook.Explorer)explorer;

			if (exp == null || exp.CurrentFolder == null) return;

			if (exp.CurrentFolder is Microsoft.Office.Interop.Outlook.Folder &&
				exp.CurrentFolder.Name != null)
			{
				string folderName = exp.CurrentFolder.Name.ToLower();
				// Returning here leaves bStayInGmailInbox false, since it was cleared above.
				if (exp.CurrentFolder.FolderPath == null) return;
				string folderPath = exp.CurrentFolder.FolderPath.ToLower();

				if (prefGMAIL[gmailprofileno] == null) return;

				string strmatchthis = @"\" + prefGMAIL[gmailprofileno].ToLower() + @"\";
				if (!folderPath.Contains(strmatchthis)) return;

				string[] folderNames = inboxes.Split(',');

				foreach (string s in folderNames)
				{
					if (folderName == s)
					{
						//stay if someone is reading emails
						bStayInGmailInbox = true;
						break;
					}
				}
			}
		}

	    /// <summary>
	    /// Opens a fixed video address with the system's default handler; sender, control and
	    /// pressed are not read.
	    /// </summary>
	    private void OpenYoutube(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
	    {
	        Process.Start("https://www.youtube.com/watch?v=1G8XrDltFVI");
	    }
	}
}
